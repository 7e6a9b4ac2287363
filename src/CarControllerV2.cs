/*
 * A car's throttle and steering flag; on Awake a car tagged Player becomes the shared player.
 */
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {
	
	public float motorInput;
	public bool steeringWheelControl;
	public static CarControllerV2 player; // The player's car
	
	void Awake ()
	{
		if(gameObject.tag == "Player")
		{
			player = this;
		}
	}
}
