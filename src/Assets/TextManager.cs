/*
 * Holds the token count and the powerup timers, and writes them into UI Text objects found by
 * name. Powerups set the timer fields and ask for a redraw, tokens and levers change the count,
 * and hazards and goals load scenes through it. After every scene load it searches for the Text
 * objects again, because references from the previous scene no longer point to live objects.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TextManager : MonoBehaviour
{
    int accessTokens = 0;

    //visible text on screen
    Text tokenText;
    Text speedPowerupText;
    Text jumpPowerupText;
    Text floatPowerupText;
    Text interactText;
    public GameObject interactTextObject;
    // Use this for initialization
    void Start()
    {   
        // The interact prompt must be the fifth child of this object.
        interactTextObject = gameObject.transform.GetChild(4).gameObject;

        speedTimer = 0f;
        jumpTimer = 0f;
        gravityTimer = 0f;

        tokenCount = 0;

        // This runs before the prompt is hidden, so the search can still find the active
        // InteractText.
        updateUI();
        dontShowInteractText();
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled manager gets no scene-load
        // callbacks.
        SceneManager.sceneLoaded += onSceneLoaded;
    }
    void OnDisable()
    {
        SceneManager.sceneLoaded -= onSceneLoaded;
    }

    void onSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        updateUI();
    }

    public void LoadScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
    private void NextScene()
    {
        // This loads the scene at the next build index. It fails if the current scene is the last
        // one in the build list.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void quitGame()
    {
        Application.Quit();
    }
    //Find all Text objects in the scene assign them to give variables
    public void updateUI()
    {
        // This finds only active Text objects, so a label that is hidden at search time keeps its
        // old reference.
        Text[] texts = FindObjectsOfType<Text>();
        for (int i = 0; i < texts.Length; i++)
        {
            // Names must match exactly. If two labels share a name, the later one in the array
            // wins.
            if (texts[i].name == "AccessTokenText")
            {
                tokenText = texts[i];
            }
            else if (texts[i].name == "SpeedBoostText")
            {
                speedPowerupText = texts[i];
            }
            else if (texts[i].name == "JumpBoostText")
            {
                jumpPowerupText = texts[i];
            }
            else if (texts[i].name == "AntiGravityText")
            {
               floatPowerupText = texts[i];
            }
            else if (texts[i].name =="InteractText")
            {
                interactText = texts[i];
            }
        }

        showJumpText();
        showGravityText();
        showSpeedText();
        showTokenText();
    }

    private void showTokenText()
    {
        // Each show method skips a missing label instead of failing. For example, this one writes
        // "Access Tokens: 2".
        if (tokenText)
        {
            tokenText.text = "Access Tokens: " + tokenCount;
        }
    }

    public float speedTimer;

    public void showSpeedText()
    {
        if(speedPowerupText)
        {
            // The float is written as is, so a timer such as 4.318 shows all its digits.
            speedPowerupText.text = "Speed Boost: " + speedTimer;
        }
    }

    public float jumpTimer;
    public void showJumpText()
    {
        if(jumpPowerupText)
        {
            jumpPowerupText.text = "Jump Boost: " + jumpTimer;
        }
    }

    public float gravityTimer;
    public void showGravityText()
    {
        if(floatPowerupText)
        {
            floatPowerupText.text = "Anti-Gravity: " + gravityTimer;
        }
    }

    public int tokenCount;
    public void updateTokenText()
    {
        // Increment first, then a full search and redraw.
        tokenCount++;
        updateUI();
    }

    public void showPositiveinteractText()
    {
        if(interactText)
        {
            interactText.text = "Press E to Open Gate";
        }

        // The prompt object is shown even if no InteractText label was found.
        interactTextObject.SetActive(true);
    }

    public void showNegativeInteractText()
    {
        if(interactText)
        {
            interactText.text = "You Need an Access Token!";
        }

        interactTextObject.SetActive(true);
    }

    public void dontShowInteractText()
    {
        interactTextObject.SetActive(false);
    }

    public void updateTokenCount()
    {
         // There is no lower bound here. The lever checks tokenCount > 0 before calling this.
         tokenCount--;
         updateUI();
    }
}
