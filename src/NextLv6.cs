/*
 * Clicking this object's collider loads the scene named Level8.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLv6 : MonoBehaviour
{
    void OnMouseDown()
    {
        SceneManager.LoadScene("Level8");
    }
}
