using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The preloader scene's script: it loads level_int half a second after it starts.
/// </summary>
[Serializable]
public class Preloader : MonoBehaviour
{
	[NonSerialized]
	public static int perloader_int = 1;

	/// <summary>The scene to load; the first level until another is set.</summary>
	[NonSerialized]
	public static int level_int = 3;

	public virtual void Start()
	{
		this.StartCoroutine(this.LoadLevel(0.5f));
	}

	public virtual IEnumerator LoadLevel(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(Preloader.level_int);
	}
}
