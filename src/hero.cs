/*
 * Player controller run entirely from Update. It publishes its position and shot end through
 * static fields, toggles the menu canvas with Tab, and reads keys for casting, charged shots,
 * using items and four-way movement while the menu is hidden. QuestController sets strelat and
 * mouse and reads kastui and snarad_end. Movement is force-based, and velocity is halved every
 * frame as drag.
 */
using System.Collections.Generic;
using UnityEngine;

public class hero : MonoBehaviour
{
    public GameObject projektile;
    public GameObject camera;
    public Canvas menu;
    /// <summary>
    /// Read by QuestController to decide whether the wanderer gets possessed.
    /// </summary>
    public static bool kastui; // навенутие
    /// <summary>
    /// QuestController rewrites this each second from whether "хлеб" is in the backpack. It gates
    /// both charging and firing.
    /// </summary>
    public static bool strelat; // стрелять
    /// <summary>
    /// Copied every frame, and menu.drop reads it to place dropped items.
    /// </summary>
    public static Vector3 pos_her;
    /// <summary>
    /// QuestController lures the wanderer toward the end point of the last shot.
    /// </summary>
    public static Vector3 snarad_end; //куда
    public menu klass_inwentar;
    /// <summary>
    /// Set by QuestController on possession and cleared by back_body. It drives the MOUSE animator
    /// flag.
    /// </summary>
    public static bool mouse; // мышка или нет
    private float Speed = 15f;
    private Rigidbody2D rigid_body;
    private Animator animator;
    private bool menu_widno;
    private int naprawlen; // 0 вниз, 1 вверх, 2 влево, 3 вправо
    /// <summary>
    /// Seconds that Mouse0 has been held while shooting is allowed. It resets to 0 on release.
    /// </summary>
    private float zarad_snarada;
    /// <summary>
    /// Shot range in units, capped at 10. It keeps its last value between shots until charging
    /// changes it.
    /// </summary>
    private float dist = 10f;
    // Start is called before the first frame update
    void Start()
    {
        menu_widno = menu.gameObject.activeSelf;
        animator = gameObject.GetComponent<Animator>();
        rigid_body = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        pos_her = gameObject.transform.position;    
        // Re-read every frame so that a canvas closed elsewhere, such as by menu.close, is noticed
        // before Tab toggles it.
        menu_widno = menu.gameObject.activeSelf;
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            menu_widno = !menu_widno;
            menu.gameObject.SetActive(menu_widno);
        }

