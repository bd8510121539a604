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
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string rest = string.Join(" ", words.Skip(1));
        float value;
        if (verb == "axis" && words.Length > 2 && float.TryParse(words[words.Length - 1], out value))
        {
            Input.axes[string.Join(" ", words, 1, words.Length - 2)] = value;
        }
        else if (verb == "press" && Enum.TryParse(rest, out KeyCode key))
        {
            Input.keysDown.Add(key);
        }
        else if ((verb == "enter" || verb == "exit") && GameObject.Find(rest) && GameObject.Find("Player"))
        {
            Engine.Contact(verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", GameObject.Find("Player"), GameObject.Find(rest));
        }
        else if (verb == "wait" && float.TryParse(rest, out value))
        {
            for (int i = (int)Math.Round(value / 0.02f); i > 0; i--)
            {
                Level.Frame();
            }
        }
        else if (verb == "load" && rest != "")
        {
            menu.LoadScene(rest);
        }
        else if (verb == "quit")
        {
            menu.quitGame();
        }
        else if (verb == "axis" || verb == "press" || verb == "enter" || verb == "exit" || verb == "wait" || verb == "load")
        {
            Console.WriteLine("not a command: " + line);
            return;
        }
        else
        {
            Level.Frame();
        }
        Console.WriteLine(Status());
    }

    // The active scene, the player's position, turn and the camera's pitch, and the active HUD texts
    static string Status()
    {
        string status = SceneManager.GetActiveScene().name;
        GameObject player = GameObject.Find("Player");
        if (player)
        {
            Vector3 p = player.transform.position;
            status += string.Format(" at ({0:0.00}, {1:0.00}, {2:0.00}) turn {3:0.##} pitch {4:0.##}", p.x, p.y, p.z,
                player.transform.eulerAngles.y, GameObject.Find("Camera").transform.eulerAngles.x);
        }
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            status += " | " + text.text;
        }
        return status;
    }
}
