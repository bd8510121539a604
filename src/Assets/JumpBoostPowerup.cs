/*
 * Gives the player a five-second jump boost after the player enters this trigger. Clearing the
 * flag starts Update, which sets the player's jump value to 3.5 every frame, counts down and feeds
 * the text manager. At expiry it resets jump to 1.33 and re-arms itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class JumpBoostPowerup : MonoBehaviour
{
    public PlayerScript player;
    public GameObject playerObject;
    public bool playerJump;
    public float jumpCounter;
    public TextManager manager;
    public GameObject managerObject;

    // Start is called before the first frame update
    void Start()
    {
        manager = managerObject.GetComponent<TextManager>();
        jumpCounter = 5f;
        playerObject = player.gameObject;
        playerJump = true;
    }


    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            playerJump = false;
        }
    }

    public void enableBoost()
    {
        // With gravity -9.8, PlayerScript's launch speed becomes sqrt(3.5 × 3 × 9.8) ≈ 10.1,
        // compared with about 6.25 unboosted.
        player.jump = 3.5f;
    }
    public void disableBoost()
    {
        player.jump = 1.33f;
    }

    // Update is called once per frame
    void Update()
    {
        if(playerJump == false)
        {
            // This is reapplied every frame, so it overrides any other change to jump while
            // active.
            enableBoost();
            jumpCounter -= Time.deltaTime;

            manager.showJumpText();

            manager.jumpTimer = jumpCounter;
           // A second entry during the boost does not restart the countdown.
           if(jumpCounter < 0)
           {
                disableBoost();
                playerJump = true;
                jumpCounter = 5f;
                manager.jumpTimer = 0;
                manager.updateUI();
           }
        }
    }
}
