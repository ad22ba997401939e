/*
 * Drives the privacy-policy prompt: OpenUrl opens the policy page, and Ok hides the link and the
 * ok button, then plays this object's sound after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PolycyStart : MonoBehaviour
{
    public GameObject linkRidirect;
    public GameObject ok;
    public GameObject bg;

    private AudioSource audioSource;
    
    
    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        
    }

    public void OpenUrl()
    {
        Application.OpenURL("http://www.privacy.example/privacy/");
    }


    /// <summary>
    /// The ok collider and sprite are both turned off so it can't be pressed twice, and audioSource
    /// must already be set by Start.
    /// </summary>
    public IEnumerator Ok()
    {
        linkRidirect.SetActive(false);
        ok.GetComponent<BoxCollider2D>().enabled = false;
        ok.GetComponent<SpriteRenderer>().enabled = false;
        
        yield return new WaitForSeconds(1);

        audioSource.Play();
        yield return new WaitForSeconds(2);
    }
}
