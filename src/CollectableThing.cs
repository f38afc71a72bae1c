/*
 * Adds each configured amount to LevelManager's shared counters when an object tagged Player
 * enters the trigger, notifies the _LevelManager object through BonusCollected, then destroys
 * itself.
 */
using UnityEngine;

public class CollectableThing : MonoBehaviour {

	/// Class for all collectable things 
	
	public int AmountOfScore;
	public int AmountOfBonuses;
	public int AmountOfAddHealth;
	public int AmountOfRemoveHealth;
	public int AmountOfAddMaxHealth;
	public int AmountOfRemoveMaxHealth;
	public int AmountOfAddLives;
	
	// Pickup Effects.
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			LevelManager.score += AmountOfScore;
			LevelManager.bonuses += AmountOfBonuses;
			// No clamping is applied here, so playerH 3 with AmountOfRemoveHealth 5 becomes -2.
			LevelManager.playerMH += AmountOfAddMaxHealth;
			LevelManager.playerMH -= AmountOfRemoveMaxHealth;
			LevelManager.playerH += AmountOfAddHealth;
			LevelManager.playerH -= AmountOfRemoveHealth;
			LevelManager.lives += AmountOfAddLives;
			GameObject.Find("_LevelManager").SendMessage ("BonusCollected");
			Destroy(this.gameObject);
			
		}
	}
}
