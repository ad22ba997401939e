/*
 * Clicking this object's collider loads the scene named LoadLevel.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class NextLv88 : MonoBehaviour
{
    void OnMouseDown()
    {
        SceneManager.LoadScene("LoadLevel");
    }
}
