// A plain stand-in for the game's ad service, which is not rebuilt here: it shows nothing and prints what it was asked.
using System;

public enum GameState { LEVEL_FAIL }

public class IGamesAdsManager
{
	public static readonly IGamesAdsManager Instance = new IGamesAdsManager();

	public void ShowAd(GameState state) { Console.WriteLine("[ads] ShowAd " + state); }

	public void HideGplus() { Console.WriteLine("[ads] HideGplus"); }

	public void Share() { Console.WriteLine("[ads] Share"); }
}
