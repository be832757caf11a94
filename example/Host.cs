// The start: does the host's part that Unity does for the game, on the stand-in engine. It loads
// the title scene, runs the frames, and turns typed commands into a player's taps, touches and
// tilts. Commands, one a line: press NAME, touch left|right, release, tilt X, wait S, screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        PlayerLoop.Frame();
    }

    /// <summary>
    /// One command; a tap, touch or tilt is followed by one frame, as on a device.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.Length > 0 ? words[0] : "")
        {
            case "":
                return;
            case "press":
                Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == argument);
                if (button == null)
                {
                    Console.WriteLine("no button " + argument + " on the screen");
                    return;
                }
                button.Press();
                break;
            case "touch":
                Input.touching = true;
                Input.mousePosition = new Vector3(argument == "left" ? Screen.width / 4f : Screen.width * 3 / 4f, 0, 0);
                break;
            case "release":
                Input.touching = false;
                break;
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), 0, 0);
                break;
            case "wait":
                PlayerLoop.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                return;
            case "screen":
                Console.Write(Display());
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        PlayerLoop.Frame();
    }

    /// <summary>
    /// What the screen shows: the open panels, every shown text, image and bar, the turn of the
    /// needle and popups, the buttons that are off, and where the player's car is.
    /// </summary>
    public static string Display()
    {
        var screen = new StringBuilder();
        screen.AppendLine("panels open: " + string.Join(", ", Scenes.panels.Where(p => p != null && p.activeInHierarchy).Select(p => p.name)));
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            screen.AppendLine("text " + text.gameObject.name + ": " + text.text.Replace("\n", "\\n"));
        }
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
        {
            screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "image {0}: sprite {1}, alpha {2:0.##}, fill {3:0.###}",
                image.gameObject.name, image.sprite == null ? "none" : image.sprite.name, image.color.a, image.fillAmount));
        }
        foreach (RectTransform turned in UnityEngine.Object.FindObjectsOfType<RectTransform>())
        {
            screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} turned {1:0.#} degrees", turned.gameObject.name, turned.eulerAngles.z));
        }
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>().Where(b => !b.interactable || !b.enabled))
        {
            screen.AppendLine("button " + button.gameObject.name + " is off");
        }
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        screen.AppendLine("car " + car.name + " at " + car.transform.position);
        return screen.ToString();
    }
}
