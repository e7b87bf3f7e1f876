// Stand-in for the OBMENO ad SDK: it shows no ad, it only prints what it was asked to show.
using UnityEngine;

public enum GameState { MENU, GAME_PLAY, LEVEL_COMPLETE, LEVEL_FAIL }

public class OBMENOAdsManager : MonoBehaviour
{
	public static OBMENOAdsManager Instance;

	void Awake() { Instance = this; }

	public void ShowPopupAd(GameState state) { print("ad: popup ad for " + state); }

	public void ShowAd(GameState state) { print("ad: banner ad for " + state); }

	public void ShowMoreGames() { print("ad: more games"); }

	public void Share() { print("ad: share"); }
}
