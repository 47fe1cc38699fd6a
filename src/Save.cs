using UnityEngine;

/// <summary>
/// The player's saved progress, kept in PlayerPrefs.
/// </summary>
public class Save {

	public static void addMoney(int amount) {
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + amount);
	}
}
