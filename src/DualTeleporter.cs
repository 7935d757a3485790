/*
 * Moves any entering collider tagged "Player" or "box" to its own fixed point. The player lands at
 * z -0.5 and a box at z -1.
 */
using UnityEngine;

public class DualTeleporter : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.transform.position = new Vector3(-4.11f, 2.93f, -0.5f);
        }
        if (col.gameObject.tag == "box")
        {
            col.gameObject.transform.position = new Vector3(-6.44f, -0.78f, -1f);
        }
    }
}
