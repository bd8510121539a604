/*
 * Runs the game as a text console. Main hooks quitting to end the process, Start loads Level and
 * prints a status line, and each input line passes through Run to Do. Do sets axes, queues key
 * presses, sends trigger contacts, advances frames, or loads scenes and quits through a
 * TextManager. Run then prints the new status after a valid command and an error line otherwise.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does the engine's part: loads Level, then plays it from the commands on standard input, one a line
public static class Program
{
    // the menu's buttons call a TextManager of their own
    static TextManager menu = new TextManager();

    public static void Main()
    {
        // Registered only in Main, so code that calls Start and Run directly, as the tests do,
        // gets no process exit on quit.
        Application.quitting += () => Environment.Exit(0);
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        Level.Load();
        Console.WriteLine(Status());
    }

    public static void Run(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless; a blank line gives no words, so
        // FirstOrDefault is null and it falls to the default case, one frame.
        if (Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
        {
            Console.WriteLine(Status());
        }
        else
        {
            Console.WriteLine("not a command: " + line);
        }
    }

    // Does one command; false when its words are wrong
    static bool Do(string[] words)
    {
        string rest = string.Join(" ", words.Skip(1));
        float value;
        switch (words.FirstOrDefault())
        {
            case "axis":
                // The last word is the value and everything between is the axis name: "axis Mouse
                // X 18" sets "Mouse X" to 18.
                if (words.Length < 3 || !float.TryParse(words[words.Length - 1], out value))
                {
                    return false;
                }
                Input.axes[string.Join(" ", words, 1, words.Length - 2)] = value;
                return true;
            case "press":
                // Enum.TryParse also accepts numeric text, so "press 1" queues E; Engine.Frame
                // clears the keys after the next frame, so a press needs a following frame to be
                // seen.
                if (!Enum.TryParse(rest, out KeyCode key))
                {
                    return false;
                }
                Input.keysDown.Add(key);
                return true;
            case "enter":
            case "exit":
                // Find returns only active objects, so naming an unknown or deactivated object
                // makes the command fail.
                GameObject player = GameObject.Find("Player"), other = GameObject.Find(rest);
                if (!player || !other)
                {
                    return false;
                }
                Engine.Contact(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player, other);
                return true;
            case "wait":
                if (!float.TryParse(rest, out value))
                {
                    return false;
                }
                // The frame count is value / 0.02 rounded: "wait 1" runs 50 frames, "wait 0.6" 30,
                // and anything under 0.01 runs none.
                for (int i = (int)Math.Round(value / 0.02f); i > 0; i--)
                {
                    Level.Frame();
                }
                return true;
            case "load":
                if (rest == "")
                {
                    return false;
                }
                menu.LoadScene(rest);
                return true;
            case "quit":
                menu.quitGame();
                return true;
            default:
                // Any other first word, such as "step", counts as a one-frame command.
                Level.Frame();
                return true;
        }
    }

    // The active scene, the player's position, turn and the camera's pitch, and the active HUD texts
    static string Status()
    {
        string status = SceneManager.GetActiveScene().name;
        GameObject player = GameObject.Find("Player");
        // Scenes without a builder, such as Win, have no Player, so their status is the scene name
        // plus any texts.
        if (player)
        {
            Vector3 p = player.transform.position;
            // Camera is looked up without a check because Build creates it whenever it creates
            // Player.
            status += string.Format(" at ({0:0.00}, {1:0.00}, {2:0.00}) turn {3:0.##} pitch {4:0.##}", p.x, p.y, p.z,
                player.transform.eulerAngles.y, GameObject.Find("Camera").transform.eulerAngles.x);
        }
        // Texts are listed in object creation order, and texts on inactive objects are left out.
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            status += " | " + text.text;
        }
        return status;
    }
}
