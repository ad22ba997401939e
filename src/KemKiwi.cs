/*
 * Click handler for a Level 6 item tied to Soluongbanh.checkKiwi. With the flag off, it blocks
 * every binh collider and loads Level7. With it on, it moves to actionPos, drains kieukem[0],
 * reveals one kem sprite, returns and clears the flag, so a later click goes to Level7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KemKiwi : MonoBehaviour
{
    /// <summary>
    /// Index of the sprite to show in the kem array chosen by the active checkKieu flag. It is also
    /// copied into that array's countKem field.
    /// </summary>
    public int count;
    public int countPhache;
    public GameObject currentPos;
    public GameObject actionPos;
    public GameObject parent1;
    public GameObject parent2;
    public Level6Manager level;

    IEnumerator OnMouseDown()
    {
        level.tayhuongdan.SetActive(false);
        // On its next Start, Level6Manager uses randomKem to move tayhuongdan over binh at this
        // index. In Level7, CatQuaLV7 indexes level.qua by countPhache.
        Soluongbanh.randomKem = countPhache;
        Soluongbanh.countPhache = countPhache;
        level.sound.Click();
        level.Click();
        if (Soluongbanh.checkKiwi == false)
        {
            for (int i = 0; i < level.binh.Length; i++)
            {
                level.binh[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            SceneManager.LoadScene("Level7");
        }
        else if (Soluongbanh.checkKiwi == true)
        {
            // Recorded so that the item tweens back to its click-time position.
            currentPos.transform.position = transform.position;
            transform.parent = parent2.transform;
            // All binh colliders stay off until the end of the sequence, so no second item can be
            // clicked meanwhile.
            for (int i = 0; i < level.binh.Length; i++)
            {
                level.binh[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            iTween.MoveTo(this.gameObject, iTween.Hash("position", actionPos.transform.position, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GetComponent<Animator>().SetTrigger("dokem");
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(DoKem());
            yield return new WaitForSeconds(0.5f);
            GameObject eff = Instantiate(level.effect, level.kem1[0].transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            // Entries from index 1 up are hidden. The loop uses kem1.Length for all four arrays,
            // so the others need at least that many entries.
            for (int i = 1; i < level.kem1.Length; i++)
            {
                level.kem1[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem2[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem3[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem4[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            // The chain stops at the first true checkKieu flag. For example, checkKieu3 true with
            // count 2 sets countKem3 to 2 and shows kem3[2].
            if (Soluongbanh.checkKieu1)
            {
                Soluongbanh.countKem1 = count;
                level.kem1[Soluongbanh.countKem1].GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (Soluongbanh.checkKieu2)
            {
                Soluongbanh.countKem2 = count;
                level.kem2[Soluongbanh.countKem2].GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (Soluongbanh.checkKieu3)
            {
                Soluongbanh.countKem3 = count;
                level.kem3[Soluongbanh.countKem3].GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (Soluongbanh.checkKieu4)
            {
                Soluongbanh.countKem4 = count;
                level.kem4[Soluongbanh.countKem4].GetComponent<SpriteRenderer>().enabled = true;
            }
            // Elapsed times: the item reaches actionPos at 1 s, the drain starts at 1.5 s, the
            // effect appears at 2 s and the return runs from 3.5 s to 4.5 s.
            yield return new WaitForSeconds(1.5f);
            level.sound.MoveBack();
            iTween.MoveTo(this.gameObject, iTween.Hash("position", currentPos.transform.position, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            transform.parent = parent1.transform;
            Soluongbanh.checkKiwi = false;
            level.next.GetComponent<Animator>().enabled = true;
            for (int i = 0; i < level.binh.Length; i++)
            {
                level.binh[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Lowers the fill by deltaTime on each step, which empties it in about a second. Image keeps
    /// fillAmount at 0 or above, and the coroutine keeps restarting itself.
    /// </summary>
    IEnumerator DoKem()
    {
        level.kieukem[0].fillAmount -= Time.deltaTime;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoKem());
    }
}
