// Stand-in for 2D Toolkit's tk2dTextMesh: a text component. It keeps text, colour, scale, anchor,
// font and spacing; the shown text changes only on Commit, as the real mesh is rebuilt only then.
// Host.Show describes it as `text="<shown text>"`.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	// Stand-in glyph size in pixels at scale 1, for GetMeshDimensionsForString.
	const float k_GlyphWidth = 32f;
	const float k_LineHeight = 40f;

	[SerializeField]
	string m_Text = "";
	[SerializeField]
	string m_ShownText = "";
	[SerializeField]
	Color m_Color = new Color(1f, 1f, 1f, 1f);
	[SerializeField]
	Vector3 m_Scale = new Vector3(1f, 1f, 1f);
	[SerializeField]
	TextAnchor m_Anchor;
	[SerializeField]
	tk2dFontData m_Font;
	[SerializeField]
	float m_Spacing;

	public string text {
		get { return m_Text; }
		set { m_Text = value ?? ""; }
	}

	public Color color {
		get { return m_Color; }
		set { m_Color = value; }
	}

	public Vector3 scale {
		get { return m_Scale; }
		set { m_Scale = value; }
	}

	public TextAnchor anchor {
		get { return m_Anchor; }
		set { m_Anchor = value; }
	}

	public tk2dFontData font {
		get { return m_Font; }
		set { m_Font = value; }
	}

	public float Spacing {
		get { return m_Spacing; }
		set { m_Spacing = value; }
	}

	// Stand-in only: the text as last committed, which is what the player sees.
	public string ShownText {
		get { return m_ShownText; }
	}

	public void Commit () {
		m_ShownText = m_Text;
	}

	public Vector2 GetMeshDimensionsForString (string str) {
		string[] lines = (str ?? "").Split('\n');
		int longest = 0;
		foreach (string line in lines) {
			if (line.Length > longest)
				longest = line.Length;
		}
		float width = longest == 0 ? 0f : longest * k_GlyphWidth + (longest - 1) * m_Spacing;
		return new Vector2(width * m_Scale.x, lines.Length * k_LineHeight * m_Scale.y);
	}

	void Awake () {
		tk2dRenderers.Ensure(gameObject);
	}

	internal override string Describe () {
		if (m_Color.a <= 0f)
			return null;
		return "text=\"" + m_ShownText + "\"";
	}
}
