/*
 * Inventory canvas with 16 item slots, shown eight at a time on two pages that cheng_inventar
 * switches. Pickup triggers publish the nearby item in the static artefakt_blizn. When hero calls
 * use_art on E, the object's tag decides whether the item is stored, dragged as a child of the
 * hero, or used to restore the hero from mouse form. UI buttons select, drop or delete items, and
 * QuestController looks items up by name through chek_nalicie.
 */
using UnityEngine;
using UnityEngine.UI;

public class menu : MonoBehaviour
{
    /// <summary>
    /// Slots 0–7 form the first page and slots 8–15 form the second.
    /// </summary>
    private item[] rukzak = new item[16];
    /// <summary>
    /// Index into rukzak of the selected slot, where -1 means nothing is selected.
    /// </summary>
    private int aktiwnie_slot = -1;
    /// <summary>
    /// True while the second page, slots 8–15, is shown.
    /// </summary>
    private bool spels_show;
    public Text titleText;
    public Button delete_item;
    public Image opisanie;
    public Sprite selekt;
    public Sprite cler;
    public Button slotButton1, slotButton2, slotButton3, slotButton4, slotButton5, slotButton6, slotButton7, slotButton8;
    public Image[] slot123;
    public GameObject heroi;
    public QuestController quest;
    /// <summary>
    /// True while nothing is being dragged. grap flips it each time it grabs or releases.
    /// </summary>
    private bool take = true;
    /// <summary>
    /// Item the hero is standing next to, written by pickup triggers and cleared once used or left.
    /// </summary>
    public static item artefakt_blizn;
    // Start is called before the first frame update
    void Start()
    {
        opisanie.gameObject.SetActive(false);
    }
    
    // Update is called once per frame
    void Update()
    {
        // Icons are redrawn from rukzak every frame.
        set_pikter();
        // The description and delete button update only for a selected slot that holds an item.
        // Otherwise the description is hidden.
        if (aktiwnie_slot != -1 && rukzak[aktiwnie_slot] != null)
        {
            // A selection from the second page stays set after switching back to the first page,
            // so its description is hidden there.
            if (spels_show == false && aktiwnie_slot > 7)
            {
                opisanie.gameObject.SetActive(false);
            }else
            {
                if (rukzak[aktiwnie_slot].opisanie_on)
                {
                    opisanie.gameObject.SetActive(true);
                }
                if (rukzak[aktiwnie_slot].deliteble)
                {
                    delete_item.gameObject.SetActive(true);
                }
                else
                {
                    delete_item.gameObject.SetActive(false);
                }
            }
        }else
        {
            opisanie.gameObject.SetActive(false);
        }

    }
    public void set_pikter()
    {
        int begin = 0;
        if (spels_show)
        {
            begin = 8;
        }
        // rukzak.Length - 8 gives the eight visible buttons, and begin 8 shifts them onto slots
        // 8–15. For example, button index 2 on the second page shows slot 10.
        for (int i = 0; i < rukzak.Length - 8; i++)
        {
            if (rukzak[i+begin] != null)
            {
                slot123[i].sprite = rukzak[i + begin].ikonka;
            }else
            {
                slot123[i].sprite = cler;
            }
        }
    }
    /// <summary>
    /// Flips the page and sets the title to "РЮКЗАК" for slots 8–15 and "ЗАКЛИНАНИЯ" for slots 0–7.
    /// </summary>
    public void cheng_inventar()
    {
        spels_show = !spels_show;
        if (spels_show)
        {
            titleText.text = "РЮКЗАК";
        }else
        {
            titleText.text = "ЗАКЛИНАНИЯ";
        }
    }
    /// <summary>
    /// Scans all 16 slots on both pages by exact name and returns true on the first match.
    /// </summary>
    public bool chek_nalicie(string item_name)
    {
        for (int i = 0; i < rukzak.Length; i++)
        {
            if (rukzak[i] != null)
            {
                if (rukzak[i].name == item_name)
                {
                    return true;
                }
            }

        }
        return false;
    }
    /// <summary>
    /// Puts the selected item's scene object back at the hero's position and frees the slot. The
    /// selection index stays as it was.
    /// </summary>
    public void drop()
    {
        if ((aktiwnie_slot != -1) && (rukzak[aktiwnie_slot] != null))
        {
            rukzak[aktiwnie_slot].obeks.transform.position = hero.pos_her;

            rukzak[aktiwnie_slot] = null;
        }
    }
    public void close()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Items with zaklinanie true, the default that the pickup triggers here keep, go into the
    /// first free slot from 8. Other items search from slot 0.
    /// </summary>
    private void add_art()
    {
        if (artefakt_blizn != null)
        {
            int start = 0;
            if(artefakt_blizn.zaklinanie == true)
            {
                start = 8;
            }

            for (int i = start; i < rukzak.Length; i++)
            {
                if (rukzak[i] == null)
                {
                    rukzak[i] = artefakt_blizn;

                    // Picked objects are moved off-scene to (-100,-100) instead of being destroyed;
                    // when every slot from start is full, the item stays where it is.
                    artefakt_blizn.obeks.transform.position = new Vector3(-100, -100, 1);
                    // Clearing this means a second E press cannot store the same item again.
                    artefakt_blizn = null;
                    break;
                }
            }
        }

    }
    /// <summary>
    /// When take is true, it disables the nearby object's CircleCollider2D and parents the object
    /// to the hero so it moves along. Otherwise it re-enables the collider of a dragged key or
    /// бочка and detaches all of the hero's children.
    /// </summary>
    private void grap()
    {
        if (take)
        {
            artefakt_blizn.obeks.GetComponent<CircleCollider2D>().enabled = false;
            artefakt_blizn.obeks.transform.SetParent(heroi.transform);
        }
        else
        {
            key dragged_key = heroi.GetComponentInChildren<key>();
            if (null != dragged_key)
            {
                dragged_key.gameObject.GetComponent<CircleCollider2D>().enabled = true;
                heroi.transform.DetachChildren();
            }
                бочка dragged_barrel = heroi.GetComponentInChildren<бочка>();
            if (null != dragged_barrel)
            {
                dragged_barrel.gameObject.GetComponent<CircleCollider2D>().enabled = true;
                    heroi.transform.DetachChildren();
            }
        }
        take = !take;
    }
    /// <summary>
    /// Any drag in progress is released first. So one E press with a dragged key near a "GRAP"
    /// barrel drops the key and grabs the barrel.
    /// </summary>
    public void use_art()
    {
        if (!take)
        {
            grap(); 
        }
            if (artefakt_blizn != null)
        {
            // The tag decides the action: "USE" stores, "GRAP" drags and "BODY" returns from mouse
            // form. Any other tag does nothing.
            if(artefakt_blizn.obeks.tag == "USE")
            { 
            add_art();
            }
            else if(artefakt_blizn.obeks.tag == "GRAP")
            {
                grap();
                artefakt_blizn = null;
            }else if (artefakt_blizn.obeks.tag == "BODY")
            {
                quest.back_body();
                artefakt_blizn = null;
            }
        }
    }

