using UnityEngine;


public class NewBehaviourScript : MonoBehaviour
{
    public GameObject reshetk;
    private int inside;
    // Start is called before the first frame update
   private void Start()
    {
        // Starts hidden and is shown only while something stays inside this trigger.
        reshetk.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
   private void OnTriggerEnter2D(Collider2D col)
    {
        // Any collider entering turns it on, whatever its tag.
        inside++;
        reshetk.SetActive(true);
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        inside--;
        if (inside == 0)
        {
            reshetk.SetActive(false);
        }
    }
}
