using UnityEngine;

public class StickWallScript : MonoBehaviour
{
    //to tell if the player is on the ground or not
    public PlayerScript playerScript;
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Touching the wall counts as ground, so the player stops falling and can jump from
            // it.
            playerScript.isOnGround = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            playerScript.isOnGround = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
