/*
 * Checks that each SoundManager event method plays its own clip on the shared AudioSource, and
 * that none plays while the static checkSoundOff flag is set. BgSoundManager.BgSound starts null
 * and then points at the newest music component, including after a scene load.
 */
using System;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void EachSoundCallPlaysItsOwnClipAndNoneWhileSoundIsOff()
    {
        SoundManager sound = Sound();
        Host.Frame();
        AudioSource source = sound.GetComponent<AudioSource>();
        var calls = new (Action call, AudioClip clip)[]
        {
            (sound.Click, sound.click), (sound.MoveBack, sound.moveBack), (sound.KhenLamDung, sound.khenLamDung),
            (sound.KhenDep, sound.khenDep), (sound.SuccessOne, sound.successOne), (sound.ChooseLevel, sound.chooseLevel),
            (sound.TakePic, sound.takePic),
        };
        foreach (var (call, clip) in calls)
        {
            call();
            Assert.Same(clip, source.lastPlayed);
        }

        SoundManager.checkSoundOff = true;
        // Clearing lastPlayed means a null after the loop proves that none of the seven calls
        // played.
        source.lastPlayed = null;
        foreach (var (call, clip) in calls) call();
        Assert.Null(source.lastPlayed);
    }

    [Fact]
    public void BgSoundFindsTheMusicPlayerOfTheLoadedScene()
    {
        Assert.Null(BgSoundManager.BgSound);
        BgSoundManager first = Obj("Music").AddComponent<BgSoundManager>();
        Assert.Same(first, BgSoundManager.BgSound);

        // The component created in the new scene replaces the first as BgSound.
        Host.OpenScene("Level2");
        BgSoundManager second = Obj("Music").AddComponent<BgSoundManager>();
        Assert.Same(second, BgSoundManager.BgSound);
    }
}
