/*
 * xUnit creates a new GameTests for every test, so the constructor rebuilds the scene and runs one
 * frame before each test body, after which Awake and Start have already set the UI bounds and
 * parked the enemies. Engine.Reset does not clear static state such as LevelManager.enemiesAlive,
 * PlayerPrefs or Input, so tests read those at their start and compare against that. A test places
 * an enemy or moves a sprite, advances time with Engine.Run or Engine.Frame, and checks the result
 * against numbers derived from the UI bounds and GUILayoutManager.pct2Pix.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the example's scene and runs frames through the stand-in engine's loop.
/// </summary>
public class GameTests {

	public GameTests() {
		Scene.Build();
		Engine.Frame();
	}

	static OTSprite Sprite(string name) { return GameObject.Find(name).GetComponent<OTSprite>(); }

	static Bullet[] Bullets() {
		return Scene.alien.transform.parent.FindChild("BulletContainer").Cast<Transform>().Select(t => t.GetComponent<Bullet>()).ToArray();
	}

	/// <summary>
	/// OT positions are sprite centres, so the left edge is the centre minus half the width.
	/// </summary>
	static float Left(OTObject sprite) { return sprite.position.x - sprite.size.x / 2f; }

	[Fact]
	public void ScreenLayoutSplitsPlayAreaAndPad() {
		// The 480 by 800 screen at orthographicSize 5 is 6 units wide and 10 tall, centred on 0,
		// so the play area runs from -1.5 to the screen top at 5, and the pad lies below it from
		// -4.7 to -1.8.
		Assert.Equal(6f, UI.screen_width, 3);
		Assert.Equal(-1.5f, UI.screen_bottom, 3);
		Assert.Equal(5f, UI.screen_top, 3);
		Assert.Equal(-4.7f, UI.pad_bottom, 3);
		Assert.Equal(-1.8f, UI.pad_top, 3);
		Assert.Equal(2.7f, UI.pad_right, 3);
		Assert.Equal(UI.screen_width / UI.screen_height, UI.pad_width / UI.pad_height, 3);
		// pct2Pix is a percentage of the 6-unit width: 10% gives 0.6.
		Assert.Equal(0.6f, GUILayoutManager.pct2Pix(10f), 3);
	}

	[Fact]
	public void HPBarShrinksFromItsRightEdge() {
		OTSprite frame = Sprite("HPFrame"), bar = Sprite("HPBar");
		Assert.Equal(UI.left, Left(frame), 3);
		// The frame fills 90% of the gap between the screen's left edge and the pad's left edge.
		Assert.Equal((UI.pad_left - UI.left) * 0.9f, frame.size.x, 3);
		Assert.Equal(UI.left, Left(Sprite("Heart")), 3);
		// The bar is checked after a frame run at 0.5, even though SetHPDecimal is set back to 1
		// before the check, so the width comes from that frame and not from the call.
		GUILayoutManager.SetHPDecimal(0.5f);
		Engine.Frame();
		GUILayoutManager.SetHPDecimal(1f);
		// The width is the frame width times 0.6778 times the HP fraction, while the left edge
		// stays 22.22% of the frame width in, so only the right edge moves.
		Assert.Equal(frame.size.x * 0.6778f * 0.5f, bar.size.x, 3);
		Assert.Equal(Left(frame) + frame.size.x * 0.2222f, Left(bar), 3);
	}

	[Fact]
	public void AlienFiresBurstsOfPooledBulletsAtThePlayer() {
		Scene.alien.place(2);
		Assert.Equal(50, Scene.alien.bounty);
		Assert.Equal(450, Scene.alien.GetComponent<Targetable>().HP);
		// Level 2 selects the animation whose name ends in " - 2".
		Assert.Same(GameObject.Find("alien anims - 2").GetComponent<OTAnimation>(), Scene.alien.thisSprite.animation);
		// Heading right (it has turned 3 degrees since Start) near the bottom edge, it turns up.
		Scene.alien.thisSprite.position = new Vector2(0f, UI.screen_bottom + 0.5f);
		Engine.Run(0.2f);
		Assert.True(Scene.alien.thisSprite.position.y > UI.screen_bottom + 0.5f);
		Engine.Run(1.6f);
		// 1.8 s after place, one burst has used five of the seven pooled bullets, and each shot
		// played the sound once.
		Assert.Equal(new[] { true, true, true, true, true, false, false }, Bullets().Select(b => b.go));
		Assert.Equal(5, GameObject.Find("AlienBulletSound").GetComponent<AudioSource>().timesPlayed);
	}

	[Fact]
	public void BulletFliesTowardThePlayerAndRetiresOnlyWhollyOffThePlayArea() {
		Transform shooter = new GameObject("shooter").transform;
		shooter.position = new Vector3(0f, 3.5f, 0f);
		Bullet bullet = Bullets()[0];
		OTSprite sprite = bullet.GetComponent<OTSprite>();
		// The shooter is straight above the player at (0, -0.5), so the bullet flies down at -90
		// degrees; pct2Pix(32.4) is 1.944 units/s, or about 0.0389 per 0.02 s frame.
		bullet.shoot(shooter);
		Engine.Frame();
		Assert.Equal(0f, sprite.position.x, 4);
		Assert.Equal(3.5f - GUILayoutManager.pct2Pix(32.4f) * Time.deltaTime, sprite.position.y, 4);
		Assert.Equal(-90f, sprite.rotation, 3);
		Assert.True(bullet.GetComponent<MeshRenderer>().enabled);
		// The bullet is 0.2 tall, so at 0.05 below the bottom its upper half is still inside the
		// play area; at 0.15 below it is wholly out and retires.
		sprite.position = new Vector2(0f, UI.screen_bottom - 0.05f);
		Engine.Frame();
		Assert.True(bullet.go);
		sprite.position = new Vector2(0f, UI.screen_bottom - 0.15f);
		Engine.Frame();
		Assert.False(bullet.go);
		Assert.False(bullet.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void DogeCastsLightningAndStandsStillWhileItStrikes() {
		Doge doge = Scene.doge;
		// At level 3 the doge pays a bounty of 54 and has 950 MAX_HP.
		doge.place(3);
		Assert.Equal(54, doge.bounty);
		Assert.Equal(950, doge.GetComponent<Targetable>().MAX_HP);
		Lightning lightning = doge.transform.parent.FindChild("BulletContainer").GetChild(0).GetComponent<Lightning>();
		OTAnimatingSprite bolt = lightning.GetComponent<OTAnimatingSprite>();
		// By 3.6 s a cast is in its charging phase: shown but not yet striking, at the doge's x,
		// 1.5 times its width, playing the level's animation with level-3 damage.
		Engine.Run(3.6f);
		Vector2 cast = doge.thisSprite.position;
		Assert.True(lightning.GetComponent<MeshRenderer>().enabled);
		Assert.False(lightning.go);
		Assert.Equal(cast.x, bolt.position.x, 4);
		Assert.Equal(doge.thisSprite.size.x * 1.5f, bolt.size.x, 4);
		Assert.Equal("3", bolt.playing);
		Assert.Equal(75, lightning.damage);
		Engine.Run(1f);
		Assert.True(lightning.go);
		// The doge keeps its x while the bolt strikes and moves again once the bolt is hidden.
		Assert.Equal(cast.x, doge.thisSprite.position.x);
		Engine.Run(1f);
		Assert.False(lightning.go);
		Assert.False(lightning.GetComponent<MeshRenderer>().enabled);
		Assert.NotEqual(cast, doge.thisSprite.position);
	}

	[Fact]
	public void FallingObjectAcceleratesTowardThePlayerUpToItsSpeedCap() {
		FallingObject fallingObject = Scene.fallingObject;
		fallingObject.place(1);
		Assert.Equal(8, fallingObject.bounty);
		Assert.Equal(9, fallingObject.damage);
		Assert.Equal(30, fallingObject.GetComponent<Targetable>().HP);
		// Both are at y 2 and 5 units apart, so the motion is along x only; by 1.2 s the speed has
		// reached its cap, pct2Pix(40.96) = 2.4576 units/s, or 0.049152 per frame.
		Sprite("Player").position = new Vector2(2.5f, 2f);
		fallingObject.thisSprite.position = new Vector2(-2.5f, 2f);
		Engine.Run(1.2f);
		Vector2 before = fallingObject.thisSprite.position;
		Engine.Frame();
		Assert.Equal(2f, fallingObject.thisSprite.position.y, 4);
		Assert.Equal(GUILayoutManager.pct2Pix(40.96f) * Time.deltaTime, fallingObject.thisSprite.position.x - before.x, 4);
	}

	[Fact]
	public void DestroyedEnemyPaysItsBountyExplodesAndIsReaped() {
		Doge doge = Scene.doge;
		Transform teleport = doge.transform.parent.FindChild("Teleport");
		// Before place, the doge is hidden and parked one sprite width beyond the left edge.
		Assert.False(doge.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(UI.left - doge.thisSprite.size.x, doge.thisSprite.position.x);
		int alive = LevelManager.enemiesAlive, money = PlayerPrefs.GetInt("money");

		doge.place(1);
		Assert.True(doge.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(alive + 1, LevelManager.enemiesAlive);
		// place keeps the enemy at least 20% of the screen width, 1.2 units, from the player.
		Assert.True(Vector3.Distance(doge.transform.position, doge.playerTransform.position) >= UI.screen_width * 0.2f);
		Assert.True(teleport.gameObject.activeInHierarchy);
		Assert.Equal(doge.thisSprite.position.x, teleport.GetComponent<OTSprite>().position.x);
		Assert.Equal("Teleport", teleport.GetComponent<OTAnimatingSprite>().playing);
		Engine.Run(0.6f);
		Assert.False(teleport.gameObject.activeInHierarchy);

		doge.destroy();
		// The second destroy must pay nothing and play no sound, so money rises by 18 only once.
		doge.destroy();
		Assert.Equal(money + 18, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, GameObject.Find("boomSound").GetComponent<AudioSource>().timesPlayed);
		Assert.Equal("Destroy", doge.thisSprite.playing);
		// After about a second the explosion is over: the count is restored and the doge is hidden
		// below the bottom, but its group stays active for up to about 3 s more.
		Engine.Run(1.05f);
		Assert.Equal(alive, LevelManager.enemiesAlive);
		Assert.False(doge.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(UI.bottom - doge.thisSprite.size.y, doge.thisSprite.position.y);
		Assert.True(doge.transform.parent.gameObject.activeInHierarchy);
		Engine.Run(3.1f);
		Assert.False(doge.transform.parent.gameObject.activeInHierarchy);
	}

	[Fact]
	public void BoundaryKeepsThePlacedSpriteInsideThePlayArea() {
		Scene.fallingObject.place(1);
		// The sprite is 0.8 wide, so Boundary clamps its centre 0.4 inside the right and bottom
		// edges.
		Scene.fallingObject.thisSprite.position = new Vector2(10f, -10f);
		Engine.Frame();
		Assert.Equal(UI.screen_right - 0.4f, Scene.fallingObject.thisSprite.position.x, 4);
		Assert.Equal(UI.screen_bottom + 0.4f, Scene.fallingObject.thisSprite.position.y, 4);
	}

	[Fact]
	public void CrosshairIsPulledBackToThePlayerUnlessThePadLocksTheAim() {
		Transform crosshair = GameObject.Find("Crossair").transform;
		Assert.Equal(1f, Crossair.bulletBaseVector().y);
		// The player is at (0, -0.5): a crosshair to its right is pulled to x 0.3 and aims along
		// +x, and one straight above it aims along +y.
		crosshair.position = new Vector3(2f, -0.5f, 0f);
		Engine.Frame();
		Assert.Equal(0.3f, crosshair.position.x, 4);
		Assert.Equal(1f, Crossair.bulletBaseVector().x, 4);
		crosshair.position = new Vector3(0f, -0.3f, 0f);
		Engine.Frame();
		Assert.Equal(1f, Crossair.bulletBaseVector().y, 4);

		// The screen point (360, 160) maps to world (1.5, -3), inside the pad, so the aim is
		// locked and the crosshair stays at x -2.
		Input.mouseButtons[0] = true;
		Input.mousePosition = new Vector3(360f, 160f, 0f);
		crosshair.position = new Vector3(-2f, -0.5f, 0f);
		Engine.Frame();
		Assert.Equal(-2f, crosshair.position.x);
		// The screen point (240, 700) maps to world (0, 3.75), outside the pad, so the crosshair
		// is pulled back as it is without a touch.
		Input.mousePosition = new Vector3(240f, 700f, 0f);
		Engine.Frame();
		// The button is released before the asserts, because Input is static and a failed assert
		// would otherwise leave it held for later tests.
		Input.mouseButtons[0] = false;
		Assert.Equal(-0.3f, crosshair.position.x, 4);
		Assert.Equal(-1f, Crossair.bulletBaseVector().x, 4);
	}

	[Fact]
	public void EndSignFadesInOverOneSecondOnceShown() {
		// The scene builds EndSign inactive, so it needs SetActive before Show has any frames to
		// run in.
		Assert.False(Scene.endSign.gameObject.activeInHierarchy);
		Scene.endSign.gameObject.SetActive(true);
		Scene.endSign.Show();
		Engine.Run(0.5f);
		Assert.Equal(0.5f, Scene.endSign.GetComponent<OTSprite>().alpha, 1);
		Engine.Run(1f);
		Assert.Equal(1f, Scene.endSign.GetComponent<OTSprite>().alpha);
	}

	[Fact]
	public void CloudScrollsLeftAndRespawnsBeyondTheRightEdge() {
		OTAnimatingSprite cloud = Sprite("Cloud") as OTAnimatingSprite;
		float x = cloud.position.x;
		Engine.Frame();
		// Find returns the first cloud built, the one with xSpeedPercent 5, so it moves 0.3
		// units/s, or 0.006 per frame, to the left.
		Assert.Equal(x - GUILayoutManager.pct2Pix(5f) * Time.deltaTime, cloud.position.x, 4);
		// Just past the left edge by its own width, the cloud is moved beyond the right edge at a
		// y within the play area and plays one of five cloud animations.
		cloud.position = new Vector2(UI.left - cloud.size.x - 0.01f, 0f);
		Engine.Frame();
		Assert.True(cloud.position.x > UI.right + cloud.size.x / 2f);
		Assert.InRange(cloud.position.y, UI.screen_bottom - cloud.size.y / 2f, UI.screen_top + cloud.size.y / 2f);
		Assert.Contains(cloud.playing, new[] { "cloud1", "cloud2", "cloud3", "cloud4", "cloud5" });
	}

	[Fact]
	public void BackdropsFillTheirRegions() {
		// BackGround covers the play area from -1.5 to 5, which is 6.5 tall around 1.75, and HUDBG
		// covers -5 to -1.5, which is 3.5 tall around -3.25.
		Assert.Equal(new Vector2(6f, 6.5f), Sprite("BackGround").size);
		Assert.Equal(1.75f, Sprite("BackGround").position.y, 4);
		Assert.Equal(new Vector2(6f, 3.5f), Sprite("HUDBG").size);
		Assert.Equal(-3.25f, Sprite("HUDBG").position.y, 4);
		Assert.Equal(1.75f, Sprite("GoodLuck").position.y, 4);
		Assert.Equal((UI.screen_left + UI.pad_left) / 2f, Sprite("LeftTutorialView").position.x, 4);
	}
}
