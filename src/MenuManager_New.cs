using UnityEngine;

public class MenuManager_New : MonoBehaviour {
	
	public static int menuSelection; // The menu page to open: 0 home, 1 store, 2 after a level, 3 controls
	/// <summary>
	/// The results screen's retry loads this level, which can differ from RandomPos.currentLevel.
	/// </summary>
	public static int selectedLevel;
}
