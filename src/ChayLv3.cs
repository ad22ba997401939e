/*
 * Each click plays the "canbot" animation and, two seconds later, advances the visible sprite in
 * bot by one index. After the second click it hides itself and enables the level's khuonbanh
 * colliders and guide loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChayLv3 : MonoBehaviour
{
    public GameObject[] bot;
    public Level3Manager level;
    int count;
    IEnumerator OnMouseDown()
    {
        level.sound.Click();
        level.Click();
        level.tayhuongdan.SetActive(false);
        count++;
        // The collider is off for the 2 s animation, so extra clicks cannot advance count early.
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Animator>().SetTrigger("canbot");
        yield return new WaitForSeconds(2);
        GetComponent<BoxCollider2D>().enabled = true;
        bot[count - 1].GetComponent<SpriteRenderer>().enabled = false;
        bot[count].GetComponent<SpriteRenderer>().enabled = true;
        // The first click shows bot[1] and the second shows bot[2] and ends here, so bot needs
        // three entries.
        if(count == 2)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            for (int i = 0; i < level.khuonbanh.Length; i++)
            {
                level.khuonbanh[i].GetComponent<CircleCollider2D>().enabled = true;
            }
            StartCoroutine(level.HuongDan());
            level.tayhuongdan.SetActive(true);
        }
    }
}
