/*
 * Holds the purchase flags, language, win counters and 18 achievement flags in memory and mirrors
 * them to Unity PlayerPrefs as integers, under keys named after the fields and under "Trophy_"
 * plus the achievement index. The constructor sets defaults, LoadFromDisc overwrites them from
 * PlayerPrefs and SaveToDisc writes every value back. The report methods change one value and
 * write that key at once, so wins and trophies are stored without a full save. SetLanguage changes
 * only memory until SaveToDisc runs.
 */
using UnityEngine;

public class SaveGame {
	
		bool m_BoughtLocalMultiplayer;
		bool m_BoughtWiFiMultiplayer;
		int m_Language;
	//Stats
	int m_NumberOf5RoundMatchesWon;
	int m_NumberOfRoundsWon;
	//Achievement Stats
	bool[] m_AchievementsWon;
	

	 public SaveGame () {
		m_BoughtLocalMultiplayer = false;
		m_BoughtWiFiMultiplayer = false;
		m_Language = Constants.LANG_ENGLISH;
		m_NumberOf5RoundMatchesWon = 0;
		m_NumberOfRoundsWon = 0;
		// One flag per achievement id from 0 to 17. The loops in LoadFromDisc and SaveToDisc use
		// the same fixed count, so a new achievement needs all three places changed.
		m_AchievementsWon = new bool[18];
		for (int i=0;i<18;i++) {
			m_AchievementsWon[i] = false;
		}
	 }
	
	/// <summary>
	/// Keys that were never written read as 0, so on a first run both purchases load as false and
	/// both counters load as 0.
	/// </summary>
	public void LoadFromDisc() {		
			//Load Playerprefs
			if (PlayerPrefs.GetInt("m_BoughtLocalMultiplayer") == 0) 
				m_BoughtLocalMultiplayer = false;
			else
				m_BoughtLocalMultiplayer = true;
			
			// Any nonzero stored value counts as bought, while a trophy below needs exactly 1.
			if (PlayerPrefs.GetInt("m_BoughtWiFiMultiplayer") == 0) 
				m_BoughtWiFiMultiplayer = false;
			else
				m_BoughtWiFiMultiplayer = true;		
		
			m_Language = PlayerPrefs.GetInt("m_Language");
			// PlayerPrefs.GetInt returns 0 for a missing key, so 0 means no language was ever
			// saved and the system language is used instead. Unlisted system languages fall back
			// to English.
			if (m_Language == 0) {
			//Set to System-Language
			switch (Application.systemLanguage) {
			case SystemLanguage.Russian:
			case SystemLanguage.SerboCroatian:
			case SystemLanguage.Belarusian:
				m_Language = Constants.LANG_RUSSIAN;
				break;
			case SystemLanguage.Dutch:
				m_Language = Constants.LANG_DUTCH;
				break;
			case SystemLanguage.English:
				m_Language = Constants.LANG_ENGLISH;
				break;
			case SystemLanguage.French:
				m_Language = Constants.LANG_FRENCH;
				break;
			case SystemLanguage.German:
				m_Language = Constants.LANG_GERMAN;
				break;
			case SystemLanguage.Japanese:
				m_Language = Constants.LANG_JAPANESE;
				break;
			default:
				m_Language = Constants.LANG_ENGLISH;
				break;
			}			
			}
		//Stats
		m_NumberOf5RoundMatchesWon = PlayerPrefs.GetInt("m_NumberOf5RoundMatchesWon");
		m_NumberOfRoundsWon = PlayerPrefs.GetInt("m_NumberOfRoundsWon");
		//Stats
		for (int i=0;i<18;i++) {
			// A trophy is won only when its key holds 1. A missing key reads as 0 and loads as not
			// won.
			if (PlayerPrefs.GetInt("Trophy_" + i) == 1) 
				m_AchievementsWon[i] = true;
			else 
				m_AchievementsWon[i] = false;
		}
	}	
	
			
	//Achievements	
			public bool HasWonAchievement(int achId) {
				// An id outside 0 to 17 throws IndexOutOfRangeException.
				return m_AchievementsWon[achId];
			}
	
			public void ReportAchievement(int achId) {
				// Only ever sets the flag to true, so once reported, an achievement stays won in
				// memory and under its "Trophy_" key.
				m_AchievementsWon[achId] = true;
				if (m_AchievementsWon[achId]) 
					PlayerPrefs.SetInt("Trophy_" + achId, 1);
				else
					PlayerPrefs.SetInt("Trophy_" + achId, 0);
			}
	//Stats
	public void Report5RoundMatchWon() {
		m_NumberOf5RoundMatchesWon+=1;
		// The new total is written at once. Example: a stored 4 becomes 5 in memory and in
		// PlayerPrefs.
		PlayerPrefs.SetInt("m_NumberOf5RoundMatchesWon", m_NumberOf5RoundMatchesWon);
	}
	
	public void ReportRoundWon() {
		m_NumberOfRoundsWon+=1;
		PlayerPrefs.SetInt("m_NumberOfRoundsWon", m_NumberOfRoundsWon);
	}
	public int GetNumberOf5RoundMatchesWon() { 
		return m_NumberOf5RoundMatchesWon; 
	}
	
	public int GetNumberOfRoundsWon() { 
		return m_NumberOfRoundsWon; 
	}

	/// <summary>
	/// Writes the same keys LoadFromDisc reads. Bools are stored as 1 or 0, so a save followed by a
	/// load gives back the same state.
	/// </summary>
	public void SaveToDisc() {		
		if (m_BoughtLocalMultiplayer) 
			PlayerPrefs.SetInt("m_BoughtLocalMultiplayer", 1);
		else
			PlayerPrefs.SetInt("m_BoughtLocalMultiplayer", 0);
		
		if (m_BoughtWiFiMultiplayer) 
			PlayerPrefs.SetInt("m_BoughtWiFiMultiplayer", 1);
		else
			PlayerPrefs.SetInt("m_BoughtWiFiMultiplayer", 0);
		
		PlayerPrefs.SetInt("m_Language", m_Language);
		//Stats
		PlayerPrefs.SetInt("m_NumberOf5RoundMatchesWon", m_NumberOf5RoundMatchesWon);
		PlayerPrefs.SetInt("m_NumberOfRoundsWon", m_NumberOfRoundsWon);
		//Achievement Stats
		for (int i=0;i<18;i++) {
			if (m_AchievementsWon[i]) 
				PlayerPrefs.SetInt("Trophy_" + i, 1);
			else
				PlayerPrefs.SetInt("Trophy_" + i, 0);
		}
	}
	
	public bool HasBoughtLocalMultiplayer() { return m_BoughtLocalMultiplayer; }
	
	public bool HasBoughtWiFiMultiplayer() { return m_BoughtWiFiMultiplayer; }
	
	public int GetLanguage() { return m_Language; }
	
	public void SetLanguage(int newLanguage) { m_Language = newLanguage; }
}
