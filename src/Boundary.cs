/*
 * Clamps this object's OTSprite each frame, while on is true, so the whole sprite stays inside the
 * screen edges held by UI.
 */
using UnityEngine;

public class Boundary : MonoBehaviour
{
	OTSprite thisSprite;
	public bool updateLock;
	
	public bool on = true;

	void Start()
	{
		// Update reads this sprite, so the object needs an OTSprite.
		thisSprite = GetComponent<OTSprite>();
	}


	void Update()
	{
		if (on) {
			//left screen boundary
			if (thisSprite.position.x < UI.screen_left + thisSprite.size.x / 2) {
				// Half the width is added so the sprite's edge, not its centre, meets the
				// boundary: screen_left -10, width 2 gives x -9.
				thisSprite.position = new Vector2 (UI.screen_left + thisSprite.size.x / 2, thisSprite.position.y);
			}
			//right screen boundary
			if (thisSprite.position.x > UI.screen_right - thisSprite.size.x / 2) {
				thisSprite.position = new Vector2 (UI.screen_right - thisSprite.size.x / 2, thisSprite.position.y);
			}
			//bottom screen boundary
			if (thisSprite.position.y < UI.screen_bottom + thisSprite.size.y / 2) {
				thisSprite.position = new Vector2 (thisSprite.position.x, UI.screen_bottom + thisSprite.size.y / 2);
			}
			//top screen boundary
			if (thisSprite.position.y > UI.screen_top - thisSprite.size.y / 2) {
				thisSprite.position = new Vector2 (thisSprite.position.x, UI.screen_top - thisSprite.size.y / 2);
			}

			// Cleared each frame that clamping runs; left as is while on is false.
			updateLock = false;
		}
	}
}
