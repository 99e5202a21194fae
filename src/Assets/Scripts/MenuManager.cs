/*
 * Drives the game's menu layer with Unity's immediate-mode GUI. Update advances screen changes and
 * horizontal carousel scrolling from mouse or touch, and OnGUI draws the current screen, then any
 * open dialog on top. Layout uses relative screen units with centered rects: AbsScreenCoord turns
 * them into pixel rects for drawing and AbsInputCoord turns them into rects for hit tests. Screen,
 * dialog, scroll and text-style state sits in static fields that static helpers and other scripts
 * read and change. Start must run first, because it fills the shared style, textures, colors and
 * button sizes. A screen change is requested through ChangeCurrentScreen and completed by
 * UpdateChangeScreen at the fade midpoint.
 */
using UnityEngine;
using System; 			// DateTime
using System.Globalization; // DateTimeFormatInfo
using System.Text;

public class MenuManager : MonoBehaviour
{

	/// <summary>
	/// Multiplier GetFontSize applies when the zombie font is off, and DrawText divides it back out
	/// of the icon text rect height. Normal 0.08 becomes 0.052 of screen height.
	/// </summary>
	private const float resizeFont = 0.65f;
	/// <summary>
	/// Number of rule pages; RenderHelpScreenRules keeps nRule within 0..maxRules-1.
	/// </summary>
	public const int maxRules = 10;
	/// <summary>
	/// Number of tip pages; RenderHelpScreenTips keeps nTip within 0..maxTips-1.
	/// </summary>
	public const int maxTips = 10;
	/// <summary>
	/// Number of store entries, used as storeSelWS.num. The last index shows a spell icon instead
	/// of an entry from textureProductSel.
	/// </summary>
	private const int maxProducts = 7;
	/// <summary>
	/// Gem amount formatted into the FreeGems dialog text.
	/// </summary>
	public const int nFreeGemsVideo = 100;

	/// <summary>
	/// Every screen the menu can be on; currentScreen, nextScreen and previousScreen hold these
	/// values. OnGUI in this class draws only some of them and lets the rest fall to its default
	/// branch.
	/// </summary>
	public enum eMenuScreen
	{
		Main = 0, 
		Game, 
		Leaderboards, 
		Achievements, 
		Spells, 
		ChapterSel, 
		SceneSel, 
		Store, 
		Settings, 
		GameHelp, 
		Loading, 
		PreScene, 
		PostScene, 
		PostSceneDetails, 
		Pause, 
		FirstTime, 
	}

	/// <summary>
	/// Tabs of the help screen. The integer values index the option arrays built in
	/// MenuScreenGameHelp, and MaxHelpScreens counts the tabs.
	/// </summary>
	public enum eHelpScreen
	{
		Controls = 0, 
		Rules, 
		Tips, 
		Credits, 
		
		MaxHelpScreens, 
	}

	/// <summary>
	/// Named text sizes that GetFontSize maps to fractions of screen height.
	/// </summary>
	public enum eFontSize
	{
		VerySmall = 0, 
		Small, 
		Normal, 
		Big, 
		VeryBig
	}

	/// <summary>
	/// Modal dialogs. While dialog.current is anything but None, GUIButton draws buttons inert and
	/// OnGUI hands drawing to DialogManager.
	/// </summary>
	public enum eDialog
	{
		None = 0, 
		BackToMenu, 
		ReplayScene, 
		NotEnoughGems, 
		UnlockWithGems, 
		ExitGame, 
		NoVideosAvailable, 
		RateGame, 
		FreeGems, 
		YouAreOffline, 
		Discount, 
	}

	/// <summary>
	/// The open dialog, the real time it was set, and two integer arguments. For UnlockWithGems,
	/// value1 is the gem price and value2 is the spell or scene index to unlock.
	/// </summary>
	public struct sDialog
	{
		public eDialog current;
		public float time;
		public int value1;
		public int value2;
		
		/// <summary>
		/// Returns to no dialog and stamps the current real time, the same way SetCurrentDialog
		/// does when it opens one.
		/// </summary>
		public void Reset ()
		{
			current = eDialog.None;
			time = GameManager.GetRealtimeTime ();
			value1 = 0;
			value2 = 0;
		}
	}

	/// <summary>
	/// Indices into the textureMisc inspector array, so that array's order must match this list.
	/// The twelve spell icons from IconSpellForce to IconSpellForceShield are consecutive, which
	/// lets code add a spell id to IconSpellForce.
	/// </summary>
	public enum eTextureMisc
	{
		GameLogo = 0, 
		Window, 
		IconGem, 
		IconZombie, 
		SliderMark, 
		IconOK, 
		IconNoOK, 
		IconStar, 
		IconStarActive, 
		IconSpellForce, 
		IconSpellFireBall, 
		IconSpellFireWall, 
		IconSpellLightningBall, 
		IconSpellLightningBolt, 
		IconSpellRainbowBall, 
		IconSpellWhirlwind, 
		IconSpellBlackHole, 
		IconSpellSlowdown, 
		IconSpellParalysis, 
		IconSpellShield, 
		IconSpellForceShield, 
		IconPotionForce, 
		HelpHit, 
		HelpSweep, 
		HelpDrag, 
		HelpTakeItem, 
		HelpTurnCamera, 
		HelpLifeForce, 
		StartIconDarkness, 
		StartIconHeadphones, 
		StartIconSettings, 
		SpellsImage, 
		ZalriVoSplash, 
	}

	/// <summary>
	/// State of a horizontally scrolling row of windows. num entries are spaced maxDistX apart in
	/// relative width, and sel is the entry nearest the center. rect gives the center and size of a
	/// centered window, and minRelSize is the scale a window shrinks to at either screen edge.
	/// </summary>
	public struct sWindowsScroll
	{
		public int num;
		public int sel;
		public Rect rect;
		public float maxDistX;
		public float minRelSize;
	}



	/// <summary>
	/// Width over height. It converts a relative width into the matching relative height so shapes
	/// stay square in pixels; 1920x1080 gives 1.778.
	/// </summary>
	public static float ScreenRatio ()
	{
		return (float)Screen.width / Screen.height;
	}

	/// <summary>
	/// Pixel to fraction of the screen; the Abs versions below do the reverse.
	/// </summary>
	public static float RelScreenX (float screenX)
	{
		return screenX / Screen.width;
	}
	
	public static float RelScreenY (float screenY)
	{
		return screenY / Screen.height;
	}

	public static float AbsScreenX (float screenX)
	{
		return screenX * Screen.width;
	}
	
	public static float AbsScreenY (float screenY)
	{
		return screenY * Screen.height;
	}

	/// <summary>
	/// Turns a centered rect in relative units, with y measured up from the bottom, into a GUI
	/// pixel rect with a top-left corner and y measured down. On 1000x500, x 0.5, y 0.9 and size
	/// 0.2 by 0.1 give left 400, top (1 - 0.9 - 0.05) * 500 = 25, width 200 and height 50.
	/// </summary>
	public static Rect AbsScreenCoord (float x, float y, float sx, float sy)
	{
		return new Rect (AbsScreenX (x - sx / 2.0f), AbsScreenY (1.0f - y - sy / 2), AbsScreenX (sx), AbsScreenY (sy));
	}

	public static Rect AbsScreenCoord (Rect rect)
	{
		return AbsScreenCoord (rect.x, rect.y, rect.width, rect.height);
	}

	/// <summary>
	/// Same centered-to-corner conversion as AbsScreenCoord, but y is not flipped because mouse and
	/// touch positions count y up from the bottom. The rect tests below compare input positions
	/// against this result.
	/// </summary>
	public Rect AbsInputCoord (Rect rect)
	{
		return new Rect (AbsScreenX (rect.x - rect.width / 2.0f), AbsScreenY (rect.y - rect.height / 2.0f), AbsScreenX (rect.width), AbsScreenY (rect.height));
	}

