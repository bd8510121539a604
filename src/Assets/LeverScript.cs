using UnityEngine;
using UnityEngine.UI;

public class LeverScript : MonoBehaviour
{
    public GameObject player;
    public GateScript corrGate;

    public GameObject textManagerObject;
    public TextManager manager;

    public AccessToken token;

    bool isinTrigger;

    public AudioSource audioManager;
    public AudioClip interactClip;

    private float vol = 0.33f;
    
    // Start is called before the first frame update
    void Start()
    {
        isinTrigger = false;
        manager = textManagerObject.GetComponent<TextManager>();
    }
 

    void OnTriggerEnter(Collider other)
    {
         if (other.gameObject.tag == "Player")
         {
             // The prompt is picked from the count at the moment of entry. It is not redrawn if
             // the count changes while inside.
             if(manager.tokenCount > 0)
             {
                 manager.showPositiveinteractText();
             }
             else if (manager.tokenCount <= 0)
             {
                 manager.showNegativeInteractText();
             }
            isinTrigger = true;
         }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
         {
             manager.dontShowInteractText();
             isinTrigger = false;
         }
    }

    // Update is called once per frame
    void Update()
    {
        // if the user is in the trigger area and they press E
        if(isinTrigger && Input.GetKeyDown(KeyCode.E) && manager.tokenCount > 0)
        {
            //play audio
            audioManager.PlayOneShot(interactClip, vol);
            corrGate.gameObject.SetActive(false); //disable the gate
            manager.dontShowInteractText();  //stop showing text
            // Clearing the flag means a second E press does nothing until the player leaves and
            // re-enters.
            isinTrigger = false;
            manager.updateTokenCount(); //decrement their token count
        }
    }
}
