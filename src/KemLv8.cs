/*
 * A release within 0.1 units on x of the press point counts as a tap, which plays feedback,
 * enables the Next animator and shows kem[count] on the banhkem renderer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class KemLv8 : MonoBehaviour
{
    public int count;
    public GameObject currentPos;
    public Level8Manager level;
    void OnMouseDown()
    {
        currentPos.transform.position = transform.position;
    }

    void OnMouseUp()
    {
        if (Mathf.Abs(transform.position.x - currentPos.transform.position.x) < 0.1f)
        {
            level.Click();
            level.sound.KhenDep();
            level.next.GetComponent<Animator>().enabled = true;
            level.banhkem.GetComponent<SpriteRenderer>().enabled = true;
            // All choices share one renderer, so the last tap decides the sprite shown.
            level.banhkem.GetComponent<SpriteRenderer>().sprite = level.kem[count];
        }
    }
}
