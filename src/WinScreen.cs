/*
 * Win-screen buttons, each acting after 0.5 seconds with the click sound if sound is on. Playagain
 * reloads the current scene. NextLevel stores the next scene index in Preloader.level_int and
 * loads the scene at Preloader.perloader_int.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WinScreen : MonoBehaviour
{
	public GUITexture Playagain;

	public GUITexture NextLevel;

	public int level;

	public AudioClip audio_clip;

	public virtual void Start()
	{
		// The level is read once at Start, so the next level follows the scene this screen is in.
		this.level = Application.loadedLevel;
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (this.Playagain.HitTest(Input.mousePosition))
			{
				if (LevelSelection.sound)
				{
					this.audio.PlayOneShot(this.audio_clip);
				}
				this.StartCoroutine(this.LoadGamePlay(0.5f));
			}
			if (this.NextLevel.HitTest(Input.mousePosition))
			{
				if (LevelSelection.sound)
				{
					this.audio.PlayOneShot(this.audio_clip);
				}
				this.StartCoroutine(this.NextLevelSelect(0.5f));
			}
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual IEnumerator NextLevelSelect(float time)
	{
		yield return new WaitForSeconds(time);
		// From scene 5 this stores 6, which is set before the scene at Preloader.perloader_int
		// loads.
		Preloader.level_int = this.level + 1;
		Application.LoadLevel(Preloader.perloader_int);
	}
}
