// A stand-in for the Unity engine: the UI text that the HUD writes.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
