// The game's jobs, played through the example's scenes and commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Captures everything written to the console, including the "Plays ..." lines that AudioSource
    /// logs.
    /// </summary>
    StringWriter log = new();

    /// <summary>
    /// Each test starts with no saved record, in the Level scene, with the preface shown.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(log);
        // Only the in-memory value is removed; the file changes only when Save runs.
        PlayerPrefs.DeleteKey("saverecord");
        Game.Load("Menu");
        Play("click Play");
    }

    /// <summary>
    /// Only the status of the last command is returned.
    /// </summary>
    static string Play(params string[] commands)
    {
        string status = null;
        foreach (var command in commands)
        {
            status = Game.Command(command);
        }
        return status;
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void Preface()
    {
        // While the preface is up, Escape leaves time stopped and opens no pause menu.
        Assert.EndsWith("time scale 0 | cursor free | at <0, 0, 0>", Play("press Escape"));
        Assert.False(Shown("pause menu"));
        Assert.Contains("time scale 1 | cursor locked", Play("click Close"));
        Assert.False(Shown("preface"));
    }

    [Fact]
    public void PauseMenu()
    {
        Play("click Close", "press Escape");
        // The empty command runs one more frame so the scripts react before the status is read.
        Assert.Contains("time scale 0 | cursor free", Play(""));
        Assert.True(Shown("pause menu"));
        Assert.Contains("time scale 1 | cursor locked", Play("press Escape", ""));
        Play("press Escape", "");
        Assert.Contains("time scale 1 | cursor locked", Play("click Resume"));
    }

    [Fact]
    public void KeysAndDoors()
    {
        Play("click Close", "enter door");
        Assert.True(Shown("need Key"));
        Play("leave door");
        Assert.False(Shown("need Key"));
        Play("enter Key", "enter door");
        Assert.Contains("Plays key", log.ToString());
        // Using the key leaves a single door in the scene.
        Assert.Single(GameObject.all, o => o.tag == "door");
        Play("enter door");
        Assert.True(Shown("need Key"));
    }

    [Fact]
    public void AmuletsAndExit()
    {
        Play("click Close", "enter amulet", "enter amulet");
        // After two of three amulets the exit is still hidden, so nothing matches "Exit".
        Assert.StartsWith("can't", Play("enter Exit"));
        Play("enter amulet");
        Assert.Contains("Plays amulet", log.ToString());
        Assert.StartsWith("Win", Play("enter Exit"));
    }

    [Fact]
    public void MonsterAndSword()
    {
        // The status starts with the scene's name, so the monster loads a GameOver scene.
        Assert.StartsWith("GameOver", Play("click Close", "enter monster"));
        // Back to the menu and into a fresh Level, where the sword brings out the god.
        Play("click Menu", "click Play", "click Close", "enter sword");
        Assert.True(Shown("god"));
        Assert.StartsWith("can't", Play("enter monster"));
    }

    [Fact]
    public void EasterEgg()
    {
        Play("click Close", "enter primogem");
        Assert.True(Shown("egg"));
    }

    [Fact]
    public void Map()
    {
        // One second shows on the timer and the map opens; pressing M again hides it a second
        // later.
        Assert.Contains("Time: 1 | ", Play("click Close", "press M", ""));
        Assert.True(Shown("map"));
        Assert.Contains("Time: 2 | ", Play("press M", ""));
        Assert.False(Shown("map"));
    }

    [Fact]
    public void Portal()
    {
        Assert.EndsWith("at <10, 0, 10>", Play("click Close", "enter portal"));
    }

    [Fact]
    public void TimerAndRecord()
    {
        // A full win, back to the menu and into a new level with the preface closed.
        string[] win = { "enter amulet", "enter amulet", "enter amulet", "enter Exit", "click Menu", "click Play", "click Close" };
        // The two empty frames make the first run two seconds slower than the second, so the
        // record drops from 7 to 5. The third run is slower again and leaves it at 5, so only a
        // shorter time replaces the record.
        Play("click Close", "", "");
        Play(win);
        Assert.Equal(7, PlayerPrefs.GetFloat("saverecord"));
        Play(win);
        Assert.Equal(5, PlayerPrefs.GetFloat("saverecord"));
        Play("", "");
        Play(win);
        Assert.Equal(5, PlayerPrefs.GetFloat("saverecord"));
    }

    [Fact]
    public void RecordPanel()
    {
        Play("click Close", "enter amulet", "enter amulet", "enter amulet", "enter Exit", "click Menu");
        // The panel shows the saved time in seconds, and after Delete a dash.
        Assert.Contains("| 5 sec |", Play("click Record"));
        Assert.Contains("| - |", Play("click Delete"));
        Play("click Back");
        Assert.False(Shown("record panel"));
    }

    [Fact]
    public void ScenesAndExit()
    {
        Assert.StartsWith("Menu", Play("click Close", "press Escape", "click Menu"));
        Assert.StartsWith("Level", Play("click Play"));
        // Exit in the Menu sets the quit flag, so Main stops before it reads "click Play".
        Console.SetIn(new StringReader("click Exit\nclick Play\n"));
        Game.Main();
        Assert.Equal("Menu", Game.scene);
    }
}
