/*
 * Pickup trigger for the item named "ключ", which keeps QuestController's barrier open while it is
 * in the backpack. Its prompt follows the tag that QuestController switches: "GRAP" during mouse
 * form gives the drag text, and any other tag gives the take text.
 */
using UnityEngine;

public class key : MonoBehaviour
{
    public Sprite Icon;
    private void OnTriggerEnter2D(Collider2D col)
    {
        menu.artefakt_blizn =  new item { obeks = gameObject , ikonka = Icon , opisanie_on = true, name = "ключ" };
        if (gameObject.tag == "GRAP")
        {
            interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "ключ\n тащить E изучить Q");
        }else
        {
            interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "ключ\n взять E изучить Q");
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "");
        menu.leave_art(gameObject);

    }
}
