// The host's part: plays the world frame by frame from typed commands, as ../shared/scene.md gives them,
// and shows, as text, what a person would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public partial class World
{
    /// <summary>
    /// World point the mouse is kept over: Frames turns it into screen coordinates on every step,
    /// so the pointer stays on the same spot in the world while the camera moves. It is null until
    /// the first aim command and then stays set.
    /// </summary>
    Vector3? aim;
    /// <summary>
    /// Name of the element last entered by Hover, or null. The next Hover calls its exit action.
    /// </summary>
    string hovered;

    // Runs one command line and returns what it prints.
    public string Do(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return "";
        try
        {
            switch (words[0])
            {
                case "press": Frames(1, Keys(words.Skip(1))); return "";
                // The second word is the frame count and the rest are keys: "hold 30 W D" keeps W
                // and D down for 30 frames.
                case "hold": Frames(int.Parse(words[1]), Keys(words.Skip(2))); return "";
                case "wait": Frames(int.Parse(words[1]), new KeyCode[0]); return "";
                case "aim": aim = new Vector3(Number(words[1]), Number(words[2])); return "";
                case "click": return Click(words[1]);
                case "hover": return Hover(words[1]);
                // Splitting into at most three parts keeps the rest of the line, spaces and all,
                // as the text: "type NameField Old Man" types "Old Man". With no third part the
                // field is emptied.
                case "type": return Type(words[1], line.Trim().Split(' ', 3).ElementAtOrDefault(2) ?? "");
                case "show": return Show();
                default: return "unknown command: " + words[0] + "\n";
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            return "cannot do '" + line.Trim() + "': " + e.Message + "\n";
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
    /// <summary>
    /// Each name must spell a KeyCode member, such as W or LeftShift, or Enum.Parse throws
    /// ArgumentException.
    /// </summary>
    static KeyCode[] Keys(IEnumerable<string> names) => names.Select(n => Enum.Parse<KeyCode>(n)).ToArray();

    // The keys go down together, are held for n frames, then let go.
    void Frames(int n, KeyCode[] keys, Action events = null)
    {
        Input.Hold(keys);
        // Stops early once the game has quit.
        for (int i = 0; i < n && !Engine.quit; i++)
        {
            if (aim.HasValue && Camera.main != null) Input.mousePosition = Camera.main.WorldToScreenPoint(aim.Value);
            Engine.Step(i == 0 ? events : null);
        }
        Input.Hold(new KeyCode[0]);
    }

    /// <summary>
    /// An element is on screen only if it is active and neither it nor any ancestor has a disabled
    /// Canvas. Several screens are hidden by disabling their Canvas rather than deactivating them.
    /// </summary>
    static bool Visible(Component c)
    {
        if (!c.gameObject.activeInHierarchy) return false;
        for (var t = c.transform; t != null; t = t.parent)
            if (t.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled) return false;
        return true;
    }

    /// <summary>
    /// Visible objects are sorted first, so among objects sharing a name the one on screen wins.
    /// Null when none has the name.
    /// </summary>
    static T Named<T>(string name) where T : Component
        => Object.FindObjectsOfType<T>().OrderBy(c => Visible(c) ? 0 : 1).FirstOrDefault(c => c.name == name);

    // The click comes within a frame, as the engine's event system does it, and the next frame starts
    // what it opened.
    string Click(string name)
    {
        var button = Named<Button>(name);
        if (button == null || !Visible(button)) return "refused: " + name + " is not on screen\n";
        if (!button.enabled || !button.interactable) return "refused: " + name + " is " + (button.enabled ? "not interactable" : "disabled") + "\n";
        Frames(2, new KeyCode[0], button.onClick.Invoke);
        return "";
    }

    string Hover(string name)
    {
        var left = hovered;
        // An unknown name, or "-", leaves hovered null, so the previous element is only exited.
        hovered = hovers.ContainsKey(name) ? name : null;
        var entered = hovered;
        // Exit runs before enter in the same frame, so moving between buttons closes one popup
        // before opening the next.
        Frames(1, new KeyCode[0], () =>
        {
            if (left != null) hovers[left].exit();
            if (entered != null) hovers[entered].enter();
        });
        // "-" hovers on nothing silently. Any other unknown name is reported after its frame has
        // still been played.
        return entered == null && name != "-" ? "nothing to hover on: " + name + "\n" : "";
    }

    string Type(string name, string text)
    {
        var field = Named<InputField>(name);
        if (field == null || !Visible(field)) return "refused: " + name + " is not on screen\n";
        field.text = text;
        return "";
    }

    public string Show()
    {
        var o = new StringBuilder();
        o.AppendLine($"frame {Time.frameCount}, {Time.time.ToString("0.00", CultureInfo.InvariantCulture)} s");
        var gm = gameManager;
        // Active game-manager screens, then every enabled Canvas that Visible accepts. Distinct
        // lists an object that is both, such as OptionsMenuInGame, once.
        var screens = new[] { gm.mainMenu, gm.startMenu, gm.optionsMenu, gm.deathScreen, gm.tutorial, gm.optionsMenuInGame, gm.mainScene }
            .Where(s => s.activeInHierarchy).Select(s => s.name)
            .Concat(Object.FindObjectsOfType<Canvas>().Where(c => c.enabled && Visible(c)).Select(c => c.name)).Distinct();
        o.AppendLine("screens: " + string.Join(", ", screens));
        string[] tags = { "Player", "Enemy", "NPC", "Item", "Blacksmith", "Shrine", "Guide" };
        foreach (var t in Object.FindObjectsOfType<Transform>().Where(t => tags.Contains(t.tag)))
        {
            o.Append($"{t.tag} {t.name} at {t.position}");
            if (t.GetComponent<Enemy>() is Enemy e)
                o.Append($": {e.enemyType}, health {e.health}, {e.GetComponent<Animator>().stateName}, bar {Bar(e.bar, e.barSprite)}");
            if (t.GetComponent<PlayerHealth>() is PlayerHealth h) o.Append(", bar " + Bar(h.bar, h.barSprite));
            o.AppendLine();
        }
        var box = Object.FindObjectOfType<DialogueManager>();
        // Open or closed is read from the animator's IsOpen flag, not from whether the box is
        // active.
        bool open = box != null && box.animator.GetBool("IsOpen");
        // While the box is closed, texts that are its direct children are left out.
        foreach (var text in Object.FindObjectsOfType<Text>().Where(t => Visible(t) && (open || t.transform.parent != box?.transform)))
            o.AppendLine($"{text.name}: {text.text}{Colour(text.color)}");
        foreach (var slider in Object.FindObjectsOfType<Slider>().Where(Visible))
            o.AppendLine($"{slider.name}: {slider.value}/{slider.maxValue}");
        foreach (var mesh in Object.FindObjectsOfType<TextMesh>())
            o.AppendLine($"{mesh.name} at {mesh.transform.position}: {mesh.text}{Colour(mesh.color)}");
        foreach (var image in Object.FindObjectsOfType<Image>().Where(i => i.enabled && i.sprite != null && Visible(i)))
            o.AppendLine($"{image.name}: {image.sprite.name}{Colour(image.color)}");
        if (box != null) o.AppendLine("dialogue box: " + (open ? "open" : "closed"));
        if (Camera.main != null) o.AppendLine($"cameras: main {Camera.main.orthographicSize}, minimap {minimapCamera.orthographicSize}" + (minimapCamera.enabled ? "" : " (off)"));
        return o.ToString();
    }

    /// <summary>
    /// The bar's x scale with two decimals, then its fill colour: a scale of 0.5 prints "0.50".
    /// </summary>
    static string Bar(Transform bar, SpriteRenderer sprite) => bar.localScale.x.ToString("0.00", CultureInfo.InvariantCulture) + Colour(sprite.color);

    /// <summary>
    /// White, whose text is #FFFFFF, prints nothing, so only tinted elements show a colour.
    /// </summary>
    static string Colour(Color c) => c.ToString() == "#FFFFFF" ? "" : " (" + c + ")";
}
