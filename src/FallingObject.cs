/*
 * An enemy that homes in on the player. Each frame Update adds a fixed acceleration toward the
 * player to its velocity, caps the speed and moves the sprite. place sets level-based stats and
 * sprites before the base placement.
 */
using UnityEngine;

public class FallingObject : Destructable {
	
	// CONSTANTS
	private const float ACCELERATION = 0.05f;
	private static float maxMoveSpeed = 0;

	// CONTROL VARIABLES
	Vector3 movement, finalMovement;
	public int damage;
	public string ID;

	public FallingObject() {}

	public override void Start() {
		maxMoveSpeed = GUILayoutManager.pct2Pix(40.96f);
		damage = 10;

		movement = new Vector3(0f, 0f, 0f);
		base.Start();
	}

	public override void Update() {
		base.Update();

		if(go) {
			UpdateMovement();
		}
	}

	public override void place(int level) {
		// Attribute Initialization
		bounty = level*8;
		// Level 2 gives 13 damage, 90 HP and a bounty of 16.
		damage = 5 + (level*4);
		GetComponent<Targetable>().MAX_HP = 10 + (level*level*20);
		GetComponent<Targetable>().HP = GetComponent<Targetable>().MAX_HP;
		
		switch (level) {
			case 1:
				thisSprite.animation = GameObject.Find("FO anims").GetComponent<OTAnimation>();
				thisSprite.spriteContainer = GameObject.Find("FO").GetComponent<OTContainer>();
				break;
			case 2:
				thisSprite.animation = GameObject.Find("FO anims - 2").GetComponent<OTAnimation>();
				thisSprite.spriteContainer = GameObject.Find("FO2").GetComponent<OTContainer>();
				break;
			case 3:
				thisSprite.animation = GameObject.Find("FO anims - 3").GetComponent<OTAnimation>();
				thisSprite.spriteContainer = GameObject.Find("FO3").GetComponent<OTContainer>();
				break;
		}

		base.place(level);
	}

	void UpdateMovement() {
		Vector3 a = playerTransform.position - transform.position;
		// z is dropped so only the on-screen direction counts; the acceleration is added once per
		// frame, not scaled by time.
		a.z = 0f;
		a.Normalize();
		a *= ACCELERATION;
		movement = movement + a;
		if(movement.sqrMagnitude > maxMoveSpeed*maxMoveSpeed) {
			// Rescales the velocity to exactly maxMoveSpeed, 40.96% of play-area width per second,
			// keeping its direction.
			movement *= maxMoveSpeed / Mathf.Sqrt(movement.sqrMagnitude);
		}
		finalMovement = movement * Time.deltaTime;

		thisSprite.position = thisSprite.position + (Vector2)finalMovement;
	}


}
