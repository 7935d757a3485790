/*
 * Pickup trigger for an item named "факел", which fier_kamino needs in the backpack to light the
 * fireplace. Entering publishes it as the nearby item with a take prompt. Leaving clears the
 * prompt, and leave_art forgets the item.
 */
using UnityEngine;

public class факел : MonoBehaviour
{
    public Sprite Icon;
    private void OnTriggerEnter2D(Collider2D col)
    {
        menu.artefakt_blizn = new item { obeks = gameObject, ikonka = Icon, opisanie_on = true, name = "факел" };
        interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "факел\n взять E изучить Q");

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "");
        menu.leave_art(gameObject);

    }
}