	/// <summary>
	/// True while the left mouse button is held on PC, or while at least one finger touches the
	/// screen elsewhere.
	/// </summary>
	public bool AnyInput ()
	{
		if (GameManager.isPC) {
			if (Input.GetMouseButton (0)) {
				return true;
			}
		}
		else {
			if (Input.touchCount > 0) {
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// True only on the frame a press starts. On touch, only the first touch's phase is checked.
	/// </summary>
	public bool AnyInputDown ()
	{
		if (GameManager.isPC) {
			if (Input.GetMouseButtonDown (0)) {
				return true;
			}
		}
		else {
			if (Input.touchCount > 0 && Input.touches [0].phase == TouchPhase.Began) {
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// True only on the frame the press ends. On touch, only the first touch's phase is checked.
	/// </summary>
	public bool AnyInputUp ()
	{
		if (GameManager.isPC) {
			if (Input.GetMouseButtonUp (0)) {
				return true;
			}
		}
		else {
			if (Input.touchCount > 0 && Input.touches [0].phase == TouchPhase.Ended) {
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Pixel position of the mouse or of the first touch, with the origin at bottom-left. On touch
	/// devices with no finger down it returns (0,0).
	/// </summary>
	public Vector2 GetInputPos ()
	{
		Vector2 inputPos = new Vector2 (0.0f, 0.0f);

		if (GameManager.isPC) {
			inputPos = Input.mousePosition;
		}
		else {
			if (Input.touchCount > 0) {
				inputPos = Input.touches [0].position;
			}
		}

		return inputPos;
	}
	
	/// <summary>
	/// True while input is held inside a pixel rect from AbsInputCoord. Touch needs exactly one
	/// finger, so a two-finger gesture never counts, and the strict comparisons exclude the edges.
	/// GUI code calls it to set bInputOnGUI, which makes Update skip drag scrolling for that press.
	/// </summary>
	public bool AnyInputInsideRect (Rect rect)
	{
		Vector2 inputPos;
		
		if (GameManager.isPC) {
			if (!Input.GetMouseButton (0))
				return false;
			
			inputPos = Input.mousePosition;
		} else {
			if (Input.touchCount != 1)
				return false;
			
			inputPos = Input.touches [0].position;
		}
		
		if (inputPos.x > rect.x && inputPos.x < rect.x + rect.width && inputPos.y > rect.y && inputPos.y < rect.y + rect.height) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Same test as AnyInputInsideRect, but only on the frame the press begins.
	/// </summary>
	public bool CheckInputDownRect (Rect rect)
	{
		Vector2 inputPos;
		
		if (GameManager.isPC) {
			if (!Input.GetMouseButtonDown (0))
				return false;
			
			inputPos = Input.mousePosition;
		} else {
			if (Input.touchCount != 1)
				return false;

			if (Input.touches [0].phase != TouchPhase.Began)
				return false;

			inputPos = Input.touches [0].position;
		}
		
		if (inputPos.x > rect.x && inputPos.x < rect.x + rect.width && inputPos.y > rect.y && inputPos.y < rect.y + rect.height) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Release version of the test: true on the frame the mouse button comes up, or the single
	/// touch ends, inside the rect. The carousel windows pair it with LatestInputNear so they react
	/// to taps and not to drags.
	/// </summary>
	public bool CheckInputUpRect (Rect rect)
	{
		Vector2 inputPos;
		
		if (GameManager.isPC) {
			if (!Input.GetMouseButtonUp (0))
				return false;
			
			inputPos = Input.mousePosition;
		} else {
			if (Input.touchCount != 1)
				return false;
			
			if (Input.touches [0].phase != TouchPhase.Ended)
				return false;

			inputPos = Input.touches [0].position;
		}
		
		if (inputPos.x > rect.x && inputPos.x < rect.x + rect.width && inputPos.y > rect.y && inputPos.y < rect.y + rect.height) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True when the current input lies within 0.02 relative units of where the latest press began,
	/// as recorded by Update in inputRelPosLatestDown. This is what marks a release as a tap rather
	/// than the end of a drag.
	/// </summary>
	public bool LatestInputNear ()
	{
		Vector2 inputPos = GetInputPos ();
		inputPos.x = RelScreenX (inputPos.x);
		inputPos.y = RelScreenX (inputPos.y);

		if ((inputPos - inputRelPosLatestDown).magnitude < 0.02f) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns how far the held input moved on x, in pixels, since the previous call, then stores
	/// the current x as the next reference. On the frame a press starts the reference is reset
	/// first, so that frame gives 0 instead of a jump from the last release point. With no input
	/// held the stored x is reused and the result is 0. Moving from 300 to 340 returns 40.
	/// </summary>
	public float InputMoveXLastFrame ()
	{
		float distX = 0.0f;
		
		if (GameManager.isPC) {
			if (Input.GetMouseButton (0)) {
				inputPosX = Input.mousePosition.x;
				
				if (Input.GetMouseButtonDown (0)) {
					inputPosXOld = inputPosX;
				}
			}
		}
		else {
			if (Input.touchCount > 0) {
				inputPosX = Input.touches [0].position.x;
				
				if (Input.touches [0].phase == TouchPhase.Began) {
					inputPosXOld = inputPosX;
				}
			}
		}
		
		distX = inputPosX - inputPosXOld;
		
		inputPosXOld = inputPosX;
		
		return distX;
	}

	/// <summary>
	/// Stores the choice in settings and points the shared static style at the matching inspector
	/// style; every later DrawText call draws with it.
	/// </summary>
	public void SetZombieFont (bool flag)
	{
		GameManager.settings.bZombieFont = flag;
		
		if (GameManager.settings.bZombieFont) {
			sTextsStyle = textsStyleZombie;
		}
		else {
			sTextsStyle = textsStyleNormal;
		}
	}

	/// <summary>
	/// Returns a text height as a fraction of screen height. Unless bDefault is true, the size is
	/// scaled by resizeFont when the zombie font is off. Passing true gives the unscaled size,
	/// which the layout code uses for line spacing and offsets so they do not change with the font
	/// setting.
	/// </summary>
	public static float GetFontSize (eFontSize fSize, bool bDefault)
	{
		float pos = 0;
		
		switch (fSize) {
		case eFontSize.VerySmall:
			pos = 0.04f;
			break;
		case eFontSize.Small:
			pos = 0.06f;
			break;
		case eFontSize.Normal:
			pos = 0.08f;
			break;
		case eFontSize.Big:
			pos = 0.12f;
			break;
		case eFontSize.VeryBig:
			pos = 0.2f;
			break;
		}

		if (!GameManager.settings.bZombieFont && !bDefault) {
			pos *= resizeFont;
		}
		
		return pos;
	}

	public static float GetFontSize (eFontSize fSize)
	{
		return GetFontSize (fSize, false);
	}

	/// <summary>
	/// Shortcut that draws in the normal text color with a shadow.
	/// </summary>
	public static void DrawText (Vector2 pos, string str, Texture tex, float sizeY, TextAnchor anchor)
	{
		DrawText (pos, str, tex, sizeY, anchor, textColorNormal, true);
	}

	public static void DrawText (Vector2 pos, string str, Texture tex, float sizeY, TextAnchor anchor, Color color)
	{
		DrawText (pos, str, tex, sizeY, anchor, color, true);
	}

	/// <summary>
	/// Draws one line of text anchored at a relative point, optionally with an icon on its left and
	/// a shadow copy behind it. It writes font size, alignment, wrap mode and image position onto
	/// the shared static style, and those values remain on it for the next caller.
	/// </summary>
	public static void DrawText (Vector2 pos, string str, Texture tex, float sizeY, TextAnchor anchor, Color color, bool bBackground)
	{
		// With no icon the rect is zero wide and centered on pos, so the alignment anchor decides
		// where the text lands. With an icon the rect is one full screen width, centered on pos.x.
		Rect rect = new Rect (pos.x, pos.y, 0, sizeY);
		if (tex != null) {
			rect.width = 1.0f;
			// Without the zombie font the icon rect is about 1.54 times taller (1 / 0.65), while
			// the font size below still comes from sizeY.
			if (!GameManager.settings.bZombieFont) {
				rect.height /= resizeFont;
			}
		}

		// fontSize is in pixels: sizeY 0.08 on a 1080-pixel-high screen gives 86.
		sTextsStyle.fontSize = (int)AbsScreenY (sizeY);
		sTextsStyle.alignment = anchor;
		sTextsStyle.wordWrap = false;
		if (tex != null)
			sTextsStyle.imagePosition = ImagePosition.ImageLeft;
		else {
			sTextsStyle.imagePosition = ImagePosition.TextOnly;
		}
		
		GUIContent gc = new GUIContent (str, tex);
		rect = AbsScreenCoord (rect);
		if (bBackground) {
			// The shadow offset in pixels grows with font size: 40 px or less gives 1, 80 px gives
			// 2, and 120 px or more gives 3.
			float sizeFactor = Mathf.Clamp (sTextsStyle.fontSize / 40.0f, 1, 3);

			Vector2 offset = new Vector2 (sizeFactor, sizeFactor);
			// The shadow is drawn from the text alone, so it is pushed right past where the icon
			// sits. Left anchors shift it by the icon height plus 2 px, centered anchors by half
			// that plus 2, and right anchors not at all.
			if (gc.image) {
				int size = (int)rect.height;
				switch (anchor) {
				case TextAnchor.LowerLeft:
				case TextAnchor.MiddleLeft:
				case TextAnchor.UpperLeft:
					offset.x += size + 2;
					break;
				case TextAnchor.LowerCenter:
				case TextAnchor.MiddleCenter:
				case TextAnchor.UpperCenter:
					offset.x += size / 2 + 2;
					break;
				case TextAnchor.LowerRight:
				case TextAnchor.MiddleRight:
				case TextAnchor.UpperRight:
					break;
				}
			}
			
			// The shadow takes the background RGB with the caller's alpha, so fading text fades
			// its shadow as well.
			sTextsStyle.normal.textColor = new Color (textColorBackground.r, textColorBackground.g, textColorBackground.b, color.a);
			GUI.Label (new Rect (rect.x + offset.x, rect.y + offset.y, rect.width, rect.height), gc.text, sTextsStyle);
		}
		
		// Drawn after the shadow so the main text sits on top.
		sTextsStyle.normal.textColor = color;
		GUI.Label (rect, gc, sTextsStyle);
	}

	/// <summary>
	/// Draws wrapped, multi-line text inside a relative rect with a fixed 2-pixel shadow; the
	/// dialogs use it for their body text.
	/// </summary>
	public static void DrawTextRect (Rect rect, string str, float sizeY, TextAnchor anchor, Color color, bool bBackground)
	{
		sTextsStyle.fontSize = (int)AbsScreenY (sizeY);
		sTextsStyle.alignment = anchor;
		sTextsStyle.wordWrap = true;
		
		rect = AbsScreenCoord (rect);
		if (bBackground) {
			Vector2 offset = new Vector2 (2, 2);
			
			sTextsStyle.normal.textColor = new Color (textColorBackground.r, textColorBackground.g, textColorBackground.b, color.a);
			GUI.Label (new Rect (rect.x + offset.x, rect.y + offset.y, rect.width, rect.height), str, sTextsStyle);
		}
		
		sTextsStyle.normal.textColor = color;
		GUI.Label (rect, str, sTextsStyle);
	}
	
	/// <summary>
	/// Screen to show when the scene starts, set in the inspector. Start replaces it with FirstTime
	/// on the locked first main-menu visit.
	/// </summary>
	public eMenuScreen initialScreen;
	
	/// <summary>
	/// Static, so these values carry across scene loads. Start copies the old currentScreen into
	/// previousScreen unless the first-time screen is forced.
	/// </summary>
	public static eMenuScreen previousScreen;
	public static eMenuScreen currentScreen;
	/// <summary>
	/// Screen being changed to. While it differs from currentScreen a change is in progress, and
	/// ChangeCurrentScreen refuses new requests.
	/// </summary>
	public static eMenuScreen nextScreen;
	
	/// <summary>
	/// Real time the current change started; it sets the fade midpoint and is read by
	/// MenuScreenLoading.
	/// </summary>
	private static float timeChangeScreen;
	/// <summary>
	/// Full length of a screen change, 0.5 s from Start: half fading out and half fading in.
	/// </summary>
	private static float maxTimeChangeScreen;
	
	private int frameScreen; // Used for a screen to know when it has changed
	/// <summary>
	/// True from InitCurrentScreen until Update runs on a later frame; other code reads it through
	/// IsScreenChangedLastFrame.
	/// </summary>
	static bool bScreenChangedLastFrame;
	
	eHelpScreen currentHelpScreen;
	
	/// <summary>
	/// Single shared dialog state, so only one dialog can be open at a time.
	/// </summary>
	public static sDialog dialog;

	public GUISkin gameGUISkin;
	/// <summary>
	/// Static copies of inspector fields, filled in Start so that static helpers can reach them.
	/// </summary>
	public static GUISkin sGameGUISkin;

	public GUIStyle textsStyleZombie;
	public GUIStyle textsStyleNormal;
	/// <summary>
	/// The style every text helper draws with; SetZombieFont points it at one of the two inspector
	/// styles.
	/// </summary>
	public static GUIStyle sTextsStyle;

	/// <summary>
	/// Text colors set in Start. Static helpers read them, so anything drawn before Start runs gets
	/// the default transparent black.
	/// </summary>
	public static Color textColorNormal;
	public static Color textColorNormalDark;
	public static Color textColorBackground;
	public static Color textColorActive;
	public static Color textColorGems;

	public static Color textColorGreen;
	public static Color textColorBlue;

	public GameObject screenBackgroundMasterGObj;
	/// <summary>
	/// This scene's instance of the background prefab. The helpers below tint it lighter or darker
	/// and hide or show it.
	/// </summary>
	GameObject screenBackgroundGObj;
	
	/// <summary>
	/// A 1x1 black texture at 60% alpha, stretched over the whole screen behind dialogs.
	/// </summary>
	Texture2D darkTex;

	public Texture[] textureMisc;
	public static Texture[] sTextureMisc;
	
	/// <summary>
	/// Index of the hint shown on the loading screen, added to the Rule1 string id;
	/// InitCurrentScreen picks it at random.
	/// </summary>
	public static int currentTip;

	/// <summary>
	/// Button sizes in relative units, set in Start. The height is the width times the screen
	/// ratio, so buttons are square in pixels.
	/// </summary>
	public static Vector2 smallButtonSize;
	public static Vector2 normalButtonSize;
	public static Vector2 bigButtonSize;
	
	/// <summary>
	/// Carousel rows for the spells and store screens. Both read the one static scrollX, which
	/// InitCurrentScreen resets whenever either screen opens.
	/// </summary>
	sWindowsScroll spellsWS;
	sWindowsScroll storeSelWS;
	
	/// <summary>
	/// Icons for store entries 0 to maxProducts-2; the last entry uses a spell icon instead.
	/// </summary>
	public Texture[] textureProductSel;

	// Input
	public static Vector2 inputRelPosLatestDown;

	/// <summary>
	/// Current and previous pixel x of the held input: the reference pair InputMoveXLastFrame reads
	/// and updates.
	/// </summary>
	float inputPosX;
	float inputPosXOld;

	/// <summary>
	/// Pixel x movement Update measured on the latest drag frame.
	/// </summary>
	public static float inputMoveXLastFrame;
	
	// Scroll
	public static float scrollX;
	/// <summary>
	/// Target scroll position. Update moves scrollX toward it by dragging or by easing, in units of
	/// relative screen width, so entry i is centered when scrollX equals i times maxDistX.
	/// </summary>
	public static float newScrollX;
	
	/// <summary>
	/// Upper bound for scrollX while dragging: (num - 1) * maxDistX for the active row.
	/// </summary>
	public static float maxScrollX;

	/// <summary>
	/// Whether the selected locked spell is paid for with money instead of gems. WindowSpell forces
	/// it true while the player lacks the gems.
	/// </summary>
	public static bool payWithMoney;

	/// <summary>
	/// Set during OnGUI when a press lands on a control and read by the next Update to skip drag
	/// scrolling. Update clears it at its end.
	/// </summary>
	public static bool bInputOnGUI;

	/// <summary>
	/// Scene name for the loading screen: null on the main menu, otherwise the current scene.
	/// Dialog actions overwrite it before going to Loading.
	/// </summary>
	public static string sceneNameToLoad;
	
	/// <summary>
	/// Creates this scene's objects and resets all static menu state, which otherwise keeps its
	/// values from the previous scene. It must run before OnGUI and before static helpers such as
	/// DrawText, which use the style, colors and textures assigned here.
	/// </summary>
	public virtual void Start ()
	{
		screenBackgroundGObj = (GameObject)Instantiate (screenBackgroundMasterGObj);
		
		darkTex = new Texture2D (1, 1);
		darkTex.SetPixel (0, 0, new Color (0, 0, 0, 0.6f));
		darkTex.Apply ();
		
		currentTip = 0;
		
		// The first main-menu visit shows the first-time screen unless debug info is on. Otherwise
		// the screen being left is kept as previousScreen for back buttons.
		if (GameManager.OnMainMenu () && GameManager.bLockMainMenuFirstTime && !GameManager.settings.debugInfo) {
			initialScreen = eMenuScreen.FirstTime;
			
			GA.API.Design.NewEvent ("Game:LoadFirstTime");
		}
		else {
			previousScreen = currentScreen;
		}
		
		// currentScreen now equals nextScreen, so no change is pending and ChangeCurrentScreen
		// accepts the next request. InitCurrentScreen is not called here, so per-screen setup runs
		// only on a later change.
		currentScreen = initialScreen;
		nextScreen = currentScreen;
		timeChangeScreen = 0.0f;
		maxTimeChangeScreen = 0.5f;
		frameScreen = 0;
		bScreenChangedLastFrame = false;
		currentHelpScreen = eHelpScreen.Controls;
		
		dialog.Reset ();
		
		sGameGUISkin = gameGUISkin;
		sTextureMisc = textureMisc;
		
		// Picks the active text style from the saved setting.
		SetZombieFont (GameManager.settings.bZombieFont);

		textColorNormal = new Color32 (137, 0, 0, 255);
		textColorNormalDark = new Color32 (57, 0, 0, 255);
		textColorBackground = new Color32 (27, 0, 0, 255);
		textColorActive = new Color32 (255, 255, 255, 255);
		textColorGems = new Color32 (255, 175, 0, 255);
		
		textColorGreen = new Color32 (29, nFreeGemsVideo, 4, 255);
		textColorBlue = new Color32 (55, 95, 255, 255);
		
		// 0.08 of the width. On 16:9 the height is 0.08 * 1.778 = 0.142, the same number of
		// pixels.
		normalButtonSize.x = 0.08f;
		normalButtonSize.y = normalButtonSize.x * ScreenRatio ();
		smallButtonSize = normalButtonSize * 0.5f;
		bigButtonSize = normalButtonSize * 1.5f;

		// Twelve spell windows, matching the twelve consecutive spell icons and spell strings
		// indexed by id.
		spellsWS.num = 12;
		spellsWS.sel = 0;
		spellsWS.rect = new Rect (0.5f, 0.5f, 0.5f, 0.9f);
		spellsWS.maxDistX = 0.35f;
		spellsWS.minRelSize = 0.6f;
		
		storeSelWS.num = maxProducts;
		storeSelWS.sel = 0;
		storeSelWS.rect = new Rect (0.5f, 0.5f, 0.5f, 0.9f);
		storeSelWS.maxDistX = 0.35f;
		storeSelWS.minRelSize = 0.6f;
		
		inputRelPosLatestDown = new Vector2 (0.0f, 0.0f);
		
		inputPosX = 0;
		inputPosXOld = inputPosX;
		
		inputMoveXLastFrame = 0;
		
		scrollX = 0;
		newScrollX = scrollX;
		
		maxScrollX = 0;
		
		payWithMoney = false;
		
		bInputOnGUI = false;
		
		if (GameManager.OnMainMenu ()) {
			sceneNameToLoad = null;
		}		else {
			sceneNameToLoad = GameManager.GetCurrentSceneLoadName ();
		}
		
		nTutorialTip = 0;
		nRule = 0;
		nTip = 0;
		
		// Deadline counted down in the Discount dialog.
		timeLimitDiscount = new DateTime (2014, 08, 31, 23, 59, 59, 999);
	}

	/// <summary>
	/// One-time setup for the screen just made current, called from UpdateChangeScreen at the fade
	/// midpoint. Carousel screens set their starting selection and place scrollX and newScrollX
	/// exactly on it, so no easing or scroll sound plays on entry. Every path ends by marking the
	/// screen as changed this frame.
	/// </summary>
	public virtual void InitCurrentScreen ()
	{
		switch (currentScreen) {
		case eMenuScreen.Spells:
			DarkBackground ();
			
			// Opens centered on index 2: scrollX = 2 * 0.35 = 0.7 and maxScrollX = 11 * 0.35 =
			// 3.85.
			spellsWS.sel = 2;
			
			scrollX = spellsWS.sel * spellsWS.maxDistX;
			newScrollX = scrollX;
			maxScrollX = (spellsWS.num - 1) * spellsWS.maxDistX;

			GA.API.Design.NewEvent("Game:EnterSpells");

			break;

		case eMenuScreen.Store:
			DarkBackground ();
			
			// From the main menu the store opens on entry 0, from anywhere else on entry 3;
			// maxScrollX = 6 * 0.35 = 2.1.
			if (previousScreen == eMenuScreen.Main) {
				storeSelWS.sel = 0;
			}			else {
				storeSelWS.sel = 3;
			}
			
			scrollX = storeSelWS.sel * storeSelWS.maxDistX;
			newScrollX = scrollX;
			maxScrollX = (storeSelWS.num - 1) * storeSelWS.maxDistX;

			GA.API.Design.NewEvent("Game:EnterStore");

			break;
			
		case eMenuScreen.Settings:
			LightBackground ();

			GA.API.Design.NewEvent("Game:EnterSettings");

			break;
			
		case eMenuScreen.GameHelp:
			LightBackground ();
			
			// When opened inside the Sandbox scene, help pauses the game, shows the menu
			// background and hides the in-game GUI. Other scenes are left as they are.
			if (!GameManager.OnMainMenu ()) {
				if (GameManager.sceneData.scene == SceneData.eScene.Sandbox) {
					GameManager.PauseGame ();
					UnhideBackground ();
					GUIManager.HideGUI ();
				}
			}

			GA.API.Design.NewEvent("Game:EnterHelp");

			break;
			
		case eMenuScreen.Loading:
			LightBackground ();

			// Random.Range with int arguments excludes the upper bound, so the result is 0 to 19.
			currentTip = UnityEngine.Random.Range (0, 20);
			
			if (!GameManager.OnMainMenu ()) {
				if (GameManager.sceneData.scene == SceneData.eScene.Sandbox) {
					GameManager.PauseGame ();
					UnhideBackground ();
					GUIManager.HideGUI ();
				}
			}
			break;
			
		case eMenuScreen.FirstTime:
			break;
			
		default:
			break;
		}
		
		// frameScreen lets Update clear the flag on the first later frame.
		frameScreen = Time.frameCount;
		bScreenChangedLastFrame = true;
	}

	public void HideBackground ()
	{
		screenBackgroundGObj.SetActive (false);
	}

	public void UnhideBackground ()
	{
		screenBackgroundGObj.SetActive (true);
	}
	
	/// <summary>
	/// Tints the background's GUITexture. Both tints keep alpha at 128 and change only the
	/// brightness.
	/// </summary>
	public void LightBackground ()
	{
		screenBackgroundGObj.guiTexture.color = new Color32 (128, 128, 128, 128);
	}

	public void DarkBackground ()
	{
		screenBackgroundGObj.guiTexture.color = new Color32 (64, 64, 64, 128);
	}

	public static bool IsScreenChangedLastFrame ()
	{
		return bScreenChangedLastFrame;
	}

	/// <summary>
	/// Default change: fade out and play the forward sound.
	/// </summary>
	public static bool ChangeCurrentScreen (eMenuScreen newScreen)
	{
		return ChangeCurrentScreen (newScreen, true, false);
	}

	/// <summary>
	/// Starts a change to newScreen, or returns false if that screen is already the target or
	/// another change is still running. The swap itself happens later in UpdateChangeScreen. With
	/// bFadeOut the camera fades to black over half of maxTimeChangeScreen (0.25 s). Without it no
	/// fade-out starts and the start time is pushed later by the same amount, which delays the
	/// swap.
	/// </summary>
	public static bool ChangeCurrentScreen (eMenuScreen newScreen, bool bFadeOut, bool bSoundBack)
	{
		if (nextScreen == newScreen || nextScreen != currentScreen) {
			return false;
		}
		
		nextScreen = newScreen;
		timeChangeScreen = GameManager.GetRealtimeTime ();
		
		if (bFadeOut) {
			CameraFade.StartAlphaFade (Color.black, false, maxTimeChangeScreen / 2);
		}
		else {
			// This way there is a delay before doing the fade in
			// and the screen doesn't feel so abrupt
			timeChangeScreen += maxTimeChangeScreen / 2;
		}
		
		// Sound choice: none for Game or when there is no fade, the load sound for Loading, and
		// otherwise the back or forward sound.
		if (bFadeOut && newScreen != eMenuScreen.Game) {
			if (newScreen == eMenuScreen.Loading) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Load_Scene, SFXManager.cameraAS);
			}
			else if (bSoundBack) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Back_To_Screen, SFXManager.cameraAS);
			}
			else {
				SFXManager.PutSound (SFXManager.eSFX.UI_Move_To_Screen, SFXManager.cameraAS);
			}
		}
		
		return true;
	}

	/// <summary>
	/// Runs every frame while a change is pending. Once more than half of maxTimeChangeScreen has
	/// passed since the start, it makes nextScreen current, runs its setup and starts the fade back
	/// in. After the swap current equals next, so Update stops calling it.
	/// </summary>
	void UpdateChangeScreen ()
	{
		if (GameManager.RealtimePassed (timeChangeScreen) > maxTimeChangeScreen / 2) {
			previousScreen = currentScreen;
			currentScreen = nextScreen;

			InitCurrentScreen ();
			
			CameraFade.StartAlphaFade (Color.black, true, maxTimeChangeScreen / 2);
		}
	}
	
	public bool AnyActiveDialog ()
	{
		if (dialog.current == eDialog.None) {
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Large centered title near the top, in the dark text color.
	/// </summary>
	public void ScreenTitle (LanguageManager.eStrings idString)
	{
		DrawText (new Vector2 (0.5f, 0.9f), LanguageManager.GetString (idString), null, GetFontSize (eFontSize.VeryBig), TextAnchor.MiddleCenter, textColorNormalDark, true);
	}

	/// <summary>
	/// Draws a button from a relative centered rect, with an optional caption below it, and returns
	/// true on the frame it is clicked, playing the click sound. While a dialog is open only the
	/// button's background texture is drawn, so buttons under a dialog cannot be clicked.
	/// </summary>
	public bool GUIButton (Rect rect, GUIStyle style, string str)
	{
		if (str != null) {
			// Buttons narrower than bigButtonSize get VerySmall captions, others get Normal. The
			// gap under the bottom edge uses the unscaled font size, so it stays fixed across font
			// settings.
			if (rect.width < bigButtonSize.x) {
				DrawText (new Vector2 (rect.x, rect.y - rect.height / 2 - GetFontSize (eFontSize.VerySmall, true) * 0.6f), str, null, GetFontSize (eFontSize.VerySmall), TextAnchor.UpperCenter, textColorActive, true);
			}
			else {
				DrawText (new Vector2 (rect.x, rect.y - rect.height / 2 - GetFontSize (eFontSize.Normal, true) / 2), str, null, GetFontSize (eFontSize.Normal), TextAnchor.UpperCenter, textColorActive, true);
			}
		}
		
		if (AnyActiveDialog ()) {
			GUI.DrawTexture (AbsScreenCoord (rect), style.normal.background);
		}
		else {
			// Marks the press as GUI input so Update does not also scroll with it.
			if (AnyInputInsideRect (AbsInputCoord (rect))) {
				bInputOnGUI = true;
			}
			if (GUI.Button (AbsScreenCoord (rect), string.Empty, style)) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Button, SFXManager.cameraAS);
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Back button in the lower-left corner, also triggered by the escape flag when no dialog is
	/// open. It consumes the escape flag, maps FirstTime to Main and changes screen with the back
	/// sound. It returns true when pressed, which the settings screen uses to save.
	/// </summary>
	public bool BackButton (eMenuScreen newScreen)
	{
		Rect rect = new Rect (0.08f, 0.12f, normalButtonSize.x, normalButtonSize.y);
		GUIStyle style;
		style = GUI.skin.GetStyle ("Button_Back");
		if (GUIButton (rect, style, null) || (GameManager.bInputEscapePressed && !AnyActiveDialog ())) {
			// Leaving help clears the lock, so Start stops showing the first-time screen.
			if (currentScreen == eMenuScreen.GameHelp) {
				GameManager.bLockMainMenuFirstTime = false;
			}
				
			GameManager.bInputEscapePressed = false;
			
			if (newScreen == eMenuScreen.FirstTime) {
				newScreen = eMenuScreen.Main;
			}
			
			ChangeCurrentScreen (newScreen, true, true);
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Draws one window of the spell carousel, scaled and dimmed by its distance from the screen
	/// center, and handles tap-to-center, the unlock button and the payment choice. Only the
	/// selected window can start a purchase, and its texts are drawn only while it sits exactly at
	/// the center.
	/// </summary>
	void WindowSpell (int id, Rect windowRect, bool bRelSize, bool bDarken, bool bTexts, bool bAlphaTexts)
	{
		Rect rect;
		float sizeFactor = 1;
		
		// Scale falls linearly from 1 at the center to minRelSize at either edge. x 0.85 gives
		// dist 0.35 and sizeFactor 1 - 0.4 * 0.7 = 0.72.
		if (bRelSize) {
			float dist = Mathf.Abs (Mathf.Clamp (windowRect.x, 0, 1.0f) - 0.5f);
			
			sizeFactor = 1 - (1 - spellsWS.minRelSize) * (dist * 2);
		}
		
		windowRect.width *= sizeFactor;
		windowRect.height *= sizeFactor;

		// A window whose left edge is past the right side of the screen is skipped entirely.
		if (windowRect.x - windowRect.width / 2 > 1) {
			return;
		}
			
		bool bUnlocked = PlayerManager.GetStats ().GetUnlockedSpell (id);
		PlayerManager.sSpellData spellD = PlayerManager.spellData [id];
		bool bHasEnoughGems = (PlayerManager.GetStats ().GetGems () >= spellD.priceGems);
			
		string productToPurchase = null;
		// For the selected locked spell, lacking gems forces the money option. The purchase id is
		// looked up only once the store query is ready, so it stays null before that.
		if (id == spellsWS.sel && !bUnlocked) {
			if (!bHasEnoughGems) {
				payWithMoney = true;
			}
			
			if (IABPluginManager.IsQueryReady ()) {
				productToPurchase = IABPluginManager.GetProductID ((IABPluginManager.eProducts)(id + 7 - 1));
			}
		}

		// Brightness maps minSizeFactor = 1 - 0.4 / 3 = 0.867 to 0.7 and a centered window to 1.
		// sizeFactor 0.72 gives (0.72 - 0.867) / 0.133 * 0.3 + 0.7 = 0.37, so outer windows go
		// darker than 0.7, down to the clamp at 0.
		if (bDarken) {
			float minSizeFactor = 1 - (1 - spellsWS.minRelSize) / 3;
			
			float color = (sizeFactor - minSizeFactor) / (1 - minSizeFactor);
			float rFactor = 0.7f;
			color = color * (1 - rFactor) + rFactor;
			color = Mathf.Clamp01 (color);
			
			GUI.color = new Color (color, color, color, 1);
		}

		GUI.DrawTexture (AbsScreenCoord (windowRect), textureMisc [(int)eTextureMisc.Window]);
		
		// A tap on a side window (a release near its press point) scrolls to that window. It only
		// counts if the release is more than 0.48 of the unscaled window width from the center, so
		// taps on the centered window's own area never jump to a window overlapping it.
		if (id != spellsWS.sel && !AnyActiveDialog ()) {
			if (CheckInputUpRect (AbsInputCoord (windowRect)) && LatestInputNear ()) {
				if (Mathf.Abs (0.5f - RelScreenX (GetInputPos ().x)) > windowRect.width * 0.48f / sizeFactor) {
					SetNewScrollX (id * spellsWS.maxDistX);
				}
			}
		}

		// Icon half the window wide, with its height multiplied by the screen ratio to stay square
		// in pixels.
		Rect spellRect = new Rect (windowRect.x, windowRect.y + windowRect.height * 0.055f, windowRect.width * 0.5f, windowRect.width * 0.5f * ScreenRatio ());
		GUI.DrawTexture (AbsScreenCoord (spellRect), textureMisc [(int)eTextureMisc.IconSpellForce + id]);
		
		bool payButtonPressed = false;
		
		// Locked spells show the unlock graphic over the icon. Only on the selected window is it a
		// real button; elsewhere it is just the texture.
		if (!bUnlocked) {
			Vector2 size = bigButtonSize * sizeFactor;
			
			rect = new Rect (spellRect.x, spellRect.y, size.x, size.y);
			GUIStyle styleUnlock;
			styleUnlock = GUI.skin.GetStyle ("Button_Unlock");
			if (id == spellsWS.sel) {
				if (GUIButton (rect, styleUnlock, null)) {
					payButtonPressed = true;
				}
			}
			else {
				GUI.DrawTexture (AbsScreenCoord (rect), styleUnlock.normal.background);
			}
		}
		
		// Texts appear only at full scale, meaning the window is scrolled exactly to the center,
		// and they are laid out against the unscaled row rect.
		if (bTexts && Mathf.Abs (1.0f - sizeFactor) < 0.0001f) {
			sizeFactor = 1.0f;
			windowRect = spellsWS.rect;
			
			Vector2 pos = new Vector2 (windowRect.x, windowRect.y + windowRect.height / 2 - 0.11f);
			DrawText (pos, LanguageManager.GetString (LanguageManager.eStrings.Force + id), null, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormal, true);
			
			pos.y -= GetFontSize (eFontSize.Small, true);
			
			// Level names are consecutive strings starting at SpellLevelI, so level 1 maps to
			// SpellLevelI itself.
			string level = LanguageManager.GetString (LanguageManager.eStrings.SpellLevelI + spellD.level - 1) + "  >>";
			string cost = spellD.forceCost.ToString ("N0", LanguageManager.GetCurrentCultureInfo ());
			
			GUIContent levelC = new GUIContent (level);
			GUIContent costC = new GUIContent (cost);
			sTextsStyle.fontSize = (int)AbsScreenY (GetFontSize (eFontSize.Small));
			// Both widths are measured with the shared style at Small size. The cost width adds a
			// square icon one font height tall, converted to width units.
			float levelWidth = RelScreenX (sTextsStyle.CalcSize (levelC).x);
			float costWidth = RelScreenX (sTextsStyle.CalcSize (costC).x) + GetFontSize (eFontSize.Small, true) / ScreenRatio ();
			
			// Level is shifted left by half the cost width and cost right by half the level width,
			// so the two abut and the pair is centered on pos.x.
			DrawText (pos - new Vector2 (costWidth / 2, 0), level, null, GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
			DrawText (pos + new Vector2 (levelWidth / 2, 0), cost, textureMisc [(int)eTextureMisc.IconPotionForce], GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
			
			pos = new Vector2 (windowRect.x, windowRect.y - windowRect.height * 0.2f);
			
			if (!bUnlocked) {
				level = "<< " + LanguageManager.GetString (LanguageManager.eStrings.Select) + " >>";
				levelC = new GUIContent (level);
				
				sTextsStyle.fontSize = (int)AbsScreenY (GetFontSize (eFontSize.Small));
				levelWidth = RelScreenX (sTextsStyle.CalcSize (levelC).x) + 0.02f;
				
				DrawText (pos, level, null, GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorNormal, true);
				
				// Each toggle is half of what remains of 87.5% of the window width after the
				// label, one on each side of it. Width 0.5 and label 0.15 give toggles 0.144 wide,
				// centered 0.147 left and right of pos.x.
				Vector2 sSize = new Vector2 ((windowRect.width * 0.875f - levelWidth) / 2, GetFontSize (eFontSize.Small, true) * 1.6f);
				
				Vector2 sPos = new Vector2 (pos.x - (levelWidth + sSize.x) / 2, pos.y + GetFontSize (eFontSize.Small, true) * 0.05f);
				
				rect = new Rect (sPos.x, sPos.y, sSize.x, sSize.y);
				
				if (AnyInputInsideRect (AbsInputCoord (rect))) {  
					bInputOnGUI = true;
				}
				
				// The left toggle is the gems choice, shown on when not paying with money. Any
				// click on either toggle also counts as a pay press, so picking an option
				// immediately starts that payment.
				bool newPayWithMoney = GUI.Toggle (AbsScreenCoord (rect), !payWithMoney, string.Empty, GUI.skin.GetStyle ("SelectBox"));
				if (!AnyActiveDialog ()) {
					if (newPayWithMoney != !payWithMoney) {
						payButtonPressed = true;
					}
					
					// Switching to gems without enough of them opens the NotEnoughGems dialog
					// instead, and money stays selected.
					if (newPayWithMoney && payWithMoney) {
						if (!bHasEnoughGems) {
							SetCurrentDialog (eDialog.NotEnoughGems);
						}
						else {
							payWithMoney = false;
							
							SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
						}
					}
				}
				
				DrawText (new Vector2 (sPos.x - GetFontSize (eFontSize.Small, true) * 0.15f, pos.y), spellD.priceGems.ToString ("N0", LanguageManager.GetCurrentCultureInfo ()), textureMisc [(int)eTextureMisc.IconGem], GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorGems, true);
				
				sPos = new Vector2 (pos.x + (levelWidth + sSize.x) / 2, pos.y + GetFontSize (eFontSize.Small, true) * 0.05f);
				
				rect = new Rect (sPos.x, sPos.y, sSize.x, sSize.y);
				
				if (AnyInputInsideRect (AbsInputCoord (rect))) {  
					bInputOnGUI = true;
				}
				
				// The right toggle is the money choice. Its label is the store price, which stays
				// null until the query is ready.
				newPayWithMoney = GUI.Toggle (AbsScreenCoord (rect), payWithMoney, string.Empty, GUI.skin.GetStyle ("SelectBox"));
				if (!AnyActiveDialog ()) {
					if (newPayWithMoney != payWithMoney) {
						payButtonPressed = true;
					}
					
					if (newPayWithMoney && !payWithMoney) {
						payWithMoney = true;
						
						SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
					}
				}
				
				string str = null;
					
				if (IABPluginManager.IsQueryReady ()) {
					str = IABPluginManager.GetPriceFromProductID (productToPurchase);
				}

				DrawText (new Vector2 (sPos.x, pos.y), str, null, GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
				
				pos.y -= GetFontSize (eFontSize.Small, true) * 1.2f;
			}
			
			// Description string formatted with the spell's maxtime.
			level = string.Format (LanguageManager.GetString (LanguageManager.eStrings.ForceDesc + id), spellD.maxtime);
			DrawText (pos, level, null, GetFontSize (eFontSize.VerySmall), TextAnchor.UpperCenter, textColorActive, true);
		}
		
		// Pay action: money goes to GoogleIAB with the product id. Gems open UnlockWithGems,
		// carrying the price and spell id for DialogManager, or NotEnoughGems if the balance is
		// short.
		if (payButtonPressed) {
			if (payWithMoney) {
				GoogleIAB.purchaseProduct (productToPurchase, GameManager.sSecretKey);
				
				GA.API.Design.NewEvent ("Game:PressPurchaseGoogleIAB");
			}
			else {
				if (bHasEnoughGems) {
					SetCurrentDialog (eDialog.UnlockWithGems, spellD.priceGems, id);
				}
				else {
					SetCurrentDialog (eDialog.NotEnoughGems);
				}
			}
		}
			
		// GUI.color is global, so the dimming tint is reset before the next window draws.
		GUI.color = Color.white;
	}

	/// <summary>
	/// The selection is the window nearest scrollX: 0.8 / 0.35 rounds to 2. When no input is held
	/// and easing has nearly reached its target, the target snaps to the selected window, so a
	/// released drag settles on one entry.
	/// </summary>
	public void MenuScreenSpells ()
	{
		spellsWS.sel = Mathf.RoundToInt (scrollX / spellsWS.maxDistX);
		spellsWS.sel = Mathf.Clamp (spellsWS.sel, 0, spellsWS.num - 1);
		
		if (!AnyInput () && Mathf.Abs (scrollX - newScrollX) < 0.01f) {
			SetNewScrollX (spellsWS.sel * spellsWS.maxDistX);
		}
		
		// Side windows are drawn first and the selected one last, so it sits on top of its
		// neighbours.
		for (int i = 0; i < spellsWS.num; i++) {
			if (i != spellsWS.sel) {
				WindowSpell (i, new Rect (spellsWS.rect.x + i * spellsWS.maxDistX - scrollX, spellsWS.rect.y, spellsWS.rect.width, spellsWS.rect.height), true, true, false, false);
			}
		}
		
		WindowSpell (spellsWS.sel, new Rect (spellsWS.rect.x + spellsWS.sel * spellsWS.maxDistX - scrollX, spellsWS.rect.y, spellsWS.rect.width, spellsWS.rect.height), true, true, true, true);
		
		string gems = PlayerManager.GetStats ().GetGems ().ToString ("N0", LanguageManager.GetCurrentCultureInfo ());
		DrawText (new Vector2 (0.52f, 0.93f), gems, textureMisc [(int)eTextureMisc.IconGem], GetFontSize (eFontSize.Normal), TextAnchor.MiddleLeft, textColorGems, true);
		
		// Back normally returns to the previous screen. If that was the store, it goes to the main
		// menu or to the pre-scene screen, depending on whether this is the main-menu scene.
		eMenuScreen mScreen = previousScreen;
		if (previousScreen == eMenuScreen.Store) {
			if (GameManager.OnMainMenu ()) {
				mScreen = eMenuScreen.Main;
			}
			else {
				mScreen = eMenuScreen.PreScene;
			}
		}
		
		BackButton (mScreen);
	}

	/// <summary>
	/// Store version of WindowSpell, with the same scaling, dimming and tap-to-center rules. The
	/// centered entry shows its title, price and description, a buy button and an always-on select
	/// box; clicking either starts the purchase of that entry's product.
	/// </summary>
	void WindowStoreSel (int id, Rect windowRect, bool bRelSize, bool bDarken, bool bTexts, bool bAlphaTexts)
	{
		Rect rect;
		float sizeFactor = 1;
		
		if (bRelSize) {
			float dist = Mathf.Abs (Mathf.Clamp (windowRect.x, 0, 1.0f) - 0.5f);
			
			sizeFactor = 1 - (1 - storeSelWS.minRelSize) * (dist * 2);
		}
		
		windowRect.width *= sizeFactor;
		windowRect.height *= sizeFactor;
		
		if (windowRect.x - windowRect.width / 2 > 1) {
			return;
		}
		
		Texture textureProduct;
		// The last entry uses the black-hole spell icon, so textureProductSel needs only
		// maxProducts - 1 textures.
		if (id == maxProducts - 1) {
			textureProduct = textureMisc [(int)eTextureMisc.IconSpellBlackHole];
		}
		else {
			textureProduct = textureProductSel [id];
		}
		
		bool bPurchased = false;
		string productToPurchase = null;
		if (id == storeSelWS.sel) {
			// Only entry 0 can show as purchased, taken from the saved gems-doubler flag.
			if (id == 0) {
				bPurchased = GameManager.settings.bGemsDoubler;
			}
			
			if (IABPluginManager.IsQueryReady ()) {
				productToPurchase = IABPluginManager.GetProductID ((IABPluginManager.eProducts)(id + 0));
			}
		}
		
		if (bDarken) {
			float minSizeFactor = 1 - (1 - storeSelWS.minRelSize) / 3;

			float color = (sizeFactor - minSizeFactor) / (1 - minSizeFactor);
			float rFactor = 0.7f;
			color = color * (1 - rFactor) + rFactor;
			color = Mathf.Clamp01 (color);
			
			GUI.color = new Color (color, color, color, 1);
		}
		
		GUI.DrawTexture (AbsScreenCoord (windowRect), textureMisc [(int)eTextureMisc.Window]);
		
		if (id != storeSelWS.sel && !AnyActiveDialog ()) {
			if (CheckInputUpRect (AbsInputCoord (windowRect)) && LatestInputNear ()) {
				if (Mathf.Abs (0.5f - RelScreenX (GetInputPos ().x)) > windowRect.width * 0.48f / sizeFactor) {
					SetNewScrollX (id * storeSelWS.maxDistX);
				}
			}
		}
		
		Rect productRect = new Rect (windowRect.x, windowRect.y + 0.06f, windowRect.width * 0.6f, windowRect.width * 0.6f * ScreenRatio ());
		GUI.DrawTexture (AbsScreenCoord (productRect), textureProduct);
	
		if (bTexts && Mathf.Abs (1.0f - sizeFactor) < 0.0001f) {
			sizeFactor = 1.0f;
			windowRect = storeSelWS.rect;
			
			// Title
			Vector2 pos = new Vector2 (windowRect.x, windowRect.y + windowRect.height / 2 - 0.12f);
			DrawText (pos, LanguageManager.GetString (LanguageManager.eStrings.GemsDoubler + id), null, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormal, true);
			
			// Price
			pos = new Vector2 (windowRect.x, windowRect.y - 0.23f);
			if (bPurchased) {
				DrawText (pos, LanguageManager.GetString (LanguageManager.eStrings.Purchased), null, GetFontSize (eFontSize.Normal) * sizeFactor, TextAnchor.MiddleCenter, textColorActive, true);
			}
			else {
				string priceStr = null;
				bool selected = false;
				
				// Buy button
				Rect buyBRect = new Rect (pos.x - 0.024f - normalButtonSize.x * 0.75f, pos.y, normalButtonSize.x, normalButtonSize.y);
				GUIStyle styleBuy;
				styleBuy = GUI.skin.GetStyle ("Button_Buy");
				if (GUIButton (buyBRect, styleBuy, null)) {
					selected = true;
				}
				
				// Product selectable box
				Vector2 sSize = new Vector2 (windowRect.width * 0.3f, GetFontSize (eFontSize.Small, true) * 1.6f);
				
				Vector2 sPos = new Vector2 (pos.x - 0.024f + sSize.x / 2, pos.y + GetFontSize (eFontSize.Small, true) * 0.05f);
				rect = new Rect (sPos.x, sPos.y, sSize.x, sSize.y);
				
				if (AnyInputInsideRect (AbsInputCoord (rect))) {  
					bInputOnGUI = true;
				}
				
				// The box is always drawn on, so a click returns false and is treated as a buy.
				bool newSelected = GUI.Toggle (AbsScreenCoord (rect), true, string.Empty, GUI.skin.GetStyle ("SelectBox"));
				if (!newSelected) {
					selected = true;
				}
				
				// Price amount
				if (IABPluginManager.IsQueryReady ()) {
					priceStr = IABPluginManager.GetPriceFromProductID (productToPurchase);
				}
				
				DrawText (new Vector2 (sPos.x, pos.y), priceStr, null, GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
				
				// Extra description
				pos.y -= GetFontSize (eFontSize.Small, true) * 1.2f + 0.03f;
			
				// Description text filled with that product's gem count, formatted for the current
				// culture.
				string strD = string.Format (
				LanguageManager.GetString (LanguageManager.eStrings.GemsDoublerDesc + id), 
				                             IABPluginManager.GetNGems ((IABPluginManager.eProducts)id).ToString ("N0", LanguageManager.GetCurrentCultureInfo ()));

				DrawText (pos, strD, null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
				
				if (selected) {
					GoogleIAB.purchaseProduct (productToPurchase, GameManager.sSecretKey);
					
					GA.API.Design.NewEvent ("Game:PressPurchaseGoogleIAB");
				}
			}
		}
		
		GUI.color = Color.white;
	}

	/// <summary>
	/// Same carousel flow as the spells screen, over storeSelWS. In debug-info mode only the back
	/// button is drawn.
	/// </summary>
	public void MenuScreenStore ()
	{
		if (!GameManager.settings.debugInfo) {
			string gems = PlayerManager.GetStats ().GetGems ().ToString ("N0", LanguageManager.GetCurrentCultureInfo ());
			DrawText (new Vector2 (0.52f, 0.93f), gems, textureMisc [(int)eTextureMisc.IconGem], GetFontSize (eFontSize.Normal), TextAnchor.MiddleLeft, textColorGems, true);
		
			storeSelWS.sel = Mathf.RoundToInt (scrollX / storeSelWS.maxDistX);
			storeSelWS.sel = Mathf.Clamp (storeSelWS.sel, 0, storeSelWS.num - 1);
			
			if (!AnyInput () && Mathf.Abs (scrollX - newScrollX) < 0.01f) {
				SetNewScrollX (storeSelWS.sel * storeSelWS.maxDistX);
			}
		
			for (int i = 0; i < storeSelWS.num; i++) {
				if (i != storeSelWS.sel) {
					WindowStoreSel (i, new Rect (storeSelWS.rect.x + i * storeSelWS.maxDistX - scrollX, storeSelWS.rect.y, storeSelWS.rect.width, storeSelWS.rect.height), true, true, false, false);
				}
			}
		
			WindowStoreSel (storeSelWS.sel, new Rect (storeSelWS.rect.x + storeSelWS.sel * storeSelWS.maxDistX - scrollX, storeSelWS.rect.y, storeSelWS.rect.width, storeSelWS.rect.height), true, true, true, true);
		}	
		BackButton (previousScreen);
	}

	/// <summary>
	/// Step of the in-game tutorial, 0 to 5; at 6 or more TutorialTips draws nothing. Start resets
	/// it to 0.
	/// </summary>
	public static int nTutorialTip;
	
	/// <summary>
	/// Current rule and tip pages of the help screen, reset to 0 in Start.
	/// </summary>
	int nRule;
	int nTip;

	public static DateTime timeLimitDiscount;

	/// <summary>
	/// Lays the settings out as rows moving down from the top in steps of dy, the unscaled Normal
	/// font height. Labels are right-aligned to the left of x 0.47 and controls sit to its right.
	/// Each control writes straight into GameManager.settings as it changes; the settings are saved
	/// and applied only when the back button fires.
	/// </summary>
	public void MenuScreenSettings ()
	{
		float fSizeN = GetFontSize (eFontSize.Normal);
		float dy = GetFontSize (eFontSize.Normal, true);
		
		// LANGUAGE
		Vector2 pos = new Vector2 (0.47f, 0.77f + dy);

		float dx = 0.02f;
		Vector2 sSize = new Vector2 (0.3f, RelScreenY (64));
		
		DrawText (new Vector2 (pos.x - dx, pos.y), LanguageManager.GetString (LanguageManager.eStrings.Language), null, fSizeN, TextAnchor.MiddleRight, textColorNormal, true);
		
		// Language arrows step the setting by one. Past the last language it returns to English,
		// and below zero it is set to Spanish.
		if (GUIButton (new Rect (pos.x + dx * 2, pos.y, smallButtonSize.x, smallButtonSize.y), 
		         GUI.skin.GetStyle ("Button_Back"), null)) {
			GameManager.settings.language--;

			if ((int)GameManager.settings.language < 0) {
				GameManager.settings.language = LanguageManager.eLanguageSupported.Spanish;
			}
			
		}
		
		if (GUIButton (new Rect (pos.x + sSize.x, pos.y, smallButtonSize.x, smallButtonSize.y), 
		         GUI.skin.GetStyle ("Button_Play"), null)) {
			GameManager.settings.language++;
			
			if (GameManager.settings.language >= LanguageManager.eLanguageSupported.MaxLanguages) {
				GameManager.settings.language = LanguageManager.eLanguageSupported.English;
			}
		}
		
		// Language names are consecutive strings starting at English, indexed by the current
		// language.
		DrawText (new Vector2 (pos.x + dx + sSize.x / 2, pos.y), LanguageManager.GetString (LanguageManager.eStrings.English + (int)LanguageManager.GetCurrentLanguage ()), null, fSizeN, TextAnchor.MiddleCenter, textColorActive, true);
		
		// Zombie font
		pos.y -= dy;
		DrawText (new Vector2 (pos.x - dx, pos.y), LanguageManager.GetString (LanguageManager.eStrings.ZombieFont), null, fSizeN, TextAnchor.MiddleRight, textColorNormal, true);
		
		// Toggling switches the shared text style at once, so text drawn afterwards uses the new
		// font.
		bool bNewFlag = GUI.Toggle (AbsScreenCoord (pos.x + dx * 2, pos.y, smallButtonSize.x, smallButtonSize.y), GameManager.settings.bZombieFont, string.Empty, GUI.skin.GetStyle ("CheckBox"));
		if (bNewFlag != GameManager.settings.bZombieFont) {
			SetZombieFont (bNewFlag);
			
			if (bNewFlag) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
			}
			else {
				SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_Off, SFXManager.cameraAS);
			}
		}
		
		// Separator
		pos.y -= dy * 0.7f;
		// Separator 2 units wide, centered at 0.5, so it spans the whole screen width.
		Rect rect = AbsScreenCoord (0.5f, pos.y, 2, 0.005f);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.SliderMark]);
		
		// Wide Angle View
		pos.y -= dy * 0.7f;
		DrawText (new Vector2 (pos.x - dx, pos.y), LanguageManager.GetString (LanguageManager.eStrings.WideAngleView), null, fSizeN, TextAnchor.MiddleRight, textColorNormal, true);
		
		bNewFlag = GUI.Toggle (AbsScreenCoord (pos.x + dx * 2, pos.y, smallButtonSize.x, smallButtonSize.y), GameManager.settings.bWideAngleView, string.Empty, GUI.skin.GetStyle ("CheckBox"));
		if (bNewFlag != GameManager.settings.bWideAngleView) {
			GameManager.SetWideAngleView (bNewFlag);
			
			if (bNewFlag) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
			}
			else {
				SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_Off, SFXManager.cameraAS);
			}
		}
		
		// Visual Quality
		pos.y -= dy;
		DrawText (new Vector2 (pos.x - dx, pos.y), LanguageManager.GetString (LanguageManager.eStrings.VisualQuality), null, fSizeN, TextAnchor.MiddleRight, textColorNormal, true);
		
		rect = new Rect (pos.x + dx + sSize.x / 2, pos.y, sSize.x, sSize.y);
		// Three tick marks on the slider: at its center and about 41% of its width to either side.
		GUI.DrawTexture (AbsScreenCoord (new Rect (rect.x - rect.width * 0.82f / 2, rect.y, rect.width / 20, rect.height / 2)), textureMisc [(int)eTextureMisc.SliderMark]);
		GUI.DrawTexture (AbsScreenCoord (new Rect (rect.x, rect.y, rect.width / 20, rect.height / 2)), textureMisc [(int)eTextureMisc.SliderMark]);
		GUI.DrawTexture (AbsScreenCoord (new Rect (rect.x + rect.width * 0.82f / 2, rect.y, rect.width / 20, rect.height / 2)), textureMisc [(int)eTextureMisc.SliderMark]);
		
		// The quality slider runs 0 to 2 and is rounded every frame, so it snaps to three levels
		// whose names are consecutive strings starting at Low.
		float newValue = GUI.HorizontalSlider (AbsScreenCoord (rect), (int)GameManager.settings.visualQuality, 0.0f, 2.0f);
		GameManager.settings.visualQuality = (GameManager.eQuality)Mathf.Round (newValue);
		DrawText (new Vector2 (pos.x + dx * 2 + sSize.x, pos.y), LanguageManager.GetString (LanguageManager.eStrings.Low + (int)GameManager.settings.visualQuality), null, fSizeN, TextAnchor.MiddleLeft, textColorActive, true);
		
		// Physics Quality
		pos.y -= dy;
		DrawText (new Vector2 (pos.x - dx, pos.y), LanguageManager.GetString (LanguageManager.eStrings.PhysicsQuality), null, fSizeN, TextAnchor.MiddleRight, textColorNormal, true);
		
		rect = new Rect (pos.x + dx + sSize.x / 2, pos.y, sSize.x, sSize.y);
		GUI.DrawTexture (AbsScreenCoord (new Rect (rect.x - rect.width * 0.82f / 2, rect.y, rect.width / 20, rect.height / 2)), textureMisc [(int)eTextureMisc.SliderMark]);
		GUI.DrawTexture (AbsScreenCoord (new Rect (rect.x, rect.y, rect.width / 20, rect.height / 2)), textureMisc [(int)eTextureMisc.SliderMark]);
		GUI.DrawTexture (AbsScreenCoord (new Rect (rect.x + rect.width * 0.82f / 2, rect.y, rect.width / 20, rect.height / 2)), textureMisc [(int)eTextureMisc.SliderMark]);
		
		newValue = GUI.HorizontalSlider (AbsScreenCoord (rect), (int)GameManager.settings.physicsQuality, 0.0f, 2.0f);
		GameManager.settings.physicsQuality = (GameManager.eQuality)Mathf.Round (newValue);
		DrawText (new Vector2 (pos.x + dx * 2 + sSize.x, pos.y), LanguageManager.GetString (LanguageManager.eStrings.Low + (int)GameManager.settings.physicsQuality), null, fSizeN, TextAnchor.MiddleLeft, textColorActive, true);
		
		// Separator
		pos.y -= dy * 0.7f;
		rect = AbsScreenCoord (0.5f, pos.y, 2, 0.005f);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.SliderMark]);
		
		// Sound Volume
		pos.y -= dy * 0.7f;
		DrawText (new Vector2 (pos.x - dx, pos.y), LanguageManager.GetString (LanguageManager.eStrings.SoundVolume), null, fSizeN, TextAnchor.MiddleRight, textColorNormal, true);
		
		rect = new Rect (pos.x + dx + sSize.x / 2, pos.y, sSize.x, sSize.y);
		
		// Volume is applied to the AudioListener immediately. 0.456 shows as 45%, because the int
		// cast truncates.
		newValue = GUI.HorizontalSlider (AbsScreenCoord (rect), GameManager.settings.soundVolume, 0.0f, 1.0f);
		GameManager.settings.soundVolume = newValue;
		AudioListener.volume = GameManager.settings.soundVolume;
		
		Vector2 volPos = new Vector2 (pos.x + dx * 2 + sSize.x, pos.y);
		int val = (int)(newValue * 100);
		DrawText (volPos, val + "%", null, fSizeN, TextAnchor.MiddleLeft, textColorActive, true);

		// Ambient Sound
		pos.y -= dy;
		DrawText (new Vector2 (pos.x - dx, pos.y), LanguageManager.GetString (LanguageManager.eStrings.AmbientSound), null, fSizeN, TextAnchor.MiddleRight, textColorNormal, true);
		
		bNewFlag = GUI.Toggle (AbsScreenCoord (pos.x + dx * 2, pos.y, smallButtonSize.x, smallButtonSize.y), GameManager.settings.bAmbientSound, string.Empty, GUI.skin.GetStyle ("CheckBox"));
		if (bNewFlag != GameManager.settings.bAmbientSound) {
			GameManager.settings.bAmbientSound = bNewFlag;
			
			// Outside the main menu, the ambient and heartbeat toggles also mute or unmute the
			// live sounds; on the main menu only the setting changes.
			if (!GameManager.OnMainMenu ()) {
				SFXManager.MuteAmbient (!GameManager.settings.bAmbientSound);
			}
			
			if (bNewFlag) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
			}
			else {
				SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_Off, SFXManager.cameraAS);
			}
		}
		
		// Heart & Breathing
		pos.y -= dy;
		DrawText (new Vector2 (pos.x - dx, pos.y), LanguageManager.GetString (LanguageManager.eStrings.HeartAndBreathing), null, fSizeN, TextAnchor.MiddleRight, textColorNormal, true);
		
		bNewFlag = GUI.Toggle (AbsScreenCoord (pos.x + dx * 2, pos.y, smallButtonSize.x, smallButtonSize.y), GameManager.settings.bHeartAndBreathing, string.Empty, GUI.skin.GetStyle ("CheckBox"));
		if (bNewFlag != GameManager.settings.bHeartAndBreathing) {
			GameManager.settings.bHeartAndBreathing = bNewFlag;
			
			if (!GameManager.OnMainMenu ()) {
				SFXManager.MuteHeartAndBreathing (!GameManager.settings.bHeartAndBreathing);
			}
			
			if (bNewFlag) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
			}
			else {
				SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_Off, SFXManager.cameraAS);
			}
		}
		
		// Save and apply only when leaving through the back button or escape.
		if (BackButton (previousScreen)) {
			GameManager.SaveGameData ();
			GameManager.SetSettings ();
		}
	}

	/// <summary>
	/// Takes the help screen's place when debug info is on. It draws device and graphics details in
	/// two columns with the default skin, then restores the game skin. Sizes scale with the screen
	/// diagonal relative to 1280x720, so 1920x1080 gives factor 1.5 and 37.5-pixel lines.
	/// </summary>
	public void DebugSystemInfo ()
	{
		GUI.skin = null;
		
		GUI.color = Color.white;
		
		Vector2 size = new Vector2 (Screen.width, Screen.height);
		float sizeFactor = size.magnitude / new Vector2 (1280, 720).magnitude;
		
		float textSize = 25 * sizeFactor;
		
		// Screens under 600 px tall get black, larger text.
		if (Screen.height < 600) {
			GUI.color = Color.black;
			textSize = 35 * sizeFactor;
		}
		
		float offsetX = Screen.width / 2.0f;
		
		float y = 125 * sizeFactor;
		float x = 25 * sizeFactor;
		
		float ry = y;
		
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "DEVICE INFO:");
		
		ry += textSize * 2;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Device Model: " + SystemInfo.deviceModel);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Device Name: " + SystemInfo.deviceName);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Device Type: " + SystemInfo.deviceType);
		ry += textSize;
		
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Device Unique Identifier: " + SystemInfo.deviceUniqueIdentifier + " (" + SystemInfo.deviceUniqueIdentifier.Length + ")");
		ry += textSize;

		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Key: " + GameManager.sSecretKey + " (" + GameManager.sSecretKey.Length + ")");
		ry += textSize;

		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Operating System: " + SystemInfo.operatingSystem);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Processor Count: " + SystemInfo.processorCount);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Processor Type: " + SystemInfo.processorType);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "System Memory Size: " + SystemInfo.systemMemorySize);
		ry += textSize;
		
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Unity Version: " + Application.unityVersion);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Has Unity Pro License: " + Application.HasProLicense ());
		ry += textSize;
		
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Data Path: " + Application.dataPath);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Persistent Data Path: " + Application.persistentDataPath);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Temporary Cache Path: " + Application.temporaryCachePath);
		ry += textSize;
		
		// Column 2
		ry = y;
		x = 25 * sizeFactor;
		x += offsetX;
		
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "GRAPHICS INFO:");
			
		ry += textSize * 2;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Graphics Device Name: " + SystemInfo.graphicsDeviceName);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Graphics Memory Size: " + SystemInfo.graphicsMemorySize);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Graphics Pixel Fillrate: " + SystemInfo.graphicsPixelFillrate);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Graphics Shader Level: " + SystemInfo.graphicsShaderLevel);
		ry += textSize;
		
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Supported Render Target Count: " + SystemInfo.supportedRenderTargetCount);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Supports Compute Shaders: " + SystemInfo.supportsComputeShaders);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Supports Image Effects: " + SystemInfo.supportsImageEffects);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Supports Render Textures: " + SystemInfo.supportsRenderTextures);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Supports Shadows: " + SystemInfo.supportsShadows);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Supports Stencil: " + SystemInfo.supportsStencil);
		ry += textSize;
		GUI.Label (new Rect (x, ry, Screen.width, textSize), "Supports Vertex Programs: " + SystemInfo.supportsVertexPrograms);
		ry += textSize;
		
		GUI.color = Color.white;
		GUI.skin = gameGUISkin;
		
		BackButton (previousScreen);
	}

	/// <summary>
	/// Draws the tutorial hint for step nTutorialTip near the right edge: a heading, the gesture
	/// icon and two lines of text. It is static and uses sTextureMisc, so Start must already have
	/// run.
	/// </summary>
	public static void TutorialTips ()
	{
		if (nTutorialTip >= 6) {
			return;
		}
			
		Rect rect;
		Vector2 sSize = new Vector2 (0.15f, 0.15f * ScreenRatio ());
		Vector2 pos = new Vector2 (1 - sSize.x / 2 - 0.045f, 0.7f - sSize.y / 2);
		Vector2 tPos;
		
		int idIcon = 0;
		LanguageManager.eStrings idText1 = LanguageManager.eStrings.Wave;
		LanguageManager.eStrings idText2 = LanguageManager.eStrings.Wave;
		
		switch (nTutorialTip) {
		case 0:
			idIcon = (int)eTextureMisc.HelpTurnCamera;
			idText1 = LanguageManager.eStrings.Slide2Fingers;
			idText2 = LanguageManager.eStrings.Slide2FingersDesc;
			break;
			
		case 1:
			idIcon = (int)eTextureMisc.HelpHit;
			idText1 = LanguageManager.eStrings.TapZombie;
			idText2 = LanguageManager.eStrings.TapZombieDesc;
			break;
			
		case 2:
			idIcon = (int)eTextureMisc.HelpSweep;
			idText1 = LanguageManager.eStrings.Slide1Finger;
			idText2 = LanguageManager.eStrings.Slide1FingerDesc;
			break;
			
		case 3:
			idIcon = (int)eTextureMisc.HelpLifeForce;
			idText1 = LanguageManager.eStrings.TapBars;
			idText2 = LanguageManager.eStrings.TapBarsDesc;
			// The bars hint moves 0.05 left and uses a wide, short image: 0.35 wide and a quarter
			// of that, in square-pixel terms, tall.
			pos.x -= 0.05f;
			sSize = new Vector2 (0.35f, 0.35f * ScreenRatio () / 4);
			break;
			
		case 4:
			idIcon = (int)eTextureMisc.HelpDrag;
			idText1 = LanguageManager.eStrings.HoldZombie;
			idText2 = LanguageManager.eStrings.HoldZombieDesc;
			break;
			
		case 5:
			idIcon = (int)eTextureMisc.HelpTakeItem;
			idText1 = LanguageManager.eStrings.TapItem;
			idText2 = LanguageManager.eStrings.TapItemDesc;
			break;
		}

		tPos = new Vector2 (pos.x, pos.y + sSize.y * 0.7f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.TryThis), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorNormal, true);
		
		// The hit icon is drawn 20% larger, matching the Controls help tab.
		if (idIcon == (int)eTextureMisc.HelpHit) {
			rect = AbsScreenCoord (pos.x, pos.y, sSize.x * 1.2f, sSize.y * 1.2f);
		}
		else {
			rect = AbsScreenCoord (pos.x, pos.y, sSize.x, sSize.y);
		}
		GUI.DrawTexture (rect, sTextureMisc [idIcon]);
		
		tPos = new Vector2 (pos.x, pos.y - sSize.y * 0.7f);
		DrawText (tPos, LanguageManager.GetString (idText1), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorNormal, true);
		tPos.y -= GetFontSize (eFontSize.VerySmall, true);
		DrawText (tPos, LanguageManager.GetString (idText2), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
	}
	
	/// <summary>
	/// Controls tab: four gesture icons with captions in a row across the top, then the camera
	/// gesture and the life/force bars image below, with labels placed over the bars image. On the
	/// main menu every column moves 0.05 to the right.
	/// </summary>
	void RenderHelpScreenControls ()
	{
		Rect rect;
		Vector2 pos = new Vector2 (0.2f, 0.7f);

		if (GameManager.OnMainMenu ()) {
			pos.x += 0.05f;
		}

		Vector2 tPos;
		Vector2 size = new Vector2 (0.15f, 0.15f * ScreenRatio ());

		rect = AbsScreenCoord (pos.x, pos.y, size.x * 1.2f, size.y * 1.2f);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.HelpHit]);
		
		tPos = new Vector2 (pos.x, pos.y - size.y * 0.65f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.TapZombie), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorNormal, true);
		tPos.y -= GetFontSize (eFontSize.VerySmall, true);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.TapZombieDesc), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
		
		pos.x += size.x + 0.05f;
		rect = AbsScreenCoord (pos.x, pos.y, size.x, size.y);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.HelpSweep]);
		
		tPos = new Vector2 (pos.x, pos.y - size.y * 0.65f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.Slide1Finger), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorNormal, true);
		tPos.y -= GetFontSize (eFontSize.VerySmall, true);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.Slide1FingerDesc), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
		
		pos.x += size.x + 0.05f;
		rect = AbsScreenCoord (pos.x, pos.y, size.x, size.y);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.HelpDrag]);
		
		tPos = new Vector2 (pos.x, pos.y - size.y * 0.65f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.HoldZombie), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorNormal, true);
		tPos.y -= GetFontSize (eFontSize.VerySmall, true);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.HoldZombieDesc), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
		
		pos.x += size.x + 0.05f;
		rect = AbsScreenCoord (pos.x, pos.y, size.x, size.y);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.HelpTakeItem]);
		
		tPos = new Vector2 (pos.x, pos.y - size.y * 0.65f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.TapItem), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorNormal, true);
		tPos.y -= GetFontSize (eFontSize.VerySmall, true);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.TapItemDesc), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
		
		pos.y -= 0.34f;
		pos.x = 0.25f;
		if (GameManager.OnMainMenu ()) {
			pos.x += 0.05f;
		}
		
		rect = AbsScreenCoord (pos.x, pos.y, size.x, size.y);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.HelpTurnCamera]);
		
		tPos = new Vector2 (pos.x, pos.y - size.y * 0.55f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.Slide2Fingers), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorNormal, true);
		tPos.y -= GetFontSize (eFontSize.VerySmall, true);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.Slide2FingersDesc), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
		
		pos.x += size.x / 2 + 0.05f;
		size = new Vector2 (0.45f, 0.1125f * ScreenRatio ());
		
		pos.x += size.x / 2;
		pos.y -= size.y * 0.39f;
		rect = AbsScreenCoord (pos.x, pos.y, size.x, size.y);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.HelpLifeForce]);
		
		tPos = new Vector2 (pos.x, pos.y - size.y * 0.25f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.TapBars), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorNormal, true);
		tPos.y -= GetFontSize (eFontSize.VerySmall, true);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.TapBarsDesc), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
		
		tPos = new Vector2 (pos.x, pos.y + size.y * 0.7f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.CrystalBall), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
		
		tPos = new Vector2 (pos.x - size.x * 0.2f, pos.y + size.y * 0.28f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.LifeBar), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
		
		tPos = new Vector2 (pos.x + size.x * 0.2f, pos.y + size.y * 0.3f);
		DrawText (tPos, LanguageManager.GetString (LanguageManager.eStrings.ForceBar), null, GetFontSize (eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
	}
	
	/// <summary>
	/// Rule page with previous and next arrows. The page index is clamped to 0..maxRules-1, and the
	/// text id is Rule1 plus the page.
	/// </summary>
	void RenderHelpScreenRules ()
	{
		DrawText (new Vector2 (0.5f, 0.6f), LanguageManager.GetString (LanguageManager.eStrings.Rule1 + nRule), null, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive, true);
		DrawText (new Vector2 (0.5f, 0.4f), LanguageManager.GetString (LanguageManager.eStrings.Rule) + " " + (nRule + 1) + " / " + 10, null, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormal, true);
		
		if (GUIButton (new Rect (0.33f, 0.4f, normalButtonSize.x, normalButtonSize.y), GUI.skin.GetStyle ("Button_Back"), null)) {
			if (nRule > 0) {
				nRule--;
			}
		}
		
		if (GUIButton (new Rect (0.67f, 0.4f, normalButtonSize.x, normalButtonSize.y), GUI.skin.GetStyle ("Button_Play"), null)) {
			if (nRule < maxRules - 1) {
				nRule++;
			}
		}
	}
	
	/// <summary>
	/// Tip page with previous and next arrows. The page index is clamped to 0..maxTips-1, and the
	/// text id is Tip1 plus the page.
	/// </summary>
	void RenderHelpScreenTips ()
	{
		DrawText (new Vector2 (0.5f, 0.6f), LanguageManager.GetString (LanguageManager.eStrings.Tip1 + nTip), null, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive, true);
		DrawText (new Vector2 (0.5f, 0.4f), LanguageManager.GetString (LanguageManager.eStrings.Tip) + " " + (nTip + 1) + " / " + 10, null, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormal, true);
		
		if (GUIButton (new Rect (0.3f, 0.4f, normalButtonSize.x, normalButtonSize.y), GUI.skin.GetStyle ("Button_Back"), null)) {
			if (nTip > 0) {
				nTip--;
			}
		}
		
		if (GUIButton (new Rect (0.7f, 0.4f, normalButtonSize.x, normalButtonSize.y), GUI.skin.GetStyle ("Button_Play"), null)) {
			if (nTip < maxTips - 1) {
				nTip++;
			}
		}
	}

	/// <summary>
	/// Credits as stacked lines of localized text in alternating colors, with wider gaps between
	/// groups.
	/// </summary>
	void RenderHelpScreenCredits ()
	{
		string str;
		Vector2 pos = new Vector2 (0.5f, 0.75f);
		eFontSize fSize = eFontSize.Small;
		str = LanguageManager.GetString (LanguageManager.eStrings.Credits1);
		DrawText(pos, str, null, GetFontSize(fSize), TextAnchor.MiddleCenter, textColorNormal, true);
		pos.y -= GetFontSize(fSize, true) * 1.1f;
		str = LanguageManager.GetString (LanguageManager.eStrings.Credits2);
		DrawText(pos, str, null, GetFontSize(fSize), TextAnchor.MiddleCenter, textColorActive, true);

		pos.y -= GetFontSize(fSize, true) * 1.4f;
		str = LanguageManager.GetString (LanguageManager.eStrings.Credits4);
		DrawText(pos, str, null, GetFontSize(fSize), TextAnchor.MiddleCenter, textColorNormal, true);
		pos.y -= GetFontSize(fSize, true) * 1.1f;
		str = LanguageManager.GetString (LanguageManager.eStrings.Credits5);
		DrawText(pos, str, null, GetFontSize(fSize), TextAnchor.MiddleCenter, textColorActive, true);

		pos.y -= GetFontSize(fSize, true) * 1.7f;
		str = LanguageManager.GetString (LanguageManager.eStrings.Credits6);
		DrawText(pos, str, null, GetFontSize(fSize), TextAnchor.MiddleCenter, textColorNormal, true);
		pos.y -= GetFontSize(fSize, true) * 1.7f;
		str = LanguageManager.GetString (LanguageManager.eStrings.Credits7);
		DrawText(pos, str, null, GetFontSize(fSize), TextAnchor.MiddleCenter, textColorActive, true);
		pos.y -= GetFontSize(fSize, true) * 1.1f;
		str = LanguageManager.GetString (LanguageManager.eStrings.Credits8);
		DrawText(pos, str, null, GetFontSize(fSize), TextAnchor.MiddleCenter, textColorActive, true);
		
		pos.y -= GetFontSize(fSize, true) * 1.1f;
		str = LanguageManager.GetString (LanguageManager.eStrings.Credits9);
		DrawText(pos, str, null, GetFontSize(fSize), TextAnchor.MiddleCenter, textColorActive, true);
	}

	/// <summary>
	/// Help screen with four tab toggles along the top, each sized to its measured label plus 0.08,
	/// and the selected tab's page below. On the main menu a play-sandbox button sits at the left
	/// and the tabs start at x 0.3; elsewhere the tabs are centered as a group.
	/// </summary>
	public void MenuScreenGameHelp ()
	{
		string[] sOptions = { 
			LanguageManager.GetString (LanguageManager.eStrings.Controls), 
			LanguageManager.GetString (LanguageManager.eStrings.Rules), 
			LanguageManager.GetString (LanguageManager.eStrings.Tips), 
			LanguageManager.GetString (LanguageManager.eStrings.Credits), 
		};
		GUIContent[] optionGC = { 
			new GUIContent (sOptions [0]), 
			new GUIContent (sOptions [1]), 
			new GUIContent (sOptions [2]), 
			new GUIContent (sOptions [3]), 
		};
		
		// The shared style must be at Small size before CalcSize, or the measured widths will not
		// match the drawn labels.
		sTextsStyle.fontSize = (int)AbsScreenY (GetFontSize (eFontSize.Small));
		float[] sizeX = { 
			RelScreenX (sTextsStyle.CalcSize (optionGC [0]).x), 
			RelScreenX (sTextsStyle.CalcSize (optionGC [1]).x),
			RelScreenX (sTextsStyle.CalcSize (optionGC [2]).x), 
			RelScreenX (sTextsStyle.CalcSize (optionGC [3]).x), 
		};
		
		Vector2[] sSize = { 
			new Vector2 (sizeX [0] + 0.08f, GetFontSize (eFontSize.Small, true) * 1.6f), 
			new Vector2 (sizeX [1] + 0.08f, GetFontSize (eFontSize.Small, true) * 1.6f), 
			new Vector2 (sizeX [2] + 0.08f, GetFontSize (eFontSize.Small, true) * 1.6f), 
			new Vector2 (sizeX [3] + 0.08f, GetFontSize (eFontSize.Small, true) * 1.6f), 
		};
		
		float tt = (sSize [0].x + sSize [1].x + sSize [2].x + sSize [3].x);
		Vector2 pos = new Vector2 (0.1f, 0.92f);
		Vector2 sPos = pos;
		
		Rect rect;
		if (GameManager.OnMainMenu ()) {
			rect = new Rect (0.09f, 0.89f, bigButtonSize.x, bigButtonSize.y);
			if (GUIButton (rect, GUI.skin.GetStyle ("Button_Play"), null)) {
				ChangeCurrentScreen (eMenuScreen.Loading);
			}
			
			DrawText (new Vector2 (rect.x, rect.y - rect.height / 1.6f), LanguageManager.GetString (LanguageManager.eStrings.PlaySandbox), null, GetFontSize (eFontSize.VerySmall), TextAnchor.UpperCenter, textColorActive, true);
			sPos.x += 0.2f;
		}
		else {
			// Centering: the group spans tt, so the first tab's center is half its width in from
			// 0.5 - tt/2.
			sPos.x = 0.5f - tt / 2 + sSize [0].x / 2;
		}
		
		rect = new Rect (sPos.x, sPos.y, sSize [0].x, sSize [0].y);
		if (AnyInputInsideRect (AbsInputCoord (rect))) {  
			bInputOnGUI = true;
		}
		// A toggle switches the tab only when turned on while another tab is current. Clicking the
		// active tab does nothing, and nothing changes while a dialog is open.
		bool newVal = GUI.Toggle (AbsScreenCoord (rect), currentHelpScreen == eHelpScreen.Controls, string.Empty, GUI.skin.GetStyle ("SelectBox"));
		if (newVal && currentHelpScreen != eHelpScreen.Controls && !AnyActiveDialog ()) {
			currentHelpScreen = eHelpScreen.Controls;
			
			SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
		}
		DrawText (new Vector2 (sPos.x, sPos.y), sOptions [(int)eHelpScreen.Controls], null, GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
		
		// The next tab's center is half of each neighbouring width further right, so adjacent tabs
		// touch.
		sPos.x += sSize [0].x / 2 + sSize [1].x / 2;
		rect = new Rect (sPos.x, sPos.y, sSize [1].x, sSize [1].y);
		if (AnyInputInsideRect (AbsInputCoord (rect))) {  
			bInputOnGUI = true;
		}
		newVal = GUI.Toggle (AbsScreenCoord (rect), currentHelpScreen == eHelpScreen.Rules, string.Empty, GUI.skin.GetStyle ("SelectBox"));
		if (newVal && currentHelpScreen != eHelpScreen.Rules && !AnyActiveDialog ()) {
			currentHelpScreen = eHelpScreen.Rules;
			
			SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
		}
		DrawText (new Vector2 (sPos.x, sPos.y), sOptions [(int)eHelpScreen.Rules], null, GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
		
		sPos.x += sSize [1].x / 2 + sSize [2].x / 2;
		rect = new Rect (sPos.x, sPos.y, sSize [2].x, sSize [2].y);
		if (AnyInputInsideRect (AbsInputCoord (rect))) {  
			bInputOnGUI = true;
		}
		newVal = GUI.Toggle (AbsScreenCoord (rect), currentHelpScreen == eHelpScreen.Tips, string.Empty, GUI.skin.GetStyle ("SelectBox"));
		if (newVal && currentHelpScreen != eHelpScreen.Tips && !AnyActiveDialog ()) {
			currentHelpScreen = eHelpScreen.Tips;
			
			SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
		}
		DrawText (new Vector2 (sPos.x, sPos.y), sOptions [(int)eHelpScreen.Tips], null, GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
		
		sPos.x += sSize [2].x / 2 + sSize [3].x / 2;
		rect = new Rect (sPos.x, sPos.y, sSize [3].x, sSize [3].y);
		if (AnyInputInsideRect (AbsInputCoord (rect))) {  
			bInputOnGUI = true;
		}
		newVal = GUI.Toggle (AbsScreenCoord (rect), currentHelpScreen == eHelpScreen.Credits, string.Empty, GUI.skin.GetStyle ("SelectBox"));
		if (newVal && currentHelpScreen != eHelpScreen.Credits && !AnyActiveDialog ()) {
			currentHelpScreen = eHelpScreen.Credits;
			
			SFXManager.PutSound (SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
		}
		DrawText (new Vector2 (sPos.x, sPos.y), sOptions [(int)eHelpScreen.Credits], null, GetFontSize (eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
		
		rect = AbsScreenCoord (0.5f, pos.y - 0.07f, 2, 0.005f);
		GUI.DrawTexture (rect, textureMisc [(int)eTextureMisc.SliderMark]);
		
		switch (currentHelpScreen) {
		case eHelpScreen.Controls:
			RenderHelpScreenControls ();
			break;
		
		case eHelpScreen.Rules:
			RenderHelpScreenRules ();
			break;
		
		case eHelpScreen.Tips:
			RenderHelpScreenTips ();
			break;

		case eHelpScreen.Credits:
			RenderHelpScreenCredits ();
			break;
		}
			
		BackButton (previousScreen);
	}

	/// <summary>
	/// Shows a random hint and the loading text. It returns true once the whole of
	/// maxTimeChangeScreen has passed since the change to this screen began, which is when the
	/// fade-in ends. OnGUI in this class discards the result.
	/// </summary>
	public virtual bool MenuScreenLoading ()
	{
		DrawText (new Vector2 (0.5f, 0.6f), LanguageManager.GetString (LanguageManager.eStrings.Rule1 + currentTip), null, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive, true);
		DrawText (new Vector2 (0.5f, 0.2f), LanguageManager.GetString (LanguageManager.eStrings.Loading), null, GetFontSize (eFontSize.VeryBig), TextAnchor.MiddleCenter, textColorNormal, true);

		if (GameManager.RealtimePassed (timeChangeScreen) > maxTimeChangeScreen) {

			return true;
		}
		return false;
	}

	/// <summary>
	/// First-run screen with the logo, two notes with icons and a play button leading to help.
	/// Leaving help afterwards clears the first-time lock.
	/// </summary>
	void MenuScreenFirstTime ()
	{
		GUI.DrawTexture (AbsScreenCoord (0.5f, 0.77f, 0.5f, 0.5f), textureMisc [(int)eTextureMisc.GameLogo]);
		
		Vector2 pos = new Vector2 (0.1f, 0.5f);
		
		Vector2 size = new Vector2 (0.07f, 0.07f * ScreenRatio ());
		
		GUI.DrawTexture (AbsScreenCoord (pos.x, pos.y + size.y / 2, size.x, size.y), textureMisc [(int)eTextureMisc.StartIconDarkness]);
		GUI.DrawTexture (AbsScreenCoord (pos.x, pos.y - size.y / 2, size.x, size.y), textureMisc [(int)eTextureMisc.StartIconHeadphones]);
		DrawText (new Vector2 (pos.x + size.x * 0.85f, pos.y), LanguageManager.GetString (LanguageManager.eStrings.FirstMsg1), null, GetFontSize (eFontSize.Small), TextAnchor.MiddleLeft, textColorActive, true);
		
		pos.y -= size.y * 2;
		GUI.DrawTexture (AbsScreenCoord (pos.x, pos.y, size.x, size.y), textureMisc [(int)eTextureMisc.StartIconSettings]);
		DrawText (new Vector2 (pos.x + size.x * 0.85f, pos.y), LanguageManager.GetString (LanguageManager.eStrings.FirstMsg2), null, GetFontSize (eFontSize.Small), TextAnchor.MiddleLeft, textColorActive, true);
		
		Rect rect = new Rect (0.92f, 0.12f, normalButtonSize.x, normalButtonSize.y);
		GUIStyle style;
		style = GUI.skin.GetStyle ("Button_Play");
		if (GUIButton (rect, style, null)) {
			ChangeCurrentScreen (eMenuScreen.GameHelp, true, false);
		}
	}

	public static eDialog GetCurrentDialog ()
	{
		return dialog.current;
	}

	public static bool SetCurrentDialog (eDialog newDialog)
	{
		return SetCurrentDialog (newDialog, 0, 0);
	}

	/// <summary>
	/// Opens or closes a dialog. It returns false if that dialog is already current, so calling it
	/// every frame neither restamps the time nor replays the sound. Opening plays the start sound,
	/// except for Discount; setting None plays the cancel sound.
	/// </summary>
	public static bool SetCurrentDialog (eDialog newDialog, int value1, int value2)
	{
		if (dialog.current == newDialog) {
			return false;
		}
		
		dialog.current = newDialog;
		dialog.time = GameManager.GetRealtimeTime ();
		dialog.value1 = value1;
		dialog.value2 = value2;
		
		if (dialog.current != eDialog.None) {
			if (dialog.current != eDialog.Discount) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Dialog_Start, SFXManager.cameraAS);
			}
		}
		else{
			SFXManager.PutSound (SFXManager.eSFX.UI_Dialog_Cancel, SFXManager.cameraAS);
		}
		
		return true;
	}

	/// <summary>
	/// Draws the modal window over a dark full-screen overlay. It returns 0 with no click, 1 for OK
	/// and 2 for Cancel. Discount and RateGame use larger windows, and Discount ignores str in
	/// favour of its own content. With a cancel button, OK moves 1.25 button widths left and Cancel
	/// sits the same distance right.
	/// </summary>
	public int DrawDialog (string str, bool bCancelButton)
	{		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), darkTex);
		
		Rect rect;
		if (GetCurrentDialog () == eDialog.Discount) {
			rect = new Rect (0.5f, 0.5f, 0.8f, 0.9f);
		}
		else if (GetCurrentDialog () == eDialog.RateGame) {
			rect = new Rect (0.5f, 0.5f, 0.8f, 0.5f);
		}
		else {
			rect = new Rect (0.5f, 0.5f, 0.7f, 0.45f);
		}
		
		GUI.DrawTexture (AbsScreenCoord (rect), textureMisc [(int)eTextureMisc.Window]);
		
		if (GetCurrentDialog () == eDialog.Discount) {
			// The body rect leaves room for the buttons at the bottom: it is shifted up half a
			// button and shortened by one.
			Rect rectDialog = new Rect (rect.x, rect.y + normalButtonSize.y / 2, rect.width, rect.height - normalButtonSize.y);
			
			rectDialog.y += 0.25f;
			str = LanguageManager.GetString (LanguageManager.eStrings.DialogDiscount1);
			DrawTextRect (rectDialog, str, GetFontSize (eFontSize.Big), TextAnchor.MiddleCenter, textColorNormal, true);
			rectDialog.y -= 0.13f;
			
			str = LanguageManager.GetString (LanguageManager.eStrings.DialogDiscount2);
			DrawTextRect (rectDialog, str, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive, true);
			rectDialog.y -= 0.14f;
			
			int i;
			// Twelve spell icons in two rows of six. The offsets i - 2.5 and i - 8.5 run from -2.5
			// to 2.5 button widths, centering each row on the window.
			for (i = 0; i < 6; i++) {
				GUI.DrawTexture (AbsScreenCoord (new Rect (rectDialog.x + normalButtonSize.x * (i - 2.5f), rectDialog.y, normalButtonSize.x, normalButtonSize.y)), textureMisc [(int)eTextureMisc.IconSpellForce + i]);
			}
			
			rectDialog.y -= 0.13f;
			
			for (i = 6; i < 12; i++) {
				GUI.DrawTexture (AbsScreenCoord (new Rect (rectDialog.x + normalButtonSize.x * (i - 8.5f), rectDialog.y, normalButtonSize.x, normalButtonSize.y)), textureMisc [(int)eTextureMisc.IconSpellForce + i]);
			}
			
			rectDialog.y -= 0.12f;
			
			DateTime curr = DateTime.Now;
			// Remaining time, zero once the deadline has passed, shown as days followed by
			// hh:mm:ss.
			TimeSpan remain = timeLimitDiscount > curr ? timeLimitDiscount - curr : TimeSpan.Zero;
			str = LanguageManager.GetString (LanguageManager.eStrings.DialogDiscount3) + remain.Days + " " + LanguageManager.GetString (LanguageManager.eStrings.DialogDiscount4) + "  " + remain.Hours.ToString ("D2") + ":" + remain.Minutes.ToString ("D2") + ":" + remain.Seconds.ToString ("D2");
			DrawTextRect (rectDialog, str, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormal, true);
		}
		else {
			DrawTextRect (new Rect (rect.x, rect.y + normalButtonSize.y / 2, rect.width, rect.height - normalButtonSize.y), str, GetFontSize (eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive, true);
		}
		
		Rect bRect = new Rect (rect.x, rect.y - rect.height / 2 + normalButtonSize.y, normalButtonSize.x, normalButtonSize.y);
		if (bCancelButton) {
			bRect.x -= normalButtonSize.x * 1.25f;
		}
		
		GUIStyle styleD;
		if (GetCurrentDialog () == eDialog.Discount) {
			styleD = GUI.skin.GetStyle ("Button_Spells");
		}
		else {
			styleD = GUI.skin.GetStyle ("Button_OK");
		}
		
		// This calls GUI.Button directly rather than GUIButton, because GUIButton draws inert
		// buttons while a dialog is open.
		if (GUI.Button (AbsScreenCoord (bRect), string.Empty, styleD)) {
			SFXManager.PutSound (SFXManager.eSFX.UI_Button, SFXManager.cameraAS);
			
			if (bCancelButton) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Dialog_OK, SFXManager.cameraAS);
			}
			
			return 1;
		}
		
		if (bCancelButton) {
			bRect.x += 2 * normalButtonSize.x * 1.25f;
			
			if (GUI.Button (AbsScreenCoord (bRect), string.Empty, GUI.skin.GetStyle ("Button_Cancel"))) {
				SFXManager.PutSound (SFXManager.eSFX.UI_Button, SFXManager.cameraAS);
				
				return 2;
			}
		}
		
		return 0;
	}

	/// <summary>
	/// Draws the open dialog and acts on its answer. Every case treats escape as a non-OK answer:
	/// it consumes the escape flag and closes the dialog. Only a result of 1 runs the confirming
	/// action, such as going to the loading screen or the store, or quitting.
	/// </summary>
	void DialogManager ()
	{		
		switch (GetCurrentDialog ()) {
		case eDialog.None:
			break;
			
		case eDialog.BackToMenu:
			int dialogBackToMenu = DrawDialog (LanguageManager.GetString (LanguageManager.eStrings.DialogBackToMenu), true);
		
			if (dialogBackToMenu != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;

				// OK leaves the scene: events are sent with the wave count and the gems collected,
				// and the loading screen is pointed at a fixed scene index.
				if (dialogBackToMenu == 1) {
					GA.API.Design.NewEvent ("Scene:Quit:" + GameManager.GetCurrentSceneLoadName());
					GA.API.Design.NewEvent("Scene:nWave:" + GameManager.GetCurrentSceneLoadName(), ZombieManager.nWave);

					int aux = PlayerManager.GetStats().GetGemsCollected();
					GA.API.Design.NewEvent("Scene:CollectedGems:" + GameManager.GetCurrentSceneLoadName(), aux);

					sceneNameToLoad = GameManager.GetSceneLoadName (27);
					ChangeCurrentScreen (eMenuScreen.Loading);
				}
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.ReplayScene:
			int dialogReplayScene = DrawDialog (LanguageManager.GetString (LanguageManager.eStrings.DialogReplayScene), true);
			
			if (dialogReplayScene != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;

				if (dialogReplayScene == 1) {
					// Replay reloads the current scene through the loading screen.
					sceneNameToLoad = GameManager.GetCurrentSceneLoadName ();
					ChangeCurrentScreen (eMenuScreen.Loading);
				}
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.NotEnoughGems:
			int dialogNotEnoughGems = DrawDialog (LanguageManager.GetString (LanguageManager.eStrings.DialogNotEnoughGems), true);
			
			if (dialogNotEnoughGems != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;
				
				if (dialogNotEnoughGems == 1) {
					ChangeCurrentScreen (eMenuScreen.Store);
				}
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.UnlockWithGems:
			string dialogStr = null;
			// The item wording depends on which screen opened the dialog; any other screen leaves
			// it null.
			switch (currentScreen) {
			case eMenuScreen.Spells:
				dialogStr = LanguageManager.GetString (LanguageManager.eStrings.DialogAuxSpell);
				break;
				
			case eMenuScreen.ChapterSel:
				dialogStr = LanguageManager.GetString (LanguageManager.eStrings.DialogAuxChapter);
				break;
				
			case eMenuScreen.SceneSel:
				dialogStr = LanguageManager.GetString (LanguageManager.eStrings.DialogAuxScene);
				break;
			}
			
			// The price is formatted with culture-specific digit grouping; for an English culture,
			// 1500 prints as 1,500.
			string str = string.Format (LanguageManager.GetString (LanguageManager.eStrings.DialogUnlockWithGems), dialogStr, dialog.value1.ToString ("N0", LanguageManager.GetCurrentCultureInfo ()));
			
			// When the item is a scene, some words in the Spanish, French and Italian text are
			// swapped.
			if (currentScreen == eMenuScreen.SceneSel) {
				if (LanguageManager.GetCurrentLanguage () == LanguageManager.eLanguageSupported.Spanish) {
					str = str.Replace ("este", "esta");
					str = str.Replace ("ESTE", "ESTA");
				}
				else if (LanguageManager.GetCurrentLanguage () == LanguageManager.eLanguageSupported.French) {
					str = str.Replace ("ce", "cette");
					str = str.Replace ("CE", "CETTE");
				}
				else if (LanguageManager.GetCurrentLanguage () == LanguageManager.eLanguageSupported.Italian) {
					str = str.Replace ("questo", "questa");
					str = str.Replace ("QUESTO", "QUESTA");
				}
			}
			
			int dialogUnlockWithGems = DrawDialog (str, true);
			
			if (dialogUnlockWithGems != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;
				
				if (dialogUnlockWithGems == 1) {
				
					// OK spends value1 gems and unlocks item value2 for the screen that opened the
					// dialog. There is no balance check here; the spells screen checks it before
					// opening this dialog.
					PlayerManager.GetStats ().AddGems (-dialog.value1);
					
					GA.API.Design.NewEvent ("Gems:Buy:Cost", dialog.value1);
					
					switch (currentScreen) {
					case eMenuScreen.Spells:
						PlayerManager.GetStats ().SetUnlockedSpell (dialog.value2, true, true);
						GA.API.Design.NewEvent ("Gems:Buy:Spell:" + dialog.value2);
						break;
							
					case eMenuScreen.ChapterSel:
						PlayerManager.GetStats ().SetUnlockedScene (dialog.value2, true, true);
						GA.API.Design.NewEvent ("Gems:Buy:Chapter:" + dialog.value2);
						break;
							
					case eMenuScreen.SceneSel:
						PlayerManager.GetStats ().SetUnlockedScene (dialog.value2, true, true);
						GA.API.Design.NewEvent ("Gems:Buy:Scene:" + dialog.value2);
						break;
					}
				}
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.ExitGame:
			int dialogExitGame = DrawDialog (LanguageManager.GetString (LanguageManager.eStrings.DialogExitGame), true);

			if (dialogExitGame != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;
				
				if (dialogExitGame == 1) {
					Application.Quit ();
				}
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.NoVideosAvailable:
			int dialogNoVideosAvailable = DrawDialog (LanguageManager.GetString (LanguageManager.eStrings.DialogNoVideosAvailable), false);

			if (dialogNoVideosAvailable != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.RateGame:
			int dialogRateGame = DrawDialog (LanguageManager.GetString (LanguageManager.eStrings.DialogRateGame), true);

			if (dialogRateGame != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;
				
				if (dialogRateGame == 1) {
					// OK marks the game as rated and opens the store page through
					// Application.OpenURL.
					GameManager.settings.bGameRated = true;
					
					Application.OpenURL ("market://details?id=com.example.zombiegame");
					
					GA.API.Design.NewEvent ("Game:Rate");
				}
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.FreeGems:
			str = string.Format (LanguageManager.GetString (LanguageManager.eStrings.DialogFreeGems), nFreeGemsVideo.ToString ("N0", LanguageManager.GetCurrentCultureInfo ()));
			int dialogFreeGems = DrawDialog (str, false);

			if (dialogFreeGems != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.YouAreOffline:
			int dialogYouAreOffline = DrawDialog (LanguageManager.GetString (LanguageManager.eStrings.DialogYouAreOffline), false);

			if (dialogYouAreOffline != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;
				
				SetCurrentDialog (eDialog.None);
			}
			break;
			
		case eDialog.Discount:
			// Closing the discount dialog, by OK or by escape, goes to the spells screen.
			int dialogDiscount = DrawDialog (LanguageManager.GetString (LanguageManager.eStrings.DialogDiscount1), false);

			if (dialogDiscount != 0 || GameManager.bInputEscapePressed) {
				GameManager.bInputEscapePressed = false;
				
				SetCurrentDialog (eDialog.None);
				
				ChangeCurrentScreen (eMenuScreen.Spells);
			}
			break;
		}
	}

	/// <summary>
	/// Three star icons side by side, centered on pos with 10% gaps. The first nStars are lit, so 2
	/// lights the left and middle stars. Each is sizeY over the screen ratio wide, which makes them
	/// square.
	/// </summary>
	public void DrawStars (Vector2 pos, float sizeY, int nStars)
	{
		Vector2 sSize = new Vector2 (sizeY / ScreenRatio (), sizeY);
		
		Rect rect = AbsScreenCoord (pos.x - sSize.x * 1.1f, pos.y, sSize.x, sSize.y);
		GUI.DrawTexture (rect, textureMisc [(int)(nStars > 0 ? eTextureMisc.IconStarActive : eTextureMisc.IconStar)]);
		rect = AbsScreenCoord (pos.x, pos.y, sSize.x, sSize.y);
		GUI.DrawTexture (rect, textureMisc [(int)(nStars > 1 ? eTextureMisc.IconStarActive : eTextureMisc.IconStar)]);
		rect = AbsScreenCoord (pos.x + sSize.x * 1.1f, pos.y, sSize.x, sSize.y);
		GUI.DrawTexture (rect, textureMisc [(int)(nStars > 2 ? eTextureMisc.IconStarActive : eTextureMisc.IconStar)]);
	}

	/// <summary>
	/// Sets the carousel target and plays the scroll sound only for moves larger than 0.03, so
	/// repeating the same target every frame stays quiet.
	/// </summary>
	public void SetNewScrollX (float fvalue)
	{
		if (Mathf.Abs (newScrollX - fvalue) > 0.03f) {
			SFXManager.PutSound (SFXManager.eSFX.UI_Window_Scroll, SFXManager.cameraAS);
		}
		
		newScrollX = fvalue;
	}

	/// <summary>
	/// Each frame this clears the screen-changed flag after its frame, advances a pending change,
	/// records where a press starts, and then either drags or eases the scroll. bInputOnGUI was set
	/// by the previous frame's OnGUI and is cleared at the end, since Unity runs Update before
	/// OnGUI.
	/// </summary>
	public virtual void Update ()
	{
		if (frameScreen != Time.frameCount) {
			bScreenChangedLastFrame = false;
		}
		
		if (currentScreen != nextScreen) {
			UpdateChangeScreen ();
		}
		
		if (AnyInputDown ()) {
			inputRelPosLatestDown = GetInputPos ();
			inputRelPosLatestDown.x = RelScreenX (inputRelPosLatestDown.x);
			inputRelPosLatestDown.y = RelScreenX (inputRelPosLatestDown.y);
		}
		
		// Dragging makes the content follow the input: moving 40 px right on an 800-px screen
		// lowers scrollX by 0.05. The value is clamped to 0..maxScrollX, and the target follows it
		// so easing does not pull it back.
		if (AnyInput () && !AnyActiveDialog () && !bInputOnGUI) {
			// No scroll with drag on chapter select screen
			inputMoveXLastFrame = InputMoveXLastFrame ();
			float deltaX = RelScreenX (inputMoveXLastFrame);
			
			if (currentScreen == eMenuScreen.ChapterSel) {
				deltaX = 0;
			}
			
			scrollX -= deltaX;
			scrollX = Mathf.Clamp (scrollX, 0, maxScrollX);
			
			newScrollX = scrollX;
		}
		else {
			// Easing closes 10 * deltaTime of the remaining gap each frame, about 1/6 at 60 fps.
			// While the game is paused the real delta time is used.
			float invLerp = Time.deltaTime;
			if (GameManager.GamePaused ()) {
				invLerp = GameManager.GetRealtimeDeltaTime ();
			}
			
			scrollX = Mathf.Lerp (scrollX, newScrollX, invLerp * 10);
			// Within 0.001 it snaps onto the target and plays the lock sound once, since the
			// values are equal afterwards.
			if (Mathf.Abs (scrollX - newScrollX) < 0.001f && scrollX != newScrollX) {
				scrollX = newScrollX;
				
				SFXManager.PutSound (SFXManager.eSFX.UI_Window_Locked, SFXManager.cameraAS);
			}
			
			// Input held on a control or under a dialog keeps the drag reference at the current x,
			// so a later drag starts without a jump.
			if (AnyInput ()) {
				inputPosXOld = inputPosX = GetInputPos ().x;
			}
		}
		
		bInputOnGUI = false;
	}

	/// <summary>
	/// Draws the current screen, then any open dialog last so it sits on top; screens not listed
	/// here draw nothing in this class.
	/// </summary>
	public virtual void OnGUI ()
	{
		switch (currentScreen) {
		case eMenuScreen.Spells:
			MenuScreenSpells ();
			break;
			
		case eMenuScreen.Store:
			MenuScreenStore ();
			break;
			
		case eMenuScreen.Settings:
			MenuScreenSettings ();
			break;
			
		case eMenuScreen.GameHelp:
			if (GameManager.settings.debugInfo) {
				DebugSystemInfo ();
			}
			else {
				MenuScreenGameHelp ();
			}
			break;
			
		case eMenuScreen.Loading:
			MenuScreenLoading ();
			break;
			
		case eMenuScreen.FirstTime:
			MenuScreenFirstTime ();
			break;
			
		default:
			break;
		}
		
		if (AnyActiveDialog ()) {
			DialogManager ();
		}
	}
}
