/*
 * Whole runs are driven from the title screen. A start gives three credits, a tip and the first
 * game's music. The countdown for a round appears 5 s after it starts. A lost round costs a credit
 * and brings up the continue prompt. Game over comes when credits run out or Space isn't pressed,
 * and the score is saved to PlayerPrefs, which one test points at a temporary file that a second
 * Session reads. Nine won rounds give the game order through logged camera positions, then
 * Roulette, the faster difficulty and 144 bpm music.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RunTests
{
    [Fact]
    public void SpaceOnTheTitleStartsARunWithThreeCreditsATipAndTheFirstGame()
    {
        using (Session s = new Session())
        {
            s.Do("wait 0.1");
            Assert.Equal(new[] { "Practice" }, s.Shown("Credits"));
            s.Do("tap Space");
            Assert.Equal("3 Credits", s.manager.Credits.guiText.text);
            Assert.Equal(new[] { "", "Score: 0" }, s.Shown("Tipper"));
            Assert.Contains("Manager plays 96 bpm Angry Beard", s.Transcript);
            Assert.Same(s.manager.Music96[1], s.manager.GetComponent<AudioSource>().clip);
            // The counter appears only at 5 s, then shows 10 down to 1 over the next 9 s.
            s.Do("wait 4.9");
            Assert.Empty(s.Shown("Counter"));
            s.Do("wait 0.1");
            Assert.Contains("camera at (10.18, 16.34, -23.06)", s.Transcript);
            Assert.Equal(new[] { "10" }, s.Shown("Counter"));
            s.Do("wait 9");
            Assert.Equal(new[] { "10", "9", "8", "7", "6", "5", "4", "3", "2", "1" }, s.Shown("Counter"));
        }
    }

    [Fact]
    public void ALostRoundCostsACreditAndSpaceOnTheContinueScreenGoesOn()
    {
        using (Session s = new Session())
        {
            // Fifteen seconds with no input lose the first round, and 2 s more reach the continue
            // prompt.
            s.Do("tap Space", "wait 15", "wait 2");
            Assert.Equal("2 Credits", s.manager.Credits.guiText.text);
            Assert.Contains("PressSpace: Press Space to Continue", s.Transcript);
            // The first ten entries are the round's countdown. The counter then starts again at 10
            // and 9 while the prompt waits.
            Assert.Equal(new[] { "10", "9" }, s.Shown("Counter").GetRange(10, 2));
            s.Do("tap Space");
            Assert.Equal("Score: 1", s.manager.Tipper.guiText.text);
            Assert.False(s.manager.PressSpace.guiText.enabled);
            Assert.Contains("Manager plays 96 bpm speaker screen", s.Transcript);
        }
    }

    [Fact]
    public void GameOverComesWithoutCreditsOrWithoutSpaceAndShowsTheScoreAgainstTheHighScore()
    {
        using (Session s = new Session())
        {
            // Three unplayed rounds with continues in between use up all three credits. The score
            // of 3 beats a high score of 0 and is saved.
            s.Do("tap Space", "wait 15", "tap Space", "wait 15", "tap Space", "wait 15");
            Assert.Contains("PressSpace: Game Over. Press Space.", s.Transcript);
            Assert.Equal(new[] { "New High Score! Score: 3" }, s.Shown("Score"));
            Assert.Equal(3, PlayerPrefs.GetInt("Score", 0));

            s.Do("tap Space");
            Assert.Equal("3 Credits", s.manager.Credits.guiText.text);
            // Losing again shows the continue prompt. Ten more seconds without Space turn it into
            // game over.
            s.Do("wait 15");
            Assert.Equal("Press Space to Continue", s.manager.PressSpace.guiText.text);
            s.Do("wait 10");
            Assert.Equal("Game Over. Press Space.", s.manager.PressSpace.guiText.text);
            Assert.Equal(new[] { "New High Score! Score: 3", "-", "Score: 1" }, s.Shown("Score"));
        }
    }

    [Fact]
    public void AHighScoreOneStartSavedIsWhatTheNextStartReads()
    {
        // A fresh temporary folder keeps this test's saved score away from the default file.
        string folder = Directory.CreateTempSubdirectory().FullName;
        PlayerPrefs.file = Path.Combine(folder, "Microgames", "PlayerPrefs.txt");
        try
        {
            using (Session s = new Session())
                Assert.Equal(new[] { "New High Score! Score: 1" }, s.Do("tap Space", "wait 15.2", "wait 11").Shown("Score"));
            using (Session s = new Session())
            {
                // The second Session reads the saved 1, so the same score is no longer new.
                Assert.Equal(new[] { "Score: 1" }, s.Do("tap Space", "wait 15.2", "wait 11").Shown("Score"));
                Assert.DoesNotContain("Angry Beard", s.Transcript);
            }
        }
        finally
        {
            Directory.Delete(folder, true);
            // Resetting the file path stops later tests from using the deleted folder.
            PlayerPrefs.file = null;
        }
    }

    [Fact]
    public void ARunOfWonRoundsFollowsTheGameOrderBringsTheRouletteTenthAndSpeedsUpAtTen()
    {
        using (Session s = new Session())
        {
            s.Do("tap Space").WinRounds(9);
            List<string> cameras = new List<string>();
            // Title camera lines are skipped, so only the cameras of the games remain, in order of
            // play.
            foreach (string line in s.Transcript.Split('\n'))
                if (line.Contains("camera at") && !line.Contains("(0.00, 2.68, -15.46)"))
                    cameras.Add(line.Substring(line.IndexOf("camera at")));
            // Substring(10) removes the "camera at " prefix, leaving only the coordinates.
            Assert.Equal(new[] { "(10.18, 16.34, -23.06)", "(1.78, 49.66, -23.63)", "(2.84, 59.73, -22.40)", "(-0.79, 59.27, -22.96)",
                "(-0.79, 44.82, -32.66)", "(-0.79, 52.20, -22.96)", "(-1.60, 52.79, -22.96)", "(-0.79, 47.26, -22.96)" },
                cameras.GetRange(0, 8).ConvertAll(c => c.Substring(10)));
            // Won rounds cost no credits.
            Assert.Equal("3 Credits", s.manager.Credits.guiText.text);

            s.Do("wait 5");
            Assert.NotNull(Session.Find("Roulette(Clone)"));
            Assert.Contains("Manager plays Roulette music", s.Transcript);
            // After the tenth round, difficulty is 1, the score is 10, and one of the two 144 bpm
            // tracks is chosen.
            s.Do("wait 10");
            Assert.Equal(1, s.manager.difficulty);
            Assert.Equal("Score: 10", s.manager.Tipper.guiText.text);
            Assert.Contains(s.manager.GetComponent<AudioSource>().clip, new[] { s.manager.Music144[0], s.manager.Music144[1] });
            s.Do("wait 1.2");
            Assert.Equal("Speed up!", s.manager.Tipper.guiText.text);
            // Shortly after the speed up tip the counter is hidden. It comes back 0.1 s later,
            // with 144 bpm music playing.
            s.Do("wait 2.1");
            Assert.False(s.manager.Counter.guiText.enabled);
            s.Do("wait 0.1");
            Assert.True(s.manager.Counter.guiText.enabled);
            Assert.StartsWith("144 bpm", s.manager.GetComponent<AudioSource>().clip.name);
        }
    }
}
