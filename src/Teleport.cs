using UnityEngine;

/// <summary>
/// Effect shown where an enemy is placed; it deactivates its own game object once played.
/// place is called right after the object is activated, before Start, so it relies on nothing
/// that Start would set.
/// </summary>
public class Teleport : MonoBehaviour {

	// CONSTANTS
	private const float EFFECT_TIME = 0.5f;

	// CONTROL VARIABLES
	private float timeOfEvent;

	void Update() {
		if(Time.timeSinceLevelLoad > timeOfEvent + EFFECT_TIME) {
			gameObject.SetActive(false);
		}
	}

	public void place(float x, float y) {
		OTAnimatingSprite thisSprite = GetComponent<OTAnimatingSprite>();
		thisSprite.position = new Vector2(x, y);
		thisSprite.Play("Teleport");
		timeOfEvent = Time.timeSinceLevelLoad;
	}
}
