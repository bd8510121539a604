/*
 * Gives the player a ten-second speed boost after the player enters this trigger. Clearing the
 * flag starts Update, which sets speed to 7.5 every frame, counts down and feeds the text manager.
 * At expiry it sets speed back to 5 and re-arms itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedBoostPowerup : MonoBehaviour
{
    public PlayerScript player;
    public GameObject playerObject;
    public bool playerSpeed;
    public float speedCounter;
    public GameObject managerObject;
    public TextManager manager;
    // Start is called before the first frame update
    void Start()
    {
        manager = managerObject.GetComponent<TextManager>();
        speedCounter = 10f;
        playerObject = player.gameObject;
        playerSpeed = true;
    }


    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            playerSpeed = false;
        }
    }

    public void enableBoost()
    {
        // At a 0.02 fixed step, PlayerScript moves 0.15 units per step instead of 0.1.
        player.speed = 7.5f;
    }
    public void disableBoost()
    {
        player.speed = 5f;
    }

    // Update is called once per frame
    void Update()
    {
        if(playerSpeed == false)
        {
            // This is reapplied every frame, so it overrides other speed changes while active.
            enableBoost();
            speedCounter -= Time.deltaTime;

            manager.speedTimer = speedCounter;
            manager.showSpeedText();
           // A second entry during the boost does not restart the countdown.
           if(speedCounter < 0)
           {
                disableBoost();
                playerSpeed = true;
                speedCounter = 10f;
                manager.speedTimer = 0f;
                manager.updateUI();
           }
        }
    }
}
