/*
 * A pooled enemy projectile. shoot shows it at the firing enemy and aims it at the player's
 * position at that moment. While go is set, Update moves it in a straight line. Leaving the play
 * area hides it and clears go, so it can be fired again.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	// CONSTANTS
	private static float moveSpeed = 0;
	private static float yAdditionalSpeed = 0;
	
	// CONTROL VARIABLES
	private Vector3 movement;
	public int damage;
	private float SPACE_ABOVE_CAT;
	public bool go = false;
	public string ID;

	// GAME OBJECTS
	private OTSprite thisSprite;
	private Transform alienTransform, playerTransform;
	private OTObject cat;

	public Bullet() {}

	void Start() {

		moveSpeed = GUILayoutManager.pct2Pix(32.4f);
		damage = 10;

		playerTransform = GameObject.Find("Player").transform;
		GetComponent<MeshRenderer>().enabled = false;

		thisSprite = GetComponent<OTSprite>();
		cat = GameObject.Find("Player").GetComponent<OTObject>();
	}

	void Update() {
		if(go) {
			UpdateMovement();
			checkObject();
		}
	}

	public void shoot(Transform _alienTransform) {
		
		GetComponent<MeshRenderer>().enabled = true;
		alienTransform = _alienTransform;
		thisSprite.position = alienTransform.position;
		go = true;

		movement = (playerTransform.position - alienTransform.position).normalized;
		thisSprite.RotateTowards(cat);
	}

	void UpdateMovement() {
		Vector3 finalMovement = movement * Time.deltaTime * moveSpeed;
		thisSprite.position = thisSprite.position + (Vector2)finalMovement;
	}

	void checkObject() {
		float y_pos = GetComponent<OTSprite>().position.y, x_pos = GetComponent<OTSprite>().position.x;
		float sizeY = GetComponent<OTSprite>().size.y, sizeX = GetComponent<OTSprite>().size.x;
		// The bullet is hidden only once the whole sprite is past an edge, using half its size on
		// each axis.
		if(	y_pos + (sizeY/2f) < UI.screen_bottom ||
			x_pos - (sizeX/2f) > UI.screen_right || x_pos + (sizeX/2f) < UI.screen_left ||
			y_pos - (sizeY/2f) > UI.screen_top) 
		{
			destroy();
		}
	}
	
	public void destroy() {
		GetComponent<MeshRenderer>().enabled = false;
		go = false;
	}
}
