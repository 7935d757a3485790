using UnityEngine;


public class NewBehaviourScript : MonoBehaviour
{
    public GameObject reshetk;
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
        reshetk.SetActive(true);
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        reshetk.SetActive(false);
    }
}
