/*
 * Moves an entering collider tagged "Player" to one fixed point at z -0.5.
 */
using UnityEngine;

public class SideTeleporter : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.transform.position = new Vector3(-5.39f, 4.31f, -0.5f);
        }
    }
}
