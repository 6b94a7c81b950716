/*
 * Main parses the key file into press and click lists, then drives the host frame by frame. Each
 * frame's releases, presses and clicks are fed in before that frame's Step, so the scripts see
 * them in the same frame. Report and Click reach the game only through MegamanBasics statics and
 * objects looked up by name, so they rely on the names ArenaScene gives, such as "Megaman1",
 * "Health1" and "RestartText".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the arena as scene 0, builds it, plays a key file and prints what a player
/// would see. A key file line is "FRAME KEY [HELD]" (a KeyCode name held for HELD frames, 1 if left out)
/// or "FRAME click NAME" (a button, clicked while it shows); "#" starts a comment.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Arena KEYFILE [FRAMES]");
            return 2;
        }
        var presses = new List<(int frame, KeyCode key, int held)>();
        var clicks = new List<(int frame, string button)>();
        foreach (string raw in File.ReadAllLines(args[0]))
        {
            // Text after a '#' is dropped and at most three words are taken, so "40 click Quit
            // Game btn" keeps "Quit Game btn" whole as words[2].
            string[] words = raw.Split('#')[0].Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            int frame = int.Parse(words[0]);
            // Any other second word must be a KeyCode name, matched with case; the held count
            // defaults to 1.
            if (words[1] == "click") clicks.Add((frame, words[2].Trim()));
            else presses.Add((frame, Enum.Parse<KeyCode>(words[1]), words.Length > 2 ? int.Parse(words[2]) : 1));
        }
        // Without a frame count, the run lasts 60 frames past the last release or click: a press
        // at 100 held 20 gives 180, and an empty file gives 60.
        int frames = args.Length > 1 ? int.Parse(args[1])
            : presses.Select(p => p.frame + p.held).Concat(clicks.Select(c => c.frame)).DefaultIfEmpty(0).Max() + 60;

        Host.Register(0, ArenaScene.Build);
        Host.Start(0);
        for (int frame = 1; frame <= frames && !Host.QuitRequested; frame++)
        {
            // Releases come first because Press keeps an existing entry. Press stores the coming
            // frame, so a press at 10 held 3 is down in frames 10 to 12, with GetKeyDown true in
            // frame 10.
            foreach (var press in presses.Where(p => p.frame + p.held == frame)) Host.Release(press.key);
            foreach (var press in presses.Where(p => p.frame == frame)) Host.Press(press.key);
            foreach (var click in clicks.Where(c => c.frame == frame)) Click(click.button);
            Host.Step();
            if (frame % 30 == 0 || frame == frames || Host.QuitRequested) Report();
        }
        if (Host.QuitRequested) Console.WriteLine("quit");
        return 0;
    }

    /// <summary>Clicks a button of the end screen, as its OnClick would: only while it shows.</summary>
    public static void Click(string button)
    {
        UI ui = GameObject.Find(button)?.GetComponent<UI>();
        Console.WriteLine(ui is null ? $"click {button}: not shown" : $"click {button}");
        if (ui is null) return;
        if (button == "Restart btn") ui.LoadScene(0);
        if (button == "Quit Game btn") ui.Quit();
    }

    static void Report()
    {
        Console.WriteLine($"frame {Host.Frame}");
        for (int p = 1; p <= 2; p++)
        {
            MegamanBasics megaman = GameObject.Find("Megaman" + p).GetComponent<MegamanBasics>();
            // Weapon choices count from 1, hence weapon - 1 into the energy array.
            int weapon = p == 1 ? MegamanBasics.weaponChoice1 : MegamanBasics.weaponChoice2;
            int[] energy = p == 1 ? MegamanBasics.powerLeft1 : MegamanBasics.powerLeft2;
            // Euler(0, 180, 0) gives y = sin 90° = 1, which is how a left-facing player is told
            // apart.
            Console.WriteLine($"  Megaman{p} at {megaman.transform.position} facing {(megaman.transform.rotation.y == 1 ? "left" : "right")}" +
                $", health {(p == 1 ? MegamanBasics.health1 : MegamanBasics.health2)}, weapon {weapon}, energy {energy[weapon - 1]}" +
                $", grounded {megaman.grounded}, climbing {megaman.climbingN}, shots {(p == 1 ? MegamanBasics.bulletsOnScreen1 : MegamanBasics.bulletsOnScreen2)}" +
                $", sounds warp {megaman.MegamanWarp.plays} fall {megaman.MegamanFall.plays} damage {megaman.MegamanDamage.plays}");
            foreach (Transform holder in new[] { megaman.transform, megaman.Container.transform, megaman.MegamanPos.transform })
            {
                // Only active children are listed, each with its world position and, if it has
                // any, its own child count in brackets.
                Console.WriteLine($"    under {holder.name}: " + string.Join(", ", Enumerable.Range(0, holder.childCount)
                    .Select(holder.GetChild).Where(c => c.gameObject.activeSelf).Select(c => $"{c.name} {c.position}" + (c.childCount > 0 ? $" [{c.childCount}]" : ""))));
            }
            Console.WriteLine($"  Camera{p} at {GameObject.Find("Camera" + p).transform.position}");
            Console.WriteLine($"  HUD{p}: health bar {Height("Health" + p)}, energy bar {Height("Weapon" + p)}" +
                $", icon {Icon(GameObject.Find("WeaponBar" + p).GetComponent<Image>())}" +
                $", dark {(GameObject.Find("Weapon" + p + " Dark").GetComponent<Image>().enabled ? "on" : "off")}");
        }
        Text text = GameObject.Find("RestartText").GetComponent<Text>();
        if (text.enabled)
        {
            // Newlines are dropped to keep the end screen on one line; a button is listed when a
            // lookup by its name finds it.
            Console.WriteLine($"  end screen: {text.text.Replace("\n", "")}" + string.Concat(new[] { "Restart btn", "Quit Game btn" }
                .Where(b => GameObject.Find(b) != null).Select(b => $" [{b}]")));
        }
    }

    /// <summary>A freshly loaded arena has the icon enabled with no sprite until UI.Update has run: that shows as none.</summary>
    static string Icon(Image icon) => icon.enabled && icon.sprite != null ? icon.sprite.name : "none";

    /// <summary>
    /// Only for objects built with a RectTransform, such as the HUD bars, whose full height is 173.
    /// </summary>
    static float Height(string name) => ((RectTransform)GameObject.Find(name).transform).sizeDelta.y;
}
