/// <summary>
/// Game state shared by the scripts across scenes.
/// </summary>
public class GC {

	public enum GameMode { Classic, Timed, Survival }
	public enum Weapon { Pistol, Ak47, F2000, L96A1, M21 }
	public enum WeaponState { Idle, Firing, Reload }

	public static GameMode selectedMode;
	public static Weapon currentWeapon;
	// Timed and Survival never set the level, so they load Level-1.
	public static int CURRENT_LEVEL = 1;
	public static bool isGamePaused;
	public static bool isFireDown;
}
