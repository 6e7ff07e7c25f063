// Stand-in for the ZaldaVo services SDK's ExampleServiceResponseHandler: the component that receives
// the services' responses (OnResponse, from ZaldaVoServices) and draws one label a response, oldest first.
using System.Collections.Generic;
using UnityEngine;

public class ExampleServiceResponseHandler : MonoBehaviour {
	List<string> m_Results = new List<string>();

	public void ClearResults () {
		m_Results.Clear();
	}

	public void OnResponse (string request, bool succeeded, string result) {
		m_Results.Add(request + (succeeded ? ": " : " failed: ") + result);
	}

	void OnGUI () {
		for (int i = 0; i < m_Results.Count; i++) {
			GUI.Label(new Rect(10, Screen.height / 2 + i * 20, Screen.width - 20, 20), m_Results[i]);
		}
	}
}
