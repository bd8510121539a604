/*
 * Hides child 0, the visible pickup, when the player enters this trigger, plays the pickup clip,
 * and shows the pickup again after ten seconds.
 */
using UnityEngine;

public class PowerupBaseScript : MonoBehaviour
{
    public float powerupTimer;
    public GameObject player;
    public GameObject powerup;
    bool startTimer;

    public AudioSource audioManager;
     public AudioClip clip;

    private float vol = 0.33f;

    bool canPlaySound;
    void Start()
    {
        // The pickup must be the first child of this object.
        powerup = gameObject.transform.GetChild(0).gameObject;
        powerupTimer = 10f;
        startTimer = false;
        canPlaySound = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(startTimer)
        {
            powerupTimer -= Time.deltaTime;
            canPlaySound = false;
        }

        // The timer only drops below zero while the countdown is running. It is then reset to 10
        // and waits for the next pickup.
        if(powerupTimer < 0f)
        {
            powerup.gameObject.SetActive(true);
            startTimer = false;
            powerupTimer = 10f;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            powerup.gameObject.SetActive(false);
            triggerSound();
            // Entering again while the pickup is hidden replays the clip but does not restart the
            // ten seconds.
            startTimer = true;
        }
    }

    void triggerSound()
    {
        canPlaySound = true;

        if(canPlaySound)
        {
            audioManager.PlayOneShot(clip, vol);
        }

    }
}
