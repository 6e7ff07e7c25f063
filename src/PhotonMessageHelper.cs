using UnityEngine;

/// <summary>
/// Sits on PhotonGameObject beside its PhotonView. Connect gets the client into a room: once the
/// connection is up it joins a random room, and opens a room of its own when none is open. RPCs
/// sent through the view arrive at this object, so the character selection RPCs are passed on to
/// the Screen_CharacterSelection on ScreenLogic.
/// </summary>
public class PhotonMessageHelper : MonoBehaviour {
	private bool m_WantsRoom;

	private void Awake () {
		// GameManager keeps the view it finds at boot, so the object must outlive scene loads.
		DontDestroyOnLoad(gameObject);
	}

	public void Connect () {
		m_WantsRoom = true;
		TryJoinRoom();
	}

	private void Update () {
		if (m_WantsRoom) {
			TryJoinRoom();
		}
	}

	private void TryJoinRoom () {
		// ConnectUsingSettings only starts connecting; a room can be asked for once it is connected.
		if (PhotonNetwork.connectionState == ConnectionState.Connected) {
			m_WantsRoom = false;
			PhotonNetwork.JoinRandomRoom();
		}
	}

	private void OnPhotonRandomJoinFailed () {
		PhotonNetwork.CreateRoom(null);
	}

	[RPC]
	public void RPC_S_TryToSelectChar (int charId, int remoteID) {
		Screen_CharacterSelection screen = GetCharacterSelection();
		if (screen != null) {
			screen.RPC_S_TryToSelectChar(charId, remoteID);
		}
	}

	[RPC]
	public void RPC_C_CharSelectionResult (int charId, bool ok) {
		Screen_CharacterSelection screen = GetCharacterSelection();
		if (screen != null) {
			screen.RPC_C_CharSelectionResult(charId, ok);
		}
	}

	[RPC]
	public void RPC_C_LockChar (int charId) {
		Screen_CharacterSelection screen = GetCharacterSelection();
		if (screen != null) {
			screen.RPC_C_LockChar(charId);
		}
	}

	// Null when the character selection is not the current screen; the RPC is then dropped.
	private Screen_CharacterSelection GetCharacterSelection () {
		GameObject screenLogic = GameObject.Find("ScreenLogic");
		if (screenLogic == null) {
			return null;
		}
		return screenLogic.GetComponent<Screen_CharacterSelection>();
	}
}
