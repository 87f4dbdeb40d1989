using UnityEngine;

public class SpikesScipt : MonoBehaviour
{
    public Transform Player;
    public int Damage;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Deals Damage each time the player enters; invulnerability in PlayerHealth may ignore it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<PlayerHealth>())
        {
            other.GetComponent<PlayerHealth>().Damage(Damage);
        }
    }
}
