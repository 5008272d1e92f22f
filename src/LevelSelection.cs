using System;
using UnityEngine;

/// <summary>
/// The level-selection screen's script; the other scenes read its sound setting.
/// </summary>
[Serializable]
public class LevelSelection : MonoBehaviour
{
	[NonSerialized]
	public static bool sound = true;
}
