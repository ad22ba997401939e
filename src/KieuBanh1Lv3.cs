/*
 * When an object tagged tagString enters, this option's collider turns off and Level3Manager hides
 * the other options of group count. Its sprite shows one second later, and it joins listBanh for
 * the tray stage.
 */
using UnityEngine;

public class KieuBanh1Lv3 : MonoBehaviour
{
    public Level3Manager level;
    public string tagString;
    public int count;
    public int countArr;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == tagString)
        {
            this.GetComponent<CircleCollider2D>().enabled = false;
            level.DisplayKieu1(count, countArr);
            Invoke("DisplaySpr", 1f);
            level.listBanh.Add(this.gameObject);
        }
    }
    void DisplaySpr()
    {
        this.GetComponent<SpriteRenderer>().enabled = true;
    }
}
