/*
 * Counts an enemy's HP down from MaxHP and destroys the enemy at zero or below. Die first removes
 * any Node on it from Node.AllNodes, so lightning stops finding it. With MaxHP 100, two 50-damage
 * strikes kill it.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
    int HP;
    public int MaxHP;
	// Use this for initialization
	void Start () {
        HP = MaxHP;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Damage(int amount)
    {
        HP -= amount;
        if(HP<=0)
        {
            Die();
        }
    }
    void Die()
    {
        if(gameObject.GetComponent<Node>())
        {
            Node.AllNodes.Remove(gameObject.GetComponent<Node>());
        }
        Destroy(gameObject);
    }
}
