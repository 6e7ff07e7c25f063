// Stand-in for the OUYA SDK's OuyaGameObject: the scene object holding the store's product ids
// (Purchasables, set as the inspector would), reachable through Singleton once awake and kept across
// scene loads. The store's answers to OuyaSDK's requests reach the listeners through it, on the frame
// after the request.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OuyaGameObject : MonoBehaviour {
	public static OuyaGameObject Singleton;

	public string[] Purchasables = new string[0];

	readonly List<KeyValuePair<int, Action>> m_Answers = new List<KeyValuePair<int, Action>>();

	void Awake () {
		Singleton = this;
		DontDestroyOnLoad(gameObject);
	}

	internal void Receive (Action answer) {
		m_Answers.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
	}

	void Update () {
		List<KeyValuePair<int, Action>> due = m_Answers.FindAll(a => a.Key < Time.frameCount);
		m_Answers.RemoveAll(a => a.Key < Time.frameCount);
		foreach (KeyValuePair<int, Action> answer in due)
			answer.Value();
	}
}
