/*
 * Checks weapon switching and the eight weapons, numbered 1 to 8. Each player's shots hang under
 * Container1 or Container2, and held objects hang under MegamanPos1 or MegamanPos2. The shot
 * counts and energy arrays are statics, and energy for weapon w is at index w − 1, starting at 28.
 * Most tests count the children of these holders, read energy and counts, and step frames until an
 * object is removed or a frame cap is hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Switching and the eight weapons, and the caps, energy and counts they rest on.</summary>
public class WeaponTests : Match
{
    [Fact]
    public void Switch_CyclesOneToEightAndBack_SwappingSpritesWithTheirParameters()
    {
        Ready();
        var seen = new (int, string)[8];
        for (int i = 0; i < 8; i++)
        {
            Hold(1, KeyCode.End);
            seen[i] = (Weapon(1), P1.Megaman.name);
            // Exactly one of the first seven children of player 1 is active at any time.
            Assert.Single(Enumerable.Range(0, 7), c => P1.transform.GetChild(c).gameObject.activeSelf);
            Assert.True(P1.Megaman.gameObject.activeSelf && P1.Megaman.GetBool("Appeared") && P1.Megaman.GetBool("Grounded"));
        }
        // Weapon 5 reuses Sprite1, so Sprite5 to Sprite7 belong to weapons 6 to 8.
        Assert.Equal(new[] { (2, "Sprite2"), (3, "Sprite3"), (4, "Sprite4"), (5, "Sprite1"), (6, "Sprite5"), (7, "Sprite6"), (8, "Sprite7"), (1, "Sprite1") }, seen);
        Hold(1, KeyCode.Q);
        Assert.Equal((2, "Sprite2"), (Weapon(2), P2.Megaman.name));
    }

    [Fact]
    public void Switch_OnlyWhileStandingStillOnTheGroundAndIdle()
    {
        Ready();
        Host.Press(KeyCode.RightArrow);
        Run(2);
        // This switch comes while running, the next one in mid-jump, and the one after that right
        // after firing. All three are refused, so weapon 1 remains until the 35-frame wait ends.
        Hold(1, KeyCode.End);
        Host.Release(KeyCode.RightArrow);
        Run(2);
        Hold(1, KeyCode.Space);
        Hold(1, KeyCode.End);
        Run(80);
        Fire(1);
        Hold(1, KeyCode.End);
        Assert.Equal(1, Weapon(1));
        Run(35);
        Hold(1, KeyCode.End);
        Assert.Equal(2, Weapon(1));
    }

    [Fact]
    public void Buster_FiresFromTheFacingSide_AndIsGoneSoonAfterHittingTheOpponent()
    {
        Ready();
        Fire(2);
        Transform shot = Find("Container2").GetChild(0);
        // Player 2, at x 40 and facing left, fires from 1.9 units in front and 0.3 above the
        // floor. One frame later the shot has moved 0.7 units.
        Assert.Equal(new Vector3(38.1f, -6.2f).ToString(), shot.position.ToString());
        Run(1);
        Assert.Equal(1, Shots(2));
        Assert.Equal(37.4f, shot.position.x, 3);
        while (Shots(2) == 1) Run(1);
        // The count drops on the hit, but the shot object stays for up to 6 frames before removal.
        Assert.Equal(new[] { "Buster(Clone)" }, Under("Container2"));
        Run(6);
        Assert.Empty(Under("Container2"));
        Assert.True(MegamanBasics.health1 < 28);
    }

    [Fact]
    public void Buster_HittingTheOpponentAtTheWall_IsCountedDownOnce()
    {
        Ready();
        // Holding D for 90 frames takes player 2 to the right wall. A count of 0, not −1, shows
        // the hit there counted down once.
        Hold(90, KeyCode.D);
        Fire(1);
        while (Find("Container1").childCount > 0 && Host.Frame < 400) Run(1);
        Assert.Equal((26, 0), (MegamanBasics.health2, Shots(1)));
    }

    [Fact]
    public void Cut_ArcsOutComesBackAndIsCaughtByItsThrower()
    {
        Ready();
        Select(2, 2);
        Fire(2);
        Run(1);
        Assert.Equal((27, 1), (Energy(2)[1], Shots(2)));
        Run(30);
        Transform blade = Find("Container2").GetChild(0);
        // Thirty frames out, the blade is left of x 30 and above the floor, so it is flying an
        // arc.
        Assert.True(blade.position.x < 30 && blade.position.y > -5);
        float furthest = blade.position.x;
        while (Shots(2) == 1 && Host.Frame < 400)
        {
            furthest = System.Math.Min(furthest, blade.position.x);
            Run(1);
        }
        Assert.Equal(0, Shots(2));
        // The count returns to 0 when player 2 catches the blade, after it reached beyond x 26.
        // Removal follows one frame later.
        Assert.True(furthest < 26);
        Run(1);
        Assert.Empty(Under("Container2"));
    }

    [Fact]
    public void Guts_LiftsAFlashingBlockAndThrowsItToBreakIntoFragments()
    {
        Ready();
        Select(1, 3);
        Hold(36, KeyCode.RightArrow);
        GameObject block = GameObject.Find("Breakable Block1");
        // Thirty-six frames right place player 1 beside the block, which flashes.
        Assert.True(block.GetComponent<Animator>().GetBool("Flash") && P1.canCarry);
        Fire(1);
        Run(1);
        // A destroyed block compares equal to null.
        Assert.True(block == null && P1.Megaman.GetBool("Carry"));
        Assert.Equal(new[] { "ThrowBlockS(Clone)" }, Under("MegamanPos1"));
        Assert.Equal("(0.64, 1.79)", (Find("ThrowBlockS(Clone)").position - P1.transform.position).ToString());
        Run(30);
        Fire(1);
        Assert.Empty(Under("MegamanPos1"));
        // Lifting and throwing leave 26 of 28 energy.
        Assert.Equal(26, Energy(1)[2]);
        Transform thrown = Find("Container1").GetChild(0);
        Run(10);
        Assert.True(thrown.position.y > -4 && thrown.position.x > -33);
        while (thrown.childCount == 0 && Host.Frame < 400) Run(1);
        Assert.Equal(new[] { "RockFragments1", "RockFragments2" }, Under("RockFragments(Clone)"));
        // The block breaks into two fragment pieces under RockFragments, and the thrown block's
        // collider is switched off.
        Assert.False(thrown.GetComponent<Collider2D>().enabled);
        Run(150);
        Assert.Empty(Under("Container1"));
    }

    [Fact]
    public void Guts_NeedsTwoEnergyToLiftOrThrow()
    {
        Ready();
        Select(2, 3);
        Hold(36, KeyCode.A);
        // Lifting needs 2 energy. With 1 left, the throw is refused and the block stays held.
        Energy(2)[2] = 1;
        Fire(2);
        Assert.False(P2.Megaman.GetBool("Carry"));
        Energy(2)[2] = 2;
        Fire(2);
        Assert.True(P2.Megaman.GetBool("Carry"));
        Energy(2)[2] = 1;
        Run(30);
        Fire(2);
        Assert.True(P2.Megaman.GetBool("Carry"));
        Assert.Empty(Under("Container2"));
    }

    [Fact]
    public void Ice_FiresAStraightShot()
    {
        Ready();
        Select(1, 4);
        Fire(1);
        Transform shot = Find("Container1").GetChild(0);
        Run(10);
        // After 10 frames the shot has moved 6 units, 0.6 per frame, at an unchanged y.
        Assert.Equal(new Vector3(-38.1f + 6, -6.2f).ToString(), shot.position.ToString());
        Assert.Equal((27, 1), (Energy(1)[3], Shots(1)));
    }

    [Fact]
    public void Magnet_GrowsAChainWhileHeldThatFollowsThePlayerAndCanBeStoodOn()
    {
        Ready();
        Select(2, 5);
        Hold(20, KeyCode.G, KeyCode.F);
        Assert.Equal(26, Energy(2)[4]);
        // Twenty frames grow 10 beams for an energy cost of 2.
        Assert.Equal(10, Magnet.magnetBeams2);
        Transform beam = Find("Container2").GetChild(0);
        int segments = 1;
        Transform last = beam;
        for (; last.childCount > 0; last = last.GetChild(0)) segments++;
        Assert.Equal(10, segments);
        // The 10 nested segments are about 1 unit apart, so about 9 units span from the first to
        // the last.
        Assert.InRange(beam.position.x - last.position.x, 8.9f, 9.1f);
        Assert.Equal(P2.transform.position.y, beam.position.y);
        Assert.True(beam.position.y > -5);
        Hold(18, KeyCode.A);
        Run(20);
        // Player 2 walks left onto the chain and stands on a segment tagged Magnet, not the first
        // one.
        Assert.True(P2.grounded && P2.MagnetB.tag == "Magnet" && P2.MagnetB != beam.gameObject);
        Assert.True(P2.transform.position.y > -5.5f);
        Run(180);
        Assert.True(P2.grounded);
        Run(60);
        // Once the chain is gone, player 2 is back at floor height.
        Assert.Empty(Under("Container2"));
        Assert.InRange(P2.transform.position.y, -6.6f, -6.5f);
    }

    [Fact]
    public void Magnet_NeedsTwoEnergy_AndStaysOutUpToTheArenasEdge()
    {
        Ready();
        // Two frames of D turn player 2 right, toward the right edge.
        Hold(2, KeyCode.D);
        Select(2, 5);
        Energy(2)[4] = 1;
        Fire(2);
        Assert.Empty(Under("Container2"));
        Energy(2)[4] = 2;
        Fire(2);
        Run(2);
        Assert.Equal(0, Energy(2)[4]);
        // The magnet sits at 41.9.
        Assert.Equal(41.9f, Find("Magnet(Clone)").position.x, 3);
    }

    [Fact]
    public void Bomb_BouncesInThreeArcsLandsAndExplodes()
    {
        Ready();
        Select(1, 6);
        Fire(1);
        Run(1);
        Assert.Equal((26, 1), (Energy(1)[5], Shots(1)));
        BombP bomb = Find("Container1").GetChild(0).GetComponent<BombP>();
        int landings = 0;
        // A landing counts on each frame where grounded turns true after being false. The loop
        // ends when the count drops or at frame 500.
        for (bool was = false; Shots(1) == 1 && Host.Frame < 500; was = bomb.grounded, Run(1))
        {
            if (bomb.grounded && !was) landings++;
        }
        Assert.Equal(3, landings);
        Assert.Equal(new[] { "Bomb(Clone)" }, Under("BombP(Clone)"));
        // Once the bomb explodes, its sprite hides and the explosion is added as its child.
        Assert.False(bomb.GetComponent<SpriteRenderer>().enabled);
        Run(91);
        Assert.Empty(Under("Container1"));
    }

    [Fact]
    public void Fire_FiresAShotAndAWheelThatLastsOneAndAHalfSeconds()
    {
        Ready();
        Select(1, 7);
        Fire(1);
        Run(1);
        Assert.Equal((27, 1), (Energy(1)[6], Shots(1)));
        Assert.Equal(new[] { "Fire(Clone)" }, Under("Container1"));
        Assert.Equal(new[] { "FireWheel(Clone)" }, Under("MegamanPos1"));
        Assert.Equal(P1.transform.position.ToString(), Find("FireWheel(Clone)").position.ToString());
        // The wheel sits on the player and is gone 90 frames after the firing frame.
        Run(89);
        Assert.Single(Under("MegamanPos1"));
        Run(1);
        Assert.Empty(Under("MegamanPos1"));
    }

    [Fact]
    public void Elec_FiresForwardUpAndDown_AndBreaksABlockIntoFragments()
    {
        Ready();
        Select(1, 8);
        Fire(1);
        Run(3);
        Assert.Equal((27, 1), (Energy(1)[7], Shots(1)));
        Transform beam = Find("Container1").GetChild(0);
        Assert.Equal(new[] { "Elec Up", "Elec Down" }, Under("Elec(Clone)"));
        // The Up beam ends more than 1 unit above the beam and the Down beam more than 1 unit
        // below.
        Assert.True(beam.GetChild(0).position.y > beam.position.y + 1 && beam.GetChild(1).position.y < beam.position.y - 1);
        Run(10);
        Assert.True(GameObject.Find("Breakable Block1") == null);
        // The Elec beam breaks the block, and the fragments hang under it.
        Assert.Contains("RockFragments(Clone)", Under("Elec(Clone)"));
        while (Shots(1) == 1 && Host.Frame < 500) Run(1);
        Run(1);
        Assert.Empty(Under("Container1"));
    }

    /// <summary>
    /// Each row gives the player, the weapon, the shot cap and the energy cost. For row (2, 6, 4,
    /// 2), player 2's bombs stop at 4 shots and cost 2.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 6, 0)]
    [InlineData(2, 2, 2, 1)]
    [InlineData(1, 4, 3, 1)]
    [InlineData(2, 6, 4, 2)]
    [InlineData(1, 7, 5, 1)]
    [InlineData(2, 8, 3, 1)]
    public void Shots_StopAtTheirCapAndNeedTheirEnergy(int p, int weapon, int cap, int cost)
    {
        Ready();
        Select(p, weapon);
        // Energy is set to exactly the cost. At the cap, Fire is refused, and one below the cap it
        // fires and leaves 0.
        Energy(p)[weapon - 1] = cost;
        SetShots(p, cap);
        Fire(p);
        Assert.Empty(Under("Container" + p));
        SetShots(p, cap - 1);
        Fire(p);
        Assert.Single(Under("Container" + p));
        Assert.Equal(0, Energy(p)[weapon - 1]);
        // The buster's cost of 0 leaves nothing to run out of.
        if (cost == 0) return;
        SetShots(p, 0);
        Run(35);
        // The count is cleared and 35 frames end the pose, so only the empty energy can refuse
        // this shot.
        Fire(p);
        Assert.Single(Under("Container" + p));
    }

    [Theory]
    [InlineData(1, "leaves")]
    [InlineData(2, "leaves")]
    [InlineData(4, "leaves")]
    [InlineData(7, "leaves")]
    [InlineData(8, "leaves")]
    [InlineData(1, "switch")]
    [InlineData(2, "switch")]
    [InlineData(4, "switch")]
    [InlineData(6, "switch")]
    [InlineData(7, "switch")]
    [InlineData(8, "switch")]
    [InlineData(6, "switch while exploding")]
    [InlineData(6, "switch as it explodes")]
    public void Shots_AreRemovedAndUncountedOnLeavingTheArenaOrASwitch(int weapon, string way)
    {
        Ready();
        Select(1, weapon);
        // An Elec beam outlasts the fire pose only while its Up beam holds a broken block's fragments.
        if (weapon == 8) Find("Breakable Block1").position = new Vector3(-34, -2);
        // One frame of LeftArrow turns player 1 toward the near left wall, so the shot leaves the
        // arena.
        if (way == "leaves") Hold(1, KeyCode.LeftArrow);
        Fire(1);
        Run(1);
        Assert.Equal(1, Shots(1));
        if (way == "leaves") Run(60);
        else
        {
            // The switch lands while the shot flies (35), in the frame the bomb explodes (174) or while its explosion shows (190).
            Run(way == "switch" ? 35 : way == "switch as it explodes" ? 174 : 190);
            // The bomb's sprite is hidden only while it is exploding.
            Assert.Equal(way != "switch while exploding", Find("Container1").GetChild(0).GetComponent<SpriteRenderer>().enabled);
            Hold(1, KeyCode.End);
        }
        Run(1);
        // One frame after leaving or switching, the count is 0.
        Assert.Equal(0, Shots(1));
        Run(1);
        // When switching during the explosion, the check is that the bomb's children are gone.
        Assert.Empty(way == "switch while exploding" ? Under("BombP(Clone)") : Under("Container1"));
    }

    static void SetShots(int p, int count)
    {
        if (p == 1) MegamanBasics.bulletsOnScreen1 = count;
        else MegamanBasics.bulletsOnScreen2 = count;
    }
}
