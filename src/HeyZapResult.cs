/*
 * Once at start, reads the best lap, finishing position, player count and top speed from the
 * Statistics object. It formats them into one text line, logs it and passes the same text to
 * HeyzapLib.checkin.
 */
using UnityEngine;

[System.Serializable]
public class HeyZapResult : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Statistics Stats = (Statistics)GameObject.Find("Statistics").GetComponent("Statistics");
		
		// For example, 83.456 seconds gives 1 minute, 23 seconds and 45 hundredths, shown as
		// "1:23.45". The clamp to 0.99 keeps hundredths at two digits.
		int BLapMin = (int)Mathf.Floor(Stats.BestTimeLap/60);
		int BLapSec = (int)(Stats.BestTimeLap-(BLapMin*60));
		int BLapHSec = (int)(Mathf.Floor(Mathf.Clamp(Stats.BestTimeLap-Mathf.Floor(Stats.BestTimeLap),0,0.99F)*100));

		string BLapTime ="  Best Lap "+BLapMin+":"+BLapSec.ToString("00")+"."+BLapHSec.ToString("00");
		
		
		// Top speed is multiplied by 100 and truncated.
		int Speed = (int)(Stats.TopSpeed*100);
		
		Debug.Log("GBikes Race Result:"+"  Position "+Stats.PlayerPOS+"/"+Stats.PlayerCount+BLapTime+"  Top Speed "+Speed+"Kmh");
		
		HeyzapLib.checkin("GBikes Race Result:"+"  Position "+Stats.PlayerPOS+"/"+Stats.PlayerCount+BLapTime+"  Top Speed "+Speed+"Kmh");
	}
}
