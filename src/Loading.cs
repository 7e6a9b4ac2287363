/*
 * Stretches the loading image to the full screen, then loads the scene named by the static
 * levelName once it has fully streamed in.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	
	
	
	
	public GUITexture loading;
	
	private float buildTexPageWidth = 1280; 
	private float buildTexPageHeight = 800; 
	
	public  static string levelName = string.Empty;
	void Start () 
	{
		GuiTextureSizer(loading,buildTexPageWidth,buildTexPageHeight);
		
	}
	 
	void Update () 
	{
		// A progress value of 1 means the scene's data is fully available; until then this check
		// repeats every frame.
		if(Application.GetStreamProgressForLevel(levelName)==1)
		{
			Application.LoadLevel(levelName);
		}
	}
	
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0,0,Screen.width * (textureWidth/buildTexPageWidth),Screen.height * (textureHeight/buildTexPageHeight)); 
	}
}
