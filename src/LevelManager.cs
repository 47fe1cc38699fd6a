using UnityEngine;

/// <summary>
/// Keeps count of the enemies alive in the level.
/// </summary>
public class LevelManager : MonoBehaviour {

	// CONTROL VARIABLES
	public static int enemiesAlive;
}
