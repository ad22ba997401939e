/*
 * Tests the level-select screen built by StartScene.Build, using saved PlayerPrefs progress and
 * the simulated host. Bright and Tappable read a level's sprite colour and the enabled state of
 * its collider. The first test covers the unlock display, the tutorial pointer and the intro skip,
 * then checks that a locked level returns to Start while an unlocked one keeps nowplay and loads
 * LoadLevel. The second checks the sound-off icons and the timing of the unskipped intro.
 */
using UnityEngine;
using Xunit;

public class SelectTests : GameTest
{
    static bool Bright(GameObject level) { return level.GetComponent<SpriteRenderer>().color.Equals(StartScene.Bright); }
    static bool Tappable(GameObject level) { return level.GetComponent<BoxCollider2D>().enabled; }

    [Fact]
    public void UnlockedLevelsShowAndAfterSkipTheTappedOneIsHandedOn()
    {
        // With these saved values only the first two levels end bright, and the screen itself
        // writes level1 as 1.
        PlayerPrefs.SetInt("level2", 2);
        PlayerPrefs.SetInt("level3", 0);
        PlayerPrefs.SetInt("level4", 4);
        PlayerPrefs.SetInt("nowplay", 2);
        SelectManager select = StartScene.Build();
        Host.Run(3);

        Assert.Equal(1, PlayerPrefs.GetInt("level1"));
        Assert.Equal(new[] { true, true, false, false }, new[] { Bright(select.level[0]), Bright(select.level[1]), Bright(select.level[2]), Bright(select.level[3]) });
        // The pointer sits on level[1] and its animator runs, matching nowplay 2.
        Assert.True(select.tayhuongdan.transform.position == select.level[1].transform.position);
        Assert.True(select.level[1].GetComponent<Animator>().enabled);
        Assert.False(Tappable(select.level[0]));

        // After the skip the levels stay untappable at 0.8 seconds, and by 1.1 seconds only the
        // two bright ones are tappable.
        Host.Tap(At(select.skip));
        Host.Run(0.8f);
        Assert.False(Tappable(select.level[0]));
        Host.Run(0.3f);
        Assert.Equal(new[] { true, true, false, false }, new[] { Tappable(select.level[0]), Tappable(select.level[1]), Tappable(select.level[2]), Tappable(select.level[3]) });

        // Tapping the locked level[2] returns to Start within a second and leaves nowplay at 2.
        Host.Tap(At(select.level[2]));
        Host.Run(1);
        Assert.Equal("Start", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("nowplay"));

        // Tapping level[1] disables every collider at once, then loads LoadLevel within 0.6
        // seconds.
        Host.Tap(At(select.level[1]));
        Assert.All(select.level, l => Assert.False(Tappable(l)));
        Host.Run(0.6f);
        Assert.Equal(2, PlayerPrefs.GetInt("nowplay"));
        Assert.Equal("LoadLevel", Scene);
    }

    [Fact]
    public void UnskippedIntroTurnsTheLevelsOnAt45AndAHalfSeconds()
    {
        SoundManager.checkSoundOff = true;
        SelectManager select = StartScene.Build();
        Host.Frame();
        Assert.True(select.soundOff.activeSelf);
        Assert.False(select.soundOn.activeSelf);

        // With no saved progress, level[0] is still untappable at 45.3 seconds and tappable by
        // 45.6 seconds, when it has also risen above y = -1.
        Host.Run(45.3f);
        Assert.False(Tappable(select.level[0]));
        Host.Run(0.3f);
        Assert.True(Tappable(select.level[0]));
        Assert.False(Tappable(select.level[1]));
        Assert.True(select.level[0].transform.position.y > -1);
    }
}
