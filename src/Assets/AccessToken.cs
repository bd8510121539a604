/*
 * Hides this token when an object tagged Player enters its trigger, and has the text manager add
 * one to the shared token count and redraw the on-screen text.
 */
using UnityEngine;
public class AccessToken : MonoBehaviour
{
    public GameObject canvas;
    
    public PlayerScript player;
    public GameObject managerObject;
    public TextManager manager;
    public int tokenCount;
    // Use this for initialization
    void Start()
    {
        manager = managerObject.GetComponent<TextManager>();
        tokenCount = 0;
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            gameObject.SetActive(false);
            manager.updateTokenText();        
        }  
    }
}
