// Stand-in for 2D Toolkit's tk2dSpriteAnimation (a clip library, loaded as an asset) and
// tk2dSpriteAnimationClip (one named clip). The library holds no clips here: the animator names them.
using UnityEngine;

public class tk2dSpriteAnimation : Object {
}

public class tk2dSpriteAnimationClip {
	public string name;

	public tk2dSpriteAnimationClip (string name) {
		this.name = name;
	}
}
