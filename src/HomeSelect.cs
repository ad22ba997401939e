/*
 * Clicking this object's collider loads the scene named "Start".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeSelect : MonoBehaviour
{
  

    void OnMouseDown()
    {
        SceneManager.LoadScene("Start");
    }
}
