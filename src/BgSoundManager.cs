/*
 * Exposes the scene's BgSoundManager through BgSound, which searches once and caches the result,
 * and holds clips plus an AudioSource taken from its own GameObject in Start.
 */
using UnityEngine;

public class BgSoundManager : MonoBehaviour
{
    public static BgSoundManager BgSound
    {
        get
        {
            if (bgSound == null)
            {
                bgSound = FindObjectOfType<BgSoundManager>();
            }
            return bgSound;
        }
    }
    static BgSoundManager bgSound = null;
    public bool check = false;

    public AudioSource audioSource;

    public AudioClip[] audioClip;
	// Use this for initialization
	void Start ()
    {
        audioSource = GetComponent<AudioSource>();
	}
}
