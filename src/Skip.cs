/*
 * Clicking this object makes SelectManager skip its intro animation.
 */
using UnityEngine;

public class Skip : MonoBehaviour
{
    public SelectManager selectManager;

    void OnMouseDown()
    {
        selectManager.Skip();
    }
}
