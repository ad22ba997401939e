/*
 * Click handler for a Level 6 item linked to Soluongbanh.checkTao. If the flag is clear, it turns
 * off all binh colliders and loads Level7. If it is set, it moves the item to actionPos, drains
 * kieukem[5], shows one kem sprite, brings the item back and clears the flag, so the next click
 * loads Level7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KemTao : MonoBehaviour
{
    /// <summary>
    /// Index into whichever kem array the active checkKieu flag picks. It is also saved in that
    /// array's countKem field.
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
        // Level6Manager.Start positions tayhuongdan over binh at index randomKem, and CatQuaLV7
        // reads countPhache to pick an entry in level.qua.
        Soluongbanh.randomKem = countPhache;
        Soluongbanh.countPhache = countPhache;
        level.sound.Click();
        level.Click();
        if (Soluongbanh.checkTao == false)
        {
            for (int i = 0; i < level.binh.Length; i++)
            {
                level.binh[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            SceneManager.LoadScene("Level7");
        }
        else if (Soluongbanh.checkTao == true)
        {
            // Stored so that the return tween brings the item back to where it was clicked.
            currentPos.transform.position = transform.position;
            transform.parent = parent2.transform;
            // Every binh collider is disabled while the sequence runs and re-enabled only at its
            // end.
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
            // Index 0 stays visible. kem2 to kem4 are indexed up to kem1's length, so they must be
            // at least as long as kem1.
            for (int i = 1; i < level.kem1.Length; i++)
            {
                level.kem1[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem2[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem3[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem4[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            // Only the first flag that is set takes effect. For example, with checkKieu1 true and
            // count 4, countKem1 becomes 4 and kem1[4] is shown.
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
            // Sequence timing: at actionPos by 1 s, draining from 1.5 s, effect at 2 s, moving
            // back from 3.5 s and reparented at 4.5 s.
            yield return new WaitForSeconds(1.5f);
            level.sound.MoveBack();
            iTween.MoveTo(this.gameObject, iTween.Hash("position", currentPos.transform.position, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            transform.parent = parent1.transform;
            Soluongbanh.checkTao = false;
            level.next.GetComponent<Animator>().enabled = true;
            for (int i = 0; i < level.binh.Length; i++)
            {
                level.binh[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Takes deltaTime off the fill on each step, so it empties in about one second. Image clamps
    /// the fill at 0, and the coroutine restarts itself.
    /// </summary>
    IEnumerator DoKem()
    {
        level.kieukem[5].fillAmount -= Time.deltaTime;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoKem());
    }
}
