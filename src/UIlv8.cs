/*
 * A tab button. On a tap (less than 0.1 horizontal movement) it shows only uiChild[count] and
 * slides panelTrangTri[count] onto panel[3].
 */
using UnityEngine;

public class UIlv8 : MonoBehaviour
{
    public int count;
    public Level8Manager level;
    public GameObject currentPos;

    void OnMouseDown()
    {
        currentPos.transform.position = transform.position;
    }

    void OnMouseUp()
    {
        if (Mathf.Abs(transform.position.x - currentPos.transform.position.x) < 0.1)
        {
            for (int i = 0; i < level.uiChild.Length; i++)
            {
                level.uiChild[i].SetActive(false);
            }

            iTween.MoveTo(level.panelTrangTri[count], level.panel[3].transform.position, 0.3f);
            level.uiChild[count].SetActive(true);

            level.sound.Click();

            level.Click();
        }
        // This sits outside the tap check, so a drag release also switches which piece group is
        // active.
        level.ChangeBox(count);
    }
}
