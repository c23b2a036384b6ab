/*
 * A pickup trigger: when a Player-tagged collider enters it, it plays a one-shot sound near the
 * camera, halves the FrontDetector's Speed, counts a pickup on the Bike1 PlayerBike and destroys
 * itself.
 */
using UnityEngine;
[System.Serializable]
public class PUp_Breake : MonoBehaviour
{

    //Colides with player
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            AudioClip Coin = (AudioClip)Resources.Load("button-35", typeof(AudioClip));
            

               // The sound object is parented to the main camera so that it stays with the view.
               // Destroy with the clip length removes it once playback ends.
               GameObject Helper = new GameObject("ButtonSound");
               Helper.transform.position = Camera.main.transform.position;
               Helper.transform.parent = Camera.main.transform;

                AudioSource Dialogue = (AudioSource)Helper.AddComponent(typeof(AudioSource));
                Dialogue.clip = Coin;
                Dialogue.spread = 360;
                Dialogue.dopplerLevel = 0.0f;
                Dialogue.minDistance = 3.0f;
                Dialogue.maxDistance = 100;
                Dialogue.volume = 1.0f;
                Dialogue.loop = false;
                Dialogue.Play();
                Destroy(Helper, Coin.length);


            FrontDetector FD = (FrontDetector)GameObject.Find("FrontDetector").GetComponent("FrontDetector");
            // Halving scales the loss with the current speed, so a Speed of 0.8 becomes 0.4.
            FD.Speed = FD.Speed *0.5f;

            PlayerBike Bike1 = (PlayerBike)GameObject.Find("Bike1").GetComponent("PlayerBike");
            Bike1.PowerUps++;

            Destroy(gameObject);
        }
    }
}
