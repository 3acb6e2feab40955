/*
 * Holds the game's global state in static members: the active menu and GUI set, the game mode and
 * state, the active level and controller, and saved progress and settings. The static constructor
 * loads every saved value from PlayerPrefs once. After that, reads come from the cached fields,
 * and each saved property's setter updates its field and writes the same key. Setting SoundOn or
 * MasterVolume also reapplies the listener volume.
 */
using UnityEngine;

/// <summary>
/// The game's shared state. The saved values are read from PlayerPrefs before Master is first used
/// and written back when set; MenuOptions writes the two volumes itself.
/// </summary>
public static class Master
{
	public static string ActiveMenuView = "MenuBackground";

	public static GUISet ActiveGuiSet = new GUISet();

	public static bool MenuEnd;

	public static eGameMode GameMode;

	public static eGameState GameState;

	public static Level ActiveLevel;

	public static MainController MainController;

	public static string SelectedLevelName = string.Empty;

	private static int levelCampaign;
	private static int levelReached;
	private static int campaignScore;
	private static int bestCampaignScore;
	private static int credits;
	private static int singleMissionScore;
	private static int survivorScore;
	private static bool soundOn;
	private static float sensitivity;
	private static bool gyroscopeEnabled;
	private static float masterVolume;

	/// <summary>
	/// This runs before any member of Master is first used, so the getters never return values that
	/// have not been loaded.
	/// </summary>
	static Master()
	{
		LoadPrefs();
	}

	public static bool HasGyroscope
	{
		// This is read from SystemInfo on each access and is never saved, unlike GyroscopeEnabled.
		get { return SystemInfo.supportsGyroscope; }
	}

	public static void LoadPrefs()
	{
		levelCampaign = PlayerPrefs.GetInt("LevelCampaign", 1);
		levelReached = PlayerPrefs.GetInt("LevelReached", 1);
		campaignScore = PlayerPrefs.GetInt("CampaignScore", 0);
		bestCampaignScore = PlayerPrefs.GetInt("BestCampaignScore", 0);
		// A new profile starts at campaign level 1 with level 1 reached and 100 credits.
		credits = PlayerPrefs.GetInt("Credits", 100);
		singleMissionScore = PlayerPrefs.GetInt("SingleMissionScore", 0);
		survivorScore = PlayerPrefs.GetInt("SurvivorScore", 0);
		soundOn = PlayerPrefs.GetInt("SoundOn", 1) == 1;
		sensitivity = PlayerPrefs.GetFloat("Sensitivity", 0.5f);
		gyroscopeEnabled = PlayerPrefs.GetInt("GyroscopeEnabled", 0) == 1;
		MusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1f);
		masterVolume = PlayerPrefs.GetFloat("MasterVolume", 1f);
		// Applies the loaded sound flag and master volume to the listener in one call, after both
		// have been read.
		UpdateVolume();
	}

	public static int LevelCampaign
	{
		get { return levelCampaign; }
		set { levelCampaign = value; PlayerPrefs.SetInt("LevelCampaign", value); }
	}

	public static int LevelReached
	{
		get { return levelReached; }
		set { levelReached = value; PlayerPrefs.SetInt("LevelReached", value); }
	}

	/// <summary>
	/// Raises BestCampaignScore whenever it passes it.
	/// </summary>
	public static int CampaignScore
	{
		get { return campaignScore; }
		set
		{
			campaignScore = value;
			PlayerPrefs.SetInt("CampaignScore", value);
			// For example, with a best of 500, setting 600 also sets the best to 600 and writes
			// both keys, while setting 400 leaves the best at 500.
			if (value > bestCampaignScore)
				BestCampaignScore = value;
		}
	}

	public static int BestCampaignScore
	{
		get { return bestCampaignScore; }
		set { bestCampaignScore = value; PlayerPrefs.SetInt("BestCampaignScore", value); }
	}

	public static int Credits
	{
		get { return credits; }
		set { credits = value; PlayerPrefs.SetInt("Credits", value); }
	}

	public static int SingleMissionScore
	{
		get { return singleMissionScore; }
		set { singleMissionScore = value; PlayerPrefs.SetInt("SingleMissionScore", value); }
	}

	public static int SurvivorScore
	{
		get { return survivorScore; }
		set { survivorScore = value; PlayerPrefs.SetInt("SurvivorScore", value); }
	}

	public static bool SoundOn
	{
		get { return soundOn; }
		set { soundOn = value; PlayerPrefs.SetInt("SoundOn", value ? 1 : 0); UpdateVolume(); }
	}

	public static float Sensitivity
	{
		get { return sensitivity; }
		set { sensitivity = value; PlayerPrefs.SetFloat("Sensitivity", value); }
	}

	public static bool GyroscopeEnabled
	{
		get { return gyroscopeEnabled; }
		set { gyroscopeEnabled = value; PlayerPrefs.SetInt("GyroscopeEnabled", value ? 1 : 0); }
	}

	public static float MusicVolume { get; set; }

	public static float MasterVolume
	{
		get { return masterVolume; }
		set { masterVolume = value; UpdateVolume(); }
	}

	/// <summary>
	/// The listener plays at MasterVolume while sound is on, and is silent while it is off.
	/// </summary>
	private static void UpdateVolume()
	{
		// For example, with masterVolume 0.8, turning sound off gives 0. Turning it back on
		// restores 0.8, because masterVolume keeps its value while sound is off.
		AudioListener.volume = soundOn ? masterVolume : 0f;
	}
}