    /// <summary>
    /// Called by a pickup trigger when it is left: forgets the item if it is still the nearby one.
    /// </summary>
    public static void leave_art(GameObject obeks)
    {
        if (artefakt_blizn != null && artefakt_blizn.obeks == obeks)
        {
            artefakt_blizn = null;
        }
    }

    /// <summary>
    /// Clears a slot by raw index without moving its object, which stays where add_art placed it.
    /// </summary>
    public void delit_art(int art)
    {
        rukzak[art] = null;
    }
    /// <summary>
    /// id is the button number from 1 to 8. The slot is id - 1, plus 8 on the second page, so id 3
    /// there selects slot 10. The pressed button gets selekt and the other seven get cler.
    /// </summary>
    public void slots(int id)
    {
        int begin = 0;
        if (spels_show)
        {
            begin = 8;
        }
        aktiwnie_slot = id - 1 + begin;
        if (id == 1)
        {
            slotButton1.GetComponent<Image>().sprite = selekt;
        }
        else
        {
            slotButton1.GetComponent<Image>().sprite = cler;
        }
        if (id == 2)
        {
            slotButton2.GetComponent<Image>().sprite = selekt;
        }
        else
        {
            slotButton2.GetComponent<Image>().sprite = cler;
        }
        if (id == 3)
        {
            slotButton3.GetComponent<Image>().sprite = selekt;
        }
        else
        {
            slotButton3.GetComponent<Image>().sprite = cler;
        }
        if (id == 4)
        {
            slotButton4.GetComponent<Image>().sprite = selekt;
        }
        else
        {
            slotButton4.GetComponent<Image>().sprite = cler;
        }
        if (id == 5)
        {
            slotButton5.GetComponent<Image>().sprite = selekt;
        }
        else
        {
            slotButton5.GetComponent<Image>().sprite = cler;
        }
        if (id == 6)
        {
            slotButton6.GetComponent<Image>().sprite = selekt;
        }
        else
        {
            slotButton6.GetComponent<Image>().sprite = cler;
        }
        if (id == 7)
        {
            slotButton7.GetComponent<Image>().sprite = selekt;
        }
        else
        {
            slotButton7.GetComponent<Image>().sprite = cler;
        }
        if (id == 8)
        {
            slotButton8.GetComponent<Image>().sprite = selekt;
        }
        else
        {
            slotButton8.GetComponent<Image>().sprite = cler;
        }

        Debug.LogError(id);
    }


}


/// <summary>
/// Backpack entry that links a scene object to its icon and flags. chek_nalicie matches on name.
/// </summary>
public class item {
    public Sprite ikonka;
    public string opisanie;
    public bool opisanie_on;
    public GameObject obeks;
    /// <summary>
    /// Defaults to true, which places the item on the second page.
    /// </summary>
    public bool zaklinanie = true;
    public string name = "null";
    /// <summary>
    /// Decides whether the delete button is shown when the item is selected.
    /// </summary>
    public bool deliteble = true;
}
