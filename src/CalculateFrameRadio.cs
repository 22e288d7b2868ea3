/*
 * Counts frames over each updateInterval and shows the resulting frames per second in a GUI label
 * at the top left.
 */
using UnityEngine;

public class CalculateFrameRadio : MonoBehaviour 
{
	private float frames;
	public float updateInterval = 0.5f;  
	private int tempFrames;
	private float timeLeft; 
	
	private void Awake()
	{
		
	}
	
	// Use this for initialization
	private void Start () 
	{
		timeLeft = updateInterval;  
	}
	
	// Update is called once per frame
	private void Update () 
	{
		timeLeft -= Time.deltaTime;
		tempFrames++;
		if (timeLeft <= 0.0f)
		{
			// Example: 15 frames in 0.5 seconds gives 30.
			frames = (tempFrames / updateInterval);
			tempFrames = 0;
			timeLeft = updateInterval;
		}
	}
	
	private void OnGUI()
	{
		GUI.Label(new Rect(0, 0, 100, 100), frames.ToString());
	}
}
