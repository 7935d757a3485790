/*
 * Moves an entering collider tagged "Player" to a fixed point at z -0.5.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.transform.position = new Vector3(7.07f, 20.19f, -0.5f);
        }
    }
}
