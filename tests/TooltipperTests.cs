/*
 * Tooltipper's TextSequence is run directly as a coroutine on the manager, and the tip texts are
 * read from the transcript. The score shows first, and the instruction for the chosen game follows
 * between 1.64 s and 1.74 s later. With the speed up flag set, "Speed up!" comes in between, by
 * 2.2 s, and the instruction follows by 2.3 s.
 */
using Xunit;

public class TooltipperTests
{
    [Fact]
    public void TipShowsTheScoreThenASpeedUpOnlyWhenIncreasedThenTheChosenGamesInstruction()
    {
        using (Session s = new Session())
        {
            Tooltipper tips = s.manager.Tipper.GetComponent<Tooltipper>();
            s.manager.StartCoroutine(tips.TextSequence(3, 4, 0, false));
            s.Do("wait 1.64");
            Assert.Equal(new[] { "Score: 3" }, s.Shown("Tipper"));
            s.Do("wait 0.1");
            Assert.Equal(new[] { "Score: 3", "Hold the mouse to fly. Don't crash!" }, s.Shown("Tipper"));

            // Score 10 with the flag set shows "Speed up!" and then the Roulette instruction, all
            // added after the first sequence's two texts.
            s.manager.StartCoroutine(tips.TextSequence(10, -1, 1, true));
            s.Do("wait 2.2");
            Assert.Equal("Speed up!", s.Shown("Tipper")[3]);
            s.Do("wait 0.1");
            Assert.Equal(new[] { "Score: 3", "Hold the mouse to fly. Don't crash!", "Score: 10", "Speed up!",
                "Space or click to pull the trigger. Each empty chamber wins a credit!" }, s.Shown("Tipper"));
        }
    }
}
