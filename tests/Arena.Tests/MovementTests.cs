/*
 * Steps the match frame by frame to check the opening warp-in and landing, running and turning,
 * jumping, ladder climbing, and the cameras and markers. Player 1 uses the arrow keys and Space,
 * and player 2 uses A and D. Positions are read from the P1 and P2 transforms after known frame
 * counts.
 */
using UnityEngine;
using Xunit;

/// <summary>Match start, run, jump and fall, climb, cameras and markers.</summary>
public class MovementTests : Match
{
    [Fact]
    public void MatchStart_BothPlayersWarpInAndLandBeforeControlOpens()
    {
        Run(1);
        // After one frame both players are at the warp height 13.5, at x −40 and x 40.
        Assert.Equal(new[] { -40f, 13.5f, 40f, 13.5f }, new[] { P1.transform.position.x, P1.transform.position.y, P2.transform.position.x, P2.transform.position.y });
        Run(20);
        Assert.Equal(-6.5f, P1.transform.position.y);
        Assert.Equal(-6.5f, P2.transform.position.y);
        Run(2);
        Assert.True(P1.grounded && P2.grounded);
        Assert.Equal(1, P1.MegamanWarp.plays);
        Assert.Equal(1, P1.MegamanFall.plays);
        // Both players are grounded by frame 23, but control opens only by frame 41, which falls
        // within Ready's 60 frames.
        Assert.False(P1.canMove);
        Run(18);
        Assert.True(P1.canMove && P2.canMove && P1.canJump);
    }

    [Fact]
    public void Run_MovesAndTurns_BothKeysStandStill_WallStops()
    {
        Ready();
        Hold(30, KeyCode.RightArrow);
        // Thirty frames move player 1 from −40 to −35, which is 1/6 of a unit per frame.
        Assert.Equal(-35f, P1.transform.position.x, 2);
        Hold(10, KeyCode.RightArrow, KeyCode.LeftArrow);
        Assert.Equal(-35f, P1.transform.position.x, 2);
        Hold(30, KeyCode.A);
        Assert.Equal(1f, P2.transform.rotation.y);
        Assert.Equal(35f, P2.transform.position.x, 2);
        Hold(150, KeyCode.LeftArrow);
        Assert.True(P1.lwalled);
        // A rotation.y of 1 is a half turn about the y axis, so player 1 now faces left. Held
        // against the wall, it stops near x −49.3.
        Assert.Equal(1f, P1.transform.rotation.y);
        Assert.InRange(P1.transform.position.x, -49.4f, -49.2f);
    }

    [Fact]
    public void Jump_RisesHigherWhileHeld_FallsAndLands_CeilingEndsRise()
    {
        Ready();
        Hold(1, KeyCode.Space);
        Run(12);
        float tap = P1.transform.position.y;
        Run(60);
        Assert.True(P1.grounded);
        // The count of 2 is the warp-in landing plus this one.
        Assert.Equal(2, P1.MegamanFall.plays);
        Hold(14, KeyCode.Space);
        Assert.True(P1.transform.position.y > tap + 1);
        Run(60);
        Assert.True(P1.grounded);
        Assert.InRange(P1.transform.position.y, -6.6f, -6.5f);

        // A spot under a ceiling. Holding jump must never carry player 1 above −4.3, and dwalled
        // must be set at some frame.
        P1.transform.position = new Vector3(-6, -6.5f);
        Run(2);
        Host.Press(KeyCode.Space);
        bool ceiling = false;
        for (int i = 0; i < 20; i++)
        {
            Run(1);
            ceiling |= P1.dwalled;
            Assert.True(P1.transform.position.y < -4.3f);
        }
        Host.Release(KeyCode.Space);
        Assert.True(ceiling);
    }

    [Fact]
    public void Climb_UpTheLadderOntoThePlatformAndBackDown()
    {
        Ready();
        Hold(118, KeyCode.RightArrow);
        Hold(60, KeyCode.UpArrow);
        // Walking 118 frames at 1/6 of a unit per frame ends near −20.3. Exactly −20 shows x is
        // set to the ladder's on climbing.
        Assert.Equal(-20f, P1.transform.position.x);
        Assert.True(P1.climbingN);
        // The Ground object is off while climbing and back on at the top.
        Assert.False(P1.Ground.activeSelf);
        Hold(30, KeyCode.UpArrow);
        Run(5);
        Assert.True(P1.top && P1.grounded && !P1.climbingN);
        Assert.True(P1.Ground.activeSelf);
        Assert.InRange(P1.transform.position.y, -0.61f, -0.5f);
        Hold(1, KeyCode.Space);
        Run(50);
        Assert.True(P1.grounded);
        Assert.InRange(P1.transform.position.y, -0.61f, -0.5f);

        Hold(100, KeyCode.DownArrow);
        Run(5);
        Assert.True(P1.bottom && P1.grounded && !P1.climbingN);
        Assert.InRange(P1.transform.position.y, -6.6f, -6.5f);

        // Climbing a little and then pressing Space lets go of the ladder, and player 1 lands.
        Hold(20, KeyCode.UpArrow);
        Hold(1, KeyCode.Space);
        Assert.False(P1.climbingN);
        Run(30);
        Assert.True(P1.grounded);
    }

    [Fact]
    public void CamerasAndMarkers_FollowTheirPlayersWithinBounds()
    {
        Ready();
        // Positions are compared as text, so the check is only as precise as ToString. With player
        // 1 at x −40, the camera sits at −37.9.
        Assert.Equal(new Vector3(-37.9f, -1.1f, -1).ToString(), Find("Camera1").position.ToString());
        Hold(150, KeyCode.A, KeyCode.Space);
        Hold(15, KeyCode.Space);
        Transform camera2 = Find("Camera2");
        Assert.Equal(P2.transform.position.x, camera2.position.x);
        Assert.Equal(-1.1f, camera2.position.y);
        Assert.Equal(P2.transform.position.ToString(), Find("MegamanPos2").position.ToString());
        Assert.Equal(1f, Find("MegamanPos2").rotation.y);
        Assert.Equal(P2.transform.position.y + 2, Find("Player Indicator2").position.y);
        P1.transform.position = new Vector3(-10, 5);
        Run(1);
        // The camera follows x to −10, but at a player y of 5 it shows 1.22.
        Assert.Equal(new Vector3(-10, 1.22f, -1).ToString(), Find("Camera1").position.ToString());
    }
}
