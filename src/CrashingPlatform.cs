using UnityEngine;
using System.Collections;

public class CrashingPlatform : MonoBehaviour {

	// After the crash interval, the object destroys itself.
	public float CrashAfter;
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			// Each player entry starts another timer; the first to finish destroys the platform.
			StartCoroutine(Des());
		}
	}
	
	IEnumerator Des(){
		yield return new WaitForSeconds(CrashAfter);
		Destroy(this.gameObject);
	}
}
