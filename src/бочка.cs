/*
 * Pickup trigger for the barrel that reacts only to colliders tagged "Player". It publishes an
 * item named "порох", which пушка_огонь looks for in the backpack. It shows a drag prompt while
 * tagged "GRAP" and a take prompt otherwise, and QuestController switches it to "USE" near the lit
 * fireplace.
 */
using UnityEngine;

public class бочка : MonoBehaviour
{
    public Sprite ik;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            menu.artefakt_blizn = new item { obeks = gameObject, ikonka = ik, opisanie_on = true, name = "порох" };
            if (gameObject.tag == "GRAP")
            {
                interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "бочка с мокрым порохом\n тащить E изучить Q");
            }
            else
            {
                interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "бочка с порохом\n взять E изучить Q");
            }
        }


    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "");
            menu.leave_art(gameObject);
        }
    }
}
