using UnityEngine;

/// <summary>
/// Plays the game's sound effects, each its own clip, through this object's AudioSource. While
/// checkSoundOff is true none of them plays; every scene reads it to pick its sound icon.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static bool checkSoundOff = false;

    public AudioSource audioSource;

    public AudioClip click;
    public AudioClip moveBack;
    public AudioClip khenLamDung;
    public AudioClip khenDep;
    public AudioClip successOne;
    public AudioClip chooseLevel;
    public AudioClip takePic;

    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void Click()
    {
        Play(click);
    }

    public void MoveBack()
    {
        Play(moveBack);
    }

    public void KhenLamDung()
    {
        Play(khenLamDung);
    }

    public void KhenDep()
    {
        Play(khenDep);
    }

    public void SuccessOne()
    {
        Play(successOne);
    }

    public void ChooseLevel()
    {
        Play(chooseLevel);
    }

    public void TakePic()
    {
        Play(takePic);
    }

    void Play(AudioClip clip)
    {
        if (checkSoundOff == false)
        {
            audioSource.PlayOneShot(clip);
        }
    }
}
