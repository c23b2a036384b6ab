/*
 * Loads two icons and draws them as 81-pixel buttons ending 10 pixels above the bottom-left screen
 * edge. One triggers a library check-in and the other opens a web page.
 */
using UnityEngine;

[System.Serializable]
public class HeyZapMenu : MonoBehaviour {
	
	public Texture HeyZapButton, MarketButton;
	void Start () {
		HeyZapButton = Resources.Load("heyzap_circle") as Texture;
		MarketButton = Resources.Load("Android-market-icon") as Texture;

	}
	void OnGUI () {
		GUI.backgroundColor = new Color (0,0,0,0);
		if (GUI.Button (new Rect (10, Screen.height-91,81,81), HeyZapButton)) HeyzapLib.checkin ();
		if (GUI.Button (new Rect (90, Screen.height-91,81,81), MarketButton)) Application.OpenURL("https://play.google.com/store/apps/details?id=com.TelteRex.GBikes");
	}
}
