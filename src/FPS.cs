using UnityEngine;
using System;
using AssemblyCSharp;

public class FPS : MonoBehaviour {

	public static string str = string.Empty;
	DateTime date = DateTime.Now;

	// Attach this to a GUIText to make a frames/second indicator.
	//
	// It calculates frames/second over each updateInterval,
	// so the display does not keep changing wildly.
	//
	// It is also fairly accurate at very low FPS counts (<10).
	// We do this not by simply counting frames per interval, but
	// by accumulating FPS for each frame. This way we end up with
	// correct overall FPS even if the interval renders something like
	// 5.5 frames.

	public float updateInterval = 0.5F;
	
	private float accum   = 0; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	
	void Start()
	{
        // Keeps the screen awake and requests 60 fps while this object is alive.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;

		// Without a GUIText the counter disables itself.
		if( !GetComponent<GUIText>() )
		{
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
        GetComponent<GUIText>().color = Color.white;
		timeleft = updateInterval;

		// Advances date by one second each real second after a 1 s delay.
		InvokeRepeating("Increment", 1f, 1f);
	}

	
	void Increment()
	{
		date += new TimeSpan(0,0,0,1);
	}
	void LateUpdate()
	{
		timeleft -= Time.deltaTime;
        // Adds instantaneous fps per frame; averaging these handles intervals holding fractional
        // frames. timeScale 0 adds zero.
        accum += Time.deltaTime > 0 ? Time.timeScale / Time.deltaTime : 0;
		++frames;
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
            // display two fractional digits (f2 format)
            GetComponent<GUIText>().text = "FPS: " + (accum / frames).ToString("f2") + "\n" + str;
    
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
