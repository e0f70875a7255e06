/*
 * Drives a fresh Scene one half-second frame at a time and compares the returned text, which
 * covers the textures on the three cards, any playing pitch and the animator flags. Setup is the
 * view after Start with three cards. Turned shows card hidden and its faces moved to backCard. A
 * button counts as pressed only on the frame it first appears, because Input compares each frame
 * with the one before.
 */
using System;
using System.IO;
using Xunit;

// Time and Input are static: the tests stay in one class, so that they never run in parallel.
public class ChangeCardTests
{
    const string Setup = "card: front 1/back 1  backCard: hidden  nextCard: front 2/";
    const string Turned = "card: hidden  backCard: front 1/back 1  nextCard: front 2/";

    /// <summary>
    /// Returns only the last frame's text; earlier frames just advance time and input, and no
    /// frames give null.
    /// </summary>
    static string Play(Scene scene, params string[] frames)
    {
        string shown = null;
        foreach (string buttons in frames)
        {
            shown = scene.Frame(buttons);
        }
        return shown;
    }

    [Fact]
    public void StartSetsUpThePack()
    {
        Assert.Equal(Setup, new Scene(3).Frame(""));
    }

    [Fact]
    public void Fire1TurnsTheCardForOneSecondAndIgnoresClicksMeanwhile()
    {
        Scene scene = new Scene(3);
        Assert.Equal(Setup + "  pitch 0.5  CardTurning", scene.Frame("Fire1"));
        Assert.Equal(Turned, Play(scene, "", "Fire1", "Fire1", ""));
    }

    [Fact]
    public void Fire2WithFire1TurnsBackPastCardOneOnly()
    {
        Scene scene = new Scene(3);
        Assert.Equal(Setup, scene.Frame("Fire2 Fire1"));
        Play(scene, "", "Fire1", "", "", "");
        Assert.Equal(Setup + "  pitch 0.3  BackTurning", scene.Frame("Fire2 Fire1"));
        Assert.Equal("card: front 1/back 1  backCard: hidden  nextCard: front 1/", Play(scene, "", ""));
    }

    [Fact]
    public void Fire1AtTheEndOfThePackStartsItOver()
    {
        Scene scene = new Scene(2);
        Assert.Equal("card: hidden  backCard: front 1/back 2  nextCard: hidden", Play(scene, "Fire1", "", "", "Fire1", "", ""));
        Assert.Equal(Setup, scene.Frame("Fire1"));
    }

    [Fact]
    public void UpdateLogsTheStatusToStandardOutput()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        new Scene(3).Frame("");
        Assert.Equal("Status True   Total Cards 3   Card Number 0" + Environment.NewLine, output.ToString());
    }
}
