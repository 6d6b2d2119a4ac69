/*
 * Drives the scene from text in place of a person. Run splits a line on spaces and switches on its
 * first word. Object names go through Find, which prints a note and gives null, so a missing
 * object is reported and skipped. A missing or bad argument instead throws to Program's loop. show
 * walks every root depth-first through Show, one line per active object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the engine does for a person: click NAME, key KEY, enter/exit A B (the trigger of A meets or
/// leaves B's collider), touch/untouch A B (A's collision with B begins or ends), wait SECONDS (frames
/// of 1/50 s), show (what a person would see of the scene) and quit.
/// </summary>
public static class Commands
{
    /// <summary>Runs one command; false when it is quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            // No words, as from an empty or all-space line, means nothing to do, and the loop
            // keeps reading.
            case null:
                return true;
            case "quit":
                return false;
            case "wait":
                // Seconds become a rounded frame count: at 1/50 s a frame, wait 1 runs 50 frames.
                // The number is read with invariant culture, so its decimal point is a dot.
                for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0; i--) Engine.Frame();
                return true;
            case "show":
                Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
                foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Show(root.transform, "");
                return true;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1], true));
                return true;
            case "click":
                GameObject target = Find(words, 1);
                if (target == null) return true;
                foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(new PointerEventData());
                Button button = target.GetComponent<Button>();
                // A disabled button still saw the pointer-down above, but its onClick does not
                // run.
                if (button != null && button.interactable) button.onClick.Invoke();
                return true;
            case "enter":
            case "exit":
            case "touch":
            case "untouch":
                GameObject a = Find(words, 1), b = Find(words, 2);
                // Both names are looked up before the check, so each missing one prints its own
                // note; a B found without a Collider2D is skipped with no note.
                Collider2D other = b?.GetComponent<Collider2D>();
                if (a == null || other == null) return true;
                if (words[0] == "enter") a.SendMessage("OnTriggerEnter2D", other);
                if (words[0] == "exit") a.SendMessage("OnTriggerExit2D", other);
                if (words[0] == "touch") a.SendMessage("OnCollisionEnter2D", new Collision2D(other));
                if (words[0] == "untouch") a.SendMessage("OnCollisionExit2D", new Collision2D(other));
                return true;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                return true;
        }
    }

    static GameObject Find(string[] words, int index)
    {
        // A missing word gives a null name, which prints as "Not found: " with nothing after it.
        string name = words.ElementAtOrDefault(index);
        GameObject found = name == null ? null : GameObject.Find(name);
        if (found == null) Console.WriteLine("Not found: " + name);
        return found;
    }

    static void Show(Transform t, string indent)
    {
        // An inactive object is left out along with all of its children, whatever their own state.
        if (!t.gameObject.activeSelf) return;
        var seen = new List<string> { indent + t.name };
        Vector3 p = t.position;
        if (p.x != 0 || p.y != 0) seen.Add("at " + (Vector2)p);
        if (t.localScale.x != 1 || t.localScale.y != 1) seen.Add("scale " + t.localScale);
        Text text = t.GetComponent<Text>();
        if (text != null) seen.Add("\"" + text.text + "\"");
        Image image = t.GetComponent<Image>();
        // The colour is printed only when its red part is below 1, so a tint that keeps red at 1
        // goes unseen.
        if (image != null) seen.Add("image " + image.sprite?.name + (image.color.r < 1 ? " " + image.color : ""));
        Button button = t.GetComponent<Button>();
        if (button != null) seen.Add(button.interactable ? "button" : "button (disabled)");
        Camera camera = t.GetComponent<Camera>();
        if (camera != null) seen.Add("camera size " + camera.orthographicSize.ToString("F2", CultureInfo.InvariantCulture));
        if (t.GetComponent<AudioSource>()?.mute == true) seen.Add("muted");
        Rigidbody2D body = t.GetComponent<Rigidbody2D>();
        if (body != null && (body.angularVelocity != 0 || body.velocity.x != 0 || body.velocity.y != 0))
            seen.Add("torque " + body.angularVelocity + " velocity " + body.velocity);
        Console.WriteLine(string.Join("  ", seen));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}
