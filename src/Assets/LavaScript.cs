/*
 * Sends the game to the scene named Lose, through the text manager, when an object tagged Player
 * enters this trigger.
 */
using UnityEngine;

public class LavaScript : MonoBehaviour
{
    public TextManager manager;
    public GameObject managerObject;
    void Start()
    {
        manager = managerObject.GetComponent<TextManager>();
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            manager.LoadScene("Lose");
        }
    }
}
