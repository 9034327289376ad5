/*
 * Runs one stage: it resets the shared counters, moves a cursor (UnitS) and a range marker (Fld)
 * under the mouse, and spends Point to spawn unit or food prefabs where the player clicks. OnGUI
 * buttons choose what to place by setting UnitSwitch and targetOn, and Update reads both on the
 * next click. The UnitS child reports wall contact back through wallEvent and wallNullEvent, which
 * toggle setup. This works only after Start has sent oEvent. When MainLife reaches zero, or
 * endingEvent runs, the score is saved under a PlayerPrefs key chosen by stage, and another scene
 * loads after a delay.
 */
using UnityEngine;
using System.Collections;

public class SystemScript : MonoBehaviour {
	public static int soundInt;
	/// <summary>
	/// Being static, these outlive scene loads, which is why Start resets them to 10, 30 and 0
	/// every time a stage starts.
	/// </summary>
	public static int MainLife     = 10;
	public static int Point        = 30;
	public static int Score;
	/// <summary>
	/// Loaded in Start from the stage's PlayerPrefs key and compared with Score when saving; it is
	/// not updated during play.
	/// </summary>
	public int HighScore;
	/// <summary>
	/// Saved progress from "StageAll"; endingEvent raises it from 0 to 1 after an A stage and from
	/// 1 to 2 after a B stage.
	/// </summary>
	public int stageSet;
	public Vector3 mousePos, instantPos;
	public Transform Fld, UnitS;
	/// <summary>
	/// Chosen by the right-hand OnGUI buttons; Update maps it to a cost and prefab: 1 to 5 are
	/// units, 6 to 8 are foods.
	/// </summary>
	public int UnitSwitch;
	public Transform UnitA;
	public Transform UnitB;
	public Transform UnitC;
	public Transform UnitD;
	public Transform UnitE;
	public Texture2D UnitAT;
	public Texture2D UnitBT;
	public Texture2D UnitCT;
	public Texture2D UnitDT;
	public Texture2D UnitET;
	public Transform FoodA;
	public Transform FoodB;
	public Transform FoodC;
	public Texture2D FoodAT;
	public Texture2D FoodBT;
	public Texture2D FoodCT;
	/// <summary>
	/// targetOn means placement mode is active; setup is true only while the cursor trigger is off
	/// walls, as reported by wallNullEvent.
	/// </summary>
	public bool targetOn, setup;
	public Transform Select;
	public Texture2D icon;
	/// <summary>
	/// wallFlg is true while the mouse ray's last hit is a "wall" object; it blocks placement and
	/// freezes wallEvent and wallNullEvent.
	/// </summary>
	public bool iconFlg, wallFlg;
	public GameObject OnSound;
	public GameObject OffSound;
	public bool gameOverFlg;
	public GameObject gameOver;
	public GameObject gameClear;
	/// <summary>
	/// Static, so the sound choices made by the OnGUI buttons carry over to the next scene; Start
	/// applies BGMOff to the audio source.
	/// </summary>
	public static bool BGMOff;
	public static bool Se = true;
	/// <summary>
	/// Stage code: 1 to 5, 11 to 15 and 21 to 25 map to the key suffixes A1 to A5, B1 to B5 and C1
	/// to C5.
	/// </summary>
	public int stage;
	
	void Start () {
		Application.targetFrameRate = 300;
		if(BGMOff) {
			audio.mute = true;
		} else {
			audio.mute = false;
		}
		Point        = 30;
		Score        = 0;
		MainLife     = 10;
		Fld   = transform.Find ("Fld");
		UnitS = transform.Find ("Unit");
		// Hands this object to the cursor's script so that its trigger callbacks can send
		// wallEvent and wallNullEvent back here.
		UnitS.SendMessage ("oEvent",this.gameObject);
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with progress 0
		// and high score 0.
		stageSet = PlayerPrefs.GetInt ("StageAll");
		// A stage code outside the listed cases leaves HighScore at its existing value.
		switch (stage) {
		case 1:
			HighScore = PlayerPrefs.GetInt("scoreA1");
			break;
		case 2:
			HighScore = PlayerPrefs.GetInt("scoreA2");
			break;
		case 3:
			HighScore = PlayerPrefs.GetInt("scoreA3");		
			break;
		case 4:
			HighScore = PlayerPrefs.GetInt("scoreA4");
			break;
		case 5:
			HighScore = PlayerPrefs.GetInt("scoreA5");
			break;
		case 11:
			HighScore = PlayerPrefs.GetInt("scoreB1");
			break;
		case 12:
			HighScore = PlayerPrefs.GetInt("scoreB2");
			break;
		case 13:
			HighScore = PlayerPrefs.GetInt("scoreB3");		
			break;
		case 14:
			HighScore = PlayerPrefs.GetInt("scoreB4");
			break;
		case 15:
			HighScore = PlayerPrefs.GetInt("scoreB5");
			break;
		case 21:
			HighScore = PlayerPrefs.GetInt("scoreC1");
			break;
		case 22:
			HighScore = PlayerPrefs.GetInt("scoreC2");
			break;
		case 23:
			HighScore = PlayerPrefs.GetInt("scoreC3");		
			break;
		case 24:
			HighScore = PlayerPrefs.GetInt("scoreC4");
			break;
		case 25:
			HighScore = PlayerPrefs.GetInt("scoreC5");
			break;
		}
	}

