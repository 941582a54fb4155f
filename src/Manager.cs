/*
 * Runs a rhythm minigame loop in which a speaker screen shows a tip and a pulsing radio, then one
 * of eight minigame prefabs (or a roulette bonus) is spawned for ten seconds and torn down.
 * GameSetup resets the run and calls Speakerscreen, which picks the next game and starts three
 * coroutines: the intro-to-song audio switch, the beat-timed radio pulses, and Launchgame, which
 * calls SpawnLevel after an eight-beat intro and EndLevel ten seconds later. EndLevel reads
 * succeeded and either loops back, shows the continue screen or ends the run. Practice mode keeps
 * a chooser object in world and the chosen game in tempworld, while gameisoff gates title-screen
 * input in Update.
 */
using UnityEngine;
using System.Collections;

public class Manager: MonoBehaviour {
	public bool testmode;
	/// <summary>
	/// Cleared by Speakerscreen and read by EndLevel to decide whether the round was won; public,
	/// and not set to true anywhere in this class.
	/// </summary>
	public bool succeeded;
	/// <summary>
	/// Counts finished rounds, won or lost; it drives the game order, the difficulty steps at 10
	/// and 20 and the saved high score.
	/// </summary>
	private int score = 0;
	private int continues;
	/// <summary>
	/// 0, 1 or 2, matching 96, 144 and 192 beats per minute; it selects the music array, the intro
	/// wait, the level prefab range and the radio bounce speed.
	/// </summary>
	public int difficulty = 0;
	private bool menuscreen;
	public GameObject maincam;
	public GameObject Counter;
	public GameObject Radio;
	public GameObject WizardWall;
	public GameObject Tipback;
	public GameObject Tipper;
	public GameObject Credits;
	public GameObject PressSpace;
	public GameObject CreditBackground;
	public GameObject Score;
	public Texture Radio1;
	public Texture Radio2;
	public Texture SadRadio;
	public GameObject RudeyBeards;
	public GameObject RudeBearRed;
	public GameObject RudeyIsland;
	public GameObject SpaceInvaders;
	public GameObject HelicopterGame;
	public GameObject ZeroWing;
	public GameObject Roulette;
	public GameObject RRRRRR;
	public GameObject Mario;
	public GameObject practiser;
	/// <summary>
	/// In normal play these are indexed by 3*difficulty plus 0 to 2, so ABL, SIL and ZWL are read
	/// up to index 8; RRL is read up to index 4. Practice indexes them by level directly.
	/// </summary>
	public GameObject[] ABL;
	public GameObject[] SIL;
	public GameObject[] ZWL;
	public GameObject[] RRL;
	public GameObject MarioD1;
	public GameObject MarioD2;
	/// <summary>
	/// Index 0 is the intro clip for the speaker screen and index chosengame+1 is the song for that
	/// game, so each array is read up to index 8.
	/// </summary>
	public AudioClip[] Music96;
	public AudioClip[] Music144;
	public AudioClip[] Music192;
	public AudioClip RouletteMusic;
	public AudioClip ABpractise96;
	public AudioClip ABpractise144;
	public AudioClip ABpractise192;
	public GameObject icesound;
	public GameObject woodsound;
	public GameObject stonesound;
	public GameObject explosion;
	public GameObject plop;
	/// <summary>
	/// Remaining continues; labels print credits+1, so the starting value 2 reads as 3 Credits, and
	/// a loss that drops it below zero ends the run.
	/// </summary>
	public int credits;
	/// <summary>
	/// -1 means the roulette bonus, 0 to 7 a minigame; set by Speakerscreen and read by SpawnLevel.
	/// </summary>
	private int chosengame;
	/// <summary>
	/// Time.time when the speaker screen began, used as the phase origin of the radio bounce in
	/// FixedUpdate.
	/// </summary>
	private float speakertimer;
	/// <summary>
	/// Beat counter for RadioSequence, set back to 0 after the fifteenth beat.
	/// </summary>
	private int radioplay;
	private GameObject world;
	/// <summary>
	/// True on the title and game-over screens; only then does Update react to Space or a click on
	/// the credit panel.
	/// </summary>
	bool gameisoff;
	/// <summary>
	/// When true, FixedUpdate stops bouncing the radio; Speakerscreen clears it, while the
	/// continue, game-over and sound paths set it.
	/// </summary>
	public bool walloff;
	private GameObject tempworld;
	private const float pi = Mathf.PI;
	/// <summary>
	/// Used only in test mode: waits for the end of the first frame, hides the menu UI and starts
	/// the countdown with no game spawned.
	/// </summary>
	private IEnumerator turnoffstufffirst() {
		yield return new WaitForEndOfFrame();
		Radio.renderer.enabled = false;
		WizardWall.renderer.enabled = false;
		Tipback.guiTexture.enabled = false;
		Tipper.guiText.enabled = false;	
		CreditBackground.guiTexture.enabled = false;
		Credits.guiText.enabled = false;
		Counter.guiText.enabled = true;
		CreditBackground.guiTexture.enabled = false;
		Counter.GetComponent<Countdown>().CountDown();
		gameisoff = false;
	}
	/// <summary>
	/// Starts on the title with the credit panel reading Practice; outside test mode the camera is
	/// placed at the menu position.
	/// </summary>
	void Start () {
		gameisoff = true;
		CreditBackground.guiTexture.enabled = true;
		Credits.guiText.enabled = true;
		Credits.GetComponent<GUIText>().text = "Practice";
		if(testmode) {
			StartCoroutine(turnoffstufffirst());
		}
		else {
			maincam.transform.position = new Vector3(0, 2.675437f, -15.45679f);}
	}
	/// <summary>
	/// Resets a run; credits of 2 is shown as 3 Credits because the label prints credits+1, and a
	/// count other than one gets the plural s.
	/// </summary>
	void GameSetup() {
		gameisoff = false;
		difficulty = 0;
		menuscreen=false;
		radioplay=0;
		score=0;
		credits = 2;
		Credits.GetComponent<GUIText>().text = (credits+1) + " Credit";
		if(credits+1!=1)
			Credits.GetComponent<GUIText>().text+="s";
		Speakerscreen();
	}
	/// <summary>
	/// Starts every round, both from GameSetup and after a won round in EndLevel.
	/// </summary>
	public void Speakerscreen(){
		succeeded = false;
		walloff = false;
		Counter.guiText.enabled = false;
		Radio.renderer.enabled = true;
		WizardWall.renderer.enabled = true;
		Tipback.guiTexture.enabled = true;
		Tipper.guiText.enabled = true;	
		CreditBackground.guiTexture.enabled = true;
		Credits.guiText.enabled = true;
		PressSpace.guiText.enabled = false;
		Score.guiText.enabled = false;
		// Every tenth round is the roulette bonus, since scores 9, 19 and 29 give (score+1)%10==0.
		// Otherwise a player with a saved high score, or anyone past round 8, gets a random game
		// from 0 to 7, because Random.Range excludes its integer maximum.
		if((score+1)%10==0)
			chosengame = -1;
		else if(PlayerPrefs.GetInt("Score", 0)!=0 || score>7) {
			chosengame = Random.Range(0,8);
		}
		else {
			// Without a saved score, rounds 0 to 7 follow a fixed order: games 0, 6, 7, 3, 1, 2,
			// 5, 4.
			if(score==0)
				chosengame = 0;
			if(score==1)
				chosengame = 6;
			if(score==2)
				chosengame = 7;
			if(score==3)
				chosengame = 3;
			if(score==4)
				chosengame = 1;
			if(score==5)
				chosengame = 2;
			if(score==6)
				chosengame = 5;
			if(score==7)
				chosengame = 4;
		}
		// Difficulty steps up only on reaching exactly score 10 or 20; increase is passed to the
		// tooltip sequence along with the new level.
		bool increase = false;
		if(score==10) {
			increase = true;
			difficulty = 1;
		}
		else if(score==20) {
			increase = true;
			difficulty = 2;
		}
		StartCoroutine(Tipper.GetComponent<Tooltipper>().TextSequence(score, chosengame, difficulty, increase));
		maincam.transform.position = new Vector3(0, 2.675437f, -15.45679f);
		menuscreen = true;
		AudioClip[] MusicArray;
		if(difficulty==0)
			MusicArray = Music96;
		else if(difficulty==1)
			MusicArray = Music144;
		else
			MusicArray = Music192;
		// Roulette and games 1 to 7 start on the intro clip and switch to their song after the
		// intro wait, while game 0 plays its song at index 1 from the start.
		if(chosengame == -1) {
			GetComponent<AudioSource>().clip = MusicArray[0];
			StartCoroutine(waittenandstartsong(RouletteMusic));
		}
		else if(chosengame==0)
			GetComponent<AudioSource>().clip=MusicArray[chosengame+1];
		else {
			GetComponent<AudioSource>().clip=MusicArray[0];	
			StartCoroutine(waittenandstartsong(MusicArray[chosengame+1]));
		}
		GetComponent<AudioSource>().Play ();
		// These run alongside the audio; Launchgame waits the same intro length as
		// waittenandstartsong, so the spawn lines up with the song change.
		StartCoroutine(RadioSequence());
		StartCoroutine(Launchgame());
		speakertimer = Time.time;
	}
	/// <summary>
	/// Waits the eight-beat intro (5 s at 96 bpm is 8 × 0.625 s, and likewise 3.33 s at 144 and 2.5
	/// s at 192), then swaps the clip and restarts playback.
	/// </summary>
	IEnumerator waittenandstartsong(AudioClip song) {
		float waittime = 5f;
		if(difficulty==1)
			waittime = 3.3333333f;
		else if(difficulty==2)
			waittime = 2.5f;
		yield return new WaitForSeconds(waittime);
		GetComponent<AudioSource>().clip = song;
		GetComponent<AudioSource>().Play ();
	}
	/// <summary>
	/// Drives one round: the eight-beat intro, the spawn, then a fixed ten seconds of play at every
	/// difficulty before EndLevel.
	/// </summary>
	IEnumerator Launchgame () {
		float waittime;
		if(difficulty == 0)
			waittime = 5f;
		else if(difficulty==1)
			waittime = 3.3333333f;
		else
			waittime = 2.5f;
		yield return new WaitForSeconds (waittime);
		SpawnLevel();
		yield return new WaitForSeconds (10);
		EndLevel();
	}
	/// <summary>
	/// Pulses the radio once per beat by restarting itself; at 96 bpm the wait is 1/(96/60) = 0.625
	/// s. Beats 1 to 15 run, the eighth skips the pulse, and after the fifteenth radioplay resets
	/// so the next speaker screen counts from 1 again.
	/// </summary>
	IEnumerator RadioSequence () {
		radioplay++;
		if(radioplay!=8)
			StartCoroutine(Radioplay ());
		float beatsperminute = 0;
		if(difficulty==0)
			beatsperminute = 96;
		else if(difficulty==1)
			beatsperminute = 144;
		else
			beatsperminute = 192;
		yield return new WaitForSeconds (1/(beatsperminute/60));
		if(radioplay==15)
			radioplay = 0;
		else
			StartCoroutine(RadioSequence());
	}
	IEnumerator Radioplay () {
		Radio.renderer.material.mainTexture = Radio2;
		yield return new WaitForSeconds (0.2f);
		Radio.renderer.material.mainTexture = Radio1;
	}
	/// <summary>
	/// Hides the speaker-screen UI and builds the chosen game under world, moving the camera to
	/// that game's area; the level prefabs are parented to world so that EndLevel's single Destroy
	/// removes them too.
	/// </summary>
	void SpawnLevel (){
		Radio.renderer.enabled = false;
		WizardWall.renderer.enabled = false;
		Tipback.guiTexture.enabled = false;
		Tipper.guiText.enabled = false;	
		CreditBackground.guiTexture.enabled = false;
		Credits.guiText.enabled = false;
		switch(chosengame) {
			case -1:
				world = Instantiate(Roulette, Vector3.zero, Roulette.transform.rotation) as GameObject;
				maincam.transform.position = new Vector3(1.775461f, 49.6608f, -23.63477f);
			break;
			case 0:	
				maincam.transform.position = new Vector3(10.17817f, 16.34407f, -23.06236f);
				world = Instantiate(RudeyBeards, Vector3.zero, RudeyBeards.transform.rotation) as GameObject;
				// One of three boards per difficulty, so difficulty 1 gives index 3, 4 or 5.
				int levelval = 3*difficulty+Random.Range(0,3);
				GameObject Board = Instantiate(ABL[levelval], Vector3.zero, RudeyBeards.transform.rotation) as GameObject;
				Board.transform.parent = world.transform;
			break;
			case 1:
				world = Instantiate(RudeBearRed, Vector3.zero, RudeyBeards.transform.rotation) as GameObject;
				world.GetComponent<RudeBearRed>().Stage(difficulty);
				maincam.transform.position = new Vector3(-0.7851264f, 44.82187f, -32.65655f);
				// The counter text turns black for this game, and EndLevel sets it back to white.
				Counter.GetComponent<GUIText>().material.color = Color.black;
			break;
			case 2:
				world = Instantiate(RudeyIsland, Vector3.zero, RudeyIsland.transform.rotation) as GameObject;
				world.GetComponent<RudeyIsland>().Launch(difficulty);
				maincam.transform.position = new Vector3(-0.7851264f, 52.19962f, -22.96062f);
			break;
			case 3:
				world = Instantiate(SpaceInvaders, Vector3.zero, SpaceInvaders.transform.rotation) as GameObject;
				int invaderlevel = 3*difficulty+Random.Range(0,3);
				GameObject Invaders = Instantiate(SIL[invaderlevel], new Vector3(6.593903f, 62.72526f, -10.63116f), SpaceInvaders.transform.rotation) as GameObject;
				Invaders.transform.parent = world.transform;
				maincam.transform.position = new Vector3(-0.7851264f, 59.27192f, -22.96062f);
			break;
			case 4:
				world = Instantiate(HelicopterGame, new Vector3(-2.66591f, 37.83036f, -31.23533f), HelicopterGame.transform.rotation) as GameObject;
				world.GetComponent<HelicopterGame>().Launch(difficulty);
				maincam.transform.position = new Vector3(-0.7851264f, 47.25911f, -22.96062f);
			break;
			case 5:
				world = Instantiate(ZeroWing, new Vector3(-5.340867f, 51.20888f, -19.77288f), ZeroWing.transform.rotation) as GameObject;
				int zerowinglevel = 3*difficulty+Random.Range(0,3);
				GameObject ZWworld = Instantiate(ZWL[zerowinglevel], Vector3.zero, ZeroWing.transform.rotation) as GameObject;
				ZWworld.transform.parent = world.transform;
				maincam.transform.position = new Vector3(-1.600978f, 52.78742f, -22.96062f);
				break;
			case 6:
				world = Instantiate(RRRRRR, new Vector3(-1.560551f, 41.84143f, -13.47645f), RRRRRR.transform.rotation) as GameObject;
				// Two levels per difficulty, capped at 4: difficulty 2 gives 4 or 5, and 5 becomes
				// 4.
				int rrrrrrlevel = Mathf.Min(2*difficulty+Random.Range(0,2), 4);
				GameObject RRworld = Instantiate(RRL[rrrrrrlevel], Vector3.zero, RRRRRR.transform.rotation) as GameObject;
				RRworld.transform.parent = world.transform;
				maincam.transform.position = new Vector3(1.775461f, 49.6608f, -23.63477f);
				break;
			case 7:
				world = Instantiate(Mario, Vector3.zero, RRRRRR.transform.rotation) as GameObject;
				// Difficulty 0 adds no effect object.
				if(difficulty == 1) {
					GameObject effect = Instantiate(MarioD1,  Vector3.zero, RRRRRR.transform.rotation) as GameObject;
					effect.transform.parent = world.transform;
				}
				else if(difficulty==2) {
					GameObject effect = Instantiate(MarioD2,  Vector3.zero, RRRRRR.transform.rotation) as GameObject;
					effect.transform.parent = world.transform;	
				}
				maincam.transform.position = new Vector3(2.840858f, 59.73129f, -22.39994f);
				break;
		}
		Counter.GetComponent<Countdown>().CountDown();
		Counter.GetComponent<GUIText>().enabled = true;
	}
	/// <summary>
	/// Score rises even on a loss, so it counts rounds played rather than rounds won.
	/// </summary>
	public void EndLevel() {
		Counter.GetComponent<GUIText>().material.color = Color.white;
		Destroy(world);
		score++;
		bool showcredits = true;
		if(succeeded)
			Speakerscreen();
		else {
			// A loss spends a credit; from 2, losses leave 1, 0 and then -1, which ends the run,
			// so three losses are allowed.
			credits--;
			if(credits>=0)
				Continuescreen();
			else {
				showcredits = false;
				GameOver();
			}
		}
		// Skipped after game over, because GameOver has already set the panel to Practice.
		if(showcredits) {
			Credits.GetComponent<GUIText>().text = (credits+1) + " Credit";
			if(credits+1!=1)
				Credits.GetComponent<GUIText>().text+="s";
		}
	}
	/// <summary>
	/// Shown after a lost round while credits remain: stops the music, shows the sad radio, dims
	/// the wall, lays the radio down at a fixed pose and hands over to Countdown.Continue.
	/// </summary>
	void Continuescreen() {
		GetComponent<AudioSource>().Stop();
		Radio.renderer.material.mainTexture = SadRadio;
		walloff = true;
		Counter.guiText.enabled = true;
		Radio.renderer.enabled = true;
		WizardWall.renderer.enabled = true;
		WizardWall.renderer.material.color = new Color(0.07f, 0.07f, 0.07f, 1);
		Credits.guiText.enabled = true;
		PressSpace.GetComponent<GUIText>().text = "Press Space to Continue";
		PressSpace.guiText.enabled = true;		
		maincam.transform.position = new Vector3(0, 2.675437f, -15.45679f);
		// Quaternion.EulerAngles takes radians, so pi/2 is a quarter turn; these are the angles
		// FixedUpdate uses at zero phase.
		Radio.transform.rotation = Quaternion.EulerAngles(pi/2, pi/2, -pi/2);
		Radio.transform.position = new Vector3(0, -1, 0);
		Counter.GetComponent<Countdown>().Continue();
	}
	/// <summary>
	/// Stores score under the PlayerPrefs key Score only when it beats the stored value (default
	/// 0); once a nonzero score is stored, Speakerscreen no longer uses the fixed order. The method
	/// ends back in the title state with gameisoff set.
	/// </summary>
	public void GameOver() {
		if(score>PlayerPrefs.GetInt("Score", 0)) {                  
         	PlayerPrefs.SetInt("Score", score);                 
			Score.GetComponent<GUIText>().text = "New High Score! Score: " + score;
		}
		else
			Score.GetComponent<GUIText>().text = "Score: "+score;
		Radio.renderer.material.mainTexture = SadRadio;
		walloff = true;
		Counter.guiText.enabled = false;
		Radio.renderer.enabled = true;
		Score.guiText.enabled = true;
		WizardWall.renderer.enabled = true;
		WizardWall.renderer.material.color = new Color(0.07f, 0.07f, 0.07f, 1);
		Credits.guiText.enabled = false;
		PressSpace.GetComponent<GUIText>().text = "Game Over. Press Space.";
		PressSpace.guiText.enabled = true;		
		maincam.transform.position = new Vector3(0, 2.675437f, -15.45679f);
		Radio.transform.rotation = Quaternion.EulerAngles(pi/2, pi/2, -pi/2);
		Radio.transform.position = new Vector3(0, -1, 0);
		gameisoff = true;
		CreditBackground.guiTexture.enabled = true;
		Credits.guiText.enabled = true;
		Credits.GetComponent<GUIText>().text = "Practice";
	}
	/// <summary>
	/// Spawns a one-shot copy of a sound prefab at position, with index 0 to 4 picking ice, wood,
	/// stone, explosion or plop; any other index leaves sound as this object and plays nothing. It
	/// also sets walloff, which halts the radio bounce.
	/// </summary>
	public void playsound(int index, Vector3 position) {
		walloff = true;
		GameObject sound = gameObject;
		switch (index) {
		case 0:
			sound = icesound;
			break;
			
		case 1:
			sound = woodsound;
			break;
			
		case 2:
			sound = stonesound;
			break;
			
		case 3:
			sound = explosion;
			break;
		case 4:
			sound = plop;
			break;
		default:
			sound = gameObject;
			break;
		}
		if(sound != gameObject) {
			sound = Instantiate(sound, position, sound.transform.rotation) as GameObject;
			// Scales the prefab's pitch by 0.9 to 1.1, so a base pitch of 1 lands in that range;
			// the copy is destroyed after 1 s.
			sound.GetComponent<AudioSource>().pitch = Random.Range(0.9f,1.1f)*sound.GetComponent<AudioSource>().pitch;
			Destroy(sound, 1);
		}
	}
	/// <summary>
	/// Space starts a new run, and a click inside the credit panel opens practice, both only while
	/// gameisoff is set.
	/// </summary>
	void Update () {
		if(gameisoff) {
			if(Input.GetKeyUp(KeyCode.Space)) {
				GameSetup();
			}
			if(Input.GetMouseButtonDown(0) && CreditBackground.guiTexture.HitTest(Input.mousePosition))
				Practise();
		}
	}
	/// <summary>
	/// Spawns the practice chooser into world, moves the credit panel to 34% of screen width
	/// (Backtomain restores 22%) and relabels it Back; clearing gameisoff stops Update from
	/// reacting to title input.
	/// </summary>
	void Practise() {
		world = Instantiate(practiser, practiser.transform.position, practiser.transform.rotation) as GameObject;
		Camera.main.transform.position = new Vector3(2.840858f, 47.04098f, -22.39994f);
		Radio.renderer.enabled = false;
		WizardWall.renderer.enabled = false;
		Tipback.guiTexture.enabled = false;
		Tipper.guiText.enabled = false;	
		CreditBackground.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width*0.34f, -Screen.height*0.5f, Screen.width*0.3f, Screen.width*0.085f);
		Score.guiText.enabled = false;
		PressSpace.guiText.enabled = false;
		Credits.guiText.text = "Back";
		gameisoff = false;
	}
	/// <summary>
	/// StopAllCoroutines cancels any pending LaunchPractiseGame timer, along with any radio or
	/// round coroutines, before the new launch starts.
	/// </summary>
	public void PractiseGameGo(int game, int level) {
		StopAllCoroutines();
		StartCoroutine(LaunchPractiseGame(game, level));
	}
	/// <summary>
	/// Builds the practice game under tempworld, leaving world as the chooser, and derives
	/// difficulty from level. Games 0, 3 and 5 have three levels per difficulty (level 5 gives 1),
	/// game 6 has two, and games 1, 2, 4 and 7 use level itself.
	/// </summary>
	public IEnumerator LaunchPractiseGame (int game, int level) {
		Radio.renderer.enabled = false;
		WizardWall.renderer.enabled = false;
		Tipback.guiTexture.enabled = false;
		Tipper.guiText.enabled = false;	
		switch(game) {
		case -1:
			tempworld = Instantiate(Roulette, Vector3.zero, Roulette.transform.rotation) as GameObject;
			maincam.transform.position = new Vector3(1.775461f, 49.6608f, -23.63477f);
			break;
		case 0:	
			maincam.transform.position = new Vector3(10.17817f, 16.34407f, -23.06236f);
			tempworld = Instantiate(RudeyBeards, Vector3.zero, RudeyBeards.transform.rotation) as GameObject;
			GameObject Board = Instantiate(ABL[level], Vector3.zero, RudeyBeards.transform.rotation) as GameObject;
			Board.transform.parent = tempworld.transform;
			difficulty = Mathf.FloorToInt(level/3);
			break;
		case 1:
			tempworld = Instantiate(RudeBearRed, Vector3.zero, RudeyBeards.transform.rotation) as GameObject;
			tempworld.GetComponent<RudeBearRed>().Stage(level);
			maincam.transform.position = new Vector3(-0.7851264f, 44.82187f, -32.65655f);
			Counter.GetComponent<GUIText>().material.color = Color.black;
			difficulty = level;
			break;
		case 2:
			tempworld = Instantiate(RudeyIsland, Vector3.zero, RudeyIsland.transform.rotation) as GameObject;
			tempworld.GetComponent<RudeyIsland>().Launch(level);
			maincam.transform.position = new Vector3(-0.7851264f, 52.19962f, -22.96062f);
			difficulty = level;
			break;
		case 3:
			tempworld = Instantiate(SpaceInvaders, Vector3.zero, SpaceInvaders.transform.rotation) as GameObject;
			GameObject invaderlevel = Instantiate(SIL[level], new Vector3(6.593903f, 62.72526f, -10.63116f), SpaceInvaders.transform.rotation) as GameObject;
			invaderlevel.transform.parent = tempworld.transform;
			maincam.transform.position = new Vector3(-0.7851264f, 59.27192f, -22.96062f);
			difficulty = Mathf.FloorToInt(level/3);
			break;
		case 4:
			tempworld = Instantiate(HelicopterGame, new Vector3(-2.66591f, 37.83036f, -31.23533f), HelicopterGame.transform.rotation) as GameObject;
			tempworld.GetComponent<HelicopterGame>().Launch(level);
			maincam.transform.position = new Vector3(-0.7851264f, 47.25911f, -22.96062f);
			difficulty = level;
			break;
		case 5:
			tempworld = Instantiate(ZeroWing, new Vector3(-5.340867f, 51.20888f, -19.77288f), ZeroWing.transform.rotation) as GameObject;
			GameObject ZWworld = Instantiate(ZWL[level], Vector3.zero, ZeroWing.transform.rotation) as GameObject;
			ZWworld.transform.parent = tempworld.transform;
			maincam.transform.position = new Vector3(-1.600978f, 52.78742f, -22.96062f);
			difficulty = Mathf.FloorToInt(level/3);
			break;
		case 6:
			tempworld = Instantiate(RRRRRR, new Vector3(-1.560551f, 41.84143f, -13.47645f), RRRRRR.transform.rotation) as GameObject;
			GameObject RRworld = Instantiate(RRL[level], Vector3.zero, RRRRRR.transform.rotation) as GameObject;
			RRworld.transform.parent = tempworld.transform;
			maincam.transform.position = new Vector3(1.775461f, 49.6608f, -23.63477f);
			difficulty = Mathf.FloorToInt(level/2);
			break;
		case 7:
			tempworld = Instantiate(Mario, Vector3.zero, RRRRRR.transform.rotation) as GameObject;
			difficulty = level;
			if(difficulty == 1) {
				GameObject effect = Instantiate(MarioD1,  Vector3.zero, RRRRRR.transform.rotation) as GameObject;
				effect.transform.parent = tempworld.transform;
			}
			else if(difficulty==2) {
				GameObject effect = Instantiate(MarioD2,  Vector3.zero, RRRRRR.transform.rotation) as GameObject;
				effect.transform.parent = tempworld.transform;
			}
			maincam.transform.position = new Vector3(2.840858f, 59.73129f, -22.39994f);
			break;
		}
		Counter.GetComponent<Countdown>().CountDown();
		Counter.GetComponent<GUIText>().enabled = true;
		AudioClip[] MusicArray;
		if(difficulty==0)
			MusicArray = Music96;
		else if(difficulty==1)
			MusicArray = Music144;
		else
			MusicArray = Music192;
		// Unlike normal rounds, there is no intro switch here: the song starts at once, with game
		// 0 using its own practice clips instead of MusicArray[1].
		if(game == -1) {
			GetComponent<AudioSource>().clip = MusicArray[0];
		}
		else if(game==0) {
			if(MusicArray == Music96) {
				GetComponent<AudioSource>().clip=ABpractise96;
			}
			else if(MusicArray==Music144) {
				GetComponent<AudioSource>().clip=ABpractise144;
			}
			else {
				GetComponent<AudioSource>().clip=ABpractise192;
			}	
		}
		else {
			GetComponent<AudioSource>().clip=MusicArray[game+1];	
		}
		GetComponent<AudioSource>().Play ();
		// After the same ten seconds as a normal round, the practice game is torn down only if the
		// chooser's Practise component still reports gameplaying, and then onagain is called on
		// it.
		yield return new WaitForSeconds(10f);
		if(world.GetComponent<Practise>().gameplaying) {
			GetComponent<AudioSource>().Stop();
			Counter.guiText.enabled = false;
			Counter.GetComponent<GUIText>().material.color = Color.white;
			if(tempworld!=gameObject)
				Destroy(tempworld);
			Camera.main.transform.position = new Vector3(2.840858f, 47.04098f, -22.39994f);
			world.GetComponent<Practise>().onagain();
		}
	}
	/// <summary>
	/// Ends a practice game at once with the same teardown as the timed end, and also stops the
	/// countdown.
	/// </summary>
	public void abrupt() {
		GetComponent<AudioSource>().Stop();
		Counter.guiText.enabled = false;
		Counter.GetComponent<GUIText>().material.color = Color.white;
		if(tempworld!=gameObject)
			Destroy(tempworld);
		Camera.main.transform.position = new Vector3(2.840858f, 47.04098f, -22.39994f);
		world.GetComponent<Practise>().onagain();
		Counter.GetComponent<Countdown>().Stopcounting();
	}
	/// <summary>
	/// Leaves practice: destroys the chooser in world, resets difficulty and restores the title UI,
	/// with the credit panel back at 22% of screen width.
	/// </summary>
	public void Backtomain() {
		Destroy(world);
		difficulty = 0;
		gameisoff = true;
		CreditBackground.guiTexture.enabled = true;
		Credits.guiText.enabled = true;
		Credits.GetComponent<GUIText>().text = "Practice";
		maincam.transform.position = new Vector3(0, 2.675437f, -15.45679f);
		CreditBackground.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width*0.22f, -Screen.height*0.5f, Screen.width*0.3f, Screen.width*0.085f);
		Radio.renderer.enabled = true;
		WizardWall.renderer.enabled = true;
		Tipback.guiTexture.enabled = true;
		Tipper.guiText.enabled = true;	
	}
	/// <summary>
	/// Bounces the radio every physics step while it is visible and walloff is false.
	/// </summary>
	void FixedUpdate () {
		if(!walloff && Radio.renderer.enabled) {	
			float mult;
			switch(difficulty) {
			case 0:
				mult = 1.6f;
				break;
			case 1:
				mult = 2.4f;
				break;
			default:
				mult = 3.2f;
				break;
			}
			// Tilt and height share the rate 20.13*mult/(2*pi). At difficulty 0 that is about 5.13
			// rad/s, so cos² (period pi/rate) peaks about every 0.61 s, close to the 0.625 s beat;
			// mult grows with the tempo (1.6 : 2.4 : 3.2 = 96 : 144 : 192). Height swings between
			// -1 and 0.5, and tilt by up to 0.3 rad.
			Radio.transform.rotation = Quaternion.EulerAngles(pi/2-0.3f*Mathf.Sin(20.13f*mult/(2*pi)*(Time.time-speakertimer)), pi/2, -pi/2);
			Radio.transform.position = new Vector3(0, -1+1.5f*Mathf.Pow(Mathf.Cos(20.13f*mult/(2*pi)*(Time.time-speakertimer)), 2), 0);
    	}
    }
}
