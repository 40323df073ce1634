/*
 * Exposes saved player settings and progress as static properties over PlayerPrefs, each reading
 * and writing one int key. This lets shop, sound and level code share values that outlast the
 * session.
 */
using UnityEngine;


public class PreferenceManager  {
	
	
	public const string SOUND_KEY = "SoundKey";
	public const string MUSIC_KEY = "MusicKey";
	public const string XP = "Xp";


		
	
	public static bool SoundEnabled {
		get {
			// Without a stored value GetInt returns 0, so sound and music read as off until a
			// setter stores 1.
			return PlayerPrefs.GetInt(SOUND_KEY) == 1;
		}
		set {
			PlayerPrefs.SetInt(SOUND_KEY, value ? 1 : 0);
		}
	}
	
	
	public static bool MusicEnabled {
		get {
			return PlayerPrefs.GetInt(MUSIC_KEY) == 1;
		}
		set {
			PlayerPrefs.SetInt(MUSIC_KEY, value ? 1 : 0);
		}
	}
	
	public static int PlayerCash {
		get {
			return PlayerPrefs.GetInt("PlayerCash", 0);
		}
		set {
			PlayerPrefs.SetInt("PlayerCash", value);
		}
	}
	
	// Details
	
	public static int PlayerXp {
		get {
			return PlayerPrefs.GetInt(XP, 0);
		}
		set {
			PlayerPrefs.SetInt(XP, value);
		}
	}
	
	public static int GrenadeCount {
		get {
			return PlayerPrefs.GetInt("GrenadeCount", 0);
		}
		set {
			PlayerPrefs.SetInt("GrenadeCount", value);
		}
	}
	
	public static int MediPackCount {
		get {
			return PlayerPrefs.GetInt("MediPackCount", 0);
		}
		set {
			PlayerPrefs.SetInt("MediPackCount", value);
		}
	}
	// level related stuffs
	
	
	public static int LevelInvoked {
		get {
			return PlayerPrefs.GetInt("LevelInvoked", 0);
		}
		set {
			// The level and reward setters drop negative values and leave the stored value
			// unchanged.
			if (value >= 0) {
				
				PlayerPrefs.SetInt("LevelInvoked", value);
			}
		}
	}
	
	public static int Reward {
		get {
			return PlayerPrefs.GetInt("Reward", 0);
		}
		set {
			if (value >= 0) {
				
				PlayerPrefs.SetInt("Reward", value);
			}
		}
	}
	
	public static int OpenedLevel {
		get {
			// Defaults to 1, unlike the others, so the first level counts as open before anything
			// is saved.
			return PlayerPrefs.GetInt("OpenedLevel", 1);
		}
		set {
			if (value >= 0) {
				
				PlayerPrefs.SetInt("OpenedLevel", value);
			}
		}
	}
	
	public static int SelectedLevel {
		get {
			return PlayerPrefs.GetInt("SelectedLevel", 0);
		}
		set {
			if (value >= 0) {
				
				PlayerPrefs.SetInt("SelectedLevel", value);
			}
		}
	}
	
	/// <summary>
	/// LevelManager clamps CURRENT_LEVEL with its own literal 27, not this field.
	/// </summary>
	public static int totalLevels=27;	
	
}
