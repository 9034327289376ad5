/*
 * Provides empty Update and iconEvent handlers, so iconEvent arrives harmlessly.
 */
using UnityEngine;

public class WallNullScript : MonoBehaviour {

	void  Update (){

	}
	
	void  iconEvent (){
	
	}

	void  Main (){

	}


}
