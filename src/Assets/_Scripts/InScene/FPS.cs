/*
 * Updates the static Fps string every 0.5 s with the average of timeScale/deltaTime over that
 * window's frames, shown with no decimals. For example, 30 frames at 60 fps average to "60".
 */
using System;
using UnityEngine;

[Serializable]
public class FPS1 : MonoBehaviour
{
	[NonSerialized]
	public static string Fps = "0.0";

	private float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	public FPS1()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		timeleft = updateInterval;
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (!(timeleft > 0f))
		{
			Fps = (accum / (float)frames).ToString("f0");
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}

	public virtual void Main()
	{
	}
}
