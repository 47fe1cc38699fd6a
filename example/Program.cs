// The start: builds the scene, places the three enemies at LEVEL (1 to 3, default 1) as a level
// script would, runs frames and prints what each job did.
using System;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		// The first argument, if there is one, picks the level; int.Parse throws on text that is
		// not a whole number.
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		Scene.Build();
		// This one frame runs every behaviour's Awake and Start, and they set the UI bounds and
		// the HP sprite layout printed below.
		Engine.Frame();
		OTSprite frame = GameObject.Find("HPFrame").GetComponent<OTSprite>(), bar = GameObject.Find("HPBar").GetComponent<OTSprite>();
		Console.WriteLine("Play area x {0:F2}..{1:F2} y {2:F2}..{3:F2}; pad x {4:F2}..{5:F2} y {6:F2}..{7:F2}", UI.screen_left, UI.screen_right, UI.screen_bottom, UI.screen_top, UI.pad_left, UI.pad_right, UI.pad_bottom, UI.pad_top);
		Console.WriteLine("HP frame at {0} size {1}; HP bar at {2} size {3}", frame.position, frame.size, bar.position, bar.size);

		Destructable[] enemies = { Scene.alien, Scene.doge, Scene.fallingObject };
		foreach(Destructable enemy in enemies) {
			enemy.place(level);
			// Teleport is the enemy's sibling in its group, so it is reached through
			// transform.parent.
			Console.WriteLine("Placed {0} at {1}, {2:F2} from the player; Teleport shown at {3}", enemy.gameObject.name, enemy.thisSprite.position, Vector3.Distance(enemy.transform.position, enemy.playerTransform.position), enemy.transform.parent.FindChild("Teleport").GetComponent<OTSprite>().position);
		}
		GameObject.Find("Crossair").transform.position = new Vector3(3f, 3.5f, 0f);
		// Cast<Transform> works because Transform enumerates its children, which here are the
		// seven pooled bullets from Scene.Build.
		Bullet[] bullets = Scene.alien.transform.parent.FindChild("BulletContainer").Cast<Transform>().Select(t => t.GetComponent<Bullet>()).ToArray();
		Lightning lightning = Scene.doge.transform.parent.FindChild("BulletContainer").GetChild(0).GetComponent<Lightning>();
		LevelCloud cloud = GameObject.Find("Cloud").GetComponent<LevelCloud>();
		for(int second = 1; second <= 8; ++second) {
			// At the default 0.02 s step each call runs about 50 frames; Run stops half a step
			// early so float drift does not add one more.
			Engine.Run(1f);
			Console.WriteLine("t={0:F1}s", Time.timeSinceLevelLoad);
			foreach(Destructable enemy in enemies) {
				Console.WriteLine("  {0} at {1} HP {2} bounty {3}", enemy.gameObject.name, enemy.thisSprite.position, enemy.GetComponent<Targetable>().HP, enemy.bounty);
			}
			Console.WriteLine("  bullets in flight: {0} {1}", bullets.Count(b => b.go), string.Join(" ", bullets.Where(b => b.go).Select(b => b.GetComponent<OTSprite>().position)));
			// A hidden renderer means idle, a shown renderer with go set means striking, and a
			// shown renderer without go is the charge before the strike.
			Console.WriteLine("  lightning: {0}", !lightning.GetComponent<MeshRenderer>().enabled ? "idle" : lightning.go ? "striking" : "charging");
			Console.WriteLine("  aim {0}; cloud at {1} playing {2}", Crossair.bulletBaseVector(), cloud.thisSprite.position, cloud.thisSprite.playing);
		}

		foreach(Destructable enemy in enemies) {
			enemy.destroy();
		}
		Console.WriteLine("Destroyed all three: money saved {0}, enemies alive {1}", PlayerPrefs.GetInt("money"), LevelManager.enemiesAlive);
		// Bounties are paid at destroy, but the alive count drops only once the explosion has
		// played out, about a second later.
		Engine.Run(1.1f);
		Console.WriteLine("t={0:F1}s explosions over: enemies alive {1}", Time.timeSinceLevelLoad, LevelManager.enemiesAlive);
		// The groups switch off some seconds after their explosions, so frames run one at a time
		// until none is active.
		while(enemies.Any(e => e.transform.parent.gameObject.activeInHierarchy)) {
			Engine.Frame();
		}
		Console.WriteLine("t={0:F1}s enemy groups deactivated", Time.timeSinceLevelLoad);

		// EndSign is built inactive, and Engine.Frame runs Start and Update only on active
		// objects.
		Scene.endSign.gameObject.SetActive(true);
		Scene.endSign.Show();
		// Larger steps make six frames span 1.5 s, past the one-second fade, so the printed alpha
		// climbs to 1.
		Time.deltaTime = 0.25f;
		for(int i = 0; i < 6; ++i) {
			Engine.Frame();
			Console.WriteLine("EndSign alpha {0:F2}", Scene.endSign.GetComponent<OTSprite>().alpha);
		}
	}
}
