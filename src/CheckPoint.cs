using UnityEngine;

public class CheckPoint : MonoBehaviour {


	public AudioClip CheckPointSound;
	
	
	/// deactivate the object if checkpoint was taken
	private GameObject go;
	private bool activeCP;

	void Start(){
		if (LevelManager.enableGOinCP) {
			// Requires a child named GOinCPName; go is only set while the flag is on.
			go = transform.Find(LevelManager.GOinCPName).gameObject;
			go.GetComponent<Renderer>().enabled = false;
		}
	}
	
	void Update(){
		
		if (activeCP) {
			// Stays marked until last_CP is at another position; checkpoints are matched by
			// position, not by object.
			if (LevelManager.last_CP.position != transform.position){
				if (LevelManager.enableGOinCP){
					go.GetComponent<Renderer>().enabled = false;
				}
				activeCP = false;
			}
		}
	}
	
	
	// When the player hits the checkpoint, play the sound and show the marker object
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			activeCP = true;
			LevelManager.last_CP = transform;
			GetComponent<AudioSource>().clip = CheckPointSound;
			GetComponent<AudioSource>().Play();
			if(LevelManager.enableGOinCP){
				go.GetComponent<Renderer>().enabled = true;
			}
		}
	}
}
