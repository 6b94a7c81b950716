/*
 * Plays whole matches frame by frame through the Match helpers and checks the results on the
 * MegamanBasics statics and on scene objects. The areas covered are hit damage and immunity, the
 * damage table by shot and receiving weapon, death by falling or by health, the end screen,
 * Restart and Quit, and the HUD bars. xUnit makes a new instance for each test, so each one starts
 * from the fresh arena the Match constructor builds. Health values are read and set straight on
 * the statics. Waiting loops stop at a frame cap, so a shot that misses fails an assertion instead
 * of hanging the run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Damage, death and the end screen, Restart and Quit, the HUD.</summary>
public class CombatTests : Match
{
    [Fact]
    public void Damage_TakesHealth_FlickersAndHoldsTheHitPlayer_WhoIsImmuneForAWhile()
    {
        Ready();
        Fire(1);
        Run(8);
        // Fire holds the key for one frame, so this second buster shot leaves nine frames after
        // the first and is still flying while the first hit's immunity holds.
        Fire(1);
        while (MegamanBasics.health2 == 28 && Host.Frame < 300) Run(1);
        // The loop above ends in the frame health2 first drops, or at frame 300. Going from 28 to
        // 26 matches the buster-on-buster row of the damage table below.
        Assert.Equal(26, MegamanBasics.health2);
        Assert.True(P2.immune && P2.hit);
        Assert.Equal(1, P2.MegamanDamage.plays);
        // The hit frame hides the sprite, and three frames later it is shown again. This is the
        // flicker.
        Assert.False(P2.Megaman.GetComponent<SpriteRenderer>().enabled);
        Run(3);
        Assert.True(P2.Megaman.GetComponent<SpriteRenderer>().enabled);
        float x = P2.transform.position.x;
        // A walks player 2 left, so x staying the same shows that a hit player cannot move. Health
        // staying at 26 shows the trailing shot took nothing.
        Hold(20, KeyCode.A);
        Assert.Equal(x, P2.transform.position.x);
        Assert.Equal(26, MegamanBasics.health2);
        // By the time 64 frames have passed since the hit, the hold is over but immunity remains.
        // After 60 more frames immunity ends, and A carries player 2 more than 3 units left.
        Run(40);
        Assert.False(P2.hit);
        Assert.True(P2.immune);
        Run(60);
        Assert.False(P2.immune);
        Hold(20, KeyCode.A);
        Assert.True(P2.transform.position.x < x - 3);
    }

    [Fact]
    public void Damage_AfterAGutsFall_HoldsThePlayerLonger()
    {
        Ready();
        HitPlayer1With(3);
        Assert.True(P1.immune && P1.Megaman.GetBool("Guts Fall"));
        // The plain buster hit in the test above ended within 64 frames. After a Guts Fall, player
        // 1 is still held at 200 frames and cannot step off −40. Forty frames later it can.
        Run(200);
        Assert.True(P1.hit);
        Hold(10, KeyCode.RightArrow);
        Assert.Equal(-40f, P1.transform.position.x);
        Run(40);
        Hold(10, KeyCode.RightArrow);
        Assert.True(P1.transform.position.x > -39);
    }

    /// <summary>
    /// Each row gives the shot weapon, player 1's selected weapon and the expected damage. In every
    /// group receiver 5 takes the least damage, and the first row takes the most.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 3)]
    [InlineData(1, 1, 2)]
    [InlineData(1, 5, 1)]
    [InlineData(2, 8, 8)]
    [InlineData(2, 1, 5)]
    [InlineData(2, 5, 2)]
    [InlineData(3, 2, 10)]
    [InlineData(3, 1, 4)]
    [InlineData(3, 5, 2)]
    [InlineData(4, 7, 6)]
    [InlineData(4, 1, 3)]
    [InlineData(4, 5, 1)]
    [InlineData(6, 3, 10)]
    [InlineData(6, 1, 7)]
    [InlineData(6, 5, 3)]
    [InlineData(7, 6, 5)]
    [InlineData(7, 1, 2)]
    [InlineData(7, 5, 1)]
    [InlineData(8, 4, 4)]
    [InlineData(8, 1, 2)]
    [InlineData(8, 5, 1)]
    public void Damage_DependsOnTheShotAndTheHitPlayersWeapon(int shot, int weapon, int damage)
    {
        Ready();
        Select(1, weapon);
        HitPlayer1With(shot);
        // Health starts each match at 28, so row (3, 2, 10) expects 18.
        Assert.Equal(28 - damage, MegamanBasics.health1);
    }

    /// <summary>Player 2 fires the given weapon; the shot (or the bomb's explosion) is then moved onto player 1.</summary>
    static void HitPlayer1With(int weapon)
    {
        Select(2, weapon);
        // For Guts, player 2 walks left for 36 frames to reach the breakable block, and this Fire
        // lifts it. The Fire after this block throws it.
        if (weapon == 3)
        {
            Hold(36, KeyCode.A);
            Fire(2);
        }
        Fire(2);
        Run(1);
        // The first child of Container2 is player 2's newest shot. For the bomb, the loop below
        // waits for the explosion child, and it is that child that gets moved.
        Transform shot = Find("Container2").GetChild(0);
        while (weapon == 6 && shot.childCount == 0) Run(1);
        if (weapon == 6) shot = shot.GetChild(0);
        // Moving the shot onto player 1 makes the hit certain whatever its flight path. The
        // assertion then proves the hit registered.
        shot.position = P1.transform.position;
        Run(1);
        Assert.True(P1.immune);
    }

    /// <summary>
    /// Running right until not grounded carries player 1 off the floor's edge. The loop caps the
    /// fall at frame 500.
    /// </summary>
    [Fact]
    public void Death_ByFalling_BurstsFreezesBothAndShowsTheEndScreen()
    {
        Ready();
        Host.Press(KeyCode.RightArrow);
        while (P1.grounded) Run(1);
        Host.Release(KeyCode.RightArrow);
        while (MegamanBasics.death == 0 && Host.Frame < 500) Run(1);
        Assert.Equal(1, MegamanBasics.death);
        Run(1);
        // One frame after death, player 1's only child is the burst.
        Assert.Equal(new[] { "Death(Clone)" }, Under("Megaman1"));
        Transform burst = Find("Death(Clone)");
        var spokes = new System.Collections.Generic.HashSet<Transform>();
        // Spokes can appear on different frames, so they are gathered into a set over 70 frames.
        // The set must end with 24 spokes in 8 distinct rotations.
        for (int i = 0; i < 70; i++, Run(1))
        {
            spokes.UnionWith(Enumerable.Range(0, burst.childCount).Select(burst.GetChild));
        }
        Assert.Equal(24, spokes.Count);
        Assert.Equal(8, spokes.Select(s => s.rotation.z).Distinct().Count());
        // Neither key moves player 2 off its start at x 40, which shows the survivor is frozen as
        // well.
        Hold(20, KeyCode.A, KeyCode.F);
        Assert.Equal(40f, P2.transform.position.x);
        Text text = GameObject.Find("RestartText").GetComponent<Text>();
        Assert.True(text.enabled && GameObject.Find("End Panel").GetComponent<Image>().enabled);
        Assert.Equal("Congratulations to Player 2! (That was hella-cool!)", text.text);
        Assert.NotNull(GameObject.Find("Restart btn"));
        Assert.NotNull(GameObject.Find("Quit Game btn"));
        Run(300);
        Assert.Empty(Under("Megaman1"));
    }

    [Theory]
    [InlineData(1, "falls", "Congratulations to Player 2! (That was hella-cool!)")]
    [InlineData(2, "falls", "Congratulations to Player 1! \n (That was hella-cool!)")]
    [InlineData(1, "runs out of health", "Congratulations to Player 2! (That was hella-cool!)")]
    [InlineData(2, "runs out of health", "Congratulations to Player 1! \n (That was hella-cool!)")]
    public void Death_ByFallingOrHealthUnderOne_EndsTheMatchForTheOtherPlayer(int p, string cause, string endText)
    {
        Ready();
        // Being placed at (0, −6.5) leads to a falling death within the 70 frames below. The
        // Restart test uses the same spot.
        if (cause == "falls") Player(p).transform.position = new Vector3(0, -6.5f);
        else
        {
            // A health of 1 must not kill, so death is still 0 after two frames. Only 0 ends the
            // match.
            SetHealth(p, 1);
            Run(2);
            Assert.Equal(0, MegamanBasics.death);
            SetHealth(p, 0);
        }
        Run(70);
        Assert.Equal(p, MegamanBasics.death);
        Assert.False(P1.canUnfreeze || P2.canUnfreeze);
        // The two winner texts differ beyond the number. Player 1's text has a line break.
        Assert.Equal(endText, GameObject.Find("RestartText").GetComponent<Text>().text);
    }

    static void SetHealth(int p, int health)
    {
        if (p == 1) MegamanBasics.health1 = health;
        else MegamanBasics.health2 = health;
    }

    [Fact]
    public void Restart_ResetsTheMatchAndStartsANewOne_QuitEndsTheProgram()
    {
        Ready();
        // This click comes while the match is running. The check after Restart confirms no quit
        // was requested.
        Program.Click("Quit Game btn");
        Select(1, 2);
        Fire(1);
        Run(1);
        while (Shots(1) == 1) Run(1);
        Hold(1, KeyCode.G);
        Run(1);
        // These non-default values, together with the firing above, give Restart something to
        // undo. Both bars, the chosen weapon, the energy and the shot counts must all reset.
        MegamanBasics.health1 = 3;
        SetHealth(2, 0);
        Run(2);
        Assert.Equal((2, 2, 27, 1), (MegamanBasics.death, Weapon(1), Energy(1)[1], Shots(2)));
        Program.Click("Restart btn");
        Run(2);
        Assert.Equal((28, 28, 1, 1, 0, 0, 0), (MegamanBasics.health1, MegamanBasics.health2, Weapon(1), Weapon(2), Shots(1), Shots(2), MegamanBasics.death));
        Assert.True(Energy(1).Concat(Energy(2)).All(e => e == 28));
        // A y of 13.5 is the warp-in height, so the restarted match begins with a fresh warp.
        Assert.Equal(13.5f, P1.transform.position.y);
        Assert.False(GameObject.Find("RestartText").GetComponent<Text>().enabled);
        Assert.Null(GameObject.Find("Quit Game btn"));
        Assert.False(Host.QuitRequested);
        Run(60);
        Assert.True(P1.grounded && P1.canMove);
        // A second death brings the Quit button back, and now clicking it requests the quit.
        P1.transform.position = new Vector3(0, -6.5f);
        Run(70);
        Program.Click("Quit Game btn");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Hud_BarsFollowHealthAndEnergy_IconAndOverlayFollowTheWeapon()
    {
        Ready();
        Fire(1);
        while (MegamanBasics.health2 == 28 && Host.Frame < 300) Run(1);
        Run(1);
        // Bar heights and positions move together. Going from 158 at y 126 to 163 at y 128.5
        // below, the y changes by half the height change, so each bar's bottom edge stays fixed.
        Assert.Equal((158f, 126f), (Bar("Health2").sizeDelta.y, Bar("Health2").localPosition.y));
        Assert.Equal(173f, Bar("Health1").sizeDelta.y);
        Run(30);
        Select(1, 2);
        Fire(1);
        Run(1);
        Assert.Equal((163f, 128.5f), (Bar("Weapon1").sizeDelta.y, Bar("Weapon1").localPosition.y));
        // Player 1 on Cut shows its icon and overlay. Player 2 on the buster shows none.
        Assert.Equal(("CM", true, true), (Image("WeaponBar1").sprite.name, Image("Weapon1 Dark").enabled, Image("Weapon1").enabled));
        Assert.Equal((false, false, false), (Image("WeaponBar2").enabled, Image("Weapon2 Dark").enabled, Image("Weapon2").enabled));
        MegamanBasics.health2 = -2;
        Run(1);
        // A negative health gives a zero height, not a negative one.
        Assert.Equal(0f, Bar("Health2").sizeDelta.y);
    }

    /// <summary>
    /// Health and weapon bars share one mapping. Select(2, 2) puts Cut's energy, index 1, on player
    /// 2's weapon bar.
    /// </summary>
    [Theory]
    [InlineData(28, 173)]
    [InlineData(20, 128)]
    [InlineData(0, 0)]
    public void Hud_BarHeightIsFullPartOrNone(int value, float height)
    {
        Ready();
        Select(2, 2);
        MegamanBasics.health1 = value;
        Energy(2)[1] = value;
        Run(1);
        Assert.Equal(height, Bar("Health1").sizeDelta.y);
        Assert.Equal(height, Bar("Weapon2").sizeDelta.y);
    }

    /// <summary>
    /// The cast works only on bars built with a RectTransform.
    /// </summary>
    static RectTransform Bar(string name) => (RectTransform)Find(name);
    static Image Image(string name) => GameObject.Find(name).GetComponent<Image>();
}
