using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackHome : MonoBehaviour
{
    FinishLevel finish;
    // Start is called before the first frame update
    void Start()
    {
        finish = FindObjectOfType<FinishLevel>();
    }


    private void OnMouseDown()
    {
        StartCoroutine(Click());
    }
    IEnumerator Click()
    {
        // Shrinks the button to 0.8 of its size as the press feedback.
        iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.5f);
        // Waiting the full 0.5 s lets the shrink finish before the Start scene loads.
        yield return new WaitForSeconds(0.5f);
        finish.Home();
    }
}
