// Stand-in for Photon PUN (classic)'s PhotonView: the component that sends RPCs. An RPC runs at once
// here when it targets this player (MasterClient on the master, or this player itself): the [RPC]
// method of that name on the view's object is called. The room holds no other player, so an RPC to
// the others goes nowhere, as does one outside a room.
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour {
	public static PhotonView Get (GameObject gameObject) {
		return gameObject.GetComponent<PhotonView>();
	}

	public void RPC (string methodName, PhotonTargets target, params object[] parameters) {
		if (target == PhotonTargets.MasterClient && PhotonNetwork.isMasterClient)
			RunHere(methodName, parameters);
	}

	public void RPC (string methodName, PhotonPlayer targetPlayer, params object[] parameters) {
		if (targetPlayer != null && targetPlayer == PhotonNetwork.player)
			RunHere(methodName, parameters);
	}

	void RunHere (string methodName, object[] parameters) {
		if (!PhotonNetwork.inRoom)
			return;
		foreach (Component c in gameObject.m_Components.ToArray()) {
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (m.Name == methodName && m.IsDefined(typeof(UnityEngine.RPC), true) && m.GetParameters().Length == parameters.Length) {
					m.Invoke(c, parameters);
					return;
				}
			}
		}
		Debug.LogError("RPC method " + methodName + " not found on " + gameObject.name);
	}
}
