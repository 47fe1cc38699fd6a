/*
 * A sign that starts hidden and inactive, centred on the view. After Show, each Update fades it in
 * linearly from transparent to full alpha over CHARGE_TIME.
 */
using UnityEngine;

public class EndSign : MonoBehaviour
{
	// CONSTANTS
	private const float MAX_ALPHA = 1f;
	private const float CHARGE_TIME = 1f;

	// CONTROL VARIABLES
	private float timeOfEvent;
	private bool go;

    private void Start()
    {
        GetComponent<OTSprite>().position = new Vector2((UI.right + UI.left) / 2f, (UI.screen_top + UI.screen_bottom) / 2f);
        GetComponent<OTSprite>().alpha = 0;
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if(go)
        {
            GetComponent<MeshRenderer>().enabled = true;
            float timeDelta = Time.timeSinceLevelLoad - timeOfEvent;
            // Example: 0.5 s after Show the alpha is 0.5; from 1 s on it stays at 1.
            GetComponent<OTSprite>().alpha = Mathf.Min(MAX_ALPHA, timeDelta * (MAX_ALPHA / CHARGE_TIME));
            Debug.Log(GetComponent<OTSprite>().size);
        }
    }

    public void Show()
    {
        timeOfEvent = Time.timeSinceLevelLoad;
        go = true;
    }
}