        // While the menu is open no input is read, but the velocity halving at the end still runs,
        // so the hero slows to a stop.
        if (menu_widno == false)
        {
            // выбор видимости
            if (mouse)
            {
                animator.SetBool("MOUSE", true);
            }else
            {
                animator.SetBool("MOUSE", false);
            }
            // kastui is true only while Alpha0 is held: it is set on press and cleared on release.
            if (Input.GetKeyDown(KeyCode.Alpha0))
            {
                kastui = true;
            }
            if (Input.GetKeyUp(KeyCode.Alpha0))
            {
                kastui = false;
            }

            if (Input.GetKey(KeyCode.Mouse0) && strelat)
            {
                zarad_snarada += Time.deltaTime;
                // Range grows by 8 units per second held, so 0.5 s gives 4. From 1.25 s on it
                // stays at 10.
                if ((zarad_snarada * 8f) < 10f)
                {
                    dist = zarad_snarada * 8f;
                }
                else
                {
                    dist = 10;
                }
            }


            if (Input.GetKeyUp(KeyCode.Mouse0) && strelat)
                {
                zarad_snarada = 0f;
                Vector2 end;
                ContactFilter2D filter = new ContactFilter2D();
                // Trigger colliders, such as pickup zones, do not stop the shot.
                filter.useTriggers = false;

                List<RaycastHit2D> hits = new List<RaycastHit2D>();
                CapsuleCollider2D capsule = gameObject.GetComponent<CapsuleCollider2D>();
                // Direction defaults to up, which is the case naprawlen 1. The three ifs below
                // cover down, right and left.
                Vector2 trace_dir = Vector2.up;

                // The no-hit end point uses (int)dist. A 4.8 range therefore ends 4 units away,
                // while the ray itself still reaches 4.8.
                int trace_x = 0;
                int trace_y = (int)dist;
                if (naprawlen == 0)
                {
                    trace_dir = Vector2.down;
                    trace_y = -1 * (int)dist;

                    trace_x = 0;

                }
                if (naprawlen == 3)
                {
                    trace_dir = Vector2.right;
                    trace_x = (int)dist;

                    trace_y = 0;
                }
                if (naprawlen == 2)
                {
                    trace_dir = Vector2.left;
                    trace_x = -1 * (int)dist;

                    trace_y = 0;
                }
                // Casts a ray from the hero's capsule; the hero itself is never hit.
                capsule.Raycast(trace_dir, filter, hits, dist);

                // Hits on colliders named "преграда" are dropped, so shots pass through them. The
                // i-- keeps the index on the element that slid into the removed place.
                for (int i = 0; i < hits.Count; i++)
                {
                    if ("преграда" == hits[i].collider.name)
                    {
                        hits.RemoveAt(i);
                        i--;
                    }
                }

                if (hits.Count != 0)
                {
                    // Picks the hit with the smallest distance, and a tie keeps the earlier one.
                    RaycastHit2D closestHit = hits[0];
                    foreach (RaycastHit2D hit in hits)
                    {
                        if (hit.distance < closestHit.distance)

                            closestHit = hit;
                    }
                    end = closestHit.point;
                }
                else
                {
                    end = new Vector2(gameObject.transform.position.x + trace_x, gameObject.transform.position.y + trace_y);
                }
                snarad_end = end;
                // These fields are set on the prefab before Instantiate, so the new copy starts
                // with this origin and destination.
                projektile.GetComponent<snarad>().origin = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
                projektile.GetComponent<snarad>().destination = end;
                Instantiate(projektile);
            }

            // E passes the nearby item to menu.use_art, which stores it, drags or releases it, or
            // leaves the mouse form.
            if (Input.GetKeyDown(KeyCode.E))
            {
                klass_inwentar.use_art();
            }
            // The camera follows x and y and keeps its own z.
            camera.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, camera.transform.position.z);
            if (Input.GetKey(KeyCode.D))
            {

                naprawlen = 3;
                animator.SetBool("GOBOT", true);
                animator.SetBool("GOTOP", false);


                // D turns the hero to y -180 and A turns it back to 0, which mirrors the sprite.
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.rotation.x, -180, gameObject.transform.rotation.z));

                // A 180-degree turn flips the z offsets of children, so a dragged key is set back
                // to z -1.
                key dragged_key = gameObject.GetComponentInChildren<key>();
                if (null != dragged_key)
                {
                    dragged_key.gameObject.transform.position = new Vector3(dragged_key.gameObject.transform.position.x, dragged_key.gameObject.transform.position.y, -1);
                }

                // With no vertical key held, the Y position is frozen so horizontal moves don't
                // drift. Diagonal input frees both axes.
                if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.W))
                {
                    rigid_body.constraints = RigidbodyConstraints2D.FreezeRotation;
                }
                else
                {
                    rigid_body.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionY;
                }
                // Each frame adds a force of Speed 15, which is then cut by the velocity halving
                // at the end of Update.
                rigid_body.AddForce(new Vector2(Speed, 0));
            }
            if (Input.GetKeyUp(KeyCode.D))
            {
                animator.SetBool("GOBOT", false);
            }


            if (Input.GetKey(KeyCode.A))
            {

                naprawlen = 2;
                animator.SetBool("GOBOT", true);
                animator.SetBool("GOTOP", false);


                gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.rotation.x, 0, gameObject.transform.rotation.z));

                key dragged_key = gameObject.GetComponentInChildren<key>();
                if (null != dragged_key)
                {
                    dragged_key.gameObject.transform.position = new Vector3(dragged_key.gameObject.transform.position.x, dragged_key.gameObject.transform.position.y, -1);
                }

                if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.W))
                {
                    rigid_body.constraints = RigidbodyConstraints2D.FreezeRotation;
                }
                else
                {
                    rigid_body.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionY;
                }

                rigid_body.AddForce(new Vector2(-Speed, 0));
            }
            if (Input.GetKeyUp(KeyCode.A))
            {
                animator.SetBool("GOBOT", false);
            }


            // W and S are handled after A and D. With D and S both held, naprawlen ends at 0 and a
            // shot goes down, and S also wins over W.
            if (Input.GetKey(KeyCode.W))
            {
                naprawlen = 1;
                animator.SetBool("GOTOP", true);
                animator.SetBool("GOBOT", false);


                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
                {
                    rigid_body.constraints = RigidbodyConstraints2D.FreezeRotation;
                }
                else
                {
                    rigid_body.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX;
                }

                rigid_body.AddForce(new Vector2(0, Speed));
            }
            if (Input.GetKeyUp(KeyCode.W))
            {
                animator.SetBool("GOTOP", false);
            }

            if (Input.GetKey(KeyCode.S))
            {
                naprawlen = 0;
                animator.SetBool("GOTOP", false);
                animator.SetBool("GOBOT", true);


                if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.A))
                {
                    rigid_body.constraints = RigidbodyConstraints2D.FreezeRotation;
                }
                else
                {
                    rigid_body.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX;
                }
                rigid_body.AddForce(new Vector2(0, -Speed));
            }
            if (Input.GetKeyUp(KeyCode.S))
            {
                animator.SetBool("GOBOT", false);
            }
        }
        // Halves velocity every frame, whether the menu is open or not. This acts as strong drag,
        // so the hero stops soon after keys are released.
        rigid_body.velocity = new Vector2(rigid_body.velocity.x / 2, rigid_body.velocity.y / 2);
    }

}
