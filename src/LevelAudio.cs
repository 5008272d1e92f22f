/*
 * Start adds two AudioSource components to this object and sets the background clip through the
 * first one's audio property. Nothing is played, and Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelAudio : MonoBehaviour
{
	public AudioSource audio_source;

	public AudioSource audio_source1;

	public AudioClip bg_clip;

	public AudioClip start_clip;

	public AudioClip car_crash_clip;

	public virtual void Start()
	{
		this.audio_source = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
		this.audio_source1 = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
		this.audio_source.audio.clip = this.bg_clip;
	}

	public virtual void Update()
	{
	}
}
