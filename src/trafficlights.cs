using UnityEngine;

public class trafficlights : MonoBehaviour {
	
	public static float startTime; // When the race's timer started
	/// <summary>
	/// Scene.Load sets this to 90 minus the level, so level 3 gets 87.
	/// </summary>
	public static int countDownSeconds; // The time limit that timed levels show
}
