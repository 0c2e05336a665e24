// Stand-in for the ad service: nothing is shown; each call logs one line of what would show.
using UnityEngine;

public enum GameState { MENU }

public class PromiseAdsManager
{
	public static PromiseAdsManager Instance = new PromiseAdsManager ();

	public void ShowAd (GameState state) { Debug.Log ("Ad shown for " + state); }

	public void ShowMoreGamesNew () { Debug.Log ("More games shown"); }
}
