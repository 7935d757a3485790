/*
 * Teleports entering colliders by tag to fixed points. The player lands at z -0.5 and a box at z
 * -1.
 */
using UnityEngine;

public class PassageGate : MonoBehaviour
{
    public GameObject prigr;
    public GameObject prig_pik;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.transform.position = new Vector3(-8.19f, -10.94f, -0.5f);
        }
        if (col.gameObject.tag == "box")
        {
            // A box passing through also hides both linked objects, and nothing here shows them
            // again.
            prig_pik.SetActive(false);
            prigr.SetActive(false);
            col.gameObject.transform.position = new Vector3(-13.37f, -16.78f, -1f);
        }

    }
}
