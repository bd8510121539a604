using UnityEngine;

public class WinBlock : MonoBehaviour
{
    public TextManager manager;
    public GameObject managerObject;
    // Start is called before the first frame update
    void Start()
    {
        manager = managerObject.GetComponent<TextManager>();
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Player contact loads the Win scene by name. The scene must be in the build settings.
            manager.LoadScene("Win");
        }
    }
}
