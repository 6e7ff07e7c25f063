// Stand-in for Photon PUN (classic)'s PhotonView: the component that sends RPCs. Compile-only for
// now: with no connection, an RPC goes nowhere.
using UnityEngine;

public class PhotonView : MonoBehaviour {
	public static PhotonView Get (GameObject gameObject) {
		return gameObject.GetComponent<PhotonView>();
	}

	public void RPC (string methodName, PhotonTargets target, params object[] parameters) {
	}

	public void RPC (string methodName, PhotonPlayer targetPlayer, params object[] parameters) {
	}
}
