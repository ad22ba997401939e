/*
 * Clicking this object's collider loads the scene named Level6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackLv7 : MonoBehaviour
{
    void OnMouseDown()
    {
        SceneManager.LoadScene("Level6");
    }
}
