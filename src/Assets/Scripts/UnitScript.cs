/*
 * Relays this trigger collider's wall contacts to the object given by oEvent: wallEvent while
 * touching, wallNullEvent on leaving.
 */
using UnityEngine;

public class UnitScript : MonoBehaviour {

	public GameObject Obj;

	void Update () {
	
	}
	
	void oEvent (GameObject o){
		Obj = o;
	}

	void OnTriggerStay (Collider col) {
		if(col.gameObject.tag == "wall") {
			Obj.SendMessage ("wallEvent");
		}
	}
	
	void OnTriggerExit(Collider col) {
		if(col.gameObject.tag == "wall") {
			Obj.SendMessage ("wallNullEvent");
		}
	}

	void Main () {
	
	}
	
}
