/*
 * Loss-screen buttons. Playagain reloads the current scene, and Levelselection loads scene
 * _levelselection, each after 0.5 seconds with the click sound if sound is on.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoseScreen : MonoBehaviour
{
	public GUITexture Playagain;

	public GUITexture Levelselection;

	public int _levelselection;

	public AudioClip audio_clip;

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
			// This check is separate from the one above, so a click inside both textures starts
			// both coroutines.
			if (this.Levelselection.HitTest(Input.mousePosition))
			{
				if (LevelSelection.sound)
				{
					this.audio.PlayOneShot(this.audio_clip);
				}
				this.StartCoroutine(this.LevelSelect(0.5f));
			}
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		// Reloading the loaded scene restarts the level, and each script's Start resets its state.
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual IEnumerator LevelSelect(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(this._levelselection);
	}
}
