/*
 * Trigger for the body left behind in mouse form. It starts hidden and QuestController shows it on
 * possession. When the object is tagged "BODY", E reaches back_body through menu.use_art.
 */
using UnityEngine;

public class body : MonoBehaviour
{
    public Sprite Icon;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.SetActive(false);   
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        menu.artefakt_blizn = new item { obeks = gameObject, ikonka = Icon, opisanie_on = true, name = "хлеб" };
        interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "тело\n вселиться E изучить Q");

    }
 
    private void OnTriggerExit2D(Collider2D collision)
    {
        interfece.show_use_interf(gameObject.transform.position.x, gameObject.transform.position.y, "");
        menu.leave_art(gameObject);

    }
 }
