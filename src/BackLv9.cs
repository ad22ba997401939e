/*
 * Clicking this object's collider loads the scene named Level3.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class BackLv9 : MonoBehaviour
{
    void OnMouseDown()
    {
        SceneManager.LoadScene("Level3");
    }
}
