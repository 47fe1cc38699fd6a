/*
 * An enemy that wanders like Alien but attacks with a lightning strike. place sets the level stats
 * and sprites, lets the base class position it, then starts a coroutine. Every 3.5 seconds the
 * coroutine fires the first child of the bullet container. After each strike, Update holds the
 * Doge still for Lightning.CHARGE_TIME plus LIGHTNING_TIME, then resumes steering.
 */
using UnityEngine;
using System.Collections;

public class Doge : Destructable {

	// CONSTANTS
	private const float SIDE_MARGIN_PERCENT_OF_WIDTH = 7f;
	/// <summary>
	/// Static, so all Doge instances share one speed and one turn rate; each Start sets the speed
	/// again.
	/// </summary>
	private static float moveSpeed;
	private static float rSpeed = 150f;

	// CONTROL VARIABLES
	private Vector3 movement;
	private Vector3 finalMovement;
    public string ID;
	private int lightningDamage;
	private float lightningWidth;
	private string lightningAnimation;
	private float xDir, lastInterval, rDir, timeOfEvent;
	private bool shooting = false;

	// GAME OBJECTS
	private Transform bulletContainer;

	public Doge() {}

	public override void Start() {

		moveSpeed = GUILayoutManager.pct2Pix(28.8f);
		bulletContainer = transform.parent.FindChild("BulletContainer");
		movement = new Vector3(1,0,0);
		lastInterval = Time.timeSinceLevelLoad;
		base.Start();
	}

	public override void Update() {

		base.Update();

		if(Go()) {
			if(!shooting) {
				UpdateMovement();
			} else if(Time.timeSinceLevelLoad > timeOfEvent + (Lightning.CHARGE_TIME + Lightning.LIGHTNING_TIME)) {
				shooting = false;
			}
		}
	}

	public override void place(int level) {
		// Attribute Initialization
		bounty = level*18;
		lightningDamage = level*25;
		// Example: level 2 gives 50 damage, a strike 1.25 sprite widths wide, a bounty of 36 and
		// 450 HP.
		lightningWidth = thisSprite.size.x*(0.75f + level*0.25f);
		string[] animations = {"1", "2", "3"};
		// The animation is picked by index level-1, so only levels 1 to 3 have an entry.
		lightningAnimation = animations[level-1];

		GetComponent<Targetable>().MAX_HP = 50 + (level*level*100);
		GetComponent<Targetable>().HP = GetComponent<Targetable>().MAX_HP;

		switch (level) {
		case 1:
			thisSprite.animation = GameObject.Find("doge anims").GetComponent<OTAnimation>();
			thisSprite.spriteContainer = GameObject.Find("doge").GetComponent<OTContainer>();
			break;
		case 2:
			thisSprite.animation = GameObject.Find("doge anims - 2").GetComponent<OTAnimation>();
			thisSprite.spriteContainer = GameObject.Find("doge2").GetComponent<OTContainer>();
			break;
		case 3:
			thisSprite.animation = GameObject.Find("doge anims - 3").GetComponent<OTAnimation>();
			thisSprite.spriteContainer = GameObject.Find("doge3").GetComponent<OTContainer>();
			break;
		}

		base.place(level);
		// Started after base.place sets go, since the coroutine runs to its first yield
		// immediately and would end if Go() were false.
		StartCoroutine(shootBullets());
	}

	void UpdateMovement() {
		
		// Near an edge the heading turns toward the farthest edge; elsewhere a new turn of -1, 0
		// or 1 is drawn each second. At 60 frames per second one frame turns it 150/60 = 2.5
		// degrees.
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
				lastInterval = Time.timeSinceLevelLoad;
				rDir = Random.Range(-1, 2);
			}

			if(rDir != 0.0f) {
				movement = Quaternion.Euler(
					0.0f,
					0.0f,
					rDir * Time.deltaTime * rSpeed
				) * movement;
			}
			
			finalMovement = movement * Time.deltaTime * moveSpeed;
			thisSprite.position = thisSprite.position + (Vector2)finalMovement;
	}

	IEnumerator shootBullets() {
		while(Go()) {
			yield return new WaitForSeconds(3.5f);

			// Go() is checked again after the wait, so a Doge destroyed in the meantime does not
			// fire.
			if(Go()) {
				Transform bullet = bulletContainer.GetChild(0);
				bullet.GetComponent<Lightning>().shoot(this.transform, lightningDamage, lightningWidth, lightningAnimation);
				timeOfEvent = Time.timeSinceLevelLoad;
				shooting = true;
			}
		}
	}
}
