/*
 * Drives a loaded Level1 through simulated time and input, then checks the resulting speed,
 * position, heading, scene and UI state. Each test gets its GamePlay from Level1() and sets a
 * slider, pointer event or speed. It then advances time with Scenes.Run and asserts on the result.
 * Trigger sends a named collision message with a tag to exercise the zones. Horn presses are
 * checked against mus_Count, the captured output and AndroidActivity.Calls.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// Playing a level: driving, steering, horn, cameras, tutorial, pause and the goal zones.
public class PlayTests : Game
{
    [Fact]
    public void ThrottleDrivesTheTrainAlongItsHeading()
    {
        GamePlay play = Level1();
        play.ValueSpeed.value = 0.5f;
        Scenes.Run(0.5f);
        // At a slider value of 0.5, the speed is 2.5 after half a second. The later checks use
        // ranges rather than exact values, and x staying 0 shows the train moving straight along
        // z.
        Assert.Equal(2.5f, play.cur_speed, 3);
        Scenes.Run(1.5f);
        Assert.InRange(play.cur_speed, 4.5f, 5.5f);
        Assert.InRange(play.Train.position.z, 7, 9);
        Assert.Equal(0, play.Train.position.x, 3);
    }

    [Fact]
    public void AtRestWithTheSliderNearZeroTheTrainStays()
    {
        GamePlay play = Level1();
        play.ValueSpeed.value = 0.01f;
        Scenes.Run(1);
        // A slider value of 0.01 leaves the speed at exactly zero and the train at z 0 after a
        // full second.
        Assert.Equal(0, play.cur_speed);
        Assert.Equal(0, play.Train.position.z);
    }

    [Fact]
    public void SteeringTurnsTheTrainWhileHeld()
    {
        GamePlay play = Level1();
        Left left = Find<Left>();
        left.OnPointerDown(new PointerEventData());
        Scenes.Run(1);
        left.OnPointerUp(new PointerEventData());
        Scenes.Run(1);
        // The yaw stays at -5 through the second run, so the turn stops on release. The right turn
        // then starts from -5 and adds 20 degrees over two seconds held.
        Assert.Equal(-5, play.Train.localEulerAngles.y, 3);
        Find<Right>().OnPointerDown(new PointerEventData());
        Scenes.Run(2);
        Assert.Equal(15, play.Train.localEulerAngles.y, 3);
    }

    [Fact]
    public void HornPlaysThenWaitsThreeSecondsOfGameTime()
    {
        GamePlay play = Level1();
        play.MusicButton();
        Scenes.Run(2.9f);
        // At 2.9 seconds this press falls inside the wait, so the count stays 1 and the horn
        // appears once in the output. After 0.2 more seconds, 3.1 in total, the next press counts.
        play.MusicButton();
        Assert.Equal(1, play.mus_Count);
        Assert.Single(Regex.Matches(output.ToString(), "SoundPlayer plays TrainHornn"));
        Scenes.Run(0.2f);
        play.MusicButton();
        Assert.Equal(2, play.mus_Count);
        // Each accepted press adds a ChaPing call, so the last two calls are both that.
        Assert.Equal(new[] { "ChaPing", "ChaPing" }, AndroidActivity.Calls.GetRange(AndroidActivity.Calls.Count - 2, 2));
    }

    [Fact]
    public void CameraButtonSwitchesBetweenTheTwo()
    {
        GamePlay play = Level1();
        play.ShiYe();
        // Each ShiYe call activates one camera and deactivates the other.
        Assert.True(play.cam2.activeSelf);
        Assert.False(play.cam1.activeSelf);
        play.ShiYe();
        Assert.True(play.cam1.activeSelf);
        Assert.False(play.cam2.activeSelf);
    }

    [Fact]
    public void TutorialStepsThroughAndIsSavedAsDone()
    {
        GamePlay play = Level1();
        Assert.True(play.JiaoXue.activeSelf);
        play.Teaching();
        Assert.True(play.TS2.activeSelf);
        Assert.False(play.TS1.activeSelf || play.Hand.gameObject.activeSelf);
        play.Teaching();
        Assert.True(play.TS3.activeSelf);
        Assert.False(play.TS2.activeSelf);
        play.Teaching();
        Assert.False(play.JiaoXue.activeSelf);
        Assert.True(Save.LoadPlaneJson().isTeaching);
        // A fresh Level1 reads the saved flag, so the finished tutorial stays hidden.
        Assert.False(Level1().JiaoXue.activeSelf);
    }

    [Fact]
    public void TutorialLeftMidwayIsShownAgainAndSureHidesIt()
    {
        GamePlay play = Level1();
        play.Teaching();
        play.Sure();
        Assert.False(play.JiaoXue.activeSelf);
        // Sure hides the panel, but unlike finishing, a fresh load shows the tutorial again.
        Assert.True(Level1().JiaoXue.activeSelf);
    }

    [Fact]
    public void PauseStopsTheTrainAndTheHornTimerUntilResumed()
    {
        GamePlay play = Level1();
        play.ValueSpeed.value = 1;
        play.MusicButton();
        Scenes.Run(1);
        // As the assertions show, 11 opens the pause panel and 22 closes it.
        play.PauseButton(11);
        Assert.True(play.Pause.activeSelf);
        Assert.Equal("ChaPing", AndroidActivity.Calls[^1]);
        float z = play.Train.position.z;
        Scenes.Run(5);
        play.MusicButton();
        Assert.Equal(z, play.Train.position.z);
        play.PauseButton(22);
        Assert.False(play.Pause.activeSelf);
        play.MusicButton();
        // While paused, five seconds of run neither move the train nor advance the horn wait. This
        // press fails because only one second has counted, and 2.1 more seconds bring the total to
        // 3.1.
        Assert.Equal(1, play.mus_Count);
        Scenes.Run(2.1f);
        play.MusicButton();
        Assert.Equal(2, play.mus_Count);
        Assert.True(play.Train.position.z > z);
    }

    [Fact]
    public void EnteringTheGoalWhileMovingHintsAndStoppingInItWins()
    {
        GamePlay play = Level1();
        Player player = Find<Player>();
        play.ValueSpeed.value = 0.5f;
        // Steps in 0.1 second ticks, capped at 100 ticks, until the Player's hint appears.
        // Entering the goal while moving only hints and stays in Level1.
        for (int i = 0; i < 100 && !player.TS.activeSelf; i++)
        {
            Scenes.Run(0.1f);
        }
        Assert.True(player.TS.activeSelf);
        Assert.Equal("Level1", Scene);
        play.ValueSpeed.value = 0;
        Scenes.Run(2);
        Assert.Equal("Win", Scene);
    }

    /// <summary>
    /// stop2 loses at speed 1 but not at 0.9, and a Lose zone loses at speed 3.
    /// </summary>
    [Theory]
    [InlineData("stop2", 1f, "Lose")]
    [InlineData("stop2", 0.9f, "Level1")]
    [InlineData("Lose", 3f, "Lose")]
    public void EnteringAZoneLosesOnlyWhereItShould(string tag, float speed, string scene)
    {
        Level1().cur_speed = speed;
        Trigger("OnTriggerEnter", tag);
        Assert.Equal(scene, Scene);
    }

    [Theory]
    [InlineData("stop1")]
    [InlineData("FiveWin")]
    public void StoppedInAWinZoneWins(string tag)
    {
        GamePlay play = Level1();
        play.cur_speed = 0.5f;
        // At speed 0.5, staying in the zone does nothing; the same stay at speed 0 wins.
        Trigger("OnTriggerStay", tag);
        Assert.Equal("Level1", Scene);
        play.cur_speed = 0;
        Trigger("OnTriggerStay", tag);
        Assert.Equal("Win", Scene);
    }

    [Fact]
    public void NineWinWinsOnlyAfterThreeHorns()
    {
        GamePlay play = Level1();
        for (int horns = 0; horns < 3; horns++)
        {
            Trigger("OnTriggerStay", "nineWin");
            Assert.Equal("Level1", Scene);
            play.MusicButton();
            // Waiting 3.1 seconds after each horn clears the three-second wait, so all three
            // presses count. The zone does not win before the third.
            Scenes.Run(3.1f);
        }
        Trigger("OnTriggerStay", "nineWin");
        Assert.Equal("Win", Scene);
    }

    [Fact]
    public void TurnZoneStartsTheLeftTurnOnlyWhereTheLevelTurnsLeft()
    {
        GamePlay play = Level1();
        Trigger("OnTriggerEnter", "turn");
        // Level1 starts with is_turn_left false, so the turn zone is ignored until the test sets
        // it.
        Assert.False(play.is_turning_left);
        play.is_turn_left = true;
        Trigger("OnTriggerEnter", "turn");
        Assert.True(play.is_turning_left);
    }
}
