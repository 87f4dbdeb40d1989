using UnityEngine;

/// <summary>
/// Short-lived visual for one lightning hop; destroys itself after time seconds.
/// </summary>
public class LightningLineSegmentScript : MonoBehaviour
{
    public LineRenderer liner;
    public float time = 1f;
    float t;
    public float fade = 1f;
    public float fadeSpeed = 1f;
    Color color;
    // Use this for initialization
    void Start()
    {
        liner = gameObject.GetComponent<LineRenderer>();
        // Color channels here are 0..1, so 255 is clamped to full.
        color = new Color(255, 255, 255);
    }

    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;
        if (t > time)
        {
            Destroy(gameObject);
        }
        // With fadeSpeed 1 and fade 1, red and green dim to nothing over the default 1 second life.
        fade -= Time.deltaTime * fadeSpeed;
        color = new Color(fade, fade, 255);
        liner.endColor = color;
        liner.startColor = color;
    }
}
