/*
 * RRRRRR and Mario are tested through practice levels, using held or tapped keys with set waits.
 * Results are read from flags on the game components (fallingleft, dead, deadz), from texture
 * names, from rigidbody removal and from the manager's succeeded flag. Bear looks the bear's
 * component up again on each call.
 */
using UnityEngine;
using Xunit;

// RRRRRR and Mario.
public class PlatformTests
{
    static RRRRRR Bear() { return Session.Find("Bear").GetComponent<RRRRRR>(); }

    [Fact]
    public void TheBearFlippedAcrossOntoTheGoalWins()
    {
        using (Session s = new Session())
        {
            // At 0.6 s Space flips the bear. The goal is reached only after the second 0.6 s wait.
            s.Practise(6, 0).Do("wait 0.6", "tap Space", "wait 0.6");
            Assert.False(Bear().fallingleft);
            Assert.False(s.manager.succeeded);
            s.Do("wait 0.6");
            Assert.True(s.manager.succeeded);
            Assert.Equal("Goal reached", Session.Find("Goal").renderer.material.mainTexture.name);
        }
    }

    [Fact]
    public void AGravityLineFlipsTheFallOfTheBearWalkingThroughIt()
    {
        using (Session s = new Session())
        {
            s.Practise(6, 2).Do("wait 0.6", "press W");
            // Steps single frames, at most 100, until walking through the line has flipped the
            // fall.
            for (int f = 0; f < 100 && Bear().fallingleft; f++)
                s.game.Frames(1);
            s.Do("release W", "wait 1.3");
            Assert.False(Bear().fallingleft);
            Assert.True(s.manager.succeeded);
        }
    }

    [Fact]
    public void SpikesKillTheBearAndTheRoundIsLost()
    {
        using (Session s = new Session())
        {
            // Holding S walks the bear into the spikes within 0.6 s.
            s.Practise(6, 0).Do("wait 0.6", "press S", "wait 0.6");
            Assert.True(Bear().dead);
            // Death removes the bear's rigidbody.
            Assert.Null(Session.Find("Bear").rigidbody);
            Assert.Equal("Bear dead", Session.Find("RB").renderer.material.mainTexture.name);
            // Space after death does not bring the round back.
            s.Do("release S", "tap Space", "wait 2");
            Assert.False(s.manager.succeeded);
        }
    }

    [Fact]
    public void MarioRunToTheAxeWinsAndTheBridgeGoes()
    {
        using (Session s = new Session())
        {
            // Holding right for 2.8 s runs Mario to the axe. The axe and chain are gone by then.
            s.Practise(7, 0).Do("press RightArrow", "wait 2.8");
            Assert.True(s.manager.succeeded);
            Assert.Null(Session.Find("Axe"));
            Assert.Null(Session.Find("Chain"));
            s.Do("wait 0.5");
            // Half a second after the win, the bridge's x scale is below 10.
            Assert.True(Session.Find("Bridge").transform.localScale.x < 10);
        }
    }

    [Fact]
    public void AFireballKillsMario()
    {
        using (Session s = new Session())
        {
            s.Practise(7, 1).Do("press RightArrow");
            // This wait has no frame cap; it steps until Mario passes x 7.
            while (Session.Find("Player").transform.position.x < 7)
                s.game.Frames(1);
            s.Do("release RightArrow", "wait 2");
            MarioController mario = Session.Find("Player").GetComponent<MarioController>();
            Assert.True(mario.deadz);
            Assert.Equal("Mario dead", Session.Find("Mario").renderer.material.mainTexture.name);
            Assert.Contains("\nFireball\n", s.Transcript);
            Assert.False(s.manager.succeeded);
        }
    }
}
