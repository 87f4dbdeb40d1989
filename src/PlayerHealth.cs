/*
 * Holds the player's HP and shows it as the x scale of HealthBar. t counts seconds since the last
 * hit that landed. Hits within invulnerabilityTime are ignored, and once t passes healTime, HP
 * regenerates. Reaching zero reloads the saved scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    float t;
    public int HP;
    public int MaxHP;
    public int healingRate = 20;
    public float invulnerabilityTime;
    public float healTime;
    public GameObject HealthBar;

    // Use this for initialization
    void Start()
    {
        HP = MaxHP;
        UpdateHealthbar();
    }

    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;
        // Heals one point on any frame whose truncated count of hundredths leaves a remainder of
        // 9. With healingRate 20 that is t 2.09, 2.29, 2.49 and so on, so the real rate depends on
        // frame timing.
        if (t > healTime && HP < MaxHP && (int)(t * 100) % healingRate == 9)
        {
            Heal(1);
        }
        if (t > invulnerabilityTime)
        {
            HealthBar.GetComponent<Image>().color = Color.red;
        }
    }

    void UpdateHealthbar()
    {
        // The float cast makes 50/100 come out as 0.5 instead of integer 0.
        HealthBar.transform.localScale = new Vector3((float)HP / MaxHP, 1, 1);
    }

    public void Heal(int amount)
    {
        HP += amount;
        if (HP > MaxHP)
        {
            HP = MaxHP;
        }
        UpdateHealthbar();
    }
    public void Damage(int amount)
    {
        HealthBar.GetComponent<Image>().color = Color.white;
        if (t < invulnerabilityTime)
        {
            return;
        }
        HP -= amount;
        t = 0;
        if (HP <= 0)
        {
            Die();
        }
        UpdateHealthbar();
    }
    void Die()
    {
        Checkpoint.loadScene();
    }
}
