// Stand-in for 2D Toolkit's tk2dFont (the font component a scene references) and tk2dFontData (the
// font a text mesh draws with).
using UnityEngine;

public class tk2dFont : MonoBehaviour {
	public tk2dFontData data;
}

public class tk2dFontData : Object {
}
