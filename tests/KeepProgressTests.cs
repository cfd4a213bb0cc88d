// Keeping progress, through DataController on the engine stand-in.
using System.IO;
using UnityEngine;
using Xunit;

public class KeepProgressTests : Play
{
    /// <summary>
    /// The frame lets the new DataController load, so the save file, if any, is read before the
    /// checks.
    /// </summary>
    static DataController StartData()
    {
        var dc = new GameObject("Data").AddComponent<DataController>();
        Engine.Frame();
        return dc;
    }

    /// <summary>
    /// Press then Release before the frame leaves the key down for that frame only and not held, as
    /// the input stub's pressed and held sets work.
    /// </summary>
    static void Key(KeyCode key)
    {
        Input.Press(key);
        Input.Release(key);
        Engine.Frame();
    }

    [Fact]
    public void SavedValuesComeBackInAFreshDataControllerAndOnJ()
    {
        var dc = StartData();
        Key(KeyCode.O);
        Key(KeyCode.I);
        Key(KeyCode.I);
        Key(KeyCode.K);
        dc.music = false;
        dc.highestLevel = 3;
        Key(KeyCode.U);
        Key(KeyCode.L);
        Key(KeyCode.J);
        // Starting from the default 10, the keys leave 11; after Engine.Clear a new DataController
        // must read music, highestLevel, money and topScore back from the file.
        Assert.Equal(11, dc.money);

        Engine.Clear();
        var fresh = StartData();
        Assert.NotSame(dc, fresh);
        Assert.Equal((false, 3, 11, 1), (fresh.music, fresh.highestLevel, fresh.money, fresh.topScore));
    }

    [Fact]
    public void QuitPauseAndFocusLossSaveButFocusGainDoesNot()
    {
        StartData();
        // The file is deleted before each message, so each one has to write it anew.
        foreach (var (message, arg) in new (string, object)[] { ("OnApplicationQuit", null), ("OnApplicationPause", true), ("OnApplicationFocus", false) })
        {
            File.Delete(SaveFile);
            Engine.Send(message, arg);
            Assert.True(File.Exists(SaveFile), message);
        }
        File.Delete(SaveFile);
        // Only focus gain must leave the file unwritten.
        Engine.Send("OnApplicationFocus", true);
        Assert.False(File.Exists(SaveFile));
    }

    [Fact]
    public void AnUnreadableSaveFileLeavesTheDefaults()
    {
        File.WriteAllText(SaveFile, "not json");
        var dc = StartData();
        Assert.Contains("file couldn't be read", Printed());
        // A parse failure is printed and every checked value keeps its default: music on, level 1,
        // highest 0, money 10.
        Assert.Equal((true, 1, 0, 10), (dc.music, dc.currLevel, dc.highestLevel, dc.money));
    }

    [Fact]
    public void KeyRResetsAndDeletesTheSaveFile()
    {
        var dc = StartData();
        Key(KeyCode.O);
        Key(KeyCode.U);
        Assert.True(File.Exists(SaveFile));
        // R deletes the file that U left behind and sets money back to its default of 10.
        Key(KeyCode.R);
        Assert.False(File.Exists(SaveFile));
        Assert.Equal(10, dc.money);
    }
}
