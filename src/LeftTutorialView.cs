using UnityEngine;

public class LeftTutorialView : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        OTSprite tmpSprite = GetComponent<OTSprite>();
        tmpSprite.size = new Vector2(UI.width * 0.5f, UI.width * 0.5f);
        // Sits midway between the left edge and the pad, slightly above the play area's bottom.
        tmpSprite.position = new Vector2((UI.screen_left + UI.pad_left) / 2f, UI.screen_bottom + tmpSprite.size.y*0.6f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
