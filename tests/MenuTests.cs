/*
 * Plays the main menu, the level list and the world panel through typed lines. Each step checks
 * the selected entries, the panels shown and the select and press sounds it prints. Sounds returns
 * the sound lines since its last call and empties the buffer, so each check sees only new sounds.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
    string Sounds()
    {
        var s = sounds.ToString();
        sounds.GetStringBuilder().Clear();
        return s;
    }

    [Fact]
    public void MainMenuSelectionWrapsAndPlaysItsSounds()
    {
        Assert.Contains("selected Play |", Scenes.Show());
        Assert.Equal("sound Play select\n", Sounds());
        // Up from Play, index 0, wraps to Quit, index 2.
        Assert.Contains("selected Quit |", Play("up"));
        // The empty frame releases the key, so the next down counts as a new press.
        Assert.Contains("selected Play |", Play("", "down"));
        Assert.Contains("selected Level |", Play("", "down"));
        Assert.Equal("sound Quit select\nsound Play select\nsound Level select\n", Sounds());

        // Submit and release on Level: its next sound is skipped once.
        Play("submit", "20", "esc", "up", "", "down", "", "up", "", "down");
        Assert.Equal("sound Level press\nsound World1 select\nsound Play select\nsound Play select\nsound Level select\n", Sounds());
    }

    [Fact]
    public void PlayAndQuitFromTheMainMenu()
    {
        // Thirteen frames after the press still show Menu, and eighteen reach Level1.
        Play("submit", "12");
        Assert.Equal("Menu", Scene);
        Play("5");
        Assert.Equal("Level1", Scene);

        New();
        Play("click PlayGame");
        Assert.Equal("Level1", Scene);

        New();
        // Up wraps to Quit, and submitting on it sets Engine.quit.
        Play("up", "submit", "20");
        Assert.True(Engine.quit);
        New();
        Play("click QuitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelListCountsTheLevelsWithStars()
    {
        // Two stars on the second level make one of the two levels counted as complete.
        GameManager.instance.setScoreWord1(1, 2);
        var shown = Play("down", "", "submit", "20");
        Assert.Contains("panels MenuLevel |", shown);
        Assert.Contains("Progress: Level complete 1/2", shown);
        Assert.Contains("open MenuLevelArrow", shown);

        // Submit held for three frames opens the list once, so an esc right after it stays.
        New();
        Assert.Contains("panels Menu |", Play("down", "", "submit 3", "13", "esc", "5"));
    }

    [Fact]
    public void WorldPanelOpensChoosesEntersAndEscapes()
    {
        GameManager.instance.setScoreWord1(1, 2);
        // The second submit chooses World1. Its MenuButton is disabled, and the Word panel takes
        // more than one frame to appear.
        Play("down", "", "submit", "20", "submit", "30");
        Assert.False(Find("World1").GetComponent<MenuButton>().enabled);
        Assert.DoesNotContain("Word", Play("").Split('|')[1]);
        var shown = Play("10");
        Assert.Contains("panels MenuLevel Word |", shown);
        Assert.Contains("Stars1: 0 stars", shown);
        Assert.Contains("Stars2: 2 stars", shown);
        // World1 stays selected in its own controller while down moves the Word panel's selection
        // to Level2.
        Assert.Contains("selected World1 Level2 |", Play("down"));
        Assert.Contains("selected World1 Level1 |", Play("", "up"));

        Assert.Contains("panels MenuLevel |", Play("esc", ""));
        Assert.True(Find("World1").GetComponent<MenuButton>().enabled);
        Assert.Contains("panels Menu |", Play("esc"));

        // Back in the menu, this path goes into the list, into World1, down to Level2 and submits.
        Play("", "submit", "20", "submit", "50", "down", "submit", "20");
        Assert.Equal("Level2", Scene);
    }
}
