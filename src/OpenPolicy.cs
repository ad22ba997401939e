/*
 * Clicking this object opens the privacy policy page through PolycyStart.
 */
using UnityEngine;

public class OpenPolicy : MonoBehaviour {

    public PolycyStart poliStart;

	void OnMouseDown ()
    {
        poliStart.OpenUrl();
    }
}
