/*
 * Runs a five-second zero-gravity effect on the player after the player enters this trigger.
 * Entering only clears the gravity flag. Update then sets the player's gravity to zero each frame,
 * counts down, and copies the remaining time into the text manager. At expiry it restores -9.8,
 * re-arms the flag and timer, and refreshes the UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class AntiGravityPowerup : MonoBehaviour
{
    public PlayerScript player;
    public GameObject playerObject;
    public bool gravity;
    public float gravityCounter;

    public GameObject managerObject;
    public TextManager manager;
    // Start is called before the first frame update
    void Start()
    {
        manager = managerObject.GetComponent<TextManager>();
        gravityCounter = 5f;
        playerObject = player.gameObject;
        gravity = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // False means the effect is running. Entering again during the effect changes nothing,
            // so the countdown is not restarted.
            gravity = false;
        }
        
    }

    public void enableGravity()
    {
        player.gravity = -9.8f;
    }

    public void disableGravity()
    {
        player.gravity = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(gravity == false)
        {
            disableGravity();
            gravityCounter -= Time.deltaTime;

            manager.showGravityText();
            manager.gravityTimer = gravityCounter;

           // The check is below zero, not at zero. The manager's timer is set to 0 so the label
           // reads zero after expiry.
           if(gravityCounter < 0)
           {
                enableGravity();
                gravity = true;
                gravityCounter = 5f;
                manager.gravityTimer = 0;
                manager.updateUI();
           }
        }
    }
}
