using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new arena as the example runs it, with the scripts' statics as a new match has them. Each test
/// fails if a script threw.
/// </summary>
public abstract class Match : IDisposable
{
    protected Match()
    {
        Host.Register(0, ArenaScene.Build);
        // The statics are reset as the Restart button does it; Host.Start then builds the arena afresh.
        new GameObject().AddComponent<UI>().LoadScene(0);
        Host.Start(0);
    }

    public void Dispose() => Assert.Empty(Host.Errors);

    protected static MegamanBasics P1 => Player(1);
    protected static MegamanBasics P2 => Player(2);
    protected static MegamanBasics Player(int p) => GameObject.Find("Megaman" + p).GetComponent<MegamanBasics>();
    protected static Transform Find(string name) => GameObject.Find(name).transform;

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Host.Step();
    }

    /// <summary>Holds the keys together for the given frames, then lets go.</summary>
    protected static void Hold(int frames, params KeyCode[] keys)
    {
        foreach (KeyCode key in keys) Host.Press(key);
        Run(frames);
        foreach (KeyCode key in keys) Host.Release(key);
    }

    protected static readonly KeyCode[] SwitchKey = { default, KeyCode.End, KeyCode.Q };
    protected static readonly KeyCode[] FireKey = { default, KeyCode.RightControl, KeyCode.G };
    protected static int Weapon(int p) => p == 1 ? MegamanBasics.weaponChoice1 : MegamanBasics.weaponChoice2;
    protected static int Shots(int p) => p == 1 ? MegamanBasics.bulletsOnScreen1 : MegamanBasics.bulletsOnScreen2;
    protected static int[] Energy(int p) => p == 1 ? MegamanBasics.powerLeft1 : MegamanBasics.powerLeft2;
    protected static void Fire(int p) => Hold(1, FireKey[p]);

    /// <summary>Switches player p's weapon until it is the given one.</summary>
    protected static void Select(int p, int weapon)
    {
        for (int i = 0; i < 8 && Weapon(p) != weapon; i++) Hold(1, SwitchKey[p]);
        Assert.Equal(weapon, Weapon(p));
    }

    /// <summary>The names of the children of the named object.</summary>
    protected static string[] Under(string name)
    {
        Transform holder = Find(name);
        return Enumerable.Range(0, holder.childCount).Select(i => holder.GetChild(i).name).ToArray();
    }

    /// <summary>Both players warped in, landed and in control.</summary>
    protected static void Ready() => Run(60);
}
