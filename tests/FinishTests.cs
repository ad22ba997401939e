/*
 * Checks the finish screen. FinishLevel's timeDone is the elapsed time divided by the move count,
 * and that figure sets how many stars show. The stars and the buttons' colliders come between 1.2
 * and 3 seconds after FinishDone starts. Each finish button loads its scene 0.4 to 0.6 seconds
 * after a tap, and the screen is gone after the load. A star counts as shown once its scale
 * reaches one, because Finish starts every star at zero.
 */
using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
    static int StarsShown(FinishLevel finish)
    {
        int shown = 0;
        foreach (GameObject star in finish.star) if (star.transform.localScale == Vector3.one) shown++;
        return shown;
    }

    [Fact]
    public void StarsComeAfterTheLevelEndsAndOnlyThenTheButtonsWork()
    {
        SoundManager sound = Sound();
        FinishLevel finish = Finish(sound, 8);
        Host.Run(60);
        finish.StartCoroutine(finish.FinishDone());
        // With 60 seconds over 8 moves, timeDone is 7.5 seconds per move.
        Assert.InRange(finish.timeDone, 7.4f, 7.6f);
        Assert.True(finish.time < 60.1f);
        Host.Run(1.2f);
        Assert.Equal(0, StarsShown(finish));
        Assert.False(finish.button[0].GetComponent<CircleCollider2D>().enabled);
        Host.Run(1.8f);
        Assert.Equal(3, StarsShown(finish));
        Assert.All(finish.button, b => Assert.True(b.GetComponent<CircleCollider2D>().enabled));
        Assert.Same(sound.successOne, sound.GetComponent<AudioSource>().lastPlayed);
    }

    /// <summary>
    /// 80 / 8 = 10 and 120 / 8 = 15 seconds per move both give two stars, while 121 / 8 = 15.125
    /// gives one, so 15 is the last value that still earns two.
    /// </summary>
    [Theory]
    [InlineData(80, 2)]
    [InlineData(120, 2)]
    [InlineData(121, 1)]
    public void StarsFollowTheSecondsPerMove(float seconds, int stars)
    {
        FinishLevel finish = Finish(Sound(), 8);
        Host.Run(seconds, 0.5f);
        finish.StartCoroutine(finish.FinishDone());
        Host.Run(3);
        Assert.Equal(stars, StarsShown(finish));
    }

    [Theory]
    [InlineData(typeof(Replay), "Level2")]
    [InlineData(typeof(NextLevel), "LoadLevel")]
    [InlineData(typeof(BackHome), "Start")]
    public void FinishButtonsLoadTheirScenesAfterThePress(System.Type button, string scene)
    {
        Host.OpenScene("Level2");
        FinishLevel finish = Finish(Sound());
        finish.button[0].AddComponent(button);
        finish.button[0].GetComponent<CircleCollider2D>().enabled = true;
        Host.Tap(At(finish.button[0]));
        Host.Run(0.4f);
        Assert.True(finish != null);
        Host.Run(0.2f);
        Assert.Equal(scene, Scene);
        Assert.True(finish == null);
    }
}
