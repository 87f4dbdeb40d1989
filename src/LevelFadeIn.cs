using UnityEngine;
using UnityEngine.UI;

public class LevelFadeIn : MonoBehaviour
{
    Image img;
    float fade;
    // Use this for initialization
    void Start()
    {
        img = gameObject.GetComponent<Image>();
        fade = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Fades a black overlay from opaque to clear over about one second, then removes it.
        img.color = new Color(0, 0, 0, fade);
        fade -= Time.deltaTime;
        if (fade < 0)
        {
            Destroy(gameObject);
        }
    }
}
