/*
 * Pickup trigger for an item named "хлеб", which QuestController needs in the backpack to allow
 * shooting. Entering, by any collider, publishes it as the nearby item with a prompt, and leaving
 * clears both.
 */
using UnityEngine;

public class Bread : MonoBehaviour
{
    public Sprite Icon;
    private void OnTriggerEnter2D(Collider2D col)
    {
        menu.artefakt_blizn = new item { obeks = gameObject, ikonka = Icon, opisanie_on = true , name = "хлеб" };
        interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "хлеб\n взять E изучить Q");

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "");
        menu.leave_art(gameObject);

    }
}
