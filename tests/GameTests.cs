/*
 * Plays the game through Program.Start and Program.Do, the way the command loop does, then checks
 * the returned status line or the engine's objects. Each test opens with Play, which goes back to
 * scene 0 without restarting the process. Anything Start leaves alone, such as the saved best in
 * PlayerPrefs.txt, therefore carries over from test to test.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the jobs of shared/JOBS.md through example/'s scenes, as a player would.
/// </summary>
public class GameTests
{
    // A new start of the program, then the commands; returns what the last one showed.
    static string Play(params string[] commands)
    {
        string seen = Program.Start();
        foreach (var command in commands)
        {
            seen = Program.Do(command);
        }
        return seen;
    }

    /// <summary>
    /// Matches by prefix over active scene objects only, so Obje finds the spawned Obje clones and
    /// MeteorOrta finds MeteorOrta(Clone).
    /// </summary>
    static GameObject[] Named(string prefix) => Engine.Objects.Where(o => o.activeSelf && o.name.StartsWith(prefix)).ToArray();

    [Fact]
    public void PlayStartsARun()
    {
        // The check stops at best, whose value depends on the file that earlier tests left.
        Assert.StartsWith("scene 1 SampleScene | score 0 best", Play("click PlayGame"));
    }

    [Theory]
    [InlineData("ISceneLoad", "scene 2 iScene")]
    [InlineData("SpaceWayLoad", "scene 3 SpaceWayScene")]
    [InlineData("SettingsSceneLoad", "scene 4 SettingsScene")]
    public void EachPageOpensAndGoesBackHome(string button, string page)
    {
        Assert.StartsWith(page, Play("click " + button));
        Assert.StartsWith("scene 0 HomeScene", Program.Do("click Back"));
    }

    [Fact]
    public void QuitEndsTheProgramAndUnknownInputIsAnswered()
    {
        // HomeScene has no Back method, so the click fails and returns only its message, with no
        // status.
        Assert.Equal("no button Back here", Play("click Back"));
        Assert.StartsWith("unknown command", Program.Do("jump"));
        Assert.Equal("the game quit", Program.Do("click QuitGame"));
        Assert.True(Program.Quit);
    }

    [Fact]
    public void TheShipSteersUpAndDown()
    {
        Play("click PlayGame", "axis 1", "wait 1");
        // One second at axis 1 should move the ship about 5 units from y 0, matching velocity 5;
        // two seconds at -1 then bring it to about -5.
        Assert.InRange(Program.Find<ShipMovement>().transform.position.y, 4.8f, 5.2f);
        Program.Do("axis -1");
        Program.Do("wait 2");
        Assert.InRange(Program.Find<ShipMovement>().transform.position.y, -5.2f, -4.8f);
        Assert.InRange(Program.Find<ShipMovement>().transform.position.x, -6.01f, -5.99f);
    }

    [Fact]
    public void TheScoreGrowsAndTheBestIsKeptAcrossNewStarts()
    {
        // Deleted so that the best starts with no saved value.
        File.Delete("PlayerPrefs.txt");
        Assert.Contains("score 9 best 9 ", Play("click PlayGame", "wait 10"));
        // A lower score leaves the saved best alone.
        Assert.Contains("score 2 best 9 ", Play("click PlayGame", "wait 2"));
        Assert.Contains("HighScore=9", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void TheWorldScrollsAndEachPieceGoesAfterItsLifetime()
    {
        Play("click PlayGame");
        GameObject meteor = Named("MeteorOrta")[0], background = Named("Background(Clone)")[0], first = Named("BackgroundAna")[0];
        Assert.Equal(13, meteor.transform.position.x);
        Program.Do("wait 4");
        Assert.Equal(2, Named("MeteorOrta").Length);
        // The bounds allow 2.9 to 3.1 units a second over 4 seconds, which puts x between 0.6 and
        // 1.4.
        Assert.InRange(meteor.transform.position.x, 13 - 3.1f * 4, 13 - 2.9f * 4);
        Assert.True(background.transform.position.x < 20);
        Program.Do("wait 6.5");
        // By now 10.5 seconds have passed, beyond the deadTime of 10 set in BuildRun.
        Assert.DoesNotContain(meteor, Engine.Objects);
        Program.Do("wait 34");
        // After 44.5 seconds the first background remains; by 45.5 it is gone while the cloned one
        // stays.
        Assert.Contains(first, Engine.Objects);
        Program.Do("wait 1");
        Assert.DoesNotContain(first, Engine.Objects);
        Assert.Contains(background, Engine.Objects);
        Program.Do("wait 40");
        Assert.DoesNotContain(background, Engine.Objects);
    }

    [Fact]
    public void EachTwentyPointsSpawnsOneObjectAndRaisesTheSpeedOnce()
    {
        Assert.Contains("speed 2.0", Play("click PlayGame", "wait 21"));
        Assert.Empty(Named("Obje"));
        Assert.Contains("speed 2.2", Program.Do("wait 2"));
        var obje = Assert.Single(Named("Obje"));
        Assert.True(obje.transform.position.x < 13);
        Assert.NotEqual(Quaternion.identity, obje.transform.rotation);
        Assert.Equal(3.2f, Named("MeteorOrta").Last().GetComponent<MeteorMovement>().hız, 3);
        Assert.Contains("speed 2.4", Program.Do("wait 22"));
        Assert.Equal(2, Named("Obje").Length);
    }

    [Fact]
    public void TouchingARubyCountsItOnceWithoutKilling()
    {
        Play("click PlayGame", "wait 1");
        var ruby = Engine.Objects.First(o => o.tag == "Ruby");
        Assert.InRange(ruby.transform.position.x, -3.1f, -2.9f);
        // What isn't the Player takes no ruby.
        Engine.Touch(ruby, Named("MeteorOrta")[0]);
        // The touch above ran no frame, so the ruby is checked exactly as the touch left it.
        Assert.True(ruby.activeSelf);
        var seen = Program.Do("touch Ruby");
        Assert.Contains("rubies 1 speed 2.0 dead False deathScreen False", seen);
        // Two of the three rubies remain active.
        Assert.Contains("Ruby 2,", seen);
        Assert.False(ruby.activeSelf);
    }

    [Fact]
    public void TouchingDeathAreaEndsTheRunAndStopsSpawning()
    {
        var seen = Play("click PlayGame", "wait 1", "touch DeathArea");
        Assert.Contains("dead True deathScreen True timeScale 0 paused True", seen);
        Assert.Contains("MeteorOrta(Clone) 1,", seen);
        // With timeScale 0 each frame's deltaTime is 0, so ten seconds of waiting leave the status
        // line unchanged.
        Assert.Equal(seen, Program.Do("wait 10"));
    }

    [Fact]
    public void RestartPlaysAnewKeepingTheBestAndHomeGoesToTheMenu()
    {
        Play("click PlayGame", "wait 5", "touch DeathArea");
        // Read before the restart so that the new run's status can be checked against it.
        var best = Program.Find<GameManager>().HIscore;
        var seen = Program.Do("click RestartGame");
        Assert.Contains($"score 0 best {best} rubies 0 speed 2.0 dead False deathScreen False timeScale 1 paused False", seen);
        Program.Do("touch DeathArea");
        Assert.StartsWith("scene 0 HomeScene", Program.Do("click HomeScene"));
    }
}
