/*
 * Practice is walked from the title to a level and back out again. The credits text switches
 * between "Practice" and "Back". Choosing Space Invaders lists its levels, and level 0 plays for
 * exactly ten seconds before the level list returns. A level left early with Back is removed.
 * Repeated Backs climb through the level list and the main menu to the title, and the camera
 * returns to its title position.
 */
using Xunit;

public class PractiseTests
{
    [Fact]
    public void PracticePlaysAChosenLevelForTenSecondsAndBackStopsItLeavesTheMenusAndReturnsToTheTitle()
    {
        using (Session s = new Session())
        {
            s.Do("wait 0.1", "click CreditBackground", "wait 0.1");
            // While in practice, the credits text acts as the Back button.
            Assert.Equal("Back", s.manager.Credits.guiText.text);
            Assert.Contains("3: Space Invaders", s.Transcript);
            s.Do("click 3", "wait 0.1");
            Assert.Contains("8: Level 9", s.Transcript);
            s.Do("click 0");
            Assert.NotNull(Session.Find("Invaders 0(Clone)"));
            Assert.Contains("camera at (-0.79, 59.27, -22.96)", s.Transcript);
            Assert.True(s.manager.Credits.guiText.enabled);
            // At 9.9 s the level list has not come back yet. It is there at 10 s.
            s.Do("wait 9.9");
            Assert.Null(Session.Find("Space Invaders(Clone)"));
            s.Do("wait 0.1");
            Assert.NotNull(Session.Find("Space Invaders(Clone)"));
            // Practice never creates the run's own SpaceInvaders object, and the round counter
            // stays hidden.
            Assert.Null(Session.Find("SpaceInvaders(Clone)"));
            Assert.False(s.manager.Counter.guiText.enabled);

            // Back pressed one second into level 1 removes the level and shows the level list
            // again.
            s.Do("click 1", "wait 1", "click CreditBackground");
            Assert.Null(Session.Find("Invaders 1(Clone)"));
            Assert.NotNull(Session.Find("Space Invaders(Clone)"));
            Assert.False(s.manager.Counter.guiText.enabled);
            s.Do("click CreditBackground");
            Assert.NotNull(Session.Find("MainMenu(Clone)"));
            s.Do("click CreditBackground");
            Assert.Null(Session.Find("Practise(Clone)"));
            Assert.Equal("Practice", s.manager.Credits.guiText.text);
            // Only the text after the last camera line is checked, so the camera ends at the title
            // view.
            Assert.Contains("camera at (0.00, 2.68, -15.46)", s.Transcript.Substring(s.Transcript.LastIndexOf("camera at")));
        }
    }
}
