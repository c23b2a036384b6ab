/*
 * Runs the pre-race countdown on a TextMesh, showing 5 down to 1 and then GO, and plays a voice
 * clip as each digit appears. In multiplayer the count waits until the number of objects tagged
 * Player equals PlayerNumber, and it restarts the start time on every frame it waits. The server
 * then derives Counter from elapsed seconds, while other peers display whatever Counter holds.
 * Single player counts from local time only.
 */
using UnityEngine;
[System.Serializable]
public partial class CountDown : MonoBehaviour
{
	public int Counter;
	public int CountHelper;
	public int PlayerNumber = 2;
	public int ConnectedPlayers;
	/// <summary>
	/// Whole second at which the count starts; reset while waiting for players.
	/// </summary>
	private int StartTime;
	public GlobalVariables GlobalVariables;
	private TextMesh TM;
	public virtual void Start()
	{
		Debug.Log("CountDown Running");
		TM = ((TextMesh)(transform.GetComponent("TextMesh")));
		this.GlobalVariables = ((GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables")));
		Debug.Log(Network.isServer);
		if (Network.isServer)
		{
			// Only the server reads the expected player count; other peers keep the current value.
			PlayerNumber = this.GlobalVariables.PlayerNumber;
		}
		StartTime = ((int)(Time.time));
	}
	public virtual void Update()
	{
		// CountHelper records how many clips have played, so each digit's clip plays once and only
		// in the order 5, 4, 3, 2, 1; if a digit is never shown, none of the later clips play.
		if (TM.text == "5" && CountHelper == 0)
		{
			FiveCSound();
		}
		if (TM.text == "4" && CountHelper == 1)
		{
			FourCSound();
		}
		if (TM.text == "3" && CountHelper == 2)
		{
			ThreeCSound();
		}
		if (TM.text == "2" && CountHelper == 3)
		{
			TwoCSound();
		}
		if (TM.text == "1" && CountHelper == 4)
		{
			OneCSound();
		}
		if (!(this.GlobalVariables.SinglePlayer))
		{
			if (ConnectedPlayers != PlayerNumber)
			{
				// Recounts from zero each frame; the result equals the number of tagged objects.
				ConnectedPlayers = 0;
				GameObject[] allPlayers = GameObject.FindGameObjectsWithTag("Player");
				foreach (GameObject Player in allPlayers)
				{
					ConnectedPlayers += 1;
				}
				StartTime = ((int)(Time.time));
			}
			else
			{
				if (Network.isServer)
				{
					Counter = ((int)(Time.time - StartTime));
				}
				TM.text = (5 - Counter) + "";
				// The digit text is written first and then replaced by GO in the same frame once
				// more than 5 seconds have passed.
				if (Time.time - StartTime > 5)
				{
					TM.text = "GO";
				}
			}
		}
		else
		{
			// Truncates Time.time before subtracting: with StartTime 10 and Time.time 12.7, 12
			// minus 10 is 2, so the text reads 3.
			TM.text = (5 - ((int)Time.time - StartTime)) + "";
			if (Time.time - StartTime > 5)
			{
				TM.text = "GO";
			}
		}
	}
	/// <summary>
	/// Each of the five sound methods builds a child object at this position with a one-shot
	/// AudioSource (full spread, no Doppler, 3 to 100 distance), destroys it after the clip's
	/// length, and advances CountHelper.
	/// </summary>
	public virtual void FiveCSound()
	{
		Debug.Log("Five");
		AudioClip Sound;
		Sound = ((AudioClip)(Resources.Load("Five", typeof(AudioClip))));
		GameObject SoundFX;
		SoundFX = new GameObject("FiveSound");
		SoundFX.transform.position = transform.position;
		SoundFX.transform.parent = transform;
		AudioSource snd;
		snd = ((AudioSource)(SoundFX.AddComponent(typeof(AudioSource))));
		snd.clip = Sound;
		snd.spread = 360;
		snd.dopplerLevel = 0;
		snd.minDistance = 3;
		snd.maxDistance = 100;
		snd.volume = 1;
		snd.loop = false;
		snd.Play();
		UnityEngine.Object.Destroy(SoundFX, snd.clip.length);
		CountHelper += 1;
	}
	public virtual void FourCSound()
	{
		Debug.Log("Four");
		AudioClip Sound;
		Sound = ((AudioClip)(Resources.Load("Four", typeof(AudioClip))));
		GameObject SoundFX;
		SoundFX = new GameObject("FourSound");
		SoundFX.transform.position = transform.position;
		SoundFX.transform.parent = transform;
		AudioSource snd;
		snd = ((AudioSource)(SoundFX.AddComponent(typeof(AudioSource))));
		snd.clip = Sound;
		snd.spread = 360;
		snd.dopplerLevel = 0;
		snd.minDistance = 3;
		snd.maxDistance = 100;
		snd.volume = 1;
		snd.loop = false;
		snd.Play();
		UnityEngine.Object.Destroy(SoundFX, snd.clip.length);
		CountHelper += 1;
	}
	public virtual void ThreeCSound()
	{
		Debug.Log("Three");
		AudioClip Sound;
		Sound = ((AudioClip)(Resources.Load("Three", typeof(AudioClip))));
		GameObject SoundFX;
		SoundFX = new GameObject("ThreeSound");
		SoundFX.transform.position = transform.position;
		SoundFX.transform.parent = transform;
		AudioSource snd;
		snd = ((AudioSource)(SoundFX.AddComponent(typeof(AudioSource))));
		snd.clip = Sound;
		snd.spread = 360;
		snd.dopplerLevel = 0;
		snd.minDistance = 3;
		snd.maxDistance = 100;
		snd.volume = 1;
		snd.loop = false;
		snd.Play();
		UnityEngine.Object.Destroy(SoundFX, snd.clip.length);
		CountHelper += 1;
	}
	public virtual void TwoCSound()
	{
		Debug.Log("Two");
		AudioClip Sound;
		Sound = ((AudioClip)(Resources.Load("Two", typeof(AudioClip))));
		GameObject SoundFX;
		SoundFX = new GameObject("TwoSound");
		SoundFX.transform.position = transform.position;
		SoundFX.transform.parent = transform;
		AudioSource snd;
		snd = ((AudioSource)(SoundFX.AddComponent(typeof(AudioSource))));
		snd.clip = Sound;
		snd.spread = 360;
		snd.dopplerLevel = 0;
		snd.minDistance = 3;
		snd.maxDistance = 100;
		snd.volume = 1;
		snd.loop = false;
		snd.Play();
		UnityEngine.Object.Destroy(SoundFX, snd.clip.length);
		CountHelper += 1;
	}
	public virtual void OneCSound()
	{
		Debug.Log("One");
		AudioClip Sound;
		Sound = ((AudioClip)(Resources.Load("One", typeof(AudioClip))));
		GameObject SoundFX;
		SoundFX = new GameObject("OneSound");
		SoundFX.transform.position = transform.position;
		SoundFX.transform.parent = transform;
		AudioSource snd;
		snd = ((AudioSource)(SoundFX.AddComponent(typeof(AudioSource))));
		snd.clip = Sound;
		snd.spread = 360;
		snd.dopplerLevel = 0;
		snd.minDistance = 3;
		snd.maxDistance = 100;
		snd.volume = 1;
		snd.loop = false;
		snd.Play();
		UnityEngine.Object.Destroy(SoundFX, snd.clip.length);
		CountHelper += 1;
	}
}
