using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
	public int minutes = 0;

	public int seconds = 0;

	public float miliseconds = 0f;

	public TextMesh timer;

	[NonSerialized]
	public static bool timeup;

	public virtual void Start()
	{
		this.timer = (TextMesh)this.GetComponent(typeof(TextMesh));
		Timer.timeup = false;
	}

	public virtual void Update()
	{
		if (!Timer.timeup)
		{
			this.Clock();
		}
		// timeup is recomputed from minutes every frame, so it stays true from 2:00 onward because
		// the clock stops advancing.
		if (this.minutes >= 2)
		{
			Timer.timeup = true;
		}
		else
		{
			Timer.timeup = false;
		}
	}

	public virtual void Clock()
	{
		// The third field counts hundredths, about 100 per second, and rolls over at 99 into
		// seconds and then minutes, keeping what it ran past 100.
		if (this.miliseconds >= 99f)
		{
			if (this.seconds >= 59)
			{
				this.minutes++;
				this.seconds = 0;
			}
			else if (this.seconds >= 0)
			{
				this.seconds++;
			}
			this.miliseconds -= 100f;
		}
		this.miliseconds += Time.deltaTime * 100f;
		int hundredths = (int)this.miliseconds;
		this.timer.text = this.minutes + ":" + this.seconds + ":" + hundredths;
	}
}
