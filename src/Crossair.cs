/*
 * Keeps the crosshair within 5% of the screen width from the player unless the touch pad reports
 * aim lock. It records the player-to-crosshair offset, which bulletBaseVector returns as a unit
 * direction.
 */
using UnityEngine;

public class Crossair : MonoBehaviour {
	
	// CONSTANTS
	private const float MAX_DISTANCE_PCT = 5f;
	
	// CONTROL VARIABLES
	private static Vector3 deltaPC;
	private float MAX_DISTANCE;

	// GAME OBJECTS
	private Transform playerTransform;
	private Transform thisTransform;
	private TouchPad pad;

	public Crossair() {}

	void Start () {
		
		playerTransform = GameObject.Find("Player").transform;
		thisTransform = GetComponent<Transform>();
		MAX_DISTANCE = (UI.screen_width/100f)*MAX_DISTANCE_PCT;
		pad = GameObject.Find("TouchPad").GetComponent<TouchPad>();
		// deltaPC is static and starts pointing straight up until the first unlocked Update.
		deltaPC = new Vector3(0.0f,1.0f,0.0f);
	}

	void Update () {
		if(!pad.aimLock()) {
			if(Vector3.Distance(playerTransform.position, thisTransform.position) > MAX_DISTANCE) {
				// Example: 7 units away with a limit of 5 moves it 2 units toward the player.
				float clipDistance = Vector3.Distance(playerTransform.position, thisTransform.position) - MAX_DISTANCE;
				thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerTransform.position, clipDistance);
			}
			deltaPC = thisTransform.position - playerTransform.position;
		}
	}

	public static Vector3 bulletBaseVector() {
		return deltaPC.normalized;
	}
}
