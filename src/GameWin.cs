/*
 * A click on Playagain plays the click sound if sound is on, then loads scene 0 after 0.5 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameWin : MonoBehaviour
{
	public GUITexture Playagain;

	public AudioClip audio_clip;

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0) && this.Playagain.HitTest(Input.mousePosition))
		{
			if (LevelSelection.sound)
			{
				this.audio.PlayOneShot(this.audio_clip);
			}
			// The wait gives the click sound time to play before the scene changes. Each click
			// starts its own coroutine.
			this.StartCoroutine(this.LoadGamePlay(0.5f));
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(0);
	}
}
