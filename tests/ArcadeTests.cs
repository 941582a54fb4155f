/*
 * Space Invaders, Helicopter and Zero Wing are played through a Session. Each test reaches a game
 * by winning earlier rounds of a run or by opening it in practice, then steers with the pointer or
 * keys from object positions read again every pass. It checks the manager's succeeded flag, which
 * tagged or named objects remain, and lines in the transcript. Control loops are capped by frame
 * or pass counts, so a game that goes wrong ends in a failed assertion rather than an endless
 * loop. Least picks the invader, bomb or target each pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Space Invaders, Helicopter and Zero Wing.
public class ArcadeTests
{
    // The candidate with the least measure, or null.
    static GameObject Least(IEnumerable<GameObject> candidates, Func<GameObject, float> measure)
    {
        // Empty input gives null. Ties keep the earlier candidate because the comparison is
        // strict. For measures 3, 1, 1 the second candidate wins.
        GameObject least = null;
        foreach (GameObject g in candidates)
            if (least == null || measure(g) < measure(least))
                least = g;
        return least;
    }

    [Fact]
    public void ShootingEveryInvaderOfTheFormationWinsTheRound()
    {
        using (Session s = new Session())
        {
            // WinRounds(3) wins the first three rounds of the run, and the extra 5.1 s passes the
            // speaker screen of the fourth round, Space Invaders. RunTests shows a round's counter
            // appearing 5 s after it starts.
            s.Do("tap Space").WinRounds(3).Do("wait 5.1");
            Assert.NotEmpty(Session.Tagged("Wizard"));
            // Each pass waits 0.02 s, so 480 passes are 9.6 s, just inside a ten second round. The
            // loop also stops as soon as the round is won.
            for (int f = 0; f < 480 && !s.manager.succeeded; f++)
            {
                GameObject ship = Session.Find("Spaceship");
                // The invader with the smallest horizontal gap to the ship is the one chased.
                GameObject target = Least(Session.Tagged("Wizard"), g => Mathf.Abs(g.transform.position.x - ship.transform.position.x));
                s.Point(target.transform.position);
                // Counts as aimed while within 0.6 units of the ship horizontally.
                bool aimed = Mathf.Abs(target.transform.position.x - ship.transform.position.x) < 0.6f;
                // Space is pressed only on every sixth pass and released on the other five. This
                // makes a series of separate presses rather than one long hold. An unaimed pass
                // always releases.
                s.Do(f % 6 == 0 && aimed ? "press Space" : "release Space", "wait 0.02");
            }
            Assert.True(s.manager.succeeded);
            Assert.Empty(Session.Tagged("Wizard"));
            // The win also has to show in the transcript as a line of its own reading "Win".
            Assert.Contains("\nWin\n", s.Transcript);
        }
    }

    [Fact]
    public void ABombOnTheSpaceshipDestroysIt()
    {
        using (Session s = new Session())
        {
            // Practice opens Space Invaders at level 2.
            s.Practise(3, 2);
            for (int f = 0; f < 490 && Session.Find("Spaceship") != null; f++)
            {
                // Only Pow objects above y 48.5 count, and the lowest of them is followed. When
                // there is none, the pointer is left where it was.
                GameObject bomb = Least(Host.InPlay().FindAll(g => g.name == "Pow" && g.transform.position.y > 48.5f), g => g.transform.position.y);
                if (bomb != null)
                    s.Point(bomb.transform.position);
                // Advances one frame without sending any command.
                s.game.Frames(1);
            }
            Assert.Null(Session.Find("Spaceship"));
            Assert.Contains("blowupsound(Clone) plays Spaceship explosion", s.Transcript);
        }
    }

    [Fact]
    public void AChopperKeptClearOfWallsAndObstaclesForTenSecondsKeepsTheRound()
    {
        using (Session s = new Session())
        {
            // Helicopter is opened in practice at level 0. The loop runs 495 passes of 0.02 s,
            // which is 9.9 s.
            s.Practise(4, 0);
            for (int f = 0; f < 495; f++)
            {
                GameObject chopper = Session.Find("Chopper");
                // A chopper without a rigidbody ends the steering, and the assertions below decide
                // the result.
                if (chopper.rigidbody == null)
                    break;
                float y = chopper.transform.position.y, v = chopper.rigidbody.velocity.y, target = y, best = float.MaxValue;
                // Obstacles count until they are more than 2 units behind the chopper. They are
                // sorted nearest first, and only the first two are checked.
                List<GameObject> ahead = Host.InPlay().FindAll(g => g.name == "Obstacle(Clone)" && g.transform.position.x > chopper.transform.position.x - 2);
                ahead.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
                // Scans heights 37.5 to 57 in steps of 0.25 and keeps the clear height nearest the
                // chopper. A height is clear when it is at least half an obstacle's height plus 1
                // away from that obstacle's centre. For example, an obstacle at y 45 that is 4
                // high rules out heights strictly between 42 and 48. A chopper at 44 then targets
                // 42.
                for (float height = 37.5f; height <= 57; height += 0.25f)
                    if (Mathf.Abs(height - y) < best && !ahead.GetRange(0, Mathf.Min(2, ahead.Count)).Exists(o => Mathf.Abs(height - o.transform.position.y) < o.transform.lossyScale.y / 2 + 1))
                    {
                        best = Mathf.Abs(height - y);
                        target = height;
                    }
                // Holds while the height the chopper would stop at is below the target.
                s.Do(y + (v > 0 ? v * v / 19.6f : -v * v / 50) < target ? "press mouse" : "release mouse", "wait 0.02");
            }
            // Surviving the whole loop leaves the round won, and no explosion sound is played.
            Assert.True(s.manager.succeeded);
            Assert.DoesNotContain("explosion(Clone) plays Explosion", s.Transcript);
        }
    }

    [Fact]
    public void AChopperLeftToFallCrashesIntoTheFloorAndStopsTheObstacles()
    {
        using (Session s = new Session())
        {
            // Helicopter starts as won. Only the crash clears succeeded.
            s.Practise(4, 0).Do("wait 0.1");
            Assert.True(s.manager.succeeded);
            // Two seconds with the mouse released is enough for the fall to reach the floor.
            s.Do("wait 2");
            Assert.False(s.manager.succeeded);
            Assert.Contains("explosion(Clone) plays Explosion", s.Transcript);
            GameObject obstacle = Session.Find("Obstacle(Clone)");
            Vector3 at = obstacle.transform.position;
            s.Do("wait 0.5");
            // Half a second later the obstacle's x has not moved.
            Assert.Equal(at.x, obstacle.transform.position.x);
        }
    }

    [Fact]
    public void ShootingEveryShipOfTheWaveWinsTheRound()
    {
        using (Session s = new Session())
        {
            // Six wins lead to Zero Wing, and the mouse stays held for the whole round.
            s.Do("tap Space").WinRounds(6).Do("wait 5.1", "press mouse");
            for (int f = 0; f < 490 && Session.Tagged("Wizard").Length > 0; f++)
            {
                GameObject zig = Session.Find("Zig");
                // Aims at the height of the first remaining Wizard.
                float want = Session.Tagged("Wizard")[0].transform.position.y;
                // Any shot near Zig's x, within 2.5 of the aim, pushes the aim 2.5 past that shot
                // on the side the aim already lies. An aim of 10 with a shot at 9 becomes 11.5. An
                // aim of 8 becomes 6.5.
                foreach (GameObject shot in Host.InPlay().FindAll(g => g.name == "Pow"))
                    if (shot.transform.position.x > zig.transform.position.x - 1 && Mathf.Abs(shot.transform.position.y - want) < 2.5f)
                        want = shot.transform.position.y + (want > shot.transform.position.y ? 2.5f : -2.5f);
                // x stays fixed at -12, so the pointer only changes Zig's height.
                s.Point(new Vector3(-12, want, 0));
                s.game.Frames(1);
            }
            Assert.True(s.manager.succeeded);
            Assert.NotNull(Session.Find("Zig"));
        }
    }

    [Fact]
    public void AnEnemyShotDestroysZig()
    {
        using (Session s = new Session())
        {
            s.Practise(5, 0);
            for (int f = 0; f < 490 && Session.Find("Zig") != null; f++)
            {
                // The pointer keeps Zig at the Redship's height every frame, so it stays in that
                // ship's line of fire.
                s.Point(new Vector3(-12, Session.Find("Redship").transform.position.y, 0));
                s.game.Frames(1);
            }
            Assert.Null(Session.Find("Zig"));
            Assert.Contains("blowupsound(Clone) plays Zig explosion", s.Transcript);
        }
    }
}
