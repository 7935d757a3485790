/*
 * Turns each typed line into engine frames. hold and press keep their keys down for some frames
 * and then always add one frame with no keys held. wait runs empty frames. click calls a menu
 * method directly, as its button would, and then runs one frame. After each accepted command,
 * Screen turns the Level's objects and the hero's static throw target into a few lines of text. A
 * line that can't be read comes back as a message and runs no frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part: reads the player's keys as typed commands, runs the frames and tells what the screen would show.
public class Runner
{
    public const string Usage = "commands: hold KEY[+KEY...] N, press KEY, wait N, click slot1..slot8|page|delete|close";
    public readonly Level Level;

    public Runner(Level level) => Level = level;

    // Runs one typed line; gives back the screen, a short message, or null for a blank or # line.
    public string Run(string line)
    {
        // A null separator splits on any whitespace and drops empty parts, so "  wait   5 " reads
        // as two words.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return null;
        switch (w[0])
        {
            // "hold D+W 20" runs 20 frames with both keys held and then one frame with none, 21
            // frames in all. That last frame lets GetKeyUp see the release.
            case "hold" when w.Length == 3 && Keys(w[1], out KeyCode[] keys) && int.TryParse(w[2], out int n) && n > 0:
                Frames(n, keys);
                Frames(1);
                break;
            case "press" when w.Length == 2 && Keys(w[1], out KeyCode[] keys):
                Frames(1, keys);
                Frames(1);
                break;
            case "wait" when w.Length == 2 && int.TryParse(w[1], out int n) && n > 0:
                Frames(n);
                break;
            // Button gives null for an unknown name, which fails the pattern and falls through to
            // the message; a known button on a hidden inventory is refused before any frame runs.
            case "click" when w.Length == 2 && Button(w[1]) is Action click:
                if (!Level.Inventory.activeSelf) return "the inventory is hidden: Tab opens it";
                click();
                Frames(1);
                break;
            default:
                return "can't read \"" + line.Trim() + "\"; " + Usage;
        }
        return Screen();
    }

    static void Frames(int n, params KeyCode[] held)
    {
        for (int i = 0; i < n; i++) Engine.Frame(held);
    }

    static bool Keys(string names, out KeyCode[] keys)
    {
        string[] parts = names.Split('+');
        // Only exact, case-sensitive KeyCode names pass the filter, so an unknown name shows up as
        // a shorter array: "W+X" keeps only W, 1 key against 2 parts, and fails.
        keys = parts.Where(Enum.GetNames<KeyCode>().Contains).Select(Enum.Parse<KeyCode>).ToArray();
        return keys.Length == parts.Length;
    }

    // The inventory's buttons, as their onClick would call them.
    Action Button(string name)
    {
        if (name.StartsWith("slot") && int.TryParse(name.Substring(4), out int n) && n >= 1 && n <= 8) return () => Level.Menu.slots(n);
        return name switch
        {
            "page" => Level.Menu.cheng_inventar,
            "delete" => Level.Menu.drop,
            "close" => Level.Menu.close,
            _ => null,
        };
    }

    /// <summary>
    /// Only objects with no parent are listed, so the inventory's children are left out, and the
    /// projectile template, no longer in the engine's list, never appears.
    /// </summary>
    public string Objects() => string.Join("\n", Engine.Objects.Where(o => o.transform.parent == null).Select(o => o.name + " " + At(o)));

    public string Screen()
    {
        Level l = Level;
        Animator a = l.Hero.GetComponent<Animator>();
        string Form(string name) => name + (a.GetBool(name) ? " on" : " off");
        string On(GameObject o) => o.activeSelf ? "on" : "off";
        string inventory = "inventory hidden";
        if (l.Inventory.activeSelf)
        {
            // FindIndex gives -1 when no slot image shows Selekt, which becomes 0 and prints none;
            // otherwise the slot number is 1-based.
            int selected = Array.FindIndex(l.SlotImages, i => i.sprite == l.Selekt) + 1;
            inventory = "inventory open: " + l.Title.text + " | " + string.Join(" ", l.Icons.Select(i => i.sprite == l.Cler ? "-" : i.sprite.name))
                + " | selected " + (selected > 0 ? "slot" + selected : "none")
                + ", description " + On(l.Description.gameObject) + ", delete " + On(l.Menu.delete_item.gameObject);
        }
        // The key is checked before the barrel; either counts when its script sits on the hero or
        // under an active child of it.
        string drags = l.Hero.GetComponentInChildren<key>() != null ? "key" : l.Hero.GetComponentInChildren<бочка>() != null ? "barrel" : "nothing";
        // Quaternion.Euler(0, -180, 0) gives y = -1 and reads as right; Euler(0, 180, 0) gives +1
        // and no turn gives 0, and both read as left.
        return "hero " + At(l.Hero) + " " + l.Hero.tag + ", facing " + (l.Hero.transform.rotation.y < -0.5f ? "right" : "left")
            + ", " + Form("MOUSE") + ", " + Form("GOTOP") + ", " + Form("GOBOT") + "; camera " + At(l.Camera) + "\n"
            + "hint \"" + l.HintText.text.Replace("\n", " /") + "\" at " + At(l.Hint) + "\n"
            + inventory + "\n"
            + "drags " + drags + "\n"
            + "barrier " + On(l.Barrier) + ", fire " + On(l.Fire) + ", hole " + On(l.Hole) + ", grate " + On(l.Reshetk)
            + ", obstacles " + On(l.Prigr) + "/" + On(l.PrigPik) + "; key " + l.Key.tag + ", barrel " + l.Barrel.tag + "\n"
            + "creature " + (l.Creature == null ? "gone" : At(l.Creature)) + ", throw target " + At(hero.snarad_end) + ", box " + At(l.Box);
    }

    static string At(GameObject o) => At(o.transform.position);

    /// <summary>
    /// The invariant culture keeps a dot as the decimal mark in any locale; 1.949 prints as 1.95.
    /// </summary>
    static string At(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "{0:0.00},{1:0.00}", p.x, p.y);
}
