using UnityEngine;

public class MouseYAxis : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Mouse Y is negated so that moving the mouse up pitches the view upward.
        transform.Rotate(new Vector3(Input.GetAxis("Mouse Y") * -1, 0, 0));
    }
}
