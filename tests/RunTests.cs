/*
 * Covers how a run ends on the Level scene: the countdown timer, winning at PakingPoint, losing by
 * time, water or a rock leaving its zone, unlocking the next level, and the unloading sequence
 * played before the panel on levels 4 and 8. Results are read from paking.gameWin, track.gameOver
 * and timeOver, panel y (15 hidden, 0 shown), Time.timeScale and the PlayerPrefs key "Level".
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// The player's truck is the root above the Colliders child.
    /// </summary>
    Rigidbody Truck() { return colliders.transform.root.GetComponent<Rigidbody>(); }

    [Fact]
    public void Timer_CountsOnlyWhileStarted_AndAt0_0TheRunIsLost()
    {
        Level(1);
        Engine.Play(3);
        // After the starting frame and 3 s the text reads "0:46"; while starttime is false it
        // holds.
        Assert.Equal("0:46", track.timetxt.text);
        track.starttime = false;
        Engine.Play(3);
        Assert.Equal("0:46", track.timetxt.text);
        track.starttime = true;
        // 46.5 s more reaches "0:0" and sets timeOver; the text then stays "0:0" and LevelFailed
        // comes in.
        Engine.Play(46.5f);
        Assert.Equal("0:0", track.timetxt.text);
        Assert.True(track.timeOver);
        Engine.Play(1.1f);
        Assert.Equal("0:0", track.timetxt.text);
        Near(0f, At("LevelFailed").y);
        Assert.False(Shown("CarControls"));
        Assert.True(AudioListener.pause);
        // After the time runs out, reaching PakingPoint no longer wins.
        Enter(paking.gameObject, colliders);
        Assert.False(paking.gameWin);
    }

    [Fact]
    public void Win_StopsTheCar_UnlocksTheNextLevel_BringsLevelComplete_ThenPauses()
    {
        // Stored level 1, so winning level 1 unlocks level 2.
        Level(1, stored: 1);
        Enter(paking.gameObject, colliders);
        Assert.True(paking.gameWin);
        Assert.True(Truck().isKinematic);
        Assert.Equal(0f, Truck().velocity.magnitude);
        Assert.False(track.starttime);
        Assert.False(Shown("CarControls"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        // timeScale stays 1 until the panel is in; about a second later Timer and pause leave to y
        // 15, LevelComplete arrives, the text fades to alpha 0 and timeScale drops to 0.
        Assert.Equal(1f, Time.timeScale);
        Engine.Play(1.1f);
        Near(15f, At("Timer").y);
        Near(15f, At("pause").y);
        Near(0f, At("LevelComplete").y);
        Assert.Equal(0f, track.timetxt.color.a);
        Assert.Equal(0f, Time.timeScale);
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(8, 8)]
    public void Unlock_OnlyFromTheHighestLevelReached_AndNonePast8(int level, int stored)
    {
        // Winning level 1 with 3 stored keeps 3, and winning level 8 keeps 8.
        Level(level, stored);
        Enter(paking.gameObject, colliders);
        Assert.Equal(stored, PlayerPrefs.GetInt("Level"));
    }

    [Theory]
    [InlineData(4, "LevelComplete")]
    [InlineData(8, "Congrats")]
    public void Levels4_7_8_PlayTheUnloadingBeforeThePanel(int level, string panel)
    {
        Level(level);
        Enter(paking.gameObject, colliders);
        // After 2 s the dumper truck is near x 794.14 and ScrabCam replaces RCCCamera; after 5 s
        // the back door is at 30 degrees, particles show and the panel is still off screen.
        Engine.Play(2);
        Near(794.14f, At("dumperTruck").x);
        Assert.True(Shown("ScrabCam"));
        Assert.False(Shown("RCCCamera"));
        Engine.Play(3);
        Near(30f, track.backDoor.transform.eulerAngles.x);
        Assert.True(Shown("SandParticles"));
        Near(15f, At(panel).y);
        // By 10 s the panel is in, sand1 is at scale 1, sand0 is hidden, the car camera is back
        // and timeScale is 0.
        Engine.Play(5);
        Near(0f, At(panel).y);
        Near(1f, track.sands[1].transform.localScale.x);
        Assert.False(Shown("sand0"));
        Assert.False(Shown("ScrabCam"));
        Assert.True(Shown("RCCCamera"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void AnotherCollider_DoesNotWin()
    {
        Level(1, stored: 1);
        // A collider other than the player's neither wins nor unlocks, and LevelComplete stays at
        // y 15.
        Enter(paking.gameObject, Col("Rock"));
        Engine.Play(1.1f);
        Assert.False(paking.gameWin);
        Near(15f, At("LevelComplete").y);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void Water_EndsTheRunOnce_AndVibrates()
    {
        Level(1);
        GameObject water = Make("Water");
        water.AddComponent<waterGameOver>();
        string printed = Printed(() => { Enter(water, colliders); Enter(water, colliders); });
        // One "vibrate" splits the output into two pieces, so the second entry prints nothing.
        Assert.Equal(2, printed.Split("vibrate").Length);
        Assert.True(track.gameOver);
        Engine.Play(1.1f);
        Near(0f, At("LevelFailed").y);
        Enter(paking.gameObject, colliders);
        Assert.False(paking.gameWin);
    }

    [Fact]
    public void Rock_LeavingItsZone_EndsTheRunOnlyOnceTheLevelHasBegun()
    {
        Level(1, start: false);
        GameObject zone = Make("RockZone");
        zone.AddComponent<GameOver>();
        Collider rock = Col("Rock", "rock");
        // Before the first frame a rock leaving the zone is ignored.
        zone.SendMessage("OnTriggerExit", rock);
        Assert.False(track.gameOver);
        Engine.Frame(0.02f);
        // An untagged collider is ignored even after the level has begun.
        zone.SendMessage("OnTriggerExit", Col("Wheel"));
        Assert.False(track.gameOver);
        zone.SendMessage("OnTriggerExit", rock);
        Assert.True(track.gameOver);
    }

    [Fact]
    public void StageFade_OpaqueAt2s_ClearAfter3s()
    {
        Level(5);
        GameObject point = Make("DeliveryPoint");
        point.AddComponent<deliveryPoint>().rcccam = track.rccCam;
        Engine.Frame(0.02f);
        Enter(point, colliders);
        float opaqueAt = 0;
        // 155 frames of 0.02 s make 3.1 s; the first fully opaque frame must fall between 1.9 s
        // and 2.05 s, and the fade must be clear again by the end.
        for (int i = 1; i <= 155; i++)
        {
            Engine.Frame(0.02f);
            if (opaqueAt == 0 && track.fadeScreen.material.color.a >= 1)
                opaqueAt = i * 0.02f;
        }
        Assert.InRange(opaqueAt, 1.9f, 2.05f);
        Assert.Equal(0f, track.fadeScreen.material.color.a);
    }
}
