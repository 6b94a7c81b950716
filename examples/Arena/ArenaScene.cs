using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the arena scene in code, as the engine's scene file would hold it: the level, both players with
/// their containers, markers and cameras, the prefabs their scripts spawn, and the HUD and end screen.
/// Sprites are blank placeholders.
/// </summary>
public static class ArenaScene
{
    public static void Build()
    {
        // The level: a floor under each spawn point with a pit between them (x -3..3) to fall into, walls
        // at the sides and a ceiling piece over the middle.
        Box(Make("Floor1", "Ground", -27.5f, -8.5f), 49, 2);
        Box(Make("Floor2", "Ground", 27.5f, -8.5f), 49, 2);
        Box(Make("Left Wall", "LWall", -50.5f, 0), 1, 30);
        Box(Make("Right Wall", "RWall", 50.5f, 0), 1, 30);
        Box(Make("Ceiling", "DWall", 0, -3), 16, 1);
        // Each side has an upper platform (top at y -1.5) reached by a ladder; the platform is that
        // player's Ground, switched off while the player climbs through it. The ladder top is touched by a
        // player standing on the platform at the ladder, and the ladder bottom by one on the floor there.
        var platforms = new GameObject[3];
        for (int p = 1; p <= 2; p++)
        {
            float x = p == 1 ? -20 : 20;
            Box(Make("LadderTop" + p, "LadderTop", x, 0.6975f), 1, 0.605f);
            Box(platforms[p] = Make("Platform" + p, "Ground", x, -2), 12, 1);
            Box(Make("Ladder" + p, "Ladder", x, -3.4f), 1, 8.2f, true);
            Box(Make("LadderBottom" + p, "LadderBottom", x, -7.525f), 1, 0.15f);
            GameObject block = Make("Breakable Block" + p, "BreakableBlock", p == 1 ? -33 : 33, -6.5f);
            Box(block, 1.5f, 1.5f);
            block.AddComponent<Animator>();
        }

        // The prefabs. A shot's owner is read from the container it is spawned under.
        GameObject rockFragments = Prefab("RockFragments", 0, 0, o => o.AddComponent<RockFragments>().speed = 0);
        foreach (string name in new[] { "RockFragments1", "RockFragments2" })
        {
            Shot(Make(name, "Untagged", 0, 0, rockFragments.transform), 0.6f, 0.6f).AddComponent<RockFragments>();
        }
        GameObject bomb = Prefab("Bomb", 3, 3, o => o.AddComponent<Bomb>());
        GameObject elec = Prefab("Elec", 1, 0.5f, o => o.AddComponent<Elec>().RockFragments = rockFragments);
        foreach (string name in new[] { "Elec Up", "Elec Down" })
        {
            Shot(Make(name, "Untagged", 0, 0, elec.transform), 1, 0.5f).AddComponent<Elec>().RockFragments = rockFragments;
        }
        GameObject magnetB = Prefab("MagnetB", 1, 0.5f, o => o.tag = "Magnet", solid: true);
        magnetB.AddComponent<Magnet>().MagnetB = magnetB;
        var spokes = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            spokes[i] = Prefab("Death" + (char)('A' + i), 0, 0, o => o.AddComponent<Death>().speed = 0.3f);
            spokes[i].AddComponent<Animator>();
        }
        GameObject death = Prefab("Death", 0, 0, o =>
        {
            Death burst = o.AddComponent<Death>();
            (burst.DeathA, burst.DeathB, burst.DeathC, burst.DeathD) = (spokes[0], spokes[1], spokes[2], spokes[3]);
            (burst.DeathE, burst.DeathF, burst.DeathG, burst.DeathH) = (spokes[4], spokes[5], spokes[6], spokes[7]);
        });
        GameObject buster = Prefab("Buster", 0.5f, 0.5f, o => o.AddComponent<Buster>(), solid: true);
        GameObject cut = Prefab("Cut", 0.8f, 0.8f, o => o.AddComponent<Cut>(), solid: true);
        GameObject ice = Prefab("Ice", 0.6f, 0.6f, o => o.AddComponent<Ice>());
        GameObject fire = Prefab("Fire", 0.8f, 0.8f, o => o.AddComponent<Fire>());
        GameObject fireWheel = Prefab("FireWheel", 2.5f, 2.5f, o => o.AddComponent<FireWheel>());
        GameObject bombP = Prefab("BombP", 0.8f, 0.8f, o => o.AddComponent<BombP>().Bomb = bomb);
        GameObject throwBlock = Prefab("ThrowBlock", 1.5f, 1.5f, o => o.AddComponent<ThrowBlock>().RockFragments = rockFragments);
        GameObject throwBlockS = Prefab("ThrowBlockS", 0, 0, o => o.AddComponent<ThrowBlockS>());
        GameObject magnet = Prefab("Magnet", 1, 0.5f, o => o.tag = "Magnet", solid: true);
        // The Magnet and the markers are scaled 64, so the scripts' small local offsets under them (a
        // chained segment, the held block) come to a size; their boxes stay as given.
        magnet.transform.localScale = new Vector3(64, 64, 1);
        magnet.AddComponent<Magnet>().MagnetB = magnetB;