	void  Update (){
		// The flag latches, so the game-over prefab and coroutine start once even though MainLife
		// stays at or below zero on later frames.
		if(MainLife <= 0 && !gameOverFlg){
			gameOverFlg = true; 
			if(gameOverFlg){
				Instantiate (gameOver,transform.position,transform.rotation);
				StartCoroutine("gameOverEvent");
			}
		}

		Ray  ray =  new Ray ();
		RaycastHit hit =  new RaycastHit ();
		
		ray = camera.ScreenPointToRay (Input.mousePosition);
		// Both markers track the mouse, with fixed heights (UnitS at y 8, Fld at y 5) that keep
		// the cursor drawn above the range marker.
		UnitS.transform.position = camera.ScreenToWorldPoint(Input.mousePosition);
		
		Vector3 unitPos = UnitS.transform.position;
		unitPos.y = 8;
		UnitS.transform.position = unitPos;

		Fld.transform.position = camera.ScreenToWorldPoint(Input.mousePosition);
		Vector3 fldPos = Fld.transform.position;
		fldPos.y = 5;
		Fld.transform.position = fldPos;

		// If the ray hits nothing within 100 units, wallFlg keeps its value from the last frame
		// that hit something.
		if (Physics.Raycast (ray, out hit, 100)) {
			if(hit.collider.gameObject.tag == "wall"){
				wallFlg = true;
				// Clicking a wall forwards iconEvent to that wall object, whatever the placement
				// mode.
				if(Input.GetMouseButtonDown(0)){
					hit.collider.gameObject.SendMessage("iconEvent");
				}
			}else{
				wallFlg = false;
			}
		}
		if(targetOn){
			UnitS.renderer.enabled = true;
			// A click places something only when the cursor trigger is clear of walls (setup) and
			// the ray is not on a wall (wallFlg).
			if (setup && Input.GetMouseButtonDown(0)) {
				mousePos = Input.mousePosition;
				instantPos = camera.ScreenToWorldPoint (mousePos);
				instantPos.y = 1;
				// Costs are 10, 30, 50, 100 and 100 points. If Point is short, the click does
				// nothing and the mode stays on. For example, Point 35 with UnitSwitch 2 leaves 5,
				// which is ≤ 29, so targetOn clears and the else branch hides both markers on the
				// next frame.
				switch (UnitSwitch) {
				case 1:
					if(Point >= 10 && !wallFlg){
						Point = Point - 10;
						Instantiate (UnitA, instantPos, Quaternion.identity);
						if(Point <= 9) targetOn = false;	
					}
					break;
				case 2:
					if(Point >= 30 && !wallFlg){
						Point = Point - 30;
						Instantiate (UnitB, instantPos, Quaternion.identity);
						if(Point <= 29) targetOn = false;	
					}
					break;
				case 3:
					if(Point >= 50 && !wallFlg){
						Point = Point - 50;
						Instantiate (UnitC, instantPos, Quaternion.identity);
						if(Point <= 49) targetOn = false;	
					}
					break;
				case 4:
					if(Point >= 100 && !wallFlg){
						Point = Point - 100;
						Instantiate (UnitD, instantPos, Quaternion.identity);
						if(Point <= 99) targetOn = false;	
					}
					break;
				case 5:
					if(Point >= 100 && !wallFlg){
						Point = Point - 100;
						Instantiate (UnitE, instantPos, Quaternion.identity);
						if(Point <= 99) targetOn = false;	
					}
					break;
				// Foods cost 50 points and also take 100 off Score, which can go negative;
				// targetOn clears whatever points remain, so each selection places one food.
				case 6:
					if(Point >= 50 && !wallFlg){
						Point = Point - 50;
						Score = Score - 100;
						targetOn = false;
						Instantiate (FoodA, instantPos, Quaternion.identity);
						if(Point <= 49) targetOn = false;	
					}
					break;
				case 7:
					if(Point >= 50 && !wallFlg){
						Point = Point - 50;
						Score = Score - 100;
						targetOn = false;
						Instantiate (FoodB, instantPos, Quaternion.identity);
						if(Point <= 49) targetOn = false;	
					}
					break;
				case 8:
					if(Point >= 50 && !wallFlg){
						Point = Point - 50;
						Score = Score - 100;
						targetOn = false;
						Instantiate (FoodC, instantPos, Quaternion.identity);
						if(Point <= 49) targetOn = false;	
					}
					break;
				}
			}
		}else{
			// While not placing, both markers are hidden on every frame; Fld is shown again only
			// through wallNullEvent.
			Fld.renderer.enabled = false;
			UnitS.renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Saves when Score ≥ HighScore, so a tie rewrites the same value. After 2 seconds it loads an
	/// ending scene by stage range: 1 to 8 load ED, 9 to 18 load EDB, 19 to 28 load EDC, and above
	/// 28 nothing loads.
	/// </summary>
	IEnumerator gameOverEvent(){
		if(HighScore <= Score){
			switch (stage) {
			case 1:
				PlayerPrefs.SetInt("scoreA1",Score);
				break;
			case 2:
				PlayerPrefs.SetInt("scoreA2",Score);
				break;
			case 3:
				PlayerPrefs.SetInt("scoreA3",Score);
				break;
			case 4:
				PlayerPrefs.SetInt("scoreA4",Score);
				break;
			case 5:
				PlayerPrefs.SetInt("scoreA5",Score);
				break;
			case 11:
				PlayerPrefs.SetInt("scoreB1",Score);
				break;
			case 12:
				PlayerPrefs.SetInt("scoreB2",Score);
				break;
			case 13:
				PlayerPrefs.SetInt("scoreB3",Score);
				break;
			case 14:
				PlayerPrefs.SetInt("scoreB4",Score);
				break;
			case 15:
				PlayerPrefs.SetInt("scoreB5",Score);
				break;
			case 21:
				PlayerPrefs.SetInt("scoreC1",Score);
				break;
			case 22:
				PlayerPrefs.SetInt("scoreC2",Score);
				break;
			case 23:
				PlayerPrefs.SetInt("scoreC3",Score);
				break;
			case 24:
				PlayerPrefs.SetInt("scoreC4",Score);
				break;
			case 25:
				PlayerPrefs.SetInt("scoreC5",Score);
				break;
			}
		}
		yield return new WaitForSeconds(2);
		if(stage <= 8){
			Application.LoadLevel ("ED");
		}else if(stage <= 18){
			Application.LoadLevel ("EDB");
		}else if(stage <= 28){
			Application.LoadLevel ("EDC");
		}
	}
	
	/// <summary>
	/// Like gameOverEvent, but it also raises StageAll. That raise sits inside the high-score
	/// branch, so a clear scoring below HighScore saves nothing and unlocks nothing. It then waits
	/// 4 seconds and loads "menu".
	/// </summary>
	IEnumerator endingEvent(){
		Instantiate (gameClear,transform.position,transform.rotation);
		if(HighScore <= Score){
			switch (stage) {
			case 1:
				PlayerPrefs.SetInt("scoreA1",Score);
				if(stageSet == 0) PlayerPrefs.SetInt("StageAll",1);
				break;
			case 2:
				PlayerPrefs.SetInt("scoreA2",Score);
				if(stageSet == 0) PlayerPrefs.SetInt("StageAll",1);
				break;
			case 3:
				PlayerPrefs.SetInt("scoreA3",Score);
				if(stageSet == 0) PlayerPrefs.SetInt("StageAll",1);
				break;
			case 4:
				PlayerPrefs.SetInt("scoreA4",Score);
				if(stageSet == 0) PlayerPrefs.SetInt("StageAll",1);
				break;
			case 5:
				PlayerPrefs.SetInt("scoreA5",Score);
				if(stageSet == 0) PlayerPrefs.SetInt("StageAll",1);
				break;
			case 11:
				PlayerPrefs.SetInt("scoreB1",Score);
				if(stageSet == 1) PlayerPrefs.SetInt("StageAll",2);
				break;
			case 12:
				PlayerPrefs.SetInt("scoreB2",Score);
				if(stageSet == 1) PlayerPrefs.SetInt("StageAll",2);
				break;
			case 13:
				PlayerPrefs.SetInt("scoreB3",Score);
				if(stageSet == 1) PlayerPrefs.SetInt("StageAll",2);
				break;
			case 14:
				PlayerPrefs.SetInt("scoreB4",Score);
				if(stageSet == 1) PlayerPrefs.SetInt("StageAll",2);
				break;
			case 15:
				PlayerPrefs.SetInt("scoreB5",Score);
				if(stageSet == 1) PlayerPrefs.SetInt("StageAll",2);
				break;
			case 21:
				PlayerPrefs.SetInt("scoreC1",Score);
				break;
			case 22:
				PlayerPrefs.SetInt("scoreC2",Score);
				break;
			case 23:
				PlayerPrefs.SetInt("scoreC3",Score);
				break;
			case 24:
				PlayerPrefs.SetInt("scoreC4",Score);
				break;
			case 25:
				PlayerPrefs.SetInt("scoreC5",Score);
				break;
			}
		}
		yield return new WaitForSeconds(4);
		Application.LoadLevel ("menu");
	}

	/// <summary>
	/// Sent by the cursor's OnTriggerStay while it touches a wall: it hides the range and blocks
	/// placement, unless the mouse ray is itself on a wall.
	/// </summary>
	void wallEvent () {
		if(!wallFlg) {
			Fld.renderer.enabled = false;
			setup = false;
		}
	}
	
	/// <summary>
	/// Sent on trigger exit from a wall: it shows the range again and allows placement, with the
	/// same wallFlg guard.
	/// </summary>
	void wallNullEvent (){
		if(!wallFlg) {
			Fld.renderer.enabled = true;
			setup = true;
		}
	}

	/// <summary>
	/// OnGUI can run several times per frame; GUI.Button returns true only in the pass that handles
	/// the click.
	/// </summary>
	void OnGUI () {
		GUI.Label (new Rect (5, 10, 300, 20), "Score：");
		GUI.Label (new Rect (5, 30, 300, 20), string.Empty + Score);
		GUI.Label (new Rect (5, 60, 300, 20), "Money：");
		GUI.Label (new Rect (5, 80, 300, 20), string.Empty + Point + "＄");
		GUI.Label (new Rect (5, 110, 300, 20), "HighScore：");
		GUI.Label (new Rect (5, 130,  300, 20),string.Empty + HighScore);

		// Everything drawn after this, including the "Exit" text, is fully transparent but still
		// clickable; the labels above keep their colour.
		GUI.color = Color.clear;
		// The left column pairs are BGM on/off (also muting the audio source at once) and sound
		// effects on/off, each playing a feedback sound.
		if (GUI.Button (new Rect (20,422,32,16), string.Empty)) {
			BGMOff = false;
			Instantiate (OnSound,transform.position, transform.rotation);
			audio.mute = false;
		}
		if (GUI.Button (new Rect (53,422,32,16), string.Empty)) {
			BGMOff = true;
			Instantiate (OffSound,transform.position, transform.rotation);
			audio.mute = true;
		}
		if (GUI.Button (new Rect (20,465,32,16), string.Empty)) {
			Se = true;
			Instantiate (OnSound,transform.position, transform.rotation);
		}
		if (GUI.Button (new Rect (53,465,32,16), string.Empty)) {
			Instantiate (OffSound,transform.position, transform.rotation);
			Se = false;
		}
		// Retry reloads the scene matching the stage code; both it and the title button stop
		// working after game over.
		if (GUI.Button (new Rect (20,508,64,16), string.Empty) && !gameOverFlg) {
			switch (stage) {
			case 1:
				Application.LoadLevel("a");
				break;
			case 2:
				Application.LoadLevel("b");
				break;
			case 3:
				Application.LoadLevel("c");
				break;
			case 4:
				Application.LoadLevel("d");
				break;
			case 5:
				Application.LoadLevel("e");
				break;
			case 11:
				Application.LoadLevel("aa");
				break;
			case 12:
				Application.LoadLevel("bb");
				break;
			case 13:
				Application.LoadLevel("cc");
				break;
			case 14:
				Application.LoadLevel("dd");
				break;
			case 15:
				Application.LoadLevel("ee");
				break;
			case 21:
				Application.LoadLevel("aaa");
				break;
			case 22:
				Application.LoadLevel("bbb");
				break;
			case 23:
				Application.LoadLevel("ccc");
				break;
			case 24:
				Application.LoadLevel("ddd");
				break;
			case 25:
				Application.LoadLevel("eee");
				break;
			}
		}
		if (GUI.Button (new Rect (20, 534,64,16), string.Empty) && !gameOverFlg ) {
			Application.LoadLevel("title");
		}
		
		// Right-hand buttons sit at 89.5% of the screen width. Each checks the same cost that
		// Update charges, then sets the cursor texture, the range scale and UnitSwitch. For
		// example, with Point 40 the 50-point button plays OffSound and cancels placement.
		if (GUI.Button(new Rect(Screen.width*0.895f,5,64,64),string.Empty)) {
			if(Point >= 10){
				targetOn=true;
				Instantiate (OnSound,transform.position, transform.rotation);
				UnitS.renderer.material.mainTexture = UnitAT;
				Fld.transform.localScale = new Vector3 (10, 1, 10);
				UnitS.transform.localScale = new Vector3 (0.3f, 1, 0.3f);
				UnitSwitch = 1;
			}else{
				targetOn = false;
				Instantiate (OffSound,transform.position, transform.rotation);
			}
		}
		if (GUI.Button(new Rect(Screen.width*0.895f,80,64,64),string.Empty)) {
			if(Point >= 30){
				targetOn=true;
				Instantiate (OnSound,transform.position, transform.rotation);
				UnitS.renderer.material.mainTexture = UnitBT;
				Fld.transform.localScale = new Vector3 (15, 1, 15);
				UnitS.transform.localScale = new Vector3 (0.3f, 1, 0.3f);
				UnitSwitch = 2;
			}else{
				targetOn = false;
				Instantiate (OffSound,transform.position, transform.rotation);
			}
		}
		if (GUI.Button(new Rect(Screen.width*0.895f,155,64,64),string.Empty)) {
			if(Point >= 50){
				targetOn=true;
				Instantiate (OnSound,transform.position, transform.rotation);
				UnitS.renderer.material.mainTexture = UnitCT;
				Fld.transform.localScale = new Vector3 (20, 1, 20);
				UnitS.transform.localScale = new Vector3 (0.3f, 1, 0.3f);
				UnitSwitch = 3;
			}else{
				targetOn = false;
				Instantiate (OffSound,transform.position, transform.rotation);
			}
		}
		if (GUI.Button(new Rect(Screen.width*0.895f,230,64,64),string.Empty)) {
			if(Point >= 100){
				targetOn=true;
				Instantiate (OnSound,transform.position, transform.rotation);
				UnitS.renderer.material.mainTexture = UnitDT;
				Fld.transform.localScale = new Vector3 (15, 1, 15);
				UnitS.transform.localScale = new Vector3 (0.3f, 1, 0.3f);
				UnitSwitch = 4;
			}else{
				targetOn = false;
				Instantiate (OffSound,transform.position, transform.rotation);
			}
		}
		if (GUI.Button(new Rect(Screen.width*0.895f,305,64,64),string.Empty)) {
			if(Point >= 50){
				targetOn=true;
				Instantiate (OnSound,transform.position, transform.rotation);
				UnitS.renderer.material.mainTexture = FoodAT;
				// Food markers use a smaller range (5) and cursor (0.15) than the units.
				Fld.transform.localScale = new Vector3 (5, 1, 5);
				UnitS.transform.localScale = new Vector3 (0.15f, 1, 0.15f);
				UnitSwitch = 6;
			}else{
				targetOn = false;
				Instantiate (OffSound,transform.position, transform.rotation);
			}
		}
		if (GUI.Button(new Rect(Screen.width*0.895f,380,64,64),string.Empty)) {
			if(Point >= 50){
				targetOn=true;
				Instantiate (OnSound,transform.position, transform.rotation);
				UnitS.renderer.material.mainTexture = FoodBT;
				Fld.transform.localScale = new Vector3 (5, 1, 5);
				UnitS.transform.localScale = new Vector3 (0.15f, 1, 0.15f);
				UnitSwitch = 7;
			}else{
				targetOn = false;
				Instantiate (OffSound,transform.position, transform.rotation);
			}
		}
		if (GUI.Button(new Rect(Screen.width*0.895f,455,64,64),string.Empty)) {
			if(Point >= 50){
				targetOn=true;
				Instantiate (OnSound,transform.position, transform.rotation);
				UnitS.renderer.material.mainTexture = FoodCT;
				Fld.transform.localScale = new Vector3 (5, 1, 5);
				UnitS.transform.localScale = new Vector3 (0.15f, 1, 0.15f);
				UnitSwitch = 8;
			}else{
				targetOn = false;
				Instantiate (OffSound,transform.position, transform.rotation);
			}
		}
		// Cancels placement and hides both markers; OffSound plays only if placement was active.
		if (GUI.Button(new Rect(Screen.width*0.895f,530,64,64),"Exit")) {
			Fld.renderer.enabled = false;
			UnitS.renderer.enabled = false;
			if(targetOn) Instantiate (OffSound,transform.position, transform.rotation);
			targetOn = false;
		}
	}

	void Main () {
	
	}
	
}
