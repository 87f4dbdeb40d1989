using UnityEngine;

/// <summary>
/// Node that deals 50 damage to its own EnemyHealth when struck; requires that component.
/// </summary>
public class EnemyNode : Node {

	// Use this for initialization
	void Start () {
        doStart();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public override void Electrocute(LightningScript thisLightning)
    {
        gameObject.GetComponent<EnemyHealth>().Damage(50);
    }
}
