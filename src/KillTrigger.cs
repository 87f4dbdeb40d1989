using UnityEngine;

public class KillTrigger : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        print("OnTriggerEnter");
        if (other.GetComponent<PlayerHealth>())
        {
            // Large enough to drop any normal HP to zero, but still blocked during
            // invulnerability.
            other.GetComponent<PlayerHealth>().Damage(5000000);
        }
    }
}
