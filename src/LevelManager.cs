using System;

[Serializable]
public class LevelManager
{
	/// <summary>The level number being played.</summary>
	[NonSerialized]
	public static int current_level;

	/// <summary>Deaths since the last ad.</summary>
	[NonSerialized]
	public static int deadamount;
}
