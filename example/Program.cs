// The start: does Unity's part for Adventogotchi on the engine stand-in in stubs/. It builds the scenes, starts in the Hub
// and reads one command a line (see README.md); the screen and the sounds are printed lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;

public static class Host
{
    /// <summary>
    /// The object the last pointer command pointed at, kept so the next pointer command can send it
    /// OnPointerExit before entering the new one.
    /// </summary>
    static GameObject pointed;

    public static void Main(string[] args)
    {
        // An optional first argument sets the save folder; without one, the working directory is
        // used.
        Application.persistentDataPath = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
        Scenes.Register();
        SceneManager.LoadScene("Hub");
        string line;
        while ((line = Console.ReadLine()) != null && Do(line)) { }
        // When input runs out without a quit command, quit is still sent so OnApplicationQuit
        // reaches the scripts; after a typed quit, line is not null, so quit is not sent twice.
        if (line == null) Do("quit");
    }

    // Carries out one command; false once it quits.
    public static bool Do(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm; rest joins the remaining words
        // with single spaces, e.g. "button Level 3" gives rest "Level 3".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        switch (words.FirstOrDefault())
        {
            // A blank line gives no first word and does nothing.
            case null: break;
            case "scene": SceneManager.LoadScene(rest); break;
            // Zero or a negative count runs no frames, and an argument that is not a whole number
            // throws from int.Parse.
            case "frames": for (int i = int.Parse(rest); i > 0; i--) Engine.Frame(); break;
            // The key name must match a KeyCode member exactly, e.g. "press Space".
            case "press": Input.Press(Enum.Parse<KeyCode>(rest)); break;
            case "release": Input.Release(Enum.Parse<KeyCode>(rest)); break;
            case "click": Input.Click(new Vector3(float.Parse(words[1]), float.Parse(words[2]))); break;
            case "touch": Input.BeginTouch(new Vector2(float.Parse(words[1]), float.Parse(words[2]))); break;
            case "lift": Input.EndTouch(); break;
            case "pointer":
                pointed?.GetComponent<IPointerExitHandler>()?.OnPointerExit(new PointerEventData());
                // An unknown or inactive name leaves nothing pointed at, so only the exit is sent.
                pointed = Find(rest);
                pointed?.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(new PointerEventData());
                break;
            case "button":
                var button = Find(rest)?.GetComponent<Button>();
                // A button that is not interactable is left unclicked.
                if (button != null && button.interactable) button.onClick.Invoke();
                break;
            case "editor": Application.isEditor = rest == "on"; break;
            case "focus": Engine.Send("OnApplicationFocus", rest == "on"); break;
            case "pause": Engine.Send("OnApplicationPause", true); break;
            case "quit": Engine.Send("OnApplicationQuit"); return false;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
        return true;
    }

    /// <summary>
    /// Only active objects count; among objects sharing a name, the one added to the scene earliest
    /// wins.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    // The screen as text.
    static void Show()
    {
        if (Camera.main) Console.WriteLine("camera at " + Camera.main.transform.position);
        foreach (var obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var seen = new List<string>();
            var text = obj.GetComponent<TextMeshProUGUI>();
            // Newlines are escaped so each object stays on one printed line.
            if (text != null) seen.Add("text \"" + text.text?.Replace("\n", "\\n") + "\"");
            var image = obj.GetComponent<Image>();
            if (image != null) seen.Add("image " + image.sprite?.name + " alpha " + image.color.a);
            var button = obj.GetComponent<Button>();
            if (button != null) seen.Add(button.interactable ? "interactable" : "not interactable");
            var sprite = obj.GetComponent<SpriteRenderer>();
            if (sprite != null) seen.Add("sprite " + sprite.sprite?.name + " size " + sprite.size);
            var audio = obj.GetComponent<AudioSource>();
            if (audio != null) seen.Add("volume " + audio.volume);
            float angle = obj.transform.eulerAngles.z;
            // Objects with none of these components are not printed, and the rotation is shown
            // only when it is non-zero.
            if (seen.Count > 0)
                Console.WriteLine(obj.name + " at " + obj.transform.position + (angle != 0 ? " rotated " + angle : "") + ": " + string.Join(", ", seen));
        }
    }
}
