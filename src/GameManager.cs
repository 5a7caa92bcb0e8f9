using System.Collections.Generic;

/// <summary>
/// The game's one save object, AA. DataManager writes all of it to PlayerPrefs and reads it back.
/// </summary>
public class GameManager {

	public static GameManager AA = new GameManager();

	public List<Level> Levels = new List<Level>();
	public List<Weapon> Weapons = new List<Weapon>();
	public Player Player = new Player();
	public SerializableDictionary<int,bool> Achievements = new SerializableDictionary<int, bool>();
	public SerializableDictionary<int,string> ObjectivesXWeapon = new SerializableDictionary<int, string>();

	public int MagnifiCENTS;
	public string LastLevel;
	public string LastScene;
	public int ActualLevelID;

	public bool FirstPlay;
	public bool AudioOnOff;
	public bool MusicOnOff;
	public bool DialogOnOff;
	public bool FirstPlayStore;
	public bool SecondPlayStore;
	public bool FirstEquip;

	public int KilledEnemies;
	public int GarroteKill;
	public int KnifeKill;

	// Seconds since 1970 (DateTimeExtensions.toEpochTime).
	public long LastTimeVideo;
	public long LastTimeFacebook;
}
