using UnityEngine;

public class GoodLuck : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        OTSprite tmpSprite = GetComponent<OTSprite>();
        // Centres the sprite on the play area.
        tmpSprite.position = new Vector2((UI.screen_left + UI.screen_right) / 2f, (UI.screen_top + UI.screen_bottom) / 2f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
