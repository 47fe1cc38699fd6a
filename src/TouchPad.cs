using UnityEngine;

/// <summary>
/// The touch pad below the play area; while it is pressed the crosshair's aim is locked.
/// </summary>
public class TouchPad : MonoBehaviour {

	public bool aimLock() {
		if(!Input.GetMouseButton(0)) {
			return false;
		}
		Vector3 touch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		return touch.x >= UI.pad_left && touch.x <= UI.pad_right && touch.y >= UI.pad_bottom && touch.y <= UI.pad_top;
	}
}
