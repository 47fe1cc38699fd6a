/*
 * A background cloud that scrolls left across the play area, with its position kept as percentages
 * of the area's width and height. Once fully past the left edge, it restarts beyond the right edge
 * at a random height with one of five animations.
 */
using UnityEngine;

public class LevelCloud : MonoBehaviour
{
	public OTAnimatingSprite thisSprite;
    public float xSpeedPercent;

    private float xPosPercent, yPosPercent;

    public virtual void Start()
    {
        thisSprite = GetComponent<OTAnimatingSprite>();
        ResetCloud();
        // Overrides the reset x so starting clouds can already be on screen, anywhere from 0 to
        // 200%.
        xPosPercent = Random.Range(0, 201);
    }

    private void Update()
    {
        if (thisSprite.position.x < UI.left - thisSprite.size.x)
        {
            ResetCloud();
        }

        xPosPercent -= Time.deltaTime * xSpeedPercent;
		thisSprite.position = new Vector2(UI.screen_left + (UI.screen_width / 100f) * xPosPercent, UI.screen_bottom + (UI.screen_height / 100f) * yPosPercent);
    }

    private void ResetCloud()
    {
        float yPercentSize = (thisSprite.size.y/UI.screen_height) * 100f;

        xPosPercent = Random.Range(100, 201);
        // The y range lets a cloud hang up to half its height past the top or bottom.
        yPosPercent = Random.Range((int)(-yPercentSize/2f), (int)(100f + yPercentSize/2f));

        xPosPercent += (thisSprite.size.x / UI.screen_width) * 100f;

        int i = Random.Range(1, 6);
        switch (i)
        {
            case 1:
                thisSprite.Play("cloud1");
                break;
            case 2:
                thisSprite.Play("cloud2");
                break;
            case 3:
                thisSprite.Play("cloud3");
                break;
            case 4:
                thisSprite.Play("cloud4");
                break;
            default:
                thisSprite.Play("cloud5");
                break;
        }
    }
}
