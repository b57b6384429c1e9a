/*
 * Plays Level1, and Level2 at the end, through typed lines, reading state from GameLevel.instance,
 * the player and the screen text. The tests cover running speed and facing, teleports and the
 * technique count, picking up scrolls, the door, the rating, and the end panel's restart, menu and
 * next actions. Each action is reached both by keys and by a click.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Session
{
    static Vector3 Position => Player.transform.position;

    [Fact]
    public void RunIsCappedDoubledWithZAndFacesTheWay()
    {
        // Submit on the selected Play entry, then 20 frames, loads Level1.
        Play("submit", "20");
        var body = Player.GetComponent<Rigidbody2D>();
        Assert.True(Player.grounded);
        Play("right 90");
        // maxSpeed is 4. Later in this test, with z held, the expected speed is between 7 and 8.
        Assert.InRange(body.velocity.x, 3.5f, 4f);
        Assert.Equal(1, Player.transform.localScale.x);
        // No box lies under the feet here, because the ground stops at x 6 and starts again at 8.
        Assert.False(Player.grounded);
        Play("right z 20");
        Assert.InRange(body.velocity.x, 7f, 8f);
        Assert.Contains("facing left", Play("left 20"));
        Assert.True(Player.grounded);
    }

    [Fact]
    public void TeleportsFollowTheirConditionsAndSpendTechniques()
    {
        Play("submit", "20");
        // A downward teleport from the starting ground does not move the player and spends no
        // technique.
        Play("space down", "");
        Assert.Equal((0f, 5), (Position.y, GameLevel.instance.getJutsu()));

        Play("space right");
        Assert.InRange(Position.x, 2f, 2.1f);
        Assert.Contains("sound teleport", sounds.ToString());
        Assert.Single(Engine.objects, o => o.name == "Smoke(Clone)");
        Play("");
        Assert.Contains("sound smoke", sounds.ToString());
        // Thirty more frames run past the smoke's timeLeft of 0.5, which is 25 frames of 0.02.
        Play("30");
        Assert.DoesNotContain(Engine.objects, o => o.name == "Smoke(Clone)");

        Play("space up");
        Assert.Equal((2f, 3), (Position.y, GameLevel.instance.getJutsu()));
        // Up from y 2, away from the platform, is refused even as a fresh press.
        Play("", "space up", "");
        Assert.Equal((2f, 3), (Position.y, GameLevel.instance.getJutsu()));
        Play("space down", "");
        Assert.Equal((0f, 2), (Position.y, GameLevel.instance.getJutsu()));

        // Up from the platform; down over the gap falls below the start and comes back to it.
        Player.transform.position = new Vector3(12, 2, 0);
        Play("");
        // At (12, 2) the feet are at y 1.5, which overlaps the platform box centred at y 1.
        Assert.True(Player.plataform);
        Play("space up", "");
        Assert.Equal(4f, Position.y);
        Player.transform.position = new Vector3(7, 0, 0);
        Play("", "space down", "");
        Assert.Equal((0f, 0), (Position.y, GameLevel.instance.getJutsu()));
        // With no techniques left, a teleport does not move the player.
        Play("space right", "");
        Assert.InRange(Position.x, 7f, 7.1f);
    }

    [Fact]
    public void ScrollIsCollectedOnce()
    {
        // Running reaches the scroll at x 3 once the centres are less than (1 + 0.5) / 2 = 0.75
        // apart.
        var shown = Play("submit", "20", "right 30");
        Assert.Contains("Scrolls: 1", shown);
        Assert.Contains("sound scroll", sounds.ToString());
        // The scroll template held by Button is outside Engine.objects, so only the platform
        // scroll is found.
        Assert.Single(GameObject.FindGameObjectsWithTag("Pergamin"));
    }

    [Fact]
    public void OpenDoorWinsAndTheMenuShowsTheStars()
    {
        var shown = WinLevel1();
        Assert.Contains("open Door", shown);
        Assert.Contains("panels End |", shown);
        Assert.DoesNotContain("Tutorial", shown);
        Assert.False(GameLevel.instance.getLevel());
        var x = Position.x;
        // After the win, a teleport and running together move the player at most 0.2.
        Play("space right", "right 10");
        Assert.InRange(Position.x, x, x + 0.2f);

        // Esc leaves for the menu. Down and submit then open the level list, and a second submit
        // opens World1's levels.
        shown = Play("esc", "", "down", "", "submit", "20", "submit", "50");
        Assert.Contains("Progress: Level complete 1/2", shown);
        Assert.Contains("Stars1: 3 stars", shown);
    }

    [Fact]
    public void DoorWinsOnlyWhenOpen()
    {
        Play("submit", "20");
        // At x 16 the player's box and the door's are exactly 1 apart, which is not under 1, so
        // they do not touch until the player runs right.
        Player.transform.position = new Vector3(16, 0, 0);
        Play("right 10");
        Assert.False(GameLevel.instance.getOpenDoor() || GameLevel.instance.getWin());
        // With no scrolls left the door opens on the next frame, but there is no win yet. Leaving
        // and coming back, which starts a new contact, wins.
        GameLevel.instance.setPergaminos(0);
        Play("");
        Assert.True(GameLevel.instance.getOpenDoor());
        Assert.False(GameLevel.instance.getWin());
        Play("left 30", "right 30");
        Assert.True(GameLevel.instance.getWin());
    }

    [Fact]
    public void RatingFollowsTheTechniquesLeft()
    {
        Play("submit", "20");
        // Each entry holds techniques, rating and stars. For example, "2 Very Good 2" splits into
        // "2", "Very Good" and "2". The fifth teleport spends the last technique, so the sixth
        // entry repeats the fifth.
        var expected = new[] { "4 Perfect 3", "3 Perfect 3", "2 Very Good 2", "1 Very Good 2", "0 Good 1", "0 Good 1" };
        foreach (var e in expected)
        {
            var shown = Play("space right", "");
            var (jutsu, rating, stars) = (e[..1], e[2..^2], e[^1..]);
            Assert.Contains($"Techniques: {jutsu}\n  Rating: {rating}\n  Stars: {stars} stars", shown);
            // The jumps of about 2 land the player near x 2, 4, 6 and so on, never within 0.75 of
            // the scroll at 3, so both scrolls stay.
            Assert.Contains("Scrolls: 2", shown);
        }
    }

    [Fact]
    public void RestartPutsTheLevelBack()
    {
        // There are two ways to restart: from Next, one down to Restart and submit, or a click.
        foreach (var restart in new[] { new[] { "down", "", "submit", "10" }, new[] { "click Restart" } })
        {
            New();
            WinLevel1();
            var shown = Play(restart);
            Assert.Equal((5, 2), (GameLevel.instance.getJutsu(), GameLevel.instance.getPergaminos()));
            Assert.Equal(new[] { 3f, 12f }, GameObject.FindGameObjectsWithTag("Pergamin").Select(p => p.transform.position.x).Order());
            Assert.Contains("player at (0.00, 0.00, 0.00)", shown);
            Assert.DoesNotContain("End", shown);
            Assert.True(GameLevel.instance.getLevel());
            Assert.Contains("Scrolls: 1", Play("right 30"));
        }
    }

    [Fact]
    public void LeavingForTheMenuKeepsTheStars()
    {
        foreach (var leave in new[] { new[] { "esc" }, new[] { "down", "", "down", "", "submit", "10" }, new[] { "click Menu" } })
        {
            New();
            WinLevel1();
            Play(leave);
            Assert.Equal("Menu", Scene);
            Assert.Contains("panels MenuLevel |", Play("", "down", "", "submit", "20"));
            // The three stars won in Level1 survive the change of scene.
            Assert.Equal(3, GameManager.instance.getScoreWord1(0));
        }
    }

    [Fact]
    public void NextLevelLoadsLevel2WhichIsTheLast()
    {
        WinLevel1();
        // Next is the first end entry, so submit alone loads Level2.
        Play("submit", "10");
        Assert.Equal("Level2", Scene);
        New();
        WinLevel1();
        Play("click NextLevel");
        Assert.Equal("Level2", Scene);
        // A click on a scene's first frame reaches Button after its Start.
        Assert.Contains("Scrolls: 3", Play("click Restart"));
        // Level2 is the last level, so NextLevel leaves it in place, and its end panel starts on
        // Restart.
        GameLevel.instance.setWin(true);
        Assert.Contains("selected Restart |", Play("click NextLevel", ""));
        Assert.Equal("Level2", Scene);
    }
}
