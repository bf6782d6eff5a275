/*
 * Drives the host example end to end. Run feeds a script of typed commands to Host.Main through
 * the console, captures what it prints and splits it at blank lines, so block 0 is the menu screen
 * and block k answers the k-th command. The string constants chain the common openings: Round
 * reaches the game, Stones collects all ten stones, and Pot then takes the pot. Statics and the
 * PlayerPrefs file carry over from one run to the next, and the ad test depends on that.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Play, the four-second load and start fill s[1] to s[3], so a test's own commands begin at
    /// s[4].
    /// </summary>
    const string Round = "press play\nwait 4\npress start\n";
    /// <summary>
    /// Turns 15 degrees to stone1, then 30 more for each of the rest, shooting each time; 0.5 s of
    /// hold turns 30 degrees, as the look test shows.
    /// </summary>
    static readonly string Stones = "hold right 0.25\npress shoot\n" + Times("hold right 0.5\npress shoot", 9);
    /// <summary>
    /// From the last stone at yaw 285, turns to 315 and tilts up five times, giving the camera
    /// rotation (10, 315) that the fuse test sees.
    /// </summary>
    static readonly string Pot = "hold right 0.5\n" + Times("press up", 5) + "press shoot\n";

    static string Times(string command, int n) => string.Concat(Enumerable.Repeat(command + "\n", n));

    // Runs the host on the commands; one screen (or refusal) a command, after the first screen.
    static string[] Run(string commands)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(commands));
        Console.SetOut(output);
        Host.Main();
        // Screens and refusals each end in a blank line, so after TrimEnd this gives one block per
        // command; a run that quits ends with a block reading quit.
        return output.ToString().TrimEnd().Split("\n\n");
    }

    [Fact]
    public void PlayLoadsTheGameAfterFourSeconds()
    {
        // 3.9 s is 234 frames, still loading with play under the menu canvas. 0.2 s more passes
        // the load, and start then shows four spaces deep.
        var s = Run("press play\nwait 3.9\nwait 0.2");
        Assert.Contains("  loading\n", s[2]);
        Assert.Contains("  play\n", s[2]);
        Assert.Contains("    start\n", s[3]);
    }

    [Fact]
    public void ExitAndBackQuit()
    {
        // The wait after quitting is never read, so quit is the last block.
        Assert.Equal("quit", Run("press exit\nwait 1")[^1]);
        Assert.Equal("quit", Run("back\nwait 1")[^1]);
    }

    [Fact]
    public void StartHidesTheIntroAndCountsDown()
    {
        var s = Run(Round + "wait 1.1\nwait 1.1");
        Assert.DoesNotContain("firstt", s[3]);
        Assert.Contains("timer \"60\"", s[3]);
        Assert.Contains("timer \"59\"", s[4]);
        Assert.Contains("timer \"58\"", s[5]);
    }

    [Fact]
    public void LookTurnsAndTiltsUpToTheLimits()
    {
        // s[5] still reads 30 after the wait, so turning stops on release. Yaw wraps to 330, the
        // tilt stops at 50 with up hidden, and 322 is -38 wrapped, with down hidden.
        var s = Run(Round + "hold right 0.5\nwait 1\nhold left 1\nhold up 2\npress up\nhold down 3");
        Assert.Contains("player rotation (0, 30)", s[5]);
        Assert.Contains("player rotation (0, 330)", s[6]);
        Assert.Contains("camera rotation (50, 330)", s[7]);
        Assert.DoesNotContain("  up\n", s[7]);
        Assert.Equal("no button up on screen", s[8]);
        Assert.Contains("camera rotation (322, 330)", s[9]);
        Assert.DoesNotContain("  down\n", s[9]);
        Assert.Contains("  up\n", s[9]);
    }

    [Fact]
    public void SpeedStepsAndStopsAtEitherEnd()
    {
        // Two fasters reach Extreme, and the third slower leaves Slow unchanged in s[8].
        var s = Run(Round + Times("press faster", 2) + Times("press slower", 3) + "press faster");
        Assert.Contains("speed \"Extreme\"", s[5]);
        Assert.Contains("speed \"Normal\"", s[6]);
        Assert.Contains("speed \"Slow\"", s[8]);
        Assert.Contains("speed \"Normal\"", s[9]);
    }

    [Fact]
    public void EachTargetShowsItsHandIcon()
    {
        // Aims at stone1 (yaw 15), then the door (345), then the pot (315 and five tilts). The
        // last two checks join every word ending in hand, so only that one icon may show.
        var s = Run(Round + "hold right 0.25\nhold left 0.5\nhold left 0.5\n" + Times("press up", 5));
        Assert.DoesNotContain("hand", s[3]);
        Assert.Contains("stonehand", s[4]);
        Assert.Equal("doorhand", string.Concat(s[5].Split('\n', ' ').Where(w => w.EndsWith("hand"))));
        Assert.Equal("pothand", string.Concat(s[^1].Split('\n', ' ').Where(w => w.EndsWith("hand"))));
    }

    [Fact]
    public void ShootingTakesStonesAndThePotAndOpensTheDoor()
    {
        // The first shot at yaw 0 hits nothing but still plays the gunshot. Newlines on both sides
        // match only the bare stone1 and pot lines.
        var s = Run(Round + "press shoot\nhold right 0.25\npress shoot\nhold left 0.5\npress shoot\nhold left 0.5\n" + Times("press up", 5) + "press shoot");
        Assert.Contains("gunshot played", s[4]);
        Assert.Contains("Found 0/10 shining stones", s[4]);
        Assert.Contains("\nstone1\n", s[5]);
        Assert.DoesNotContain("\nstone1\n", s[6]);
        Assert.Contains("Found 1/10 shining stones", s[6]);
        Assert.Contains("filler fill 0.1 ", s[6]);
        Assert.Contains("\ndoor animator\n", s[8]);
        Assert.Contains("poticon fill 1 RGBA(0.5, 0.5, 0.5, 1)", s[^2]);
        Assert.DoesNotContain("\npot\n", s[^1]);
        Assert.Contains("poticon fill 1 RGBA(1, 1, 1, 1)", s[^1]);
    }

    [Fact]
    public void FuseShowsOnlyOnceAllStonesAndThePotAreGone()
    {
        Assert.Equal("no button fuse on screen", Run(Round + "press fuse")[^1]);
        Assert.Equal("no button fuse on screen", Run(Round + Stones + "press fuse")[^1]);
        Assert.Contains("  fuse\n", Run(Round + Stones + Pot)[^1]);
    }

    [Fact]
    public void FuseWinsAndStopsTheCountdown()
    {
        // take is refused before fusing. After fuse, 62 seconds pass the 60-second countdown
        // without the third canvas showing.
        var s = Run(Round + Stones + Pot + "press take\npress fuse\nwait 62");
        Assert.Equal("no button take on screen", s[^3]);
        Assert.Contains("\nmohanlal\n", s[^2]);
        Assert.Contains("\nsecond\n", s[^2]);
        Assert.Contains("\ncamera2 camera\n", s[^2]);
        Assert.Contains("camera rotation (10, 315)\n", s[^2]);
        Assert.DoesNotContain("\nfirst\n", s[^2]);
        Assert.DoesNotContain("third", s[^1]);
    }

    [Fact]
    public void TakeEndsTheGameAndMenuGoesBack()
    {
        // From the end, the blocks follow take, 2.9 s, 0.2 s more, menu, and 4 s back on the menu.
        var s = Run(Round + Stones + Pot + "press fuse\npress take\nwait 2.9\nwait 0.2\npress menu\nwait 4");
        Assert.DoesNotContain("quick", s[^5]);
        Assert.Contains("\nodiyan animator\n", s[^5]);
        Assert.Contains("  potimage", s[^5]);
        Assert.DoesNotContain("final", s[^4]);
        Assert.Contains("\nfinal\n", s[^3]);
        Assert.Contains("\nsad\n", s[^3]);
        Assert.DoesNotContain("\nrain\n", s[^3]);
        Assert.Contains("  loading", s[^2]);
        Assert.Contains("  play\n", s[^1]);
    }

    [Fact]
    public void CountdownAtZeroLosesAndMenuGoesBack()
    {
        // The static timer is read after the run, since it outlives the scene.
        var s = Run(Round + "wait 59\nwait 3\npress menu\nwait 4");
        Assert.Contains("timer \"2\"", s[^4]);
        Assert.Contains("\nthird\n", s[^3]);
        Assert.Contains("\nodiyanalla\n", s[^3]);
        Assert.DoesNotContain("\nfirst\n", s[^3]);
        Assert.DoesNotContain("\nrain\n", s[^3]);
        Assert.Contains("  play\n", s[^1]);
        Assert.Equal(0, loseorwon.timer);
    }

    [Fact]
    public void OneInterstitialOnALossWhenTheCounterReadsOne()
    {
        // The counter lives in the PlayerPrefs file, so it is cleared first. Of four losses in a
        // row, only the first and fourth ask for an interstitial, while Main resets the shown
        // count each run.
        PlayerPrefs.DeleteAll();
        Assert.EndsWith("AppLovin interstitial requests: 1", Run(Round + "wait 62")[^1]);
        Assert.DoesNotContain("AppLovin", Run(Round + "wait 62")[^1]);
        Assert.DoesNotContain("AppLovin", Run(Round + "wait 62")[^1]);
        Assert.EndsWith("AppLovin interstitial requests: 1", Run(Round + "wait 62")[^1]);
    }

    [Fact]
    public void LampIsDimForEightFramesOfForty()
    {
        // Each wait 0.017 rounds to one frame, so the last 40 blocks are 40 frames in a row.
        var s = Run(Round + Times("wait 0.017", 40)).TakeLast(40).ToList();
        Assert.Equal(8, s.Count(b => b.Contains("\nlamp light 0.42\n")));
        Assert.Equal(32, s.Count(b => b.Contains("\nlamp light 10\n")));
    }
}
