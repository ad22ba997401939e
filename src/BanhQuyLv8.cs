/*
 * Handles a tap on one choice: it enables the manager's Next animator, plays the click effect and
 * praise sound, and spawns banhquyPre[count] once under the banhquy holder at unit scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class BanhQuyLv8 : MonoBehaviour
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
        // A release within 0.1 units on x of the press point counts as a tap.
        if (Mathf.Abs(transform.position.x - currentPos.transform.position.x) < 0.1f)
        {
            level.next.GetComponent<Animator>().enabled = true;
            level.Click();
            level.sound.KhenDep();
            // The list holds prefabs rather than clones, so a repeat tap on the same choice spawns
            // nothing new, though the effects still play.
            if (!level.listBanhQuy.Contains(level.banhquyPre[count]))
            {
                level.listBanhQuy.Add(level.banhquyPre[count]);
                GameObject clone = Instantiate(level.banhquyPre[count], level.banhquy.transform.position, Quaternion.identity);
                clone.transform.parent = level.banhquy.transform;
                clone.transform.localScale = new Vector3(1f, 1f, 1f);
                level.listBanhQuyPre.Add(clone);
            }
        }
    }
}
