using UnityEngine;

/// <summary>
/// Doge's pooled lightning, hidden and idle until shoot: it charges on the caster for CHARGE_TIME,
/// strikes for LIGHTNING_TIME, then hides again.
/// </summary>
public class Lightning : MonoBehaviour {

	// CONSTANTS
	public const float CHARGE_TIME = 1.0f;
	public const float LIGHTNING_TIME = 1.0f;

	// CONTROL VARIABLES
	public int damage;
	public bool go = false;
	private bool charging = false;
	private float timeOfEvent;

	// GAME OBJECTS
	private OTAnimatingSprite thisSprite;

	void Start() {
		thisSprite = GetComponent<OTAnimatingSprite>();
		GetComponent<MeshRenderer>().enabled = false;
	}

	void Update() {
		if(charging && Time.timeSinceLevelLoad > timeOfEvent + CHARGE_TIME) {
			charging = false;
			go = true;
		} else if(go && Time.timeSinceLevelLoad > timeOfEvent + CHARGE_TIME + LIGHTNING_TIME) {
			go = false;
			GetComponent<MeshRenderer>().enabled = false;
		}
	}

	public void shoot(Transform caster, int _damage, float width, string animation) {
		GetComponent<MeshRenderer>().enabled = true;
		thisSprite.position = caster.position;
		thisSprite.size = new Vector2(width, thisSprite.size.y);
		damage = _damage;
		thisSprite.Play(animation);
		timeOfEvent = Time.timeSinceLevelLoad;
		charging = true;
	}
}
