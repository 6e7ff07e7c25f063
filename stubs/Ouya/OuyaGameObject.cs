// Stand-in for the OUYA SDK's OuyaGameObject: the scene object holding the store's product ids
// (Purchasables, set as the inspector would) and reachable through Singleton once awake.
using UnityEngine;

public class OuyaGameObject : MonoBehaviour {
	public static OuyaGameObject Singleton;

	public string[] Purchasables = new string[0];

	void Awake () {
		Singleton = this;
	}
}
