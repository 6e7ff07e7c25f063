// Stand-in for Photon PUN (classic)'s PhotonPlayer: a player in the room, known by its ID.
public class PhotonPlayer {
	readonly int m_ID;

	public PhotonPlayer (int id) {
		m_ID = id;
	}

	public int ID {
		get { return m_ID; }
	}
}
