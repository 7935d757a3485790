/*
 * Wandering creature moved directly through its transform in ticks of 0.2 seconds. Each tick it
 * steps a tenth of the way to its target. When it arrives it picks a new random target within 2
 * units of its start. After MoveTo, it waits about 5 seconds at the point it was sent to before
 * wandering again.
 */
using UnityEngine;

public class mouse_II : MonoBehaviour
{
    private float pogr = 0.05f;
    private Vector3 start_pos;
    private float x;
    private float y;
    private float time;
    private bool idti_po_kw;
    private float wait_time;
    // Start is called before the first frame update
    void Start()
    {
        start_pos = gameObject.transform.position;
        x = start_pos.x;
        y = start_pos.y;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 0.2)
        {
            // Arrival means being within pogr, 0.05, on both axes.
            if ((gameObject.transform.position.x - pogr <= x && gameObject.transform.position.x + pogr >= x && gameObject.transform.position.y - pogr <= y && gameObject.transform.position.y + pogr >= y))
            {
                if (idti_po_kw)
                {
                    // time is just over 0.2 on each tick, so the wait ends after about 25 ticks.
                    wait_time += time;
                    if (wait_time > 5)
                    {
                        wait_time = 0;
                        idti_po_kw = false;
                    }
                }
                else {
                    rand_path();
                }
            }else
            {
                // Steps of a tenth of the remaining distance slow down near the target. From 1
                // unit away it takes 29 ticks to get within 0.05, since 0.9^29 is about 0.047.
                float dx = (x - gameObject.transform.position.x)/10f;
                float dy = (y - gameObject.transform.position.y)/10f;
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + dx, gameObject.transform.position.y + dy, gameObject.transform.position.z);

            }
            time = 0;
        }

    }
    private void rand_path()
    {
        float dist = 2;
        // Each axis is offset independently by up to 2, so targets fill a 4×4 square around the
        // start.
        x = Random.Range(-1f*dist,dist);
        y = Random.Range(-1f * dist, dist);
        x = start_pos.x + x;
        y = start_pos.y + y;

    }
    public void MoveTo(Vector2 pos)
    {
        x = pos.x;
        y = pos.y;
        idti_po_kw = true;
    }
}
