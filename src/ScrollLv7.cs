/*
 * Snaps a horizontally scrolling panel of images to whichever image is nearest a center marker.
 * Each frame ScrollHop measures world-space x distances for a window of arrayLength images
 * starting at index amount. It enables only the colliders within giatri of the center, unless
 * checkThay is set. Unless StartDrag has set dragging, it then eases the panel toward the nearest
 * image. Scroll finds and caches the scene instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollLv7 : MonoBehaviour
{
    public static ScrollLv7 Scroll
    {
        get
        {
            if (scroll == null)
            {
                scroll = FindObjectOfType<ScrollLv7>();
            }
            return scroll;
        }
    }
    static ScrollLv7 scroll = null;



    public RectTransform panel;
    public Image[] hop;
    public RectTransform center;
    public bool checkNext = false;
    public bool checkThay = false;

    public float[] distance;
    public float[] distReposition;

    public bool dragging = false;
    public int imgDistance;
    public int amount;
    public int arrayLength = 4;
    public int minImgNum;
    public int giatri;
    public int constance;

    // Use this for initialization
    void Start()
    {
        // Spacing between the first two images, so hop needs at least two entries; images at x 0
        // and 250 give 250.
        imgDistance = (int)Mathf.Abs(hop[1].GetComponent<RectTransform>().anchoredPosition.x - hop[0].GetComponent<RectTransform>().anchoredPosition.x);
    }

    // Update is called once per frame
    void Update()
    {
        distance = new float[arrayLength];
        distReposition = new float[arrayLength];

        ScrollHop();
    }

    void ScrollHop()
    {
        for (int i = 0; i < arrayLength; i++)
        {
            // hop needs at least amount + arrayLength entries, or this index runs past the end.
            distReposition[i] = center.GetComponent<RectTransform>().position.x - hop[i + amount].GetComponent<RectTransform>().position.x;
            distance[i] = Mathf.Abs(distReposition[i]);

            if (!checkThay)
            {
                // A distance exactly equal to giatri matches neither branch and leaves the
                // collider as it was.
                if (distance[i] < giatri)
                {
                    hop[i + amount].GetComponent<CircleCollider2D>().enabled = true;
                }

                else if (distance[i] > giatri)
                {
                    hop[i + amount].GetComponent<CircleCollider2D>().enabled = false;
                }
            }
            

        }

        // Only once every distance is in, so the nearest item is found among all of them.
        for (int i = 0; i < arrayLength; i++)
        {
            // On a tie the later index wins, since the loop keeps overwriting minImgNum.
            if (Mathf.Min(distance) == distance[i])
            {
                minImgNum = i + amount;
            }
        }

        if (!dragging)
        {
            LerpToIMG(-hop[minImgNum].GetComponent<RectTransform>().anchoredPosition.x);
        }
    }

    void LerpToIMG(float position)
    {
        // Moves a deltaTime * 10 share of the remaining gap each frame: at 60 fps, panel x 0 and
        // target -300 gives about -50. Lerp clamps its factor, so a frame of 0.1 s or longer snaps
        // straight to the target.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 10f);
        Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);

        panel.anchoredPosition = newPosition;

    }

    /// <summary>
    /// While dragging is true, the distances and colliders still update but the snapping is
    /// suspended.
    /// </summary>
    public void StartDrag()
    {
        dragging = true;

    }

    public void EndDrag()
    {
        dragging = false;

    }

}
