/*
 * Applies puzzle rules once per second from what is in the backpack and from the hero's static
 * fields, and offers the actions that other scripts call. Bread enables shooting and a shot
 * landing near the wanderer lures it. Holding the cast key near the wanderer turns the hero into
 * mouse form, and back_body undoes that.
 */
using UnityEngine;

public class QuestController : MonoBehaviour
{
    public menu inventoryMenu;
    public mouse_II wanderer;
    public GameObject player;
    public GameObject PREGRADA;
    public GameObject key;
    public GameObject body;
    public GameObject kamin;
    public GameObject kamin_trig;
    public GameObject бочка;
    public GameObject дыра_на_2_уровень;
    private float timer;
    private Vector3 pos_kud;
    
    // Start is called before the first frame update
    void Start()
    {
        дыра_на_2_уровень.SetActive(false);
        kamin.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // The checks run only after more than one second has built up, and then the timer restarts
        // at 0.
        if (timer > 1)
        {
            timer = 0;
            if (inventoryMenu.chek_nalicie("хлеб"))
            {
                hero.strelat = true;
            }else
            {
                hero.strelat = false;
            }
            if (wanderer != null)
            {
                // This is the Manhattan distance to the last shot's end point. For example, a
                // wanderer at (1,1) and an end at (2,2.5) give 1 + 1.5 = 2.5, which is under 3.
                if ((3f > Mathf.Abs(wanderer.gameObject.transform.position.x - hero.snarad_end.x) + Mathf.Abs(wanderer.gameObject.transform.position.y - hero.snarad_end.y)))
                {
                    // pos_kud makes MoveTo run once for each new shot end instead of every second.
                    if (pos_kud != hero.snarad_end)
                    {
                        pos_kud = hero.snarad_end;
                        wanderer.MoveTo(new Vector2(hero.snarad_end.x, hero.snarad_end.y));
                    }
                }
                // After Destroy the wanderer compares equal to null, so this swap runs only once.
                if ((3f > Mathf.Abs(wanderer.gameObject.transform.position.x - hero.snarad_end.x) + Mathf.Abs(wanderer.gameObject.transform.position.y - hero.snarad_end.y)) && hero.kastui)
                {
                    Destroy(wanderer.gameObject);
                    player.GetComponent<CapsuleCollider2D>().offset = new Vector2(0f , 0f);
                    hero.mouse = true;
                    player.tag = "Mouse";
                    this.key.tag = "GRAP";
                    body.SetActive(true);
                }
            }
            // && binds tighter than ||. The barrier opens in mouse form when the player has no key
            // child, or whenever "ключ" is in the backpack.
            if (hero.mouse == true && null == player.GetComponentInChildren<key>() || inventoryMenu.chek_nalicie("ключ"))
            {
                PREGRADA.SetActive(false);
            }else
            {
                PREGRADA.SetActive(true);
            }
            // Near the lit fireplace the barrel gets the "USE" tag, so E stores it instead of
            // dragging it.
            if((kamin.activeSelf == true) && ((4f > Mathf.Abs(kamin_trig.transform.position.x - бочка.transform.position.x) + Mathf.Abs(kamin_trig.transform.position.y - бочка.transform.position.y))))
            {
                бочка.tag = "USE";
            }
        }
    }
    public void back_body()
    {
        player.GetComponent<CapsuleCollider2D>().offset = new Vector2(0f, -0.24f);
        hero.mouse = false;
        player.tag = "Player";
        this.key.tag = "USE";
        body.SetActive(false);
    }
    /// <summary>
    /// камин calls this every physics step, and it needs "факел" in the backpack.
    /// </summary>
    public void fier_kamino()
    {
        if (inventoryMenu.chek_nalicie("факел"))
        {
            kamin.SetActive(true);
        }
    }
    public void пушка_огонь()
    {
        if (inventoryMenu.chek_nalicie("порох"))
        {
            дыра_на_2_уровень.SetActive(true);
        }
    }

}
