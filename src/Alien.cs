/*
 * Makes an enemy that wanders the play area and fires volleys of pooled bullets at the player.
 * Start caches the speed, the sibling bullet container and the sound. place sets the level stats
 * and sprites, lets the base class position the enemy, then starts the shooting coroutine. While
 * moving is true, Update steers the heading and moves the sprite. The coroutine fires a new volley
 * only after every bullet it uses has gone inactive.
 */
using UnityEngine;
using System.Collections;

public class Alien : Destructable {

	// CONSTANTS
	private const float SIDE_MARGIN_PERCENT_OF_WIDTH = 7f;
	public float MOVE_SPEED_PCT = 28.8f;

	// CONTROL VARIABLES
	private Vector3 movement;
	private Vector3 finalMovement;
	public string ID;
	public bool moving = true;
	/// <summary>
	/// rSpeed is the turn rate in degrees per second; rDir is -1, 0 or 1 and keeps its last value
	/// between frames.
	/// </summary>
	private float rSpeed = 150f, rDir;
	private float lastInterval;
	private float moveSpeed;
	private int maxBullets;
	private float shootDelay;

	// GAME OBJECTS
	private Transform bulletContainer;
	
	// COMPOSITE
	private AudioSource bulletSound;

	public Alien() {}

	public override void Start() {

		moveSpeed = GUILayoutManager.pct2Pix(MOVE_SPEED_PCT);
		bulletContainer = transform.parent.FindChild("BulletContainer");
		movement = new Vector3(1, 0, 0);
		lastInterval = Time.timeSinceLevelLoad;

		bulletSound = GameObject.Find("AlienBulletSound").GetComponent<AudioSource>();

		base.Start();
	}

	public override void Update() {

		base.Update();

		if(moving) {

			// Inside the outer quarter band on any side, the heading turns toward whichever edge
			// is farthest away. Example: near the bottom, topDelta is largest, and moving right (x
			// > 0) gives rDir 1, a counter-clockwise turn that bends the path upward.
			if(thisSprite.position.x < (UI.screen_left + UI.screen_width/4f) || thisSprite.position.x > (UI.screen_right-UI.screen_width/4f) || thisSprite.position.y < (UI.screen_bottom + UI.screen_height/4f) || thisSprite.position.y > (UI.screen_top-UI.screen_height/4f)) {
				float topDelta = UI.screen_top - thisSprite.position.y;
				float botDelta = thisSprite.position.y - UI.screen_bottom;
				float rightDelta = UI.screen_right - thisSprite.position.x;
				float leftDelta = thisSprite.position.x - UI.screen_left;

				if(topDelta >= botDelta && topDelta >= rightDelta && topDelta >= leftDelta) {
					if(movement.x > 0) {
						rDir = 1;
					} else {
						rDir = -1;
					}
				} else if(botDelta >= rightDelta && botDelta >= leftDelta && botDelta >= topDelta) {
					if(movement.x > 0) {
						rDir = -1;
					} else {
						rDir = 1;
					}
				} else if(rightDelta >= leftDelta && rightDelta >= topDelta && rightDelta >= botDelta) {
					if(movement.y > 0) {
						rDir = -1;
					} else {
						rDir = 1;
					}
				} else {
					if(movement.y > 0) {
						rDir = 1;
					} else {
						rDir = -1;
					}
				}

			} else if(Time.timeSinceLevelLoad > 1.0f + lastInterval) {
				// Away from the edges a new turn direction is drawn once per second; the integer
				// Random.Range excludes 2, so the result is -1, 0 or 1.
				lastInterval = Time.timeSinceLevelLoad;
				rDir = Random.Range(-1, 2);
			}

			if(rDir != 0.0f) {
				// Rotates the heading about z; at 60 frames per second one frame turns it 150/60 =
				// 2.5 degrees.
				movement = Quaternion.Euler(
					0.0f,
					0.0f,
					rDir * Time.deltaTime * rSpeed
				) * movement;
			}
			
			// movement stays a unit vector because rotations keep its length, so the step is
			// moveSpeed, 28.8% of play-area width, per second.
			finalMovement = movement * Time.deltaTime * moveSpeed;
			thisSprite.position = thisSprite.position + (Vector2)finalMovement;
		}
	}

	public override void place(int level) {

		// Attribute Initialization
		bounty = level * 25;
		// Level 2 gives 5 bullets per volley, 0.225 s between shots, a bounty of 50 and 450 HP.
		maxBullets = 1 + (level*2);
		shootDelay = 0.375f - (level*0.075f);

		GetComponent<Targetable>().MAX_HP = 50 + (level*level*100);
		GetComponent<Targetable>().HP = GetComponent<Targetable>().MAX_HP;
		
		switch (level) {
			case 1:
				thisSprite.animation = GameObject.Find("alien anims").GetComponent<OTAnimation>();
				thisSprite.spriteContainer = GameObject.Find("alien").GetComponent<OTContainer>();
				break;
			case 2:
				thisSprite.animation = GameObject.Find("alien anims - 2").GetComponent<OTAnimation>();
				thisSprite.spriteContainer = GameObject.Find("alien2").GetComponent<OTContainer>();
				break;
			case 3:
				thisSprite.animation = GameObject.Find("alien anims - 3").GetComponent<OTAnimation>();
				thisSprite.spriteContainer = GameObject.Find("alien3").GetComponent<OTContainer>();
				break;
		}

		base.place(level);
		// Started after base.place has set go, because the coroutine runs up to its first yield at
		// once and would exit if Go() were still false.
		StartCoroutine(shootBullets());
		moving = true;
	}

	public override void destroy() {
		
		// Clearing moving stops steering; base.destroy clears go, which ends the coroutine at its
		// next Go() check.
		moving = false;
		base.destroy();
	}

	IEnumerator shootBullets() {
		while(Go()) {

			while(!readyToFire()) {
				yield return 0;
			}

			yield return new WaitForSeconds(0.7f);

			for(int i = 0; i < maxBullets && Go(); ++i) {
				Transform bullet = bulletContainer.GetChild(i);
				bulletSound.Play();
				bullet.GetComponent<Bullet>().shoot(this.transform);
				yield return new WaitForSeconds(shootDelay);
			}
		}
	}

	bool readyToFire() {

		// The bullets used are the first maxBullets children of bulletContainer; a shortfall is
		// only reported in the log.
		if(maxBullets > bulletContainer.childCount) {
			Debug.Log("ERROR TOO FEW BULLETS IN ALIEN");
		}

		for(int i=0; i<maxBullets; ++i) {
			if(bulletContainer.GetChild(i).GetComponent<Bullet>().go) {
				return false;
			}
		}

		return true;
	}
}
