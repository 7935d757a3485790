using UnityEngine;

public class sunduk : MonoBehaviour
{
    private Rigidbody2D f;
    private float slep;
    // Start is called before the first frame update
    void Start()
    {
        f = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Every second, velocity drops to a tenth, so a pushed object slides, then stops sharply.
        slep += Time.deltaTime;
        if (slep > 1)
        {
            slep = 0;
            f.velocity = new Vector2(f.velocity.x / 10f, f.velocity.y / 10f);
        }

    }
}
