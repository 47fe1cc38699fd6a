using UnityEngine;

/// <summary>
/// Hit points of something the player can shoot.
/// </summary>
public class Targetable : MonoBehaviour {

	// CONTROL VARIABLES
	public int MAX_HP;
	public int HP;
}
