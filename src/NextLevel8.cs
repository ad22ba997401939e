/*
 * Handles the Next press. It turns off its own collider, uses up the chosen kind in Soluongbanh
 * and freezes every spawned piece. It then increments countTrangtri and saves a name into the
 * matching preString slot, both statically and in PlayerPrefs. Before four rounds it returns to
 * Level5; after that it shows level.background and runs finishLevel.FinishDone.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class NextLevel8 : MonoBehaviour
{
    /// <summary>
    /// Built as kieubanh[countBanh].name followed by amountBanh.
    /// </summary>
    string fileName;
    string fileLocation;
    public Level8Manager level;

    void OnMouseDown()
    {
        // Disabling the collider first keeps a second press in this scene from decrementing the
        // counts again.
        GetComponent<CircleCollider2D>().enabled = false;

        // Each flag that is set gets its count decremented and is cleared, so the next round
        // starts with no kind selected.
        if (Soluongbanh.checkKieu1)
        {
            Soluongbanh.kieu1--;
            Soluongbanh.checkKieu1 = false;
        }

        if (Soluongbanh.checkKieu2)
        {
            Soluongbanh.kieu2--;
            Soluongbanh.checkKieu2 = false;
        }

        if (Soluongbanh.checkKieu3)
        {
            Soluongbanh.kieu3--;
            Soluongbanh.checkKieu3 = false;
        }

        if (Soluongbanh.checkKieu4)
        {
            Soluongbanh.kieu4--;
            Soluongbanh.checkKieu4 = false;
        }

        // A frozen sprinkle has its collider off, so SprinkPreLv8's exit check leaves it in place.
        for (int i = 0; i < level.listKeoPre.Count; i++)
        {
            level.listKeoPre[i].GetComponent<CircleCollider2D>().enabled = false;
            level.listKeoPre[i].GetComponent<Animator>().enabled = false;
        }

        for (int i = 0; i < level.listBanhQuyPre.Count; i++)
        {
            level.listBanhQuyPre[i].GetComponent<CircleCollider2D>().enabled = false;
            level.listBanhQuyPre[i].GetComponent<Animator>().enabled = false;
        }

        for (int i = 0; i < level.listSprinkPre.Count; i++)
        {
            level.listSprinkPre[i].GetComponent<CircleCollider2D>().enabled = false;
            level.listSprinkPre[i].GetComponent<Animator>().enabled = false;
        }

        Soluongbanh.countTrangtri++;

        // amountBanh was read in Start, before the decrement above. With a kieubanh entry named A
        // and an amountBanh of 3, the name is A3.
        fileName = string.Empty + level.kieubanh[level.countBanh].name + level.amountBanh;
        // countTrangtri 1 to 4 selects a slot; above 4, no name is saved, but the finish branch
        // still runs.
        if (Soluongbanh.countTrangtri == 1)
        {
            Soluongbanh.preString1 = fileName;
            PlayerPrefs.SetString("preString1", fileName);
        }
        if (Soluongbanh.countTrangtri == 2)
        {
            Soluongbanh.preString2 = fileName;
            PlayerPrefs.SetString("preString2", fileName);
        }
        if (Soluongbanh.countTrangtri == 3)
        {
            Soluongbanh.preString3 = fileName;
            PlayerPrefs.SetString("preString3", fileName);
        }
        if (Soluongbanh.countTrangtri == 4)
        {
            Soluongbanh.preString4 = fileName;
            PlayerPrefs.SetString("preString4", fileName);
        }

        // The two branches are complements: below 4 goes back to Level5, and 4 or more finishes.
        if (Soluongbanh.countTrangtri < 4)
        {
            SceneManager.LoadScene("Level5");
        }
        else if (Soluongbanh.countTrangtri >= 4)
        {
            level.background.SetActive(true);
            StartCoroutine(level.finishLevel.FinishDone());
        }
    }

    /// <summary>
    /// Uses the same countTrangtri-to-key mapping as OnMouseDown, and writes nothing outside 1 to
    /// 4.
    /// </summary>
    void StringName(string fileName)
    {
        if (Soluongbanh.countTrangtri == 1)
        {
            PlayerPrefs.SetString("preString1", fileName);
        }
        else if (Soluongbanh.countTrangtri == 2)
        {
            PlayerPrefs.SetString("preString2", fileName);
        }
        else if (Soluongbanh.countTrangtri == 3)
        {
            PlayerPrefs.SetString("preString3", fileName);
        }
        else if (Soluongbanh.countTrangtri == 4)
        {
            PlayerPrefs.SetString("preString4", fileName);
        }
    }
}
