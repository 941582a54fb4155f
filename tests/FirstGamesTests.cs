/*
 * Roulette, Angry Beard, Rude Bear Red and Rudey Island are tested. Roulette is reached as the
 * tenth round of a run, and the other games are opened in practice. The tests act through clicks,
 * keys and pointer moves built into command strings. They then check credits, the blocks left and
 * their collider materials, transcript lines, and how objects are placed. Fling turns a pull
 * length in pixels into the full press-drag-release sequence on the catapult.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Roulette, Angry Beard, Rude Bear Red and Rudey Island.
public class FirstGamesTests
{
    [Fact]
    public void EachEmptyChamberWinsACreditUntilTheLoadedOneTakesTheWinningsBack()
    {
        using (Session s = new Session())
        {
            // Nine won rounds and 5.1 s more put the run inside the tenth round, Roulette.
            s.Do("tap Space").WinRounds(9).Do("wait 5.1");
            // Credits before any pull, so later counts can be compared with it.
            int credits = s.manager.credits;
            s.Do("tap Space");
            Assert.Equal(credits + 1, s.manager.credits);
            // Pulls again every 1.96 s, at most five more times, until one pull clears succeeded.
            for (int pull = 0; pull < 5 && s.manager.succeeded; pull++)
                s.Do("wait 1.96", "tap Space");
            Assert.False(s.manager.succeeded);
            // Losing takes back every credit the empty chambers won, so the count returns to its
            // value before the first pull.
            Assert.Equal(credits, s.manager.credits);
            Assert.Contains("Roulette(Clone) plays Fire", s.Transcript);
        }
    }

    /// <summary>
    /// Blocks still in play, found by their exact name.
    /// </summary>
    static List<GameObject> Blocks() { return Host.InPlay().FindAll(g => g.name == "Block"); }

    // Presses on the catapult, pulls the pointer left by some pixels and lets go.
    static void Fling(Session s, int pull)
    {
        Vector3 c = Camera.main.WorldToScreenPoint(Session.Find("Catapult").transform.position);
        // The pointer is moved left by the pull length at the catapult's screen height, held 1.2 s
        // and released, then the shot gets 2 s to land. With the catapult at screen x 400, a pull
        // of 200 releases at x 200.
        s.Do("point Catapult", "press mouse", "wait 0.1", "point " + (int)(c.x - pull) + " " + (int)c.y, "wait 1.2", "release mouse", "wait 2");
    }

    [Fact]
    public void AFlingBreaksTheIceBlockItHitsAndASlowTouchLeavesStoneStanding()
    {
        using (Session s = new Session())
        {
            s.Practise(0, 0).Do("wait 0.2");
            Fling(s, 200);
            Assert.Contains("icesound(Clone) plays Ice", s.Transcript);
            Assert.Equal(2, Blocks().Count);
            // No remaining block keeps the ice material, so the broken one was ice.
            Assert.DoesNotContain(Blocks(), b => b.GetComponent<BoxCollider>().material.name == "Ice (Instance)");

            // Waiting 7 s ends the ten second level, which reopens the level list, where level 2
            // is clicked.
            s.Do("wait 7", "click 2", "wait 0.2");
            // A short 60 pixel pull makes the slow touch.
            Fling(s, 60);
            Assert.Contains("stonesound(Clone) plays Stone", s.Transcript);
            Assert.Equal(3, Blocks().Count);
            Assert.NotNull(Session.Find("1"));
            s.Do("wait 2");
            // The object named "1" is still present just after the touch and gone 2 s later.
            Assert.Null(Session.Find("1"));
        }
    }

    /// <summary>
    /// Each stage is won by its own sequence of menu clicks and waits, and the stage number also
    /// selects the expected enemy name.
    /// </summary>
    [Theory]
    [InlineData(0, new[] { "click FIGHT", "click hazeoption", "wait 3.1" })]
    [InlineData(1, new[] { "click PKMN", "click RBob", "wait 2.7", "click FIGHT", "click slashoption", "wait 1.1" })]
    [InlineData(2, new[] { "click ITEM", "click awakeningob", "wait 2.6", "click FIGHT", "click poundoption", "wait 1.9" })]
    public void EachStageOfRudeBearRedIsWonByItsOwnMoves(int stage, string[] moves)
    {
        using (Session s = new Session())
        {
            s.Practise(1, stage).Do("wait 1.3");
            Assert.Contains("Wildx: A wild " + new[] { "SMASHY", "RADFISH", "THE WIZARD" }[stage], s.Transcript);
            s.Do(moves);
            Assert.True(s.manager.succeeded);
            s.Do("wait 2.5");
            // After the win, the enemy health bar ends left of x -20.88.
            Assert.True(Session.Find("Enemyhealth").transform.position.x < -20.88f);
        }
    }

    [Fact]
    public void RunIsRefusedAndAWrongAttackLosesTheBattle()
    {
        using (Session s = new Session())
        {
            s.Practise(1, 0).Do("wait 1.3", "click RUN", "wait 0.1");
            Assert.Contains("Wildx: You have to fight", s.Transcript);
            Assert.Contains("appeared: the Monster, Gandhi.", s.Transcript);
            // Slash on stage 0 is the wrong attack and loses the battle.
            s.Do("wait 2", "click FIGHT", "click slashoption", "wait 6");
            Assert.Contains("appeared: messed up.", s.Transcript);
            Assert.False(s.manager.succeeded);
        }
    }

    [Fact]
    public void RudeyIslandPutsTheLevelOfItsDifficultyIntoTheWorld()
    {
        using (Session s = new Session())
        {
            s.Practise(2, 1);
            // Level 1 places the medium island as a child of the game's object and creates no easy
            // island.
            Assert.Same(Session.Find("RudeyIsland(Clone)").transform, Session.Find("Medium island(Clone)").transform.parent);
            Assert.Null(Session.Find("Easy island(Clone)"));
        }
    }
}