        // The players, each with its container, markers and camera.
        Transform containers = Make("Containers", "Untagged", 0, 0).transform;
        for (int p = 1; p <= 2; p++)
        {
            float x = p == 1 ? -40 : 40;
            GameObject player = Make("Megaman" + p, "Megaman" + p, x, 15.5f);
            Box(player, 1.4f, 2);
            Box(player, 1.4f, 2, true);
            player.AddComponent<Rigidbody2D>();
            MegamanBasics megaman = player.AddComponent<MegamanBasics>();
            megaman.player = p;
            megaman.speed = 10;
            megaman.jump = 7;
            megaman.jumpLimit = 13;
            megaman.gravity = 0.1f;
            megaman.direction = p == 1;
            player.transform.rotation = Quaternion.Euler(new Vector3(0, p == 1 ? 0 : 180, 0));
            megaman.MegamanWarp = player.AddComponent<AudioSource>();
            megaman.MegamanFall = player.AddComponent<AudioSource>();
            megaman.MegamanDamage = player.AddComponent<AudioSource>();
            var sprites = new Animator[7];
            for (int i = 0; i < 7; i++)
            {
                GameObject sprite = Make("Sprite" + (i + 1), "Untagged", x, 15.5f, player.transform);
                sprite.AddComponent<SpriteRenderer>();
                sprites[i] = sprite.AddComponent<Animator>();
                sprite.SetActive(i == 0);
            }
            (megaman.Megaman1, megaman.Megaman2, megaman.Megaman3, megaman.Megaman4) = (sprites[0], sprites[1], sprites[2], sprites[3]);
            (megaman.Megaman5, megaman.Megaman6, megaman.Megaman7) = (sprites[4], sprites[5], sprites[6]);
            megaman.Container = Make("Container" + p, "Untagged", 0, 0, containers);
            megaman.MegamanPos = Make("MegamanPos" + p, "Untagged", x, 15.5f);
            megaman.MegamanPos.transform.localScale = new Vector3(64, 64, 1);
            megaman.MegamanPos.AddComponent<MegamanPos>().Megaman = player;
            Make("Player Indicator" + p, "Untagged", x, 17.5f).AddComponent<MegamanPos>().Megaman = player;
            Make("Camera" + p, "Untagged", x, 0).AddComponent<CameraMovement>().Megaman = player;
            megaman.Ground = platforms[p];
            (megaman.Death, megaman.ThrowBlock, megaman.ThrowBlockS, megaman.MagnetB) = (death, throwBlock, throwBlockS, magnetB);
            (megaman.Buster, megaman.Cut, megaman.Fire, megaman.FireWheel) = (buster, cut, fire, fireWheel);
            (megaman.Ice, megaman.BombP, megaman.Elec, megaman.Magnet) = (ice, bombP, elec, magnet);
        }

        // The HUD, and the end screen: a panel with a hidden image, the text and two hidden buttons.
        Transform canvas = Make("Canvas", "Untagged", 0, 0).transform;
        for (int p = 1; p <= 2; p++)
        {
            Hud("Health" + p, canvas);
            Hud("Weapon" + p, canvas).AddComponent<Image>();
            Hud("Weapon" + p + " Dark", canvas).AddComponent<Image>();
            UI bar = Hud("WeaponBar" + p, canvas).GetComponent<UI>();
            bar.gameObject.AddComponent<Image>();
            (bar.CM, bar.GM, bar.IM, bar.MM) = (Blank("CM"), Blank("GM"), Blank("IM"), Blank("MM"));
            (bar.BM, bar.FM, bar.EM) = (Blank("BM"), Blank("FM"), Blank("EM"));
        }
        GameObject panel = Hud("End Panel", canvas);
        panel.AddComponent<Image>().enabled = false;
        Hud("RestartText", panel.transform).AddComponent<Text>().enabled = false;
        Hud("Restart btn", panel.transform).SetActive(false);
        Hud("Quit Game btn", panel.transform).SetActive(false);
    }

    static GameObject Make(string name, string tag, float x, float y, Transform parent = null)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent;
        gameObject.transform.position = new Vector3(x, y);
        return gameObject;
    }

    static GameObject Box(GameObject gameObject, float width, float height, bool trigger = false)
    {
        Collider2D box = gameObject.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return gameObject;
    }

    /// <summary>A shot's parts: a box (a trigger unless solid), a sprite and a body.</summary>
    static GameObject Shot(GameObject gameObject, float width, float height, bool solid = false)
    {
        Box(gameObject, width, height, !solid);
        gameObject.AddComponent<SpriteRenderer>();
        gameObject.AddComponent<Rigidbody2D>();
        return gameObject;
    }

    /// <summary>A prefab at the origin, kept out of the scene; a size of 0 means no box.</summary>
    static GameObject Prefab(string name, float width, float height, System.Action<GameObject> setUp, bool solid = false)
    {
        var gameObject = new GameObject(name);
        if (width > 0) Shot(gameObject, width, height, solid);
        else gameObject.AddComponent<SpriteRenderer>();
        setUp(gameObject);
        Host.MakePrefab(gameObject);
        return gameObject;
    }

    /// <summary>A HUD element: a rect with the UI script, full-height bars 173 high.</summary>
    static GameObject Hud(string name, Transform parent)
    {
        var gameObject = new GameObject(name, true);
        gameObject.transform.parent = parent;
        ((RectTransform)gameObject.transform).sizeDelta = new Vector2(20, 173);
        gameObject.AddComponent<UI>();
        return gameObject;
    }

    static Sprite Blank(string name) => new Sprite { name = name };
}
