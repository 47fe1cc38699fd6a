/// <summary>
/// Screen bounds in world units, written by GUILayoutManager.Awake: the whole screen, the play area
/// (screen_*) and the touch pad (pad_*).
/// </summary>
public class UI {
	public static float left, right, top, bottom, width, height;
	public static float screen_left, screen_right, screen_top, screen_bottom, screen_width, screen_height;
	public static float pad_left, pad_right, pad_top, pad_bottom, pad_width, pad_height;
}
