/*
 * Asks QuestController each physics step to light the fireplace while the player stays inside.
 */
using UnityEngine;

public class камин : MonoBehaviour
{
    public QuestController quest;
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
           quest.fier_kamino();
        }
    }
}
