/*
 * Splash screen. A tap on Splash_screen plays the clip through a source added to the main camera,
 * then loads scene Next_Screen after 0.5 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SPlashScreen : MonoBehaviour
{
	public GUITexture Splash_screen;

	public int Next_Screen;

	public AudioSource audio_source;

	public AudioClip audio_clip;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		// Start runs before the first Update, so audio_source exists before any tap reaches it.
		this.audio_source = (AudioSource)Camera.mainCamera.gameObject.AddComponent(typeof(AudioSource));
		this.audio_source.clip = this.audio_clip;
		this.audio_source.playOnAwake = false;
	}

	public virtual void Update()
	{
		// Here the clip plays whatever the LevelSelection.sound setting is.
		if (Input.GetMouseButtonDown(0) && this.Splash_screen.HitTest(Input.mousePosition))
		{
			this.audio_source.PlayOneShot(this.audio_clip);
			this.StartCoroutine(this.LoadGamePlay(0.5f));
		}
	}

	public virtual IEnumerator LoadGamePlay(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(this.Next_Screen);
	}
}
