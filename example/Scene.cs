// The host's part, in place of a Unity scene: builds the objects the game's scripts find by name,
// with placeholder sizes and no art. The tests build the same scene through Scene.Build.
using UnityEngine;

public static class Scene {

	public static Alien alien;
	public static Doge doge;
	public static FallingObject fallingObject;
	public static EndSign endSign;

	public static void Build() {
		// Reset clears the objects, the coroutines and the clock, so Build can run once per test;
		// LevelManager.enemiesAlive, PlayerPrefs and Input are not cleared.
		Engine.Reset();
		// With orthographicSize 5 the view is 10 units tall and 5 × 480 / 800 × 2 = 6 units wide.
		Screen.width = 480;
		Screen.height = 800;
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 5f;

		// Engine.Frame calls Awake in creation order, so this Awake, which writes the UI bounds,
		// runs before any later script's Awake.
		new GameObject("GUILayoutManager").AddComponent<GUILayoutManager>();
		foreach(string name in new[] { "HPBar", "Heart", "HPBarBackground", "HPFrame" }) {
			Sprite<OTSprite>(name, 1f, 1f);
		}
		Sprite<OTSprite>("Player", 0.6f, 0.6f).position = new Vector2(0f, -0.5f);
		new GameObject("TouchPad").AddComponent<TouchPad>();
		new GameObject("Crossair").AddComponent<Crossair>();
		new GameObject("AlienBulletSound").AddComponent<AudioSource>();
		new GameObject("boomSound").AddComponent<AudioSource>();
		// Scripts look these up by name: level 1 uses the bare names, and levels 2 and 3 use the
		// suffixed ones such as "alien anims - 2" and "alien2".
		foreach(string enemy in new[] { "alien", "doge", "FO" }) {
			new GameObject(enemy + " anims").AddComponent<OTAnimation>();
			new GameObject(enemy).AddComponent<OTContainer>();
			for(int level = 2; level <= 3; ++level) {
				new GameObject(enemy + " anims - " + level).AddComponent<OTAnimation>();
				new GameObject(enemy + level).AddComponent<OTContainer>();
			}
		}

		alien = Group<Alien>("Alien");
		for(int i = 0; i < 7; ++i) {
			// The alien's seven pooled bullets; one burst uses five of them.
			Sprite<OTSprite>("Bullet", 0.2f, 0.2f, alien.transform.parent.FindChild("BulletContainer")).gameObject.AddComponent<Bullet>();
		}
		doge = Group<Doge>("Doge");
		Sprite<OTAnimatingSprite>("Lightning", 1f, 4f, doge.transform.parent.FindChild("BulletContainer")).gameObject.AddComponent<Lightning>();
		fallingObject = Group<FallingObject>("FallingObject");

		for(int i = 0; i < 3; ++i) {
			// The clouds get xSpeedPercent 5, 6 and 7, and GameObject.Find("Cloud") returns the
			// first one, at 5.
			Sprite<OTAnimatingSprite>("Cloud", 1.5f, 0.8f).gameObject.AddComponent<LevelCloud>().xSpeedPercent = 5f + i;
		}
		Sprite<OTSprite>("BackGround", 1f, 1f).gameObject.AddComponent<BackGround>();
		Sprite<OTSprite>("HUDBG", 1f, 1f).gameObject.AddComponent<HUDBG>();
		Sprite<OTSprite>("GoodLuck", 3f, 1f).gameObject.AddComponent<GoodLuck>();
		Sprite<OTSprite>("LeftTutorialView", 1f, 1f).gameObject.AddComponent<LeftTutorialView>();
		endSign = Sprite<OTSprite>("EndSign", 4f, 2f).gameObject.AddComponent<EndSign>();
	}

	/// <summary>
	/// An enemy's group: the enemy, its BulletContainer (filled by the caller) and its inactive
	/// Teleport effect.
	/// </summary>
	static T Group<T>(string name) where T : Destructable, new() {
		Transform group = new GameObject(name + " group").transform;
		GameObject enemy = Sprite<OTAnimatingSprite>(name, 0.8f, 0.8f, group).gameObject;
		T script = enemy.AddComponent<T>();
		enemy.AddComponent<Boundary>();
		enemy.AddComponent<Targetable>();
		// The group holds the enemy, then BulletContainer, then Teleport, and scripts reach the
		// siblings by name through transform.parent.FindChild.
		new GameObject("BulletContainer").transform.parent = group;
		GameObject teleport = Sprite<OTAnimatingSprite>("Teleport", 1f, 1f, group).gameObject;
		teleport.tag = "Teleport";
		teleport.AddComponent<Teleport>();
		// While inactive, Teleport's Update does not run and Find skips it; placing an enemy shows
		// it.
		teleport.SetActive(false);
		return script;
	}

	static T Sprite<T>(string name, float width, float height, Transform parent = null) where T : OTObject, new() {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		// Every sprite gets a MeshRenderer, which scripts switch on and off to show or hide it.
		gameObject.AddComponent<MeshRenderer>();
		T sprite = gameObject.AddComponent<T>();
		// Size is in world units, and the position stays at the origin until a script or a caller
		// moves it.
		sprite.size = new Vector2(width, height);
		return sprite;
	}
}
