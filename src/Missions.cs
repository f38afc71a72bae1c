/*
 * Runs one mission scene. Start reads the mission argument from MadLevel to set the countdown, a
 * spawn point and which soldiers show, and Update then drives the rest each frame. The public
 * methods UpdatePower, UpdateTarget, UpdateScr and Updatelvld change power, targets, the score and
 * levelDecsion. Update reads those fields to play a camera cut at each target step, pick a win or
 * lose screen once, and show warnings. Most timed effects are coroutines that wait and then toggle
 * a canvas by index. The end screens set Time.timeScale to 0, which also stops the timer and every
 * scaled wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using MadLevelManager;

public class Missions : MonoBehaviour
{

	/// <summary>
	/// Set to 1 by deathslowmotion two seconds after that coroutine starts.
	/// </summary>
	[HideInInspector]
	public int ntarget;
	public GameObject ragdoll;
	GameObject body;
	GameObject body1;
	GameObject body2;
	GameObject body3;
	GameObject body4;
	GameObject body5;
	GameObject body6;
	GameObject body7;
	/// <summary>
	/// Copy of power taken in Start, before any damage.
	/// </summary>
	public int totalpower;
	/// <summary>
	/// One object per power band, index 0 for full power and 9 for power at 1 or below. Start hides
	/// all ten and UpdatePower shows the one for the current band.
	/// </summary>
	public GameObject[] setpower;
	/// <summary>
	/// Indexes in use: 0 ShowWinScreen, 1 ShowLoseScreen, 2 Cong1Seconds, 3 enabled at Start, 4
	/// Cong2Seconds and Escape, 5 mission M1, 6 score popup, 7 forest, 8 time warning, 9 power
	/// warnings.
	/// </summary>
	public Canvas[] Canvases;
	public GameObject[] enemy;
	public GameObject[] enemy2;
	public GameObject[] enemy3;
	public int speed;
	public GameObject[] arowLoc;
	public GameObject german;
	/// <summary>
	/// Tells Update which of joystick or joystickr the current target count may start.
	/// </summary>
	public bool isBusy;
	public Text scoretext;
	public Text timetext;
	public GameObject[] targettext;
	public float dist;
	/// <summary>
	/// Set per mission in Start. If the argument matches no mission it stays 0, so Update chooses
	/// levelDecsion 0 (lose) on the first frame while targets is still 24.
	/// </summary>
	float timeRemaining;
	public float totalTime;
	private float timeConsumed;
	/// <summary>
	/// Counts down from 24 through UpdateTarget. Odd and even values choose the camera cut in
	/// Update.
	/// </summary>
	public int targets;
	public int totaltargets;
	public int scorePoints;
	public int prevScore;
	public int levelScore;
	public int l;
	/// <summary>
	/// -1 means undecided, 0 lose, 1 win, and 3 or 4 pick the other completion screens.
	/// </summary>
	public int levelDecsion;
	private bool completed = false;
	private bool levelDecided = false;
	public Transform rhino;
	int timeWarnings;
	int ragdollsDropped;
	int lvl3;
	int firstWarnings;
	int lvl5;
	int lvl6;
	int lvl7;
	int lvl8;
	int lvl9;
	int lvl10;
	int lvl11;
	int lvl12;
	int hintsShown;
	int secondWarnings;
	int lvl15;
	int lvl16;
	int lvl17;
	int lvl18;
	int lvl19;
	int lvl20;
	public float currentslowmo;
	public float slowtimeallowed;
	public int party;
	[HideInInspector]
	public citizenhealth enim;
	[HideInInspector]
	public CharacterDamage citi;
	public GameObject joysticks;
	public GameObject[] soliders;
	public Camera cam2;
	public Camera cam;
	public GameObject body22;
	public int value = 1;
	public GameObject blodParticles;
	/// <summary>
	/// Starts at 101, so the first bar change needs at least 11 damage to reach the 90 band.
	/// </summary>
	public int power = 101; 
	public float timebomb = 10;
	public GameObject[] walls;
		// Use this for initialization
	void Start ()
	{
		cam2.enabled = false;
		value = 1;
		// GetInt returns 0 when the key has never been saved, so a first run starts the score at
		// zero.
		prevScore = PlayerPrefs.GetInt ("TotalScore");
		scorePoints = prevScore;
		totalTime = timeRemaining;
		totalpower = power;
		totaltargets = targets;
		// -1 matches none of the decision branches in Update, so no screen starts until something
		// changes it.
		levelDecsion = -1;
		SetTimerText ();
		Setscore ();
		settargets ();
		// The fixed loop bounds need soliders, enemy, setpower and Canvases to hold at least ten
		// entries, targettext three, and enemy2 and enemy3 six. l is a public field, so it holds
		// 10 after this loop.
		for (l=0; l<10; l++) {
			soliders [l].SetActive (false);
		
		}

		for (int i = 0; i < 3; i++) {
			targettext [i].SetActive (true);
		}
		for (int j = 0; j < 10; j++) {
			enemy [j].SetActive (true);
		}
		for (int m = 0; m < 6; m++) {
			enemy2 [m].SetActive (true);
		}
		for (int n = 0; n < 6; n++) {
			enemy3 [n].SetActive (false);
		}
	
		
		for (int k = 0; k < 10; k++) {
			setpower [k].SetActive (false);
		}
		for (int m = 0; m < 10; m++) {
			Canvases [m].enabled = false;
		}
		// Every canvas is hidden first, so only canvas 3 is visible when a mission begins.
		Canvases [3].enabled = true;




		// Assigned after totaltargets was copied, so totaltargets keeps the inspector value rather
		// than 24.
		targets = 24;
		// Each argument is tested on its own and at most one can match. M1 keeps the rhino where
		// it is, M9 adds no soldiers, and M11 sets only the time and enemies.
		if (MadLevel.arguments == "M1") {

			timeRemaining = 60;
			Canvases [5].enabled = true;
			print ("1");
		}
		if (MadLevel.arguments == "M2") {

			timeRemaining = 100;
			rhino.transform.position = arowLoc [0].transform.position;
			print ("2");
		}
		if (MadLevel.arguments == "M3") {
			timeRemaining = 100;
			rhino.transform.position = arowLoc [1].transform.position;
			
			
			soliders [2].SetActive (true);
			soliders [5].SetActive (true);	
			print ("3");

		}
		if (MadLevel.arguments == "M4") {

			timeRemaining = 100;
			rhino.transform.position = arowLoc [2].transform.position;
			soliders [2].SetActive (true);		
			soliders [5].SetActive (true);
			soliders [3].SetActive (true);	
			print ("4");
		}
		if (MadLevel.arguments == "M5") {

			timeRemaining = 200;
			rhino.transform.position = arowLoc [3].transform.position;
			
			soliders [1].SetActive (true);		
			soliders [6].SetActive (true);
			soliders [9].SetActive (true);	
			print ("5");
		}
		if (MadLevel.arguments == "M6") {
			rhino.transform.position = arowLoc [4].transform.position;
			timeRemaining = 200;		
			soliders [1].SetActive (true);		
			soliders [6].SetActive (true);
			soliders [7].SetActive (true);	
			soliders [8].SetActive (true);	
			print ("6");
		}
		if (MadLevel.arguments == "M7") {
			timeRemaining = 200;
			rhino.transform.position = arowLoc [5].transform.position;
			soliders [7].SetActive (true);		
			soliders [8].SetActive (true);
			soliders [3].SetActive (true);	
			soliders [4].SetActive (true);	
			print ("7");
		}
		if (MadLevel.arguments == "M8") {
			timeRemaining = 200;
			rhino.transform.position = arowLoc [6].transform.position;
			soliders [6].SetActive (true);
			soliders [8].SetActive (true);
			soliders [9].SetActive (true);		
			soliders [2].SetActive (true);
			soliders [3].SetActive (true);	
			print ("8");
		}
		if (MadLevel.arguments == "M9") {
			timeRemaining = 200;
			rhino.transform.position = arowLoc [7].transform.position;

			print ("9");
		}
		if (MadLevel.arguments == "M10") {
			soliders [1].SetActive (true);		
			soliders [6].SetActive (true);
			soliders [7].SetActive (true);	
			soliders [8].SetActive (true);	
			soliders [9].SetActive (true);		
			soliders [2].SetActive (true);
			soliders [3].SetActive (true);	
			soliders [4].SetActive (true);	
			soliders [5].SetActive (true);		
			timeRemaining = 200;
			rhino.transform.position = arowLoc [8].transform.position;
			print ("10");
		}
		if (MadLevel.arguments == "M11") {
			timeRemaining = 300; 
			enemy [1].SetActive (true);
			enemy [2].SetActive (true);
			enemy [3].SetActive (true);
			enemy [4].SetActive (true);
			enemy [5].SetActive (true);
			enemy [6].SetActive (true);
			enemy [7].SetActive (true);
			enemy [8].SetActive (true);
			enemy [9].SetActive (true);
			enemy [10].SetActive (true);
		}

	}

	void OnTriggerEnter(Collider other)
	{
		// Only colliders on layer 10 trigger the swap. The touched object, walls 0 to 3 and enemy
		// 0 to 9 are hidden, and enemy3 0 to 5 are shown in their place.
		if (other.gameObject.layer == 10) {
			other.gameObject.SetActive (false);
			walls[0].SetActive (false);
			walls[1].SetActive (false);
			walls[2].SetActive (false);
			walls[3].SetActive (false);
			enemy [0].SetActive (false);
			enemy [1].SetActive (false);
			enemy [2].SetActive (false);
			enemy [3].SetActive (false);
			enemy [4].SetActive (false);
			enemy [5].SetActive (false);
			enemy [6].SetActive (false);
			enemy [7].SetActive (false);
			enemy [8].SetActive (false);
			enemy [9].SetActive (false);
			enemy3 [1].SetActive (true);
			enemy3 [0].SetActive (true);
			enemy3 [2].SetActive (true);
			enemy3 [3].SetActive (true);
			enemy3 [4].SetActive (true);
			enemy3 [5].SetActive (true);
			print ("object name :"+ other);
					
				
			
			}
		
		}
		



	public void settargets ()
	{
		
		
	}
	
	public void Setscore ()
	{
		scoretext.text = prevScore.ToString ();
	}
	
	public void SetTimerText ()
	{
		// "f0" rounds to whole seconds, so 59.6 remaining shows as "60".
		timetext.text = timeRemaining.ToString ("f0");

	}

	void MarkLevelCompleted ()
	{
		// Writes scorePoints: the saved total from Start plus what UpdateScr added this run.
		MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName,true);
		
		PlayerPrefs.SetInt ("TotalScore", scorePoints);
		completed = true;
	}

	IEnumerator joystick ()
	{

		// Runs on odd target counts. It sets isBusy at once, so the odd count's check does not
		// start it again, and the flag then matches the next even count. The check for that count
		// needs isBusy set and starts joystickr.
		cam.enabled = false;
		cam2.enabled = true;
		isBusy = true;
		joysticks.SetActive (false);

		// The clip is started first and then slowed to 0.9, which stretches its playing time while
		// the four-second wait runs.
		german.GetComponent<Animation> ().Play ("Jump Low");
		german.GetComponent<Animation> () ["Jump Low"].speed = 0.9F;
		yield return new WaitForSeconds (4);
		cam.enabled = true;
		cam2.enabled = false;
		joysticks.SetActive (true);
		isBusy = true;
	}
	/// <summary>
	/// Destroy reads the field after the wait, so it acts on whatever Update last found under that
	/// clone name, possibly null by then. WaitFor1 to WaitFor7 follow the same pattern for body1 to
	/// body7.
	/// </summary>
	IEnumerator WaitFor ()
	{
		yield return new WaitForSeconds (3);
		Destroy (body);
	}
	IEnumerator WaitFor1 ()
	{
		yield return new WaitForSeconds (3);
		Destroy (body1);
	}
	IEnumerator WaitFor2 ()
	{
		yield return new WaitForSeconds (3);
		Destroy (body2);
	}
	IEnumerator WaitFor3 ()
	{
		yield return new WaitForSeconds (3);
		Destroy (body3);
	}
	IEnumerator WaitFor4 ()
	{
		yield return new WaitForSeconds (3);
		Destroy (body4);
	}

	IEnumerator WaitFor5 ()
	{
		yield return new WaitForSeconds (3);
		Destroy (body5);
	}
	IEnumerator WaitFor6 ()
	{
		yield return new WaitForSeconds (3);
		Destroy (body6);
	}
	IEnumerator WaitFor7 ()
	{
		yield return new WaitForSeconds (3);
		Destroy (body7);
	}
	IEnumerator joystickr ()
	{
		// Mirror of joystick for even counts. It clears isBusy at once, so the next odd count can
		// start joystick again.
		isBusy = false;


		cam.enabled = false;
		cam2.enabled = true;
		joysticks.SetActive (false);
		
		german.GetComponent<Animation> ().Play ("Jump Low");
		
		german.GetComponent<Animation> () ["Jump Low"].speed = 0.9F;
		
		yield return new WaitForSeconds (4);
		joysticks.SetActive (true);
		cam2.enabled = false;
		cam.enabled = true;
		isBusy = false;
		
		
	}
	/// <summary>
	/// Raises value by one three seconds after it starts. Start resets value to 1.
	/// </summary>
	IEnumerator Destry ()
	{
		yield return new WaitForSeconds (3);
		value = value + 1;
	}
	IEnumerator deathslowmotion ()
	{
		yield return new WaitForSeconds (2);
		ntarget = 1;
	}
	
	/// <summary>
	/// The one-second delay lets the last frame play. Setting timeScale to 0 then freezes the
	/// scaled timer and the timebomb.
	/// </summary>
	IEnumerator ShowWinScreen ()
	{
		yield return new WaitForSeconds (1);
		Canvases [0].enabled = true;
		Time.timeScale = 0;
	}
	
	IEnumerator Cong1Seconds ()
	{
		yield return new WaitForSeconds (4);
		
		Canvases [2].enabled = true;
		Time.timeScale = 0;
	}
	
	IEnumerator Cong2Seconds ()
	{
		yield return new WaitForSeconds (4);
		
		Canvases [4].enabled = true;
		Time.timeScale = 0;
	}
	/// <summary>
	/// Canvas 8 stays up for 2.5 seconds. Because timeWarnings then returns to zero, Update starts
	/// the warning again while timeRemaining stays under 3.
	/// </summary>
	IEnumerator ShowTimeWarning ()
	{
		Canvases [8].enabled = true;
		yield return new WaitForSeconds (2.5f);
		
		timeWarnings = timeWarnings - 1;
		Canvases [8].enabled = false;

		
	}

	IEnumerator health ()
	{
		// Raises firstWarnings, and secondWarnings only once power is below 20, so each warning
		// band shows canvas 9 once.
		yield return new WaitForSeconds (2.5f);

		Canvases [9].enabled = false;
		firstWarnings = firstWarnings + 1;
		if (power < 20) {
			secondWarnings = secondWarnings + 1;
		}
		
	}

	
	/// <summary>
	/// Started by each UpdateScr call, so hits less than 2.5 seconds apart overlap, and the first
	/// one to finish hides canvas 6.
	/// </summary>
	IEnumerator score ()
	{
		Canvases [6].enabled = true;
		yield return new WaitForSeconds (2.5f);
		Canvases [6].enabled = false;
		
		
	}

	
	/// <summary>
	/// Canvas 7 is hidden again before hintsShown rises, so the hint can only start again during
	/// that 2.5-second window.
	/// </summary>
	IEnumerator forest ()
	{
		Canvases [7].enabled = true;
		yield return new WaitForSeconds (2.5f);
		
		Canvases [7].enabled = false;
		hintsShown = hintsShown + 1;

	}
	
	/// <summary>
	/// Waits three seconds, longer than ShowWinScreen, which leaves time for the death ragdoll
	/// spawned in Update.
	/// </summary>
	IEnumerator ShowLoseScreen ()
	{
		yield return new WaitForSeconds (3);
		Canvases [1].enabled = true;
		Time.timeScale = 0;

	}
	/// <summary>
	/// Adds to the current value rather than setting it. From the initial -1, passing 2 gives 1
	/// (win), 4 gives 3 and 5 gives 4.
	/// </summary>
	public void Updatelvld (int ld)
	{
		levelDecsion = levelDecsion + ld;
	}
	/// <summary>
	/// Power drops by pow, and the band the result falls in chooses which setpower object is shown.
	/// For example, 101 minus 15 is 86, which is in the 90 to 81 band, so setpower[1] shows. Each
	/// band hides the objects below its own index, so power must only fall for the bar to stay
	/// consistent.
	/// </summary>
	public void UpdatePower (int pow)
	{
		power = power - pow;


		// Values from 91 to 101 match no band, so small early hits leave setpower unchanged.
		if (power <= 90 && power > 80) {
				
			setpower [0].SetActive (false);
				
			setpower [1].SetActive (true);
				

		}
		if (power <= 80 && power > 70) {
				
			setpower [0].SetActive (false);
				
			setpower [1].SetActive (false);
				
			setpower [2].SetActive (true);


		}
		if (power <= 70 && power > 60) {
				
			setpower [0].SetActive (false);

			for (int k = 1; k < 3; k++) {
				setpower [k].SetActive (false);
			}

			setpower [3].SetActive (true);


		}
		if (power <= 60 && power > 50) {
				
			for (int k = 1; k < 4; k++) {
				setpower [k].SetActive (false);
			}
				
			setpower [4].SetActive (true);
				
			setpower [0].SetActive (false);

		}
		if (power <= 50 && power > 40) {
				

			for (int k = 1; k < 5; k++) {
				setpower [k].SetActive (false);
			}
				
			setpower [5].SetActive (true);
				
			setpower [0].SetActive (false);

		}
		// This band updates the bar only while firstWarnings is 0. After health raises it, later
		// hits that land between 40 and 31 leave the bar as it was.
		if (power <= 40 && power > 30 && firstWarnings == 0 ) {
			Canvases [9].enabled = true;
			StartCoroutine (health ());
			for (int k = 1; k < 6; k++) {
				setpower [k].SetActive (false);
			}
				
			setpower [6].SetActive (true);
				
			setpower [0].SetActive (false);

		}
		if (power <= 30 && power >= 20 ) {
				

			for (int k = 1; k < 7; k++) {
				setpower [k].SetActive (false);
			}
				
			setpower [7].SetActive (true);
				
			setpower [0].SetActive (false);

		}
		// Like the 40 band, this runs only until health raises secondWarnings. It needs power
		// above 1, because 1 and below belong to the final band.
		if (power < 20 && power > 1 && secondWarnings == 0 ) {
			Canvases [9].enabled = true;
			StartCoroutine (health ());
			for (int k = 1; k < 8; k++) {
				setpower [k].SetActive (false);
			}
				
			setpower [8].SetActive (true);
				
			setpower [0].SetActive (false);

		}
		// Sets levelDecsion to 0 (lose) here, and Update sets it again every frame while power
		// stays this low.
		if (power <= 1) {
			levelDecsion = 0;
			for (int k = 1; k < 9; k++) {
				setpower [k].SetActive (false);
			}
				
			setpower [9].SetActive (true);

			
			setpower [0].SetActive (false);
		}


	}

	public void UpdateCitizen (int cit)
	{

		
	}


	
	
	/// <summary>
	/// A negative amount would raise targets. An amount of 2 can skip a parity step, for example 24
	/// to 22 with isBusy false, so neither cut starts.
	/// </summary>
	public void UpdateTarget (int amount)
	{
		targets = targets - amount;
	}
	
	/// <summary>
	/// prevScore and scorePoints move together, so the value MarkLevelCompleted saves includes
	/// every point added this run.
	/// </summary>
	public void UpdateScr (int scr)
	{
		prevScore = prevScore + scr;
		scorePoints = prevScore;
		StartCoroutine(score());

	}
	// Update is called once per frame
	void Update ()
	{
		// Refreshes the score text every frame, since UpdateScr changes only the fields.
		Setscore ();



		settargets ();
		// Find searches the scene every frame. While a clone exists, a new three-second WaitFor
		// starts on each frame until one of them destroys it.
		body = GameObject.Find ("ragdoll(Clone)");
		if (body) {	
			StartCoroutine (WaitFor ());
		}
		body1 = GameObject.Find ("ragdoll1(Clone)");
		if (body1) {	
			StartCoroutine (WaitFor1 ());
		}
		body2 = GameObject.Find ("ragdoll2(Clone)");
		if (body2) {	
			StartCoroutine (WaitFor2 ());
		}
		body3 = GameObject.Find ("ragdoll3(Clone)");
		if (body3) {	
			StartCoroutine (WaitFor3 ());
		}
		body4 = GameObject.Find ("ragdoll4(Clone)");
		if (body4) {	
			StartCoroutine (WaitFor4 ());
		}

		body5 = GameObject.Find ("ragdoll5(Clone)");
		
		if (body5) {	
			StartCoroutine (WaitFor5 ());
		}
		body6 = GameObject.Find ("ragdoll6(Clone)");
		if (body6) {	
			StartCoroutine (WaitFor6 ());
		}
		body7 = GameObject.Find ("ragdoll7(Clone)");
		
		if (body7) {	
			StartCoroutine (WaitFor7 ());
		}

		// Shows canvas 4, the same canvas Cong2Seconds uses, and freezes scaled time, which halts
		// the countdown.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Canvases [4].enabled = true;
			Time.timeScale = 0f;
		}
		
		

		// Power of 1 or below forces a loss each frame, even after a win was chosen earlier.
		if (power <= 1) {
			levelDecsion = 0;
			// ragdollsDropped makes sure the death ragdoll is spawned only once, even though power
			// stays at 1 or below on later frames.
			if (ragdollsDropped == 0) {
			
				
				
				
					// The ragdoll is placed at the main camera's position and rotation, and cam2
					// is enabled alongside it.
					Instantiate (ragdoll, cam.transform.position, cam.transform.rotation);
					cam2.enabled = true;
				body22.SetActive (false);
					ragdollsDropped = ragdollsDropped + 1;
				
				
				
			}	
			
			
		}
		// levelDecided makes sure the first decision starts its screen and saves only once.
		if (levelDecsion == 1 && !levelDecided) {
			levelDecided = true;
			StartCoroutine (ShowWinScreen ());
			MarkLevelCompleted ();

		}
		if (levelDecsion == 3 && !levelDecided) {
			levelDecided = true;
			StartCoroutine (Cong1Seconds ());			
			MarkLevelCompleted ();

			
		}
		if (levelDecsion == 4 && !levelDecided) {
			levelDecided = true;
			StartCoroutine (Cong2Seconds ());
			MarkLevelCompleted ();
			
			
			
		}
		
		if (levelDecsion == 0 && !levelDecided) {
					levelDecided = true;
					StartCoroutine (ShowLoseScreen ());	
				
				
				
			
		}
		

		
		// Time.deltaTime can carry timeRemaining slightly below zero on the last frame. After
		// that, the check stops any further decrease.
		if (timeRemaining > 0) {
			timeRemaining -= Time.deltaTime;
			SetTimerText ();
		}
		if (timebomb > 0) {
			timebomb-= Time.deltaTime; 
				}
		
		// Recomputed each frame from the figure Start stored and the current countdown.
		timeConsumed = totalTime - timeRemaining;
		// timeWarnings is raised here and lowered by ShowTimeWarning, so one warning runs at a
		// time.
		if (timeRemaining<3f && timeWarnings == 0) {
			timeWarnings = timeWarnings + 1;
			StartCoroutine (ShowTimeWarning ());
				
			
		}
	// These assignments come after the decision checks in this frame, so the chosen screen starts
	// on the next frame. Starting from 24, at least three targets must be removed before time runs
	// out to win.
	if (timeRemaining <= 0 && targets<=21) {
			levelDecsion = 1;
		}else if (timeRemaining <= 0 && targets >21 ){
			levelDecsion = 0;
		}
		// hintsShown is raised by forest after 2.5 seconds, so this hint shows once when the
		// count reaches 21.
		if (targets == 21  && hintsShown == 0) {
			StartCoroutine (forest());
			
			}
		// Runs on the same frame the timer set levelDecsion to 1, before levelDecided is set.
		// Switching to 3 makes the next frame start Cong1Seconds instead of ShowWinScreen, and
		// that branch calls MarkLevelCompleted again.
		if (MadLevel.arguments == "M10" && timeRemaining <= 0 && levelDecsion == 1 && !levelDecided) {
			levelDecsion = 3;
			MarkLevelCompleted ();
		}
		// Starting at 23, each odd count pairs with !isBusy and each even count with isBusy, so
		// one step down at a time alternates the two cuts. The first three steps also hide the
		// matching targettext entries.
		if (targets == 23 && !isBusy) {
			StartCoroutine (joystick ());
			targettext [0].SetActive (false);
		}
		
		if (targets == 22 && isBusy) {
			StartCoroutine (joystickr ());
			targettext [0].SetActive (false);
			targettext [1].SetActive (false);
		}
		// At 21 the forest hint also starts from the check above, so both run together.
		if (targets == 21 && !isBusy) {
			StartCoroutine (joystick ());
			
			targettext [0].SetActive (false);
			targettext [1].SetActive (false);
			targettext [2].SetActive (false);
		}
		if (targets == 20 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 19 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 18 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 17 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 16 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 15 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 14 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 13 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 12 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 11 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 10 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 9 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 8 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 7 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 6 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 5 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 4 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 3 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 2 && isBusy) {
			StartCoroutine (joystickr ());			
		}
		
		if (targets == 1 && !isBusy) {
			StartCoroutine (joystick ());
			
			
		}
		if (targets == 0 && isBusy) {
			StartCoroutine (joystickr ());			
		}
// timebomb counts down from 10 seconds, and in its last second this hides canvas 8.
if (timebomb <= 1 && timebomb > 0) {
			Canvases [8].enabled = false;
				}
	}
}
