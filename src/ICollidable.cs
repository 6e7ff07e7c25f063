using UnityEngine;

/// <summary>
/// Anything with a hit box for IngameCollisionDetector: x and y are the lower-left corner, y grows
/// upward.
/// </summary>
public interface ICollidable {
	Rect CollisionRect { get; }
}
