/*
 * Moves the object it sits on through a timed cycle: it eases toward cam1's pose, drifts along x,
 * eases back at a tenth of the speed, then returns to the drift.
 */
using UnityEngine;

public class MenuManager2 : MonoBehaviour {
	
	
	
	
	
	
	public GameObject cam1;
	private bool cam1True;
	private bool cam2True;
	private bool cam3True;
	
	
	void Start () 
	{
		cam1True = true;		
	}

	void Update () 
	{
		if(cam1True)
		{
			// Lerp by deltaTime covers a fraction of the remaining gap each frame, about 1.7% at
			// 60 fps, so the motion slows as it nears cam1.
			transform.position =Vector3.Lerp(transform.position,cam1.transform.position,Time.deltaTime);
			transform.rotation =Quaternion.Lerp(transform.rotation,cam1.transform.rotation,Time.deltaTime);
			
			Invoke("Cam2",5);
			
		} 
		
		if(cam2True)
		{
			transform.position+=new  Vector3(0.01f,0,0);
			Invoke("Cam3",10);
		}
		
		if(cam3True)
		{
			transform.position =Vector3.Lerp(transform.position,cam1.transform.position,Time.deltaTime * 0.1f);
			transform.rotation =Quaternion.Lerp(transform.rotation,cam1.transform.rotation,Time.deltaTime * 0.1f);
			
			
			Invoke("Cam4",10);
		}
		
		
	}
	
	void Cam2()
	{
		cam1True = false;
		cam2True = true;
	}
	
	void Cam3()
	{
		cam2True = false;
		cam3True = true;
		
		
	}
	void Cam4()
	{
		cam3True = false;
		cam2True = true;
	}
	
}
