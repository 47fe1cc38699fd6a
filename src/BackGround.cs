/*
 * Stretches this sprite over the play area and centres it there once at start; Update does
 * nothing.
 */
using UnityEngine;

public class BackGround : MonoBehaviour
{
	// GAME OBJECTS
    private OTSprite thisSprite;

    private void Start()
    {
        thisSprite = GetComponent<OTSprite>();
        thisSprite.size = new Vector2(UI.screen_width, UI.screen_height);
        thisSprite.position = new Vector2((UI.screen_left + UI.screen_right) / 2f, (UI.screen_top + UI.screen_bottom) / 2f);
    }

    private void Update()
    {

    }
}
