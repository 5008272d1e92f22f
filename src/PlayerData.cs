using System;
using UnityEngine;

/// <summary>
/// The level progress, kept with PlayerPrefs. Scenes 0 to 2 are the splash, the preloader and the
/// level selection; scenes 3 to 22 hold the levels 1 to 20.
/// </summary>
[Serializable]
public class PlayerData
{
	public static int getLevelMode(int scene)
	{
		return scene - 2;
	}

	public static int getCurrentNextLevel(int level)
	{
		return level + 1;
	}

	public static int getCurrentLevel(int level)
	{
		return level + 2;
	}

	/// <summary>The scene index of the highest unlocked level.</summary>
	public static int getLevel()
	{
		return PlayerPrefs.GetInt("level", 3);
	}

	public static void SetLevel(int scene)
	{
		PlayerPrefs.SetInt("level", scene);
	}
}
