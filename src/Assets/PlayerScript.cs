/*
 * Moves a first-person player through an added CharacterController. Trigger enter and exit on
 * Floor, Sticky and Falling objects set and clear the grounded flag. Update latches the space key,
 * and FixedUpdate uses it for the jump. FixedUpdate also applies gravity to vel, moves the player
 * from the axes and turns them with the mouse. Powerup scripts change speed, jump and gravity from
 * outside.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{

    CharacterController characterController;
public float speed = 5.0f;
    float turn = 5.0f;
public Vector3 vel;
    
    public float gravity = -9.8f;
    public float jump = 1.33f; 
    
    public bool isOnGround = false;
    bool jumpPressed = false;
    
    //audio
    public AudioSource audioManager;

    public float vol = 0.33f;
    public AudioClip jumpClip;
    public AudioClip pickupClip;
    public AudioClip tokenClip;
    Rigidbody rBody;

    void Start()
    {
        rBody = GetComponent<Rigidbody>();
        // All movement goes through this controller, so it must exist before the first
        // FixedUpdate.
        characterController = gameObject.AddComponent<CharacterController>();
    }

void OnTriggerEnter(Collider other)
{
    if(other.gameObject.tag == "Floor")
    {
        isOnGround = true;
    }

    if(other.gameObject.tag == "Sticky")
    {
        isOnGround = true;
    }

    if(other.gameObject.tag == "Falling")
    {
        isOnGround = true;
        // Downward speed is cleared on landing so the player does not keep sinking through a
        // falling tile.
        vel.y = 0;
    }

    if(other.gameObject.tag == "Token")
    {
           audioManager.PlayOneShot(tokenClip, vol);
    }
}

void OnTriggerExit(Collider other)
{
    if(other.gameObject.tag == "Sticky")
    {
        isOnGround = false;
    }

    if(other.gameObject.tag == "Floor")
    {
        isOnGround = false;
    }

    if(other.gameObject.tag == "Falling")
    {
        isOnGround = false;
    }
}

//key presses come once a frame, so catch them here for the next FixedUpdate
void Update()
{
    if(Input.GetKeyDown(KeyCode.Space))
    {
        jumpPressed = true;
    }
}

public void forceGravityOnPlayer()
{
     // This adds one frame of gravity without the clamp FixedUpdate applies.
     vel.y += this.gravity * Time.deltaTime;
}

void FixedUpdate()
{
    // Only downward speed is cleared. A rise that has already started carries on while the player
    // is still inside the floor trigger.
    if(isOnGround && vel.y < 0)
    {
        vel.y = 0f;
    }
    else if (isOnGround == false)
    {
        vel.y += this.gravity * Time.deltaTime;
        
        // Fall speed is capped at the gravity value. When anti-gravity sets gravity to 0, vel.y
        // stops growing and any downward speed is clamped to 0, so the player hovers.
        if(vel.y < this.gravity)
        {
            vel.y = this.gravity;
        }
    }




    // apply this code to the character(look to the right!)
    float translationY = Input.GetAxis("Vertical");
    float translationX = Input.GetAxis("Horizontal");

    Vector3 fwdMove = transform.forward * translationY; //forward back
    Vector3 sideMove = transform.right * translationX;  // left right
    // Normalizing keeps diagonal movement no faster than straight movement. At speed 5 with a 0.02
    // fixed step, the player moves 0.1 units per step.
    Vector3 movement = (fwdMove + sideMove).normalized * speed * Time.deltaTime;
    characterController.Move(movement); //apply the movement to the controller

    //Jump with the press of spacebar
    if(jumpPressed && isOnGround == true)
    {
        // With jump 1.33 and gravity -9.8, this adds sqrt(39.1) ≈ 6.25 upward.
        vel.y += Mathf.Sqrt(jump * -3.0f * this.gravity); //jump and take into account gravity
       audioManager.PlayOneShot(jumpClip, vol);
    }
    // Cleared every step, so a press is used once and a press while airborne is dropped.
    jumpPressed = false;
    characterController.Move(vel * Time.deltaTime); 

    transform.Rotate(new Vector3(0, Input.GetAxis("Mouse X") * turn, 0));
}

}
