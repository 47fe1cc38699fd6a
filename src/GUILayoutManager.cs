/*
 * Works out the screen layout in world units. Awake maps the camera's corner pixels to world space
 * and fills the shared UI bounds. The top 65% of the view is the play area, and the touch pad sits
 * right-aligned between margins in the bottom strip. Start sizes the health frame, heart and bar
 * background from these bounds. Update redraws the health bar from the fraction set by
 * SetHPDecimal.
 */
using UnityEngine;

public class GUILayoutManager : MonoBehaviour {

	// CONSTANTS
	private const float MARGIN_AROUND_PAD_DEC = 0.03f;
	private const float SCREEN_HEIGHT_DEC = 0.65f;
	private static float HPDec = 1;

	// GAME OBJECTS
	private OTSprite HPBar, Heart, HPBarBackground, HPFrame;

	// CONTROL VARIABLES
	private float padH, padW, HPBarH;
	private float frameLeft, frameRight, frameTop, frameBottom;
	private float frameWidth, frameHeight;

	public GUILayoutManager() {}

	/// <summary>
	/// This runs in Awake so the UI values exist before any Start reads them.
	/// </summary>
	void Awake () {

		//get inits
		Vector3 bottomLeftPixel = new Vector3(0, 0, 0);
		Vector3 topRightPixel = new Vector3(Screen.width, Screen.height, 0);
		Vector3 bottomLeft = Camera.main.ScreenToWorldPoint(bottomLeftPixel);
		Vector3 topRight = Camera.main.ScreenToWorldPoint(topRightPixel);

		UI.left = bottomLeft.x;
		UI.bottom = bottomLeft.y;
		UI.right = topRight.x;
		UI.top = topRight.y;

		UI.width = UI.right - UI.left;
		UI.height = UI.top - UI.bottom;

		UI.screen_width = UI.width;
		UI.screen_height = UI.height * SCREEN_HEIGHT_DEC;
		UI.screen_top = UI.top;
		UI.screen_bottom = UI.screen_top - UI.screen_height;
		UI.screen_right = UI.right;
		UI.screen_left = UI.left;

		float MARGIN_AROUND_PAD = UI.height * MARGIN_AROUND_PAD_DEC;

		// Example: a view 10 units tall gives a play area 6.5 tall, margins of 0.3 and a pad 3.5 -
		// 0.6 = 2.9 tall; the pad keeps the play area's aspect ratio.
		UI.pad_height = (UI.height*(1f - SCREEN_HEIGHT_DEC)) - 2*MARGIN_AROUND_PAD;
		UI.pad_width = UI.pad_height * (UI.screen_width / UI.screen_height);
		UI.pad_bottom = UI.bottom + MARGIN_AROUND_PAD;
		UI.pad_top = UI.pad_bottom + UI.pad_height;
		UI.pad_right = UI.right - MARGIN_AROUND_PAD;
		UI.pad_left = UI.pad_right - UI.pad_width;
	}

    // Use this for initialization
    void Start()
    {

		HPBarH = Screen.height / 25;

		HPBar = GameObject.Find("HPBar").GetComponent<OTSprite>();
		Heart = GameObject.Find("Heart").GetComponent<OTSprite>();
		HPBarBackground = GameObject.Find("HPBarBackground").GetComponent<OTSprite>();
		HPFrame = GameObject.Find("HPFrame").GetComponent<OTSprite>();

		// The frame takes 90% of the width left of the pad, with a height of 20% of that width,
		// and sits just below the play area.
		HPFrame.size = new Vector2((UI.pad_left-UI.left)*0.9f, (UI.pad_left-UI.left)*0.2f);
		HPFrame.position = new Vector2(UI.left + HPFrame.size.x/2, UI.screen_bottom - HPFrame.size.y/2);
 
		frameLeft = HPFrame.position.x - HPFrame.size.x/2;
		frameRight = HPFrame.position.x + HPFrame.size.x/2;
		frameTop = HPFrame.position.y + HPFrame.size.y/2;
		frameBottom = HPFrame.position.y - HPFrame.size.y/2;
		frameWidth = HPFrame.size.x;
		frameHeight = HPFrame.size.y;

		Heart.size = new Vector2(frameWidth*0.2222f, frameHeight);
		Heart.position = new Vector2(frameLeft + Heart.size.x/2, frameTop - frameHeight/2);
		
		HPBarBackground.size = new Vector2(frameWidth*0.6778f, frameHeight*0.5f);
		HPBarBackground.position = new Vector2(frameLeft + frameWidth*0.5611f, frameTop - frameHeight/2);
    }

    // Update is called once per frame
    void Update()
    {

		HPBar.size = new Vector2(frameWidth*0.6778f * HPDec, frameHeight*0.5f);
		// The bar's left edge stays at 22.22% of the frame because 0.3389 is half of 0.6778. At
		// HPDec 0.5 the centre is at 0.3917 and the left edge at 0.2222.
		HPBar.position = new Vector2(frameLeft + frameWidth*(0.2222f+0.3389f*HPDec), frameTop - frameHeight/2);

    }

	public static void SetHPDecimal(float _HPDec) { HPDec = _HPDec; }

	/// <summary>
	/// Converts a percentage of the play-area width to world units; for example, 28.8 on a width of
	/// 20 gives 5.76.
	/// </summary>
	public static float pct2Pix(float w_pct) {
		return (UI.screen_width/100f)*w_pct;
	}
}
