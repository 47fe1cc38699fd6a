// Stand-in for the Orthello 2D sprite framework, which cannot be had here: only the members the
// game's scripts call. Nothing is drawn; a sprite is its position, size, rotation and alpha.
using System;
using UnityEngine;

/// <summary>A sprite's place in world units; position is kept in step with transform.position.</summary>
public class OTObject : MonoBehaviour {
	public Vector2 size;
	/// <summary>Degrees counter-clockwise from the x axis.</summary>
	public float rotation;

	public Vector2 position {
		get { return transform.position; }
		set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
	}

	public void RotateTowards(OTObject target) {
		rotation = (float)(Math.Atan2(target.position.y - position.y, target.position.x - position.x) * 180.0 / Math.PI);
	}
}

public class OTSprite : OTObject {
	public float alpha = 1f;
}

public class OTAnimatingSprite : OTSprite {
	public OTAnimation animation;
	public OTContainer spriteContainer;
	/// <summary>The name of the frameset last played.</summary>
	public string playing { get; private set; }

	public void Play(string frameset) { playing = frameset; }
}

public class OTAnimation : MonoBehaviour {}

public class OTContainer : MonoBehaviour {}
