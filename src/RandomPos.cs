using UnityEngine;

public class RandomPos : MonoBehaviour {
	
	public static int currentLevel; // The level being raced
	public static int playerScore;
	public static int aiScore;
	public static GUITexture pause; // The pause button
}
