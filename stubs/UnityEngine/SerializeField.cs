// Stand-in for UnityEngine.SerializeField (Unity 4): marks a private field that a scene or prefab keeps;
// Instantiate copies such fields besides the public ones.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}
}
