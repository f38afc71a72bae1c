/*
 * A trigger on a child object: the player entering sets the parent Enemy's goodAttack and sends it
 * Activate, and leaving sends DeActivate.
 */
using UnityEngine;

public class EnemyField : MonoBehaviour {
	private Enemy enim;
	void OnTriggerEnter (Collider other) 
	{
        Enemy enim = transform.parent.GetComponent<Enemy>();
		if (other.gameObject.tag == "Player") 
		{
            enim.goodAttack = true;
            transform.parent.gameObject.SendMessage("Activate");
		}
		
	}
	
	
	void OnTriggerExit (Collider other) 
	{
		if(other.gameObject.tag=="Player")
		{
			transform.parent.gameObject.SendMessage("DeActivate");

        }
		
	}
}
