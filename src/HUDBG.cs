/*
 * Sized to cover the full-width strip below the play area and centred in it vertically, at x 0.
 */
using UnityEngine;

public class HUDBG : MonoBehaviour
{
    public OTSprite thisSprite;

    void Start()
    {
        thisSprite = GetComponent<OTSprite>();
        thisSprite.size = new Vector2(UI.screen_width, UI.height - UI.screen_height);
        thisSprite.position = new Vector2(0, UI.bottom + (thisSprite.size.y / 2.0f));
    }

    private void Update()
    {

    }

};
