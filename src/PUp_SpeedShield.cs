/*
 * A timed shield pickup. On first Player contact it plays a sound, tints the shared obstacle
 * material translucent yellow, attaches itself to the player and counts a pickup on Bike1. Update
 * then holds GlobalVariables.SpeedShieldMode true for 15 seconds. While the flag is set,
 * PlayerBike turns each trigger it enters into a 0.1 Speed gain instead of a crash. On expiry the
 * tint goes translucent red, the flag clears and the object is destroyed.
 */
using UnityEngine;
[System.Serializable]
public class PUp_SpeedShield : MonoBehaviour
{
    //*Handling
    private bool Activated;
    private float StartTime;

    GlobalVariables GlobalVariables;
    Material ObstacleMat;

    public void Start()
    {
        GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        ObstacleMat = GameObject.Find("ObstMatHelper").renderer.sharedMaterial;
    }

    //Activation
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            if (!Activated)
            {
                AudioClip Coin = (AudioClip)Resources.Load("button-35", typeof(AudioClip));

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

                ObstacleMat.color = Color.yellow;

                ObstacleMat.color = new Color(ObstacleMat.color.r, ObstacleMat.color.g, ObstacleMat.color.b, 0.5f);

                //setting up position
                transform.parent = other.transform;
                // The shield shrinks to 0.9 scale and snaps to the player's pose. Being parented,
                // it then follows the player.
                transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                transform.position = other.transform.position;
                transform.rotation = other.transform.rotation;

                // With the collider gone, contacts after activation no longer reach this handler.
                Destroy(GetComponent("BoxCollider"));
                Activated = true;
                StartTime = Time.time;
                PlayerBike Bike1 = (PlayerBike)GameObject.Find("Bike1").GetComponent("PlayerBike");
                Bike1.PowerUps++;
            }
    }

    //Managing
    public void Update()
    {
        if (Activated)
        {
            GlobalVariables.SpeedShieldMode = true;

            // The window is the same as the pass shield's: if activated at 10.0, the shield
            // expires on the first frame past 25.0.
            if (Time.time - StartTime - 15 > 0)
            {
                ObstacleMat.color = Color.red;

                ObstacleMat.color = new Color(ObstacleMat.color.r, ObstacleMat.color.g, ObstacleMat.color.b, 0.5f);

                GlobalVariables.SpeedShieldMode = false;

                Destroy(gameObject);
            }
        }
    }
}
