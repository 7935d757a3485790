/*
 * Asks QuestController each physics step to fire the cannon while the player stays inside.
 */
using UnityEngine;

public class пушка : MonoBehaviour
{
    public QuestController quest;
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            quest.пушка_огонь();
        }
    }

}
