// Stand-in for Photon PUN (classic)'s PhotonNetwork and its state enums. Compile-only for now: never
// connected, no room, no other players; the local player has ID -1 as outside a room.
public enum ConnectionState {
	Disconnected,
	Connecting,
	Connected
}

public enum PeerState {
	Disconnected,
	Joined
}

public enum PhotonTargets {
	All,
	Others,
	MasterClient
}

public static class PhotonNetwork {
	static readonly PhotonPlayer s_Player = new PhotonPlayer(-1);
	static string s_PlayerName = "";

	public static ConnectionState connectionState {
		get { return ConnectionState.Disconnected; }
	}

	public static PeerState connectionStateDetailed {
		get { return PeerState.Disconnected; }
	}

	public static PhotonPlayer player {
		get { return s_Player; }
	}

	public static PhotonPlayer[] playerList {
		get { return new PhotonPlayer[0]; }
	}

	public static PhotonPlayer[] otherPlayers {
		get { return new PhotonPlayer[0]; }
	}

	public static string playerName {
		get { return s_PlayerName; }
		set { s_PlayerName = value; }
	}

	public static bool isMasterClient {
		get { return false; }
	}

	public static bool ConnectUsingSettings (string gameVersion) {
		return false;
	}

	public static bool JoinRandomRoom () {
		return false;
	}

	public static bool CreateRoom (string roomName) {
		return false;
	}
}
