// Stand-in for 2D Toolkit's tk2dBaseSprite and tk2dSprite: a sprite component that keeps what the
// game sets (sprite id, colour, scale, horizontal flip). Sprite names get ids from one shared
// registry, so a sprite can tell the name it shows. Host.Show describes it as `sprite=<name>`.
using System.Collections.Generic;
using UnityEngine;

public abstract class tk2dBaseSprite : MonoBehaviour {
	static readonly Dictionary<string, int> s_IdsByName = new Dictionary<string, int>();
	static readonly List<string> s_Names = new List<string>();

	[SerializeField]
	int m_SpriteId = -1;
	[SerializeField]
	Color m_Color = new Color(1f, 1f, 1f, 1f);
	[SerializeField]
	Vector3 m_Scale = new Vector3(1f, 1f, 1f);
	[SerializeField]
	bool m_FlipX;

	public int spriteId {
		get { return m_SpriteId; }
		set { m_SpriteId = value; }
	}

	public Color color {
		get { return m_Color; }
		set { m_Color = value; }
	}

	public Vector3 scale {
		get { return m_Scale; }
		set { m_Scale = value; }
	}

	public bool FlipX {
		get { return m_FlipX; }
		set { m_FlipX = value; }
	}

	// Stand-in only: the name of the sprite shown, or null when none was set.
	public string SpriteName {
		get { return (m_SpriteId >= 0 && m_SpriteId < s_Names.Count) ? s_Names[m_SpriteId] : null; }
	}

	public int GetSpriteIdByName (string name) {
		int id;
		if (!s_IdsByName.TryGetValue(name, out id)) {
			id = s_Names.Count;
			s_Names.Add(name);
			s_IdsByName[name] = id;
		}
		return id;
	}

	void Awake () {
		tk2dRenderers.Ensure(gameObject);
	}

	internal override string Describe () {
		if (m_Color.a <= 0f)
			return null;
		return "sprite=" + (SpriteName ?? "?");
	}
}

public class tk2dSprite : tk2dBaseSprite {
}

// Gives an object carrying tk2d art the Renderer Unity would have put beside it.
static class tk2dRenderers {
	internal static void Ensure (GameObject go) {
		if (go.GetComponent<Renderer>() == null)
			go.AddComponent<Renderer>();
	}
}
