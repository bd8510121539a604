/*
 * Runs a floor tile's cycle of warning, vanishing and returning. While the player stands on it,
 * the tile flashes between red and green and a 1.5-second countdown runs. At zero, the renderer
 * and both colliders are turned off, and a player still on the tile loses its grounded state.
 * After five more seconds the tile comes back gray and waits for the next contact.
 */
using UnityEngine;

public class FallingFloor : MonoBehaviour
{
    private Renderer cubeRenderer;
    private bool beginLerp;
    private Color startingColor = Color.red;
    private Color endingColor = Color.green;
    private float lerpDur = 3f;
    public float despawnTimer = 1.5f;

    public float spawnTimer = 5f;
    private PlayerScript player;
    // Use this for initialization
    void Start()
    {   

        beginLerp = false;
        cubeRenderer = GetComponent<Renderer>();
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            beginLerp = true;   
            // The reference is kept so the despawn step can unground this player.
            player = other.gameObject.GetComponent<PlayerScript>();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            player = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (beginLerp)
        {
            despawnTimer -= Time.deltaTime;
            // Held at 5 during the warning, so the hidden period always starts from a full five
            // seconds.
            spawnTimer = 5f;
            // PingPong runs on the global clock, so the colour phase does not depend on when the
            // player stepped on. For example, at Time.time 4.5 PingPong gives 1.5, so t is 0.5 and
            // the colour is halfway between red and green.
            float t = Mathf.PingPong(Time.time, lerpDur) / lerpDur;
            cubeRenderer.material.color = Color.Lerp(startingColor, endingColor, t);
        }

        // This block repeats every frame while the timer stays at or below zero. That is what
        // drains spawnTimer.
        if(despawnTimer <= 0)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<MeshCollider>().enabled = false;
            //no trigger exit comes from a disabled collider, so the player standing here falls
            if(player)
            {
                player.isOnGround = false;
                player = null;
            }

            beginLerp = false;
            spawnTimer -= Time.deltaTime;
        }

        // despawnTimer returns to 1.5, which ends the despawn branch. beginLerp is already false,
        // so the tile stays gray until a new trigger enter.
        if(spawnTimer <= 0)
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            gameObject.GetComponent<MeshCollider>().enabled = true;
            cubeRenderer.material.color = Color.gray;
            despawnTimer = 1.5f;
        }
    }


}
