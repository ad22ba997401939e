using UnityEngine;
using UnityEngine.SceneManagement;

public class KhayLv3 : MonoBehaviour
{
    public Level3Manager level;
    public GameObject next;

	void Update () {
        // When countKhay equals 4, shows the done effect and loads Level4 two seconds later, once.
        if(level.countKhay == 4 && !IsInvoking("Finish"))
        {
            level.effectDone.SetActive(true);
            Invoke("Finish", 2);
        }
	}

    void Finish()
    {
        SceneManager.LoadScene("Level4");
    }
}
