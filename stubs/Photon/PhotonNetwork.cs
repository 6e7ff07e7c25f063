// Stand-in for Photon PUN (classic)'s PhotonNetwork and its state enums: a client of a game server that
// runs on this machine with no other client. Connecting succeeds at once; a random room is never found
// (OnPhotonRandomJoinFailed is sent to the scripts, as PUN does), and a room created holds only this
// player, as its master, with ID 1 (-1 outside a room). The connection lives on the kept object
// "PhotonMono", as PUN's does, so it ends with the engine's objects.
using System.Collections.Generic;
using UnityEngine;

public enum ConnectionState {
	Disconnected,
	Connected
}

public enum PeerState {
	Disconnected,
	JoinedLobby,
	Joined
}

public enum PhotonTargets {
	Others,
	MasterClient
}

public static class PhotonNetwork {
	// Stand-in only: holds one client's connection and room.
	internal class Client : MonoBehaviour {
		internal bool m_Connected;
		internal PhotonPlayer m_Player = new PhotonPlayer(-1);
		internal List<PhotonPlayer> m_Room;
		internal PhotonPlayer m_Master;
		internal string m_PlayerName = "";
	}

	static Client s_Client;

	static Client Current {
		get {
			if (s_Client == null) {
				GameObject go = new GameObject("PhotonMono");
				Object.DontDestroyOnLoad(go);
				s_Client = go.AddComponent<Client>();
			}
			return s_Client;
		}
	}

	internal static bool inRoom {
		get { return Current.m_Room != null; }
	}

	public static ConnectionState connectionState {
		get { return Current.m_Connected ? ConnectionState.Connected : ConnectionState.Disconnected; }
	}

	public static PeerState connectionStateDetailed {
		get {
			if (!Current.m_Connected)
				return PeerState.Disconnected;
			return inRoom ? PeerState.Joined : PeerState.JoinedLobby;
		}
	}

	public static PhotonPlayer player {
		get { return Current.m_Player; }
	}

	public static PhotonPlayer[] playerList {
		get { return inRoom ? Current.m_Room.ToArray() : new PhotonPlayer[0]; }
	}

	public static PhotonPlayer[] otherPlayers {
		get { return inRoom ? Current.m_Room.FindAll(p => p != Current.m_Player).ToArray() : new PhotonPlayer[0]; }
	}

	public static string playerName {
		get { return Current.m_PlayerName; }
	}

	public static bool isMasterClient {
		get { return inRoom && Current.m_Master == Current.m_Player; }
	}

	public static bool ConnectUsingSettings (string gameVersion) {
		if (Current.m_Connected) {
			Debug.LogWarning("ConnectUsingSettings() failed: already connected.");
			return false;
		}
		Current.m_Connected = true;
		return true;
	}

	public static bool JoinRandomRoom () {
		if (!Current.m_Connected || inRoom) {
			Debug.LogError("JoinRandomRoom failed: not connected, or already in a room.");
			return false;
		}
		// No other client has opened a room on this server.
		Host.SendToAll("OnPhotonRandomJoinFailed");
		return true;
	}

	public static bool CreateRoom (string roomName) {
		if (!Current.m_Connected || inRoom) {
			Debug.LogError("CreateRoom failed: not connected, or already in a room.");
			return false;
		}
		Current.m_Player = new PhotonPlayer(1);
		Current.m_Master = Current.m_Player;
		Current.m_Room = new List<PhotonPlayer> { Current.m_Player };
		return true;
	}
}
