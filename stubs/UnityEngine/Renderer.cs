// Stand-in for UnityEngine.Renderer (Unity 4): what draws an object; only whether it is enabled is kept.
// Host.Show leaves out objects whose renderer is disabled.
namespace UnityEngine {
	public class Renderer : Component {
		bool m_Enabled = true;

		public bool enabled {
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}
}
