using UnityEngine;

/// <summary>
/// Screen indices.
/// </summary>
public class GenConsts : MonoBehaviour {

	// SCREENS
	public static int START_SCREEN = 0;
	public static int GAME_SCREEN = 1;
	public static int STORE_SCREEN = 2;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
