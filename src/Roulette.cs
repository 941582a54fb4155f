/*
 * Runs a one-round roulette minigame. Start hides the fatal chamber and registers with a Manager
 * object, and each click or Space press runs Click for one trigger pull. Safe pulls give the
 * Manager one credit each and advance the chamber; the fatal chamber marks the Manager as failed
 * and takes back all credits won. Click and Update share flags: animationstarted blocks new pulls,
 * and sleeveforward picks where Update eases the sleeve.
 */
using UnityEngine;
using System.Collections;

public class Roulette : MonoBehaviour {
	
	public Texture[] table;
	public Texture[] bear;
	public Texture trigger;
	public Texture normalbear;
	public GameObject sleeve;
	public GameObject tableback;
	public GameObject bearback;
	public AudioClip click;
	public AudioClip Cock;
	public AudioClip Fire;
	public AudioClip coin;
	private GameObject Manager;
	private int chamber;
	private int currentchamber;
	private int creditswon;
	private bool animationstarted;
	private bool sleeveforward;
	
	// Use this for initialization
	void Start () {
		animationstarted = false;
		
		// Integer Random.Range excludes its maximum, so a score above 9 allows chamber 0 (the
		// first pull can fire); otherwise the chamber is 1 to 5 and the first pull is always safe.
		if (PlayerPrefs.GetInt("Score", 0) > 9){
			chamber = Random.Range(0, 6);
		}else{
			chamber = Random.Range(1, 6);
		}
		
		currentchamber = 0;
		sleeveforward = false;
		creditswon = 0;
		tableback.renderer.material.mainTexture = table[0];
		
		// If several objects carry the tag, the last one found is kept.
		foreach(GameObject _manager in GameObject.FindGameObjectsWithTag("Manager")){
			this.Manager = _manager;
		}
		
		this.Manager.GetComponent<Manager>().succeeded = true;
	}
	
	IEnumerator Click(){
		animationstarted = true;
		
		if (currentchamber == chamber){
			GetComponent<AudioSource>().clip = Fire;
			GetComponent<AudioSource>().Play ();
			
			this.Manager.GetComponent<Manager>().succeeded = false;
			this.Manager.GetComponent<Manager>().credits -= creditswon;
			
			for (int i=0; i < bear.Length; i++){
				bearback.renderer.material.mainTexture = bear[i];
				yield return new WaitForSeconds(0.06f);
			}
			
			// The sleeve sweeps the table back to its empty texture only if credits were won.
			if (creditswon != 0){
				yield return new WaitForSeconds(0.2f);
				sleeveforward = true;
				
				yield return new WaitForSeconds(0.4f);
				tableback.renderer.material.mainTexture = table[0];
				
				yield return new WaitForSeconds(0.2f);
				sleeveforward = false;
			}
		}else{
			GetComponent<AudioSource>().clip = click;
			GetComponent<AudioSource>().Play ();
			
			this.Manager.GetComponent<Manager>().credits++;
			
			creditswon++;
			currentchamber++;
			
			bearback.renderer.material.mainTexture = trigger;
			yield return new WaitForSeconds(0.2f);
			bearback.renderer.material.mainTexture = normalbear;
			
			yield return new WaitForSeconds(0.2f);
			sleeveforward = true;
			
			yield return new WaitForSeconds(0.4f);
			GetComponent<AudioSource>().clip = coin;
			GetComponent<AudioSource>().Play ();
			// creditswon can reach 5 before the fatal chamber, so table needs at least six
			// textures.
			tableback.renderer.material.mainTexture = table[creditswon];
			
			yield return new WaitForSeconds(0.2f);
			sleeveforward = false;
			
			yield return new WaitForSeconds(0.7f);
			GetComponent<AudioSource>().clip = Cock;
			GetComponent<AudioSource>().Play ();
			
			yield return new WaitForSeconds(0.25f);
			animationstarted = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(sleeveforward){
			// Each frame moves the sleeve 6% of its remaining distance, so 10 units away moves
			// 0.6, then 0.564; the speed depends on frame rate.
			sleeve.transform.position += (new Vector3(-15.74449f - sleeve.transform.position.x, 37.47002f - sleeve.transform.position.y, 0)) * (0.06f);
		}else{
			sleeve.transform.position += (new Vector3(-19.44408f - sleeve.transform.position.x, 32.11905f - sleeve.transform.position.y, 0)) * (0.06f);
		}
		
		// animationstarted is not cleared after firing, so input stays blocked.
		if (!animationstarted){
			if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0)){
				StartCoroutine(Click());
			}
		}
	}
}
