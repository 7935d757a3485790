using UnityEngine;

public class sunduk : MonoBehaviour
{
    private Rigidbody2D rigid_body;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        rigid_body = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Every second, velocity drops to a tenth, so a pushed object slides, then stops sharply.
        timer += Time.deltaTime;
        if (timer > 1)
        {
            timer = 0;
            rigid_body.velocity = new Vector2(rigid_body.velocity.x / 10f, rigid_body.velocity.y / 10f);
        }

    }
}
