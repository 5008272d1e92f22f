/*
 * Limits the frame rate by sleeping the main thread. The wait grows by 1 ms after a frame faster
 * than goalFPS and shrinks by 1 ms after a slower one. The actual sleep is clamped between 0 and
 * 1000/goalFPS ms, about 16.7 at 60.
 */
using System;
using System.Threading;
using UnityEngine;

[Serializable]
public class Threading : MonoBehaviour
{
	public int goalFPS = 60;

	private int millisecondsToWait = 0;

	public virtual void Update()
	{
		float timeLeft = 1f / this.goalFPS - Time.deltaTime;
		if (!(timeLeft <= 0f))
		{
			this.millisecondsToWait++;
		}
		else
		{
			this.millisecondsToWait--;
		}
		Thread.Sleep((int)Mathf.Clamp(this.millisecondsToWait, 0f, 1f / this.goalFPS * 1000f));
	}
}
