/*
 * Sets up the Level scene for the console host. The static constructor registers three scene names
 * and Build as the builder for Level, so SceneManager.LoadScene("Level") creates the player and
 * camera, the HUD canvas, tokens, lever and gate, three powerups, hazards and the win block, and
 * links their public fields to each other. Build only marks a pending landing. The next Frame
 * advances the engine one 0.02 s step and only then sends OnTriggerEnter between Player and Floor,
 * so Start has run on every new behaviour before the landing arrives; Load runs that first Frame
 * itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the "Level" scene in code, with what the Unity scene would hold and the public fields that it would set
public static class Level
{
    /// <summary>
    /// Set at the end of Build and cleared by the next Frame, so the Player–Floor contact is sent
    /// once per load, after the engine step.
    /// </summary>
    static bool landing;

    /// <summary>
    /// Runs before Level is first used, so the scene list and builder exist before Load; the array
    /// order gives build indexes Level 0, Win 1, Lose 2.
    /// </summary>
    static Level()
    {
        SceneManager.scenes = new string[] { "Level", "Win", "Lose" };
        SceneManager.builders["Level"] = Build;
    }

    public static void Load()
    {
        SceneManager.LoadScene("Level");
        // Without this frame Start would not yet have run and the landing contact would still be
        // pending when the first status is printed.
        Frame();
    }

    // One frame of 0.02 s; after the first frame of Level the player stands on Floor, as physics would say
    public static void Frame()
    {
        // The engine step comes first so the new behaviours have run Start before they receive the
        // landing contact.
        Engine.Frame(0.02f);
        if (landing)
        {
            landing = false;
            // Engine.Contact delivers nothing unless both objects are active and each has an
            // enabled Collider.
            Engine.Contact("OnTriggerEnter", GameObject.Find("Player"), GameObject.Find("Floor"));
        }
    }

    /// <summary>
    /// Every object made here gets a BoxCollider, which is what Engine.Contact looks up on the
    /// non-player side of a contact.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged")
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.AddComponent<BoxCollider>();
        return o;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static void Build()
    {
        GameObject playerObject = new GameObject("Player");
        playerObject.tag = "Player";
        PlayerScript player = playerObject.AddComponent<PlayerScript>();
        AudioSource audio = playerObject.AddComponent<AudioSource>();
        playerObject.AddComponent<Rigidbody>();
        // These assignments take the place of the fields a scene file would set.
        player.audioManager = audio;
        player.jumpClip = Clip("jump");
        player.pickupClip = Clip("pickup");
        player.tokenClip = Clip("token");
        // The camera is a child of Player; Program.Status reads its eulerAngles.x as the pitch.
        GameObject camera = new GameObject("Camera");
        camera.transform.SetParent(playerObject.transform);
        camera.AddComponent<MouseYAxis>();

        // The canvas carries the TextManager, and every script that needs the HUD is given this
        // canvas object as its manager object.
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<TextManager>();
        // Each name becomes a child object with a Text, found later by name, for example
        // InteractText.
        foreach (string name in new string[] { "AccessTokenText", "SpeedBoostText", "JumpBoostText", "AntiGravityText", "InteractText" })
        {
            GameObject text = new GameObject(name);
            text.AddComponent<Text>();
            text.transform.SetParent(canvas.transform);
        }

        Make("Floor", "Floor");
        AccessToken token = null;
        foreach (string name in new string[] { "Token1", "Token2" })
        {
            token = Make(name, "Token").AddComponent<AccessToken>();
            token.canvas = canvas;
            token.player = player;
            token.managerObject = canvas;
        }

        LeverScript lever = Make("Lever").AddComponent<LeverScript>();
        lever.player = playerObject;
        lever.corrGate = Make("Gate").AddComponent<GateScript>();
        lever.textManagerObject = canvas;
        // After the loop, token refers to the last one made, Token2.
        lever.token = token;
        lever.audioManager = audio;
        lever.interactClip = Clip("lever");

        SpeedBoostPowerup speed = Powerup("SpeedBoost", audio).AddComponent<SpeedBoostPowerup>();
        speed.player = player;
        speed.managerObject = canvas;
        JumpBoostPowerup jump = Powerup("JumpBoost", audio).AddComponent<JumpBoostPowerup>();
        jump.player = player;
        jump.managerObject = canvas;
        AntiGravityPowerup antiGravity = Powerup("AntiGravity", audio).AddComponent<AntiGravityPowerup>();
        antiGravity.player = player;
        antiGravity.managerObject = canvas;

        // Make already added a BoxCollider, so FallingFloor ends with a renderer and two
        // colliders, which the tests check one by one.
        GameObject fallingFloor = Make("FallingFloor", "Falling");
        fallingFloor.AddComponent<FallingFloor>();
        fallingFloor.AddComponent<MeshRenderer>();
        fallingFloor.AddComponent<MeshCollider>();
        Make("StickyWall", "Sticky").AddComponent<StickWallScript>().playerScript = player;
        Make("Lava").AddComponent<LavaScript>().managerObject = canvas;
        Make("WinBlock").AddComponent<WinBlock>().managerObject = canvas;
        // Set last so the first Frame after this build sends the landing contact.
        landing = true;
    }

    // A powerup's base, with its model as child 0
    static GameObject Powerup(string name, AudioSource audio)
    {
        GameObject powerupBase = Make(name);
        PowerupBaseScript script = powerupBase.AddComponent<PowerupBaseScript>();
        script.audioManager = audio;
        // The clip is named after the powerup, so picking up SpeedBoost prints "sound:
        // SpeedBoost".
        script.clip = Clip(name);
        // The model is named name + "Model", for example SpeedBoostModel, and is the base's only
        // child.
        GameObject model = new GameObject(name + "Model");
        model.AddComponent<PowerupChildBase>();
        model.transform.SetParent(powerupBase.transform);
        return powerupBase;
    }
}
