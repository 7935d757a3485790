using UnityEngine;

public class snarad : MonoBehaviour
{
    public Vector2 origin;
    public Vector2 destination;
    float time;
    // Start is called before the first frame update
    void Start()
    {
        // z -1 draws the projectile in front of the scene.
        gameObject.transform.position = new Vector3(origin.x, origin.y, -1);
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        origin = gameObject.transform.position;

        // Moves a fifth of the remaining distance each frame, so the speed depends on frame rate.
        gameObject.transform.position = new Vector3(origin.x + ((destination.x - origin.x)/5f), origin.y + ((destination.y - origin.y) / 5f), gameObject.transform.position.z);

        // Removed after 2 s whether or not it reached the target.
        if (time > 2)
        {
            Destroy(gameObject);
            time = 0;
        }
    }

}
