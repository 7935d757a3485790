using UnityEngine;
using UnityEngine.UI;
public class interfece : MonoBehaviour
{
    public Text hintText;
    /// <summary>
    /// Static copies let other scripts call show_use_interf without a reference; Start must run
    /// first.
    /// </summary>
    private static Text hint;
    private static GameObject inter;
    // Start is called before the first frame update
    void Start()
    {
        hint = hintText; 
        inter = gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public static void show_use_interf(float x, float y,string text)
    {
        hint.text = text;
        // z -4 keeps the hint in front of the scene.
        inter.transform.position = new Vector3(x, y, -4);
    }
}
