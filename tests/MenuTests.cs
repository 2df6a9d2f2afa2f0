/*
 * Tests of everything outside driving a level: launch and the intro pages, the main menu, level
 * select and its locks, the purchase panel, the win and lose screens, the sound manager and the
 * save. Each test starts on the menu with an empty save, so only level 1 is unlocked. Results are
 * read from the active scene, objects' active flags, the save and the activity's call log.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Launch, menus, level select, purchase, win and lose screens, music and the save.
public class MenuTests : Game
{
    [Fact]
    public void LaunchKeepsTheSoundManagerAndOpensTheMenu()
    {
        Assert.Equal("GameStart", Scene);
        Assert.NotNull(SoundManager.Instance);
        Load("GameLevel");
        Assert.Same(SoundManager.Instance, Find<SoundManager>());
    }

    [Fact]
    public void IntroPagesShowOneAtATimeThenTheMenu()
    {
        loading intro = Find<loading>();
        intro.load1.SetActive(true);
        intro.Button(1);
        intro.Button(2);
        Assert.False(intro.load2.activeSelf);
        Assert.True(intro.load3.activeSelf);
        intro.Button(3);
        Assert.Equal(new[] { false, false, false, true },
            new[] { intro.load1.activeSelf, intro.load2.activeSelf, intro.load3.activeSelf, intro.load4.activeSelf });
        intro.Button(4);
        Assert.NotSame(intro, Find<loading>());
    }

    [Fact]
    public void MainMenuAsksAnAdThenExitsOrOpensLevelSelect()
    {
        GameStart menu = Find<GameStart>();
        menu.StartButton(2);
        Assert.Equal(new[] { "ChaPing", "TuiChu" }, AndroidActivity.Calls);
        menu.StartButton(1);
        Assert.Equal("GameLevel", Scene);
    }

    [Fact]
    public void LevelSelectHidesTheLocksOfUnlockedLevels()
    {
        Unlock(3);
        Load("GameLevel");
        Transform lv = Find<GameLevel>().lv;
        // Each button has Label then Lock as children, so GetChild(1) is its lock. With levels 1
        // and 3 unlocked, the locks of buttons 1 to 4 read hidden, shown, hidden, shown.
        Assert.Equal(new[] { false, true, false, true }, new[] { 0, 1, 2, 3 }.Select(i => lv.GetChild(i).GetChild(1).gameObject.activeSelf));
        Transform markers = Find<SelectLv>().lv_node.transform;
        // Markers show for unlocked levels instead: levels 1 and 3 on, level 2 off.
        Assert.Equal(new[] { true, false, true }, new[] { 0, 1, 2 }.Select(i => markers.GetChild(i).gameObject.activeSelf));
        Assert.Equal("ChaPing", AndroidActivity.Calls[^1]);
    }

    [Fact]
    public void LevelTipShowsTheGoalOrThePurchaseWhenLocked()
    {
        Load("GameLevel");
        GameLevel level = Find<GameLevel>();
        AndroidActivity.Calls.Clear();
        // Level 9 is locked in a new save, so the purchase panel opens instead of the tip.
        level.LevelButton("9");
        Assert.True(level.NeiGou.activeSelf);
        Assert.False(level.TiShi.activeSelf);
        level.LevelButton("1");
        Assert.True(level.TiShi.activeSelf);
        Assert.Equal("将车开动起来并在终点前停下来", level.Lab_TiShi.text);
        level.CloseButton();
        Assert.False(level.TiShi.activeSelf);
        // After the clear, these three actions left three ad requests.
        Assert.Equal(new[] { "ChaPing", "ChaPing", "ChaPing" }, AndroidActivity.Calls);
    }

    [Fact]
    public void PlayStartsAnUnlockedLevelWithMusic()
    {
        Load("GameLevel");
        GameLevel level = Find<GameLevel>();
        level.LevelButton("2");
        // Level 2 is still locked, so Play keeps level select open. After Unlock(2), the same call
        // loads Level2 and sets Common.cur_lv to 2.
        level.BBB();
        Assert.Equal("GameLevel", Scene);
        Unlock(2);
        level.BBB();
        Assert.Equal("Level2", Scene);
        Assert.Equal(2, Common.cur_lv);
        Assert.True(SoundManager.Instance.MusicPlayer.gameObject.activeSelf);
    }

    [Fact]
    public void EndlessModeIsNeverLocked()
    {
        Load("GameLevel");
        GameLevel level = Find<GameLevel>();
        level.LevelButton("Infinite");
        Assert.True(level.TiShi.activeSelf);
        level.BBB();
        Assert.Equal("Infinite", Scene);
    }

    [Fact]
    public void PurchaseAnswersUnpaidAndOnlyItsCallbackUnlocksAll()
    {
        Load("GameLevel");
        GameLevel level = Find<GameLevel>();
        level.LevelButton("5");
        level.NeiGouButton(1);
        Assert.Equal("NeiGouu", AndroidActivity.Calls[^1]);
        Assert.False(Unlocked[4]);
        level.NeiGouButton(2);
        Assert.False(level.NeiGou.activeSelf);
        Assert.Equal("ChaPing", AndroidActivity.Calls[^1]);
        level.Buy();
        Assert.All(Unlocked, Assert.True);
        Assert.False(level.lv.GetChild(9).GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void UnlockOneLevelSavesAndStartsIt()
    {
        Load("GameLevel");
        GameLevel level = Find<GameLevel>();
        level.LevelButton("4");
        level.UnlockLv();
        // Only levels 1 and 4 of the first four are unlocked: unlocking one level touches no
        // others.
        Assert.Equal(new[] { true, false, false, true }, Unlocked[..4]);
        Assert.Equal("Level4", Scene);
    }

    [Fact]
    public void BackHomeAsksAnAdAndOpensTheMenu()
    {
        Load("GameLevel");
        AndroidActivity.Calls.Clear();
        Find<GameLevel>().BackHome();
        Assert.Equal(new[] { "ChaPing" }, AndroidActivity.Calls);
        Assert.Equal("GameStart", Scene);
    }

    [Fact]
    public void WinUnlocksTheNextLevelAndGoesOn()
    {
        // From level 3 the win screen unlocks level 4 (index 3) and moves cur_lv to 4, so Next
        // (button 1) loads Level4, and button 2 goes home.
        Common.cur_lv = 3;
        Load("Win");
        Assert.Equal("ChaPing", AndroidActivity.Calls[^1]);
        Assert.True(Unlocked[3]);
        Assert.Equal(4, Common.cur_lv);
        Find<Win>().WinButton(1);
        Assert.Equal("Level4", Scene);
        Load("Win");
        Find<Win>().WinButton(2);
        Assert.Equal("GameStart", Scene);
    }

    [Fact]
    public void WinAtLevelTenHidesNextAndLeavesTheSave()
    {
        Common.cur_lv = 10;
        Load("Win");
        // Child 2 is Next, made third in the Win scene. At level 10 it is hidden, cur_lv stays 10,
        // and neither level 2 nor level 10 is unlocked.
        Assert.False(Find<Win>().transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal(10, Common.cur_lv);
        Assert.Equal(new[] { true, false }, Unlocked[..2]);
        Assert.False(Unlocked[9]);
    }

    [Fact]
    public void LoseAsksAnAdAndGoesHome()
    {
        Load("Lose");
        Assert.Equal("ChaPing", AndroidActivity.Calls[^1]);
        Find<Lose>().LoseButton();
        Assert.Equal("GameStart", Scene);
    }

    [Fact]
    public void MusicTurnsOnAndOffAndSoundStops()
    {
        SoundManager.Instance.PlayMusic();
        Assert.True(SoundManager.Instance.MusicPlayer.gameObject.activeSelf);
        SoundManager.Instance.StopMusic();
        Assert.False(SoundManager.Instance.MusicPlayer.gameObject.activeSelf);
        SoundManager.Instance.StopSound();
        Assert.Contains("SoundPlayer stops", output.ToString());
    }

    [Fact]
    public void NoSaveFileGivesLevelOneAndChangesReadBack()
    {
        // Reading with no save file gives level 1 unlocked and the tutorial flag false, and writes
        // Train_Data.json into the save folder.
        Data first = Save.LoadPlaneJson();
        Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, false }, first.level_lock_data);
        Assert.False(first.isTeaching);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Train_Data.json")));
        first.level_lock_data[4] = true;
        first.isTeaching = true;
        Save.SavePlaneJson(first);
        Data again = Save.LoadPlaneJson();
        Assert.True(again.level_lock_data[4]);
        Assert.True(again.isTeaching);
    }
}
