/*
 * Base class that takes placeable enemies through a life cycle. Start hides the sprite off the
 * bottom-left of the view and finds the sibling tagged Teleport. place shows the enemy at a random
 * spot away from the player and counts it in LevelManager.enemiesAlive. destroy pays the bounty
 * and starts the death animation. Update hides the enemy after DESTROY_TIME and uncounts it, then
 * deactivates the parent after REAP_TIME more.
 */
using UnityEngine;

public class Destructable : MonoBehaviour {

	// CONSTANTS
	private const float DESTROY_TIME      = 1.0f;
	private const float REAP_TIME         = 3.0f;
	private const float MIN_D_PCT_FROM_PLAYER = 20f;

	// CONTROL VARIABLES
	private bool DESTROYING, REAPING;
	private float timeOfEventStart;
	private float MIN_D_FROM_PLAYER;
	public bool go;
	public int bounty;
	
	// GAME OBJECTS
	public OTAnimatingSprite thisSprite;
	private Transform teleport;
	public AudioSource boomSound;
	public Transform playerTransform;

	public Destructable() {}

	public virtual void Start() {

		thisSprite = GetComponent<OTAnimatingSprite>();

		playerTransform = GameObject.Find("Player").transform;
		MIN_D_FROM_PLAYER = UI.screen_width/100f*MIN_D_PCT_FROM_PLAYER;

		GetComponent<MeshRenderer>().enabled = false;
		thisSprite.position = new Vector2(UI.left-thisSprite.size.x, UI.bottom-thisSprite.size.y);

		GetComponent<Boundary>().on = false;
		boomSound = GameObject.Find("boomSound").GetComponent<AudioSource>();

		// If several siblings carry the Teleport tag, the last one found is kept.
		foreach(Transform child in transform.parent) {
			if(child.CompareTag("Teleport")) {
				teleport = child;
			}
		}
	}

	public virtual void Update() {
		if(DESTROYING) {
			if(Time.timeSinceLevelLoad > timeOfEventStart + DESTROY_TIME) {
				DESTROYING = false;
				GetComponent<MeshRenderer>().enabled = false;
				thisSprite.position = new Vector2(UI.left-thisSprite.size.x, UI.bottom-thisSprite.size.y);

				--LevelManager.enemiesAlive;
				timeOfEventStart = Time.timeSinceLevelLoad;
				REAPING = true;
			}
		} else if(REAPING) {
			if(Time.timeSinceLevelLoad > timeOfEventStart + REAP_TIME) {
				REAPING = false;

				transform.parent.gameObject.SetActive(false);
			}
		}
	}
	
	public virtual void place(int level) {

		LevelManager.enemiesAlive++;

		GetComponent<MeshRenderer>().enabled = true;

		go = true;
		thisSprite.Play("Alive");
		DESTROYING = false;

		// Retries random spots, each kept half a sprite inside the play area, until one lies at
		// least 20% of the screen width from the player.
		do {
			Random.seed = System.Environment.TickCount + GetInstanceID();
			transform.position = new Vector3(	
				Random.Range(UI.screen_left + thisSprite.size.x/2f, UI.screen_right - thisSprite.size.x/2f),
				Random.Range(UI.screen_bottom + thisSprite.size.y/2f, UI.screen_top - thisSprite.size.y/2f),
				0.0f
			);
	 		thisSprite.position = transform.position;
		} while(Vector3.Distance(transform.position, playerTransform.position) < MIN_D_FROM_PLAYER);

		GetComponent<Boundary>().on = true;

		teleport.gameObject.SetActive(true);
		teleport.GetComponent<Teleport>().place(thisSprite.position.x, thisSprite.position.y);
  	}

	public virtual void destroy() {
		
		go = false;
		GetComponent<Boundary>().on = false;
		// The guard pays the bounty and starts the animation only once per death, however often
		// destroy is called.
		if(!DESTROYING) {
			Save.addMoney(bounty);
			boomSound.Play();
			thisSprite.Play("Destroy");
			timeOfEventStart = Time.timeSinceLevelLoad;
			DESTROYING = true;
		}
	}

	public bool Go() { return go; }
}
