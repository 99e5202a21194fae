// The scenes, as Unity would load them from the project's scene files (which are not written): each
// builder creates only the objects, components, field values, names, tags and layers that the
// scripts look up or read. Art and sound are blank placeholders named after what they stand for.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Set in Register so that scene builders, which run later, can read game.debugInfo.
	/// </summary>
	static Game game;

	public static void Register(Game g)
	{
		game = g;
		// Only names registered here or in RegisterGameScenes can be loaded.
		Engine.RegisterScene("00_MainMenu", MainMenu);
		RegisterGameScenes();
	}

	// helpers
	static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}
	/// <summary>
	/// Unlike Obj, which makes a plain scene object, Asset passes the new object through
	/// Engine.MakeAsset. The masters handed to the managers are made this way.
	/// </summary>
	static GameObject Asset(string name) { return Engine.MakeAsset(new GameObject(name)); }
	/// <summary>
	/// init runs on the new component before Add returns. The component is returned so callers can
	/// use it, for example the ragdoll's hip body that the head joint connects to.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> init = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (init != null) init(c);
		return c;
	}
	static Texture2D Tex(string name) { return new Texture2D(name); }

	/// <summary>
	/// Skin creates one GUIStyle for each name in this list.
	/// </summary>
	static readonly string[] styleNames = {
		"Button_Back", "Button_Buy", "Button_Cancel", "Button_Details", "Button_Exit", "Button_Help", "Button_MoreGames",
		"Button_OK", "Button_Play", "Button_Replay", "Button_Settings", "Button_Spells", "Button_Unlock", "Button_ZalriVoLogo",
		"CheckBox", "SelectBox", "Adv_Resistance", "Adv_ForceCost", "Adv_MorePotions", "Adv_RecoverFaster", "Adv_HitHarder" };

	static GUISkin Skin()
	{
		GUISkin skin = new GUISkin();
		foreach (string s in styleNames) skin.styles.Add(new GUIStyle(s));
		return skin;
	}

	static GameObject MainCamera()
	{
		GameObject cam = Obj("Main Camera");
		// Camera.main looks for this tag.
		cam.tag = "MainCamera";
		// Eye height 1.6 above the origin, where the player stands.
		cam.transform.position = new Vector3(0, 1.6f, 0);
		Add<Camera>(cam);
		Add<AudioSource>(cam);
		Add<AudioReverbFilter>(cam);
		// A kinematic rigidbody with no gravity does not fall or get pushed.
		Add<Rigidbody>(cam, r => { r.isKinematic = true; r.useGravity = false; });
		return cam;
	}

	static void Managers(GameObject scripts, GameManager.eStatus status)
	{
		Add<GameManager>(scripts, g => {
			g.initialStatus = status;
			g._loadGameData = true;
			g._language = LanguageManager.eLanguageSupported.English;
			g._soundVolume = 1f;
			g._renderGUI = true;
			g._InAppBilling = true;
			g._createZombieWaves = true;
			// Read when the scene is built, so a change to debugInfo affects scenes built after
			// it.
			g._debugInfo = game.debugInfo;
		});
	}

	static void MenuFields(MenuManager m, MenuManager.eMenuScreen initialScreen)
	{
		m.initialScreen = initialScreen;
		m.gameGUISkin = Skin();
		m.textsStyleZombie = new GUIStyle("TextZombie");
		m.textsStyleNormal = new GUIStyle("TextNormal");
		m.textureMisc = Enum.GetNames(typeof(MenuManager.eTextureMisc)).Select(n => (Texture)Tex(n)).ToArray();
		// Only the first seven product names get a texture.
		m.textureProductSel = Enum.GetNames(typeof(IABPluginManager.eProducts)).Take(7).Select(n => (Texture)Tex(n)).ToArray();
		GameObject background = Asset("ScreenBackground");
		Add<GUITexture>(background, t => t.texture = Tex("ScreenBackground"));
		background.transform.position = new Vector3(0.5f, 0.5f, 0);
		m.screenBackgroundMasterGObj = background;
	}

	static void Sounds(SFXManager sfx)
	{
		sfx.acSFX = Enum.GetNames(typeof(SFXManager.eSFX)).Select(n => new AudioClip(n)).ToArray();
		sfx.ambientAudioClip = new AudioClip("MenuAmbient");
	}

	static void MainMenu()
	{
		MainCamera();
		GameObject scripts = Obj("Scripts");
		Managers(scripts, GameManager.eStatus.MainMenu);
		Add<LanguageManager>(scripts);
		Add<PlayerManager>(scripts);
		Add<SFXManager>(scripts, Sounds);
		Add<MainMenuManager>(scripts, m => {
			MenuFields(m, MenuManager.eMenuScreen.Main);
			m.textureChapterSel = Enumerable.Range(1, 5).Select(c => (Texture)Tex("Chapter" + c)).ToArray();
			// Twenty-five textures, Scene11 to Scene55: s = 13 gives "Scene34".
			m.textureSceneSel = Enumerable.Range(0, 25).Select(s => (Texture)Tex("Scene" + (s / 5 + 1) + (s % 5 + 1))).ToArray();
		});
		Add<IABPluginManager>(scripts);
		Add<IABEventListener>(scripts);
		Add<FrameRate>(scripts);
	}
}
