// Stand-in for 2D Toolkit's tk2dFont (the font component a scene references) and tk2dFontData (the
// font a text mesh draws with). A font without data gets one named after its object in Awake.
using UnityEngine;

public class tk2dFont : MonoBehaviour {
	public tk2dFontData data;

	void Awake () {
		if (data == null) {
			data = new tk2dFontData();
			data.name = name;
		}
	}
}

public class tk2dFontData : Object {
}
