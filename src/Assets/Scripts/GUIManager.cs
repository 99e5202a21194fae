/*
 * Builds and drives the in-game HUD. Start clones one prefab per entry of masterGUIGObj into the
 * static iGUI table, which is indexed by eGUIelement value. It skips elements that are not wanted
 * in the current scene or that belong to locked spells, then lays out the spell icons. Each frame,
 * Update refreshes icon tints and glows from player and spell state, starts short color pulses and
 * posts status and wave messages, while OnGUI draws text, recharge overlays, the life and force
 * bars and a zombie radar with immediate-mode GUI calls. The static helpers use the table and
 * template that Start fills, so they need Start to have run.
 */
using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Each value is used as an index into masterGUIGObj and iGUI, so the inspector order of
	/// masterGUIGObj must follow this order. IconSpellForce through IconSpellForceShield form a
	/// contiguous run. Their offset from IconSpellForce is used as the spell number, so inserting a
	/// value inside that run shifts every later spell mapping.
	/// </summary>
	public enum eGUIelement
	{
		FrameRate = 0,
		ButtonPause,
		BarLife,
		BarForce,
		LIndZombie,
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
		IconGems,
		IconZombies,
		CrystalBall,
		CrystalBallZombie,
		ButtonHelp
	};
	
	/// <summary>
	/// In Start, the type decides two things. Button and Bar elements get their main and glow
	/// textures cached, and only Button elements get the enabled tint and the larger scale.
	/// </summary>
	public enum eGUItype
	{
		Button,
		Bar,
		Indicator,
		Other
	};
	
	/// <summary>
	/// One row of HUD state per element. GObj stays null when the element was not created, and
	/// every loop checks it before touching tex or texGlow. tex and texGlow are only set for Button
	/// and Bar rows. Because this is a struct, a copy taken from iGUI can be read, but writes to it
	/// do not reach the table.
	/// </summary>
	public struct sGUI
	{
		public bool bVisible;
		public eGUIelement id;
		public eGUItype type;
		/// <summary>
		/// For the two bars, this holds the stat value seen on the previous UpdateGUIElements call,
		/// so the next call can measure the change per frame.
		/// </summary>
		public float currentValue;
		public GameObject GObj;
		public GUITexture tex;
		public GUITexture texGlow;
		/// <summary>
		/// Taken from the prefab's glow texture color in Start; onColorGlow is the color used while
		/// the glow is active or pulsing.
		/// </summary>
		public Color offColorGlow;
		public Color onColorGlow;
	}
	
	/// <summary>
	/// Prefabs in eGUIelement order, one per element; the array length sets maxGUIGObj and so the
	/// size of iGUI.
	/// </summary>
	public GameObject[] masterGUIGObj;
	/// <summary>
	/// Template that Put3DText clones; Start copies it into sMaster3DText so that static callers
	/// can reach it.
	/// </summary>
	public GameObject master3DText;
	
	static GameObject sMaster3DText;
	public static int maxGUIGObj;
	/// <summary>
	/// Shared by all static methods; it is null until Start has built it.
	/// </summary>
	public static sGUI[] iGUI;
	/// <summary>
	/// UpdateGUIElements compares an icon's color with colorDisabled using == to detect the frame a
	/// spell turns usable again, so icons must hold exactly this value while disabled.
	/// </summary>
	public static Color colorDisabled;
	public static Color colorEnabled;
	public static Color colorHighlighted;
	GameObject[] lIndZombieGObj;
	/// <summary>
	/// Set by HighlightLifeBar and HighlightForceBar and cleared by the next Update that runs, so
	/// several requests within one frame yield a single pulse.
	/// </summary>
	public static bool bHighlightLifeBar, bHighlightForceBar;
	
	CGUIText mainMessage;
	/// <summary>
	/// Static so that PutUpperMessage can reach it; mainMessage is only set from Update.
	/// </summary>
	static CGUIText upperMessage;
	
	/// <summary>
	/// Values the bars are drawn with. RenderBar eases them toward the real stats on every call,
	/// and Start seeds them with the current stats so the bars do not sweep up from zero.
	/// </summary>
	float lifeRender;
	float forceRender;
	
	/// <summary>
	/// Builds iGUI, instantiates the chosen elements, caches their textures and glow colors, and
	/// places the spell icons. Only then can HideGUI run over the finished table.
	/// </summary>
	void Start()
	{
		colorDisabled = new Color (0.1f, 0.1f, 0.1f, 0.5f);
		colorEnabled = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		colorHighlighted = new Color (1.0f, 1.0f, 1.0f, 0.5f);
		
		maxGUIGObj = masterGUIGObj.Length;
		iGUI = new sGUI[maxGUIGObj];
		
		for (int n = 0; n < maxGUIGObj; n++)
		{
			iGUI[n].bVisible = true;
			iGUI[n].id = (eGUIelement)n;
			iGUI[n].currentValue = 0;
			switch (iGUI[n].id)
			{
			case eGUIelement.FrameRate:
				iGUI[n].type = eGUItype.Other;
				break;
			case eGUIelement.ButtonPause:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.BarLife:
				iGUI[n].type = eGUItype.Bar;
				// Seeding the bar with the current stat means the first UpdateGUIElements call
				// sees no difference and does not pulse.
				iGUI[n].currentValue = PlayerManager.GetStats().GetLife();
				iGUI[n].onColorGlow = new Color32 (255, 128, 128, 255);
				break;
			case eGUIelement.BarForce:
				iGUI[n].type = eGUItype.Bar;
				iGUI[n].currentValue = PlayerManager.GetStats().GetForce();
				iGUI[n].onColorGlow = new Color32 (128, 128, 255, 255);
				break;
			case eGUIelement.LIndZombie:
				iGUI[n].type = eGUItype.Indicator;
				break;
			case eGUIelement.IconSpellForce:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellFireBall:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellFireWall:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellLightningBall:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellLightningBolt:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellRainbowBall:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellWhirlwind:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellBlackHole:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellSlowdown:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellParalysis:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellShield:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconSpellForceShield:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			case eGUIelement.IconGems:
				iGUI[n].type = eGUItype.Indicator;
				break;
			case eGUIelement.IconZombies:
				iGUI[n].type = eGUItype.Indicator;
				break;
			case eGUIelement.CrystalBall:
				iGUI[n].type = eGUItype.Indicator;
				break;
			case eGUIelement.CrystalBallZombie:
				iGUI[n].type = eGUItype.Indicator;
				break;
			case eGUIelement.ButtonHelp:
				iGUI[n].type = eGUItype.Button;
				iGUI[n].onColorGlow = new Color32 (12, 24, 160, 106);
				break;
			default:
				break;
			}
			
			// The visibility rules run in order, and later ones override earlier ones. In Sandbox,
			// for example, IconZombies is set true and then false again. ButtonHelp survives only
			// in Sandbox.
			bool bEnableGObj = true;
			if (iGUI[n].id == eGUIelement.LIndZombie) bEnableGObj = false;
			if (iGUI[n].id == eGUIelement.FrameRate) bEnableGObj = false;
			if (iGUI[n].id == eGUIelement.IconGems) bEnableGObj = false;
			if (iGUI[n].id == eGUIelement.IconZombies || iGUI[n].id == eGUIelement.CrystalBall || iGUI[n].id == eGUIelement.CrystalBallZombie) bEnableGObj = true;
			if (GameManager.sceneData.scene == SceneData.eScene.Sandbox && iGUI[n].id == eGUIelement.IconZombies) bEnableGObj = false;
			if (GameManager.sceneData.scene != SceneData.eScene.Sandbox && iGUI[n].id == eGUIelement.ButtonHelp) bEnableGObj = false;
			// The spell number is the offset from IconSpellForce. For example, IconSpellFireBall
			// minus IconSpellForce is 1, so unlock index 1 is checked.
			if (iGUI[n].id >= eGUIelement.IconSpellForce && iGUI[n].id <= eGUIelement.IconSpellForceShield)
				if (!PlayerManager.GetStats().GetUnlockedSpell(iGUI[n].id - eGUIelement.IconSpellForce)) bEnableGObj = false;
			
			// Elements left disabled keep GObj null, and every later loop treats that as "not on
			// screen".
			if (bEnableGObj) iGUI[n].GObj = (GameObject)Instantiate(masterGUIGObj[n]);
			
			if (iGUI[n].GObj != null)
			{
				if (iGUI[n].type == eGUItype.Button || iGUI[n].type == eGUItype.Bar)
				{
					iGUI[n].tex = iGUI[n].GObj.guiTexture;
					// Button and Bar prefabs need a child named "Glow" carrying a GUITexture,
					// because its color is read on the next line.
					iGUI[n].texGlow = iGUI[n].GObj.transform.Find("Glow").guiTexture;
					// The prefab's own glow color becomes the resting color that the pulses and
					// the off states return to.
					iGUI[n].offColorGlow = iGUI[n].texGlow.color;
					
					if (iGUI[n].type == eGUItype.Button)
					{
						iGUI[n].tex.color = colorEnabled;
						
						// Buttons grow by 1.2 and their glow child by a further 1.1, so the glow
						// ends up larger than the icon.
						iGUI[n].GObj.transform.localScale *= 1.2f;
						iGUI[n].GObj.transform.Find("Glow").localScale *= 1.1f;
					}
				}
			}
		}
		
		// Positions are in GUITexture viewport units, from 0 to 1. The vertical step is the
		// horizontal step of 0.070 multiplied by MenuManager.ScreenRatio().
		Vector2 ePadding = new Vector2 (0.070f, 0.070f * MenuManager.ScreenRatio());
		Vector2 eMaxPosition = new Vector2 (0.960f, 0.935f);
		// The first attack icon sits 1.25 steps left of the right edge, at 0.960 − 0.0875 =
		// 0.8725, which keeps the column at x 0.960 free for the spell bar.
		Vector2 eFirstPosition = new Vector2 (eMaxPosition.x - ePadding.x * 1.25f, eMaxPosition.y);
		Vector2 ePosition = eFirstPosition;
		int placeCount = 0;
		Vector2 spellBarMaxPosition = new Vector2 (eMaxPosition.x, eMaxPosition.y - ePadding.y * 1.25f);
		Vector2 spellBarPosition = spellBarMaxPosition;
		// Only created icons take a slot, so locked spells leave no gap. IconSpellForce and all
		// non-spell elements keep the positions set in their prefabs.
		for (int n = 0; n < maxGUIGObj; n++)
		{
			if (iGUI[n].GObj != null)
			{
				if (iGUI[n].id >= eGUIelement.IconSpellFireBall && iGUI[n].id <= eGUIelement.IconSpellBlackHole)
				{
					iGUI[n].GObj.transform.position = ePosition;
					ePosition.x -= ePadding.x;
					// Attack icons fill rows of four from right to left, at x 0.8725, 0.8025,
					// 0.7325 and 0.6625. The fifth icon goes back to 0.8725, one vertical step
					// lower.
					if (++placeCount == 4)
					{
						placeCount = 0;
						ePosition = new Vector2 (eFirstPosition.x, eFirstPosition.y - ePadding.y);
					}
				}
				else if (iGUI[n].id >= eGUIelement.IconSpellSlowdown && iGUI[n].id <= eGUIelement.IconSpellForceShield)
				{
					// Slowdown through ForceShield stack downward in the right column, starting
					// 1.25 vertical steps below y 0.935.
					iGUI[n].GObj.transform.position = spellBarPosition;
					spellBarPosition.y -= ePadding.y;
				}
			}
		}
		
		sMaster3DText = master3DText;
		
		// HideGUI runs here because the table is now complete; with renderGUI off the elements
		// exist but stay inactive.
		if (!GameManager.settings.renderGUI) HideGUI();
		
		bHighlightLifeBar = false;
		bHighlightForceBar = false;
		
		mainMessage = new CGUIText();
		upperMessage = new CGUIText();
		
		lifeRender = PlayerManager.GetStats().GetLife();
		forceRender = PlayerManager.GetStats().GetForce();
	}
	
	/// <summary>
	/// Deactivates the created elements without touching bVisible, so UnhideGUI later restores the
	/// same set.
	/// </summary>
	public static void HideGUI()
	{
		for (int n = 0; n < maxGUIGObj; n++)
		{
			if (iGUI[n].GObj != null) iGUI[n].GObj.SetActive (false);
		}
	}
	
	/// <summary>
	/// Does nothing while renderGUI is off; otherwise it reactivates created elements that are
	/// marked bVisible.
	/// </summary>
	public static void UnhideGUI()
	{
		if (!GameManager.settings.renderGUI) return;
		
		for (int n = 0; n < maxGUIGObj; n++)
		{
			if (iGUI[n].GObj != null && iGUI[n].bVisible) iGUI[n].GObj.SetActive (true);
		}
	}
	
	public static void HighlightLifeBar() { bHighlightLifeBar = true; }
	
	public static void HighlightForceBar() { bHighlightForceBar = true; }
	
	/// <summary>
	/// Pulses a texture over 0.2 s: 0.05 s blending up to newcolor, then 0.15 s blending back. It
	/// then sets oldcolor exactly, because the last loop step stops short of a blend factor of 1.
	/// Each phase measures GameManager.TimePassed from the Time.time captured at its start and
	/// yields once per frame.
	/// </summary>
	public static IEnumerator HighlightGUITexture (GUITexture tex, Color oldcolor, Color newcolor)
	{
		float maxtime = 0.2f;
		float uptime = maxtime * 0.25f;
		float downtime = maxtime * 0.75f;
		
		float timer;
		timer = Time.time; while (GameManager.TimePassed(timer) < uptime)
		{
			tex.color = Color.Lerp(oldcolor, newcolor, GameManager.TimePassed(timer)/uptime);
			yield return (true);
		}
		timer = Time.time; while (GameManager.TimePassed(timer) < downtime)
		{
			tex.color = Color.Lerp(newcolor, oldcolor, GameManager.TimePassed(timer)/downtime);
			yield return (true);
		}
		tex.color = oldcolor;
	}
	
	/// <summary>
	/// Syncs the HUD rows with player and spell state once per frame. For the bars, a change larger
	/// than 1.5 in a single frame starts a glow pulse. For example, life dropping from 100 to 98
	/// gives fDif −2 and pulses, while regeneration of 0.5 per frame never does.
	/// </summary>
	void UpdateGUIElements()
	{
		float currentForce = PlayerManager.GetStats().GetForce();
		
		for (int n = 0; (n < maxGUIGObj); n++)
		{
			if (iGUI[n].GObj != null)
			{
				switch (iGUI[n].id)
				{
				case eGUIelement.BarLife:
					float fDif = PlayerManager.GetStats().GetLife() - iGUI[n].currentValue;
					iGUI[n].currentValue = PlayerManager.GetStats().GetLife();
					if (Mathf.Abs (fDif) > 1.5f) StartCoroutine(HighlightGUITexture(iGUI[n].texGlow, iGUI[n].offColorGlow, iGUI[n].onColorGlow));
					break;
				case eGUIelement.BarForce:
					fDif = currentForce - iGUI[n].currentValue;
					iGUI[n].currentValue = currentForce;
					if (Mathf.Abs (fDif) > 1.5f) StartCoroutine(HighlightGUITexture(iGUI[n].texGlow, iGUI[n].offColorGlow, iGUI[n].onColorGlow));
					break;
				case eGUIelement.ButtonPause:
					// The pause button glow simply follows the paused state, using the stored on
					// and off colors.
					if (GameManager.GamePaused())
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				// The icon shows colorEnabled while the spell is usable and colorDisabled
				// otherwise. On the first usable frame after a disabled one, it pulses toward
				// colorHighlighted and plays a sound. The icon is set back to colorEnabled in the
				// same frame, and the running pulse then moves it off colorDisabled, so the sound
				// plays once.
				case eGUIelement.IconSpellForce:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Force)) 
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else iGUI[n].tex.color = colorDisabled;
					// Force glows only when it is both selected and usable. Unlike the other
					// spells, it is never deselected here.
					if (PlayerManager.spell == PlayerManager.eSpells.Force && PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Force))
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				// Besides the tint and sound logic, an unusable spell that is currently selected
				// hands the selection back to Force. Force's row has a lower index and has already
				// run this frame, so its glow turns on one frame later.
				case eGUIelement.IconSpellFireBall:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.FireBall))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.FireBall)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					// The glow reflects the selection after any fallback, so a spell that was just
					// deselected loses its glow in the same frame.
					if (PlayerManager.spell == PlayerManager.eSpells.FireBall)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				// FireWall through ForceShield below repeat the FireBall pattern, each with its
				// own spell value.
				case eGUIelement.IconSpellFireWall:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.FireWall))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.FireWall)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.FireWall)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellLightningBall:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.LightningBall))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.LightningBall)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.LightningBall)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellLightningBolt:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.LightningBolt))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.LightningBolt)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.LightningBolt)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellRainbowBall:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.RainbowBall))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.RainbowBall)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.RainbowBall)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellWhirlwind:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Whirlwind))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.Whirlwind)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.Whirlwind)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellBlackHole:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.BlackHole))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.BlackHole)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.BlackHole)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellSlowdown:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Slowdown))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.Slowdown)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.Slowdown)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellParalysis:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Paralysis))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.Paralysis)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.Paralysis)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellShield:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Shield))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.Shield)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.Shield)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				case eGUIelement.IconSpellForceShield:
					if (PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.ForceShield))
					{
						if (iGUI[n].tex.color == colorDisabled)
						{
							StartCoroutine(HighlightGUITexture (iGUI[n].tex, colorEnabled, colorHighlighted));
							SFXManager.PutSound (SFXManager.eSFX.UI_InGame_Spell_Available_Again, SFXManager.cameraAS);
						}
						iGUI[n].tex.color = colorEnabled;
					}
					else
					{
						iGUI[n].tex.color = colorDisabled;
						if (PlayerManager.spell == PlayerManager.eSpells.ForceShield)
							PlayerManager.spell = PlayerManager.eSpells.Force;
					}
					if (PlayerManager.spell == PlayerManager.eSpells.ForceShield)
					{
						iGUI[n].texGlow.color = iGUI[n].onColorGlow;
						iGUI[n].texGlow.enabled = true;
					}
					else
					{
						iGUI[n].texGlow.color = iGUI[n].offColorGlow;
						iGUI[n].texGlow.enabled = false;
					}
					break;
				// The help button's glow is kept off at all times.
				case eGUIelement.ButtonHelp:
					iGUI[n].texGlow.color = iGUI[n].offColorGlow;
					iGUI[n].texGlow.enabled = false;
					break;
				default:
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Clones the 3D text template, activates the clone and sets the text and color on its
	/// TextMesh. The clone is destroyed 2 s later. The template must be set by Start and must carry
	/// a TextMesh.
	/// </summary>
	public static void Put3DText (Vector3 pos, string str, Color color)
	{
		GameObject tmp3DText = (GameObject)Instantiate (sMaster3DText);
		tmp3DText.SetActive (true);
		tmp3DText.transform.position = pos;
		TextMesh txt = tmp3DText.transform.gameObject.GetComponent<TextMesh> ();
		txt.text = str;
		txt.color = color;
		Destroy (tmp3DText, 2.0f);
	}
	
	/// <summary>
	/// An active message blocks only requests of lower priority; equal priority replaces it. For
	/// example, with priority 3 showing, a request with 2 is dropped and one with 3 restarts the
	/// message.
	/// </summary>
	public static void PutUpperMessage(string str, Texture tex, Color color, float maxtime, int priority)
	{
		if (upperMessage.IsActive () && priority < upperMessage.priority) return;
		
		upperMessage.Init (CGUIText.eGUITextType.UpperMessage, str, tex, color, maxtime, priority);
	}
	
	/// <summary>
	/// The order of work per frame is: row refresh, pending bar highlights, message ticks,
	/// status-change messages, then wave messages. Wave messages run last, so a wave change in the
	/// same frame overwrites a status message. While renderGUI is off nothing runs, so highlight
	/// requests stay pending.
	/// </summary>
	void Update ()
	{
		if (!GameManager.settings.renderGUI) return;
		
		UpdateGUIElements ();

		if (bHighlightLifeBar == true)
		{
			// A copy of the row is enough here because it is only read.
			sGUI gui = iGUI[(int)eGUIelement.BarLife];
			StartCoroutine(HighlightGUITexture(gui.texGlow, gui.offColorGlow, gui.onColorGlow));
			bHighlightLifeBar = false;
		}
		if (bHighlightForceBar == true)
		{
			sGUI gui = iGUI[(int)eGUIelement.BarForce];
			StartCoroutine(HighlightGUITexture(gui.texGlow, gui.offColorGlow, gui.onColorGlow));
			bHighlightForceBar = false;
		}
	
		if (mainMessage.IsActive ()) mainMessage.Update();
		if (upperMessage.IsActive ()) upperMessage.Update();
		
		// Runs only on the frame the game status changed. Leaving pause starts closing the main
		// message over 0.25 s, and a new status message may then replace it.
		if (GameManager.IsStatusChangedLastFrame())
		{
			if (GameManager.GetOldStatus() == GameManager.eStatus.OnPauseScene)
			{
				if (mainMessage.IsActive ()) mainMessage.Quit (0.25f);
			}
			switch (GameManager.GetStatus ())
			{
			case GameManager.eStatus.StartingScene:
				// delta is the time left in the current status, so the message lasts exactly for
				// the rest of the starting phase. If that time has already run out, no message or
				// sound appears. In Sandbox an 8 s upper message with priority 3 is also posted.
				float delta = GameManager.GetMaxTimeStatus() - GameManager.TimePassed (GameManager.GetTimeStatus());
				if (delta > 0)
				{
					string str;
					
					if (GameManager.sceneData.scene == SceneData.eScene.Sandbox)
					{
						PutUpperMessage (LanguageManager.GetString(LanguageManager.eStrings.YouAreInvisible), null, MenuManager.textColorNormal, 8.0f, 3);
						str = LanguageManager.GetString(LanguageManager.eStrings.TrainingDungeon);
					}
					else
					{
						str = LanguageManager.GetString(LanguageManager.eStrings.TheyAreComingMessage);
					}
					
					mainMessage.Init (CGUIText.eGUITextType.MainMessage, str, null, MenuManager.textColorNormal, delta, 0);
					SFXManager.PutSound (SFXManager.eSFX.UI_Msg_New_Wave, SFXManager.cameraAS);
				}
				break;
				
			case GameManager.eStatus.OnPlayScene:
				break;
				
			case GameManager.eStatus.OnPauseScene:
				break;
				
			case GameManager.eStatus.EndingSceneFailed:
				// The ending messages last one second less than the time left. For example, a 5 s
				// status with 0 s elapsed shows the message for 4 s, and if less than a second
				// remains nothing is shown.
				delta = GameManager.GetMaxTimeStatus() - GameManager.TimePassed (GameManager.GetTimeStatus()) - 1.0f;
				if (delta > 0)
				{
				mainMessage.Init (CGUIText.eGUITextType.MainMessage, LanguageManager.GetString(LanguageManager.eStrings.YouAreDeadMessage), null, MenuManager.textColorNormal, delta, 0);
				}
				break;
				
			case GameManager.eStatus.EndingSceneAlive:
				delta = GameManager.GetMaxTimeStatus() - GameManager.TimePassed (GameManager.GetTimeStatus()) - 1.0f;
				if (delta > 0)
				{
				mainMessage.Init (CGUIText.eGUITextType.MainMessage, LanguageManager.GetString(LanguageManager.eStrings.StillAliveMessage), null, MenuManager.textColorNormal, delta, 0);
				}
				break;
			}
		}

		// nWave is zero-based and shown as nWave + 1. With maxWaves 10, nWave 9 shows the
		// final-wave text and nWave 3 shows the Wave label followed by "4 / 10". At or above
		// maxWaves nothing is posted. Priority −1 is passed along to the message.
		if (ZombieManager.IsWaveIncreasedLastFrame())
		{
			if (ZombieManager.nWave == (ZombieManager.maxWaves - 1))
			{
				mainMessage.Init (CGUIText.eGUITextType.MainMessage, LanguageManager.GetString(LanguageManager.eStrings.FinalWaveMessage), null, MenuManager.textColorNormal, 8.0f, -1);
			}
			else if (ZombieManager.nWave < ZombieManager.maxWaves)
			{
				mainMessage.Init (CGUIText.eGUITextType.MainMessage, LanguageManager.GetString(LanguageManager.eStrings.Wave) + (ZombieManager.nWave + 1) + " / " + ZombieManager.maxWaves, null, MenuManager.textColorNormal, 8.0f, -1);
			}
		}
	}
	
	/// <summary>
	/// For each created spell icon that is currently unusable, this redraws part of its texture in
	/// white from the bottom up. The height fraction is the smaller of two ratios, force over cost
	/// and time passed since use over recharge time, scaled by 0.9. For example, force 30 against
	/// cost 60 gives 0.5, and 3 s of a 4 s recharge gives 0.75. The smaller value, 0.5, times 0.9
	/// gives 0.45, so the lower 45% is drawn.
	/// </summary>
	void RenderSpellIconsRecharging()
	{
		float fleftX, fbottomY, fwidth, fheight;
		Rect rGUI, rTex;
		float fForce = PlayerManager.GetStats().GetForce();
		
		for (int n = 0; n < maxGUIGObj; n++)
		{
			if (iGUI[n].GObj != null && iGUI[n].id >= eGUIelement.IconSpellForce && iGUI[n].id <= eGUIelement.IconSpellForceShield)
			{
				PlayerManager.eSpells spellId = (PlayerManager.eSpells)(iGUI[n].id - eGUIelement.IconSpellForce);
				if (!PlayerManager.SpellCanBeUsed (spellId))
				{
					float costF = PlayerManager.SpellForceCost (spellId);
					float costT = PlayerManager.spellData[(int)spellId].rechargingTime;
					float remaingT = GameManager.TimePassed(PlayerManager.spellData[(int)spellId].timeUsed);
					float limitT = fForce / costF;
					float limitF = remaingT / costT;
					float f = limitT;
					if (limitT > limitF) f = limitF;
					f *= 0.9f;
					fwidth = iGUI[n].GObj.transform.lossyScale.x * Screen.width;
					fheight = iGUI[n].GObj.transform.lossyScale.y * Screen.height;
					fleftX = (iGUI[n].GObj.transform.position.x * Screen.width) - fwidth/2;
					// GUI coordinates grow downward. The icon's centre is at (1 − y) × height, and
					// adding fheight × (0.5 − f) puts the rectangle's top f × fheight above the
					// icon's bottom edge. The texture coordinates in rTex start at the bottom of
					// the texture, so both rectangles cover the same lower strip.
					fbottomY = (1.0f - iGUI[n].GObj.transform.position.y) * Screen.height + fheight * (0.5f - f);
					rGUI = new Rect(fleftX, fbottomY, fwidth, fheight * f);
					rTex = new Rect(0.0f, 0.0f, 1.0f, f);
					GUI.color = Color.white;
					GUI.DrawTextureWithTexCoords(rGUI, iGUI[n].tex.texture, rTex);	
				}
			}
		}
	}
	
	/// <summary>
	/// Converts the transform's viewport position and scale into a pixel rectangle centred on the
	/// position. At high visual quality it first draws the whole bar at half color as a backdrop,
	/// then draws the filled part, then overlays the Glow child across the full size. The glow's
	/// current color is what the pulse coroutines animate.
	/// </summary>
	void RenderBar (eGUIelement id)
	{
		Transform tr;
		Texture tex;
		float fwidth, fheight, fleftX, fbottomY, f;
		Rect rGUI, rTex;
		
		tr = iGUI[(int)id].GObj.transform;
		tex = tr.guiTexture.texture;
		fwidth = tr.lossyScale.x * Screen.width;
		fheight = tr.lossyScale.y * Screen.height;
		fleftX = (tr.position.x * Screen.width) - fwidth/2;
		fbottomY = (1.0f - tr.position.y) * Screen.height - fheight/2;
				
		if (GameManager.settings.visualQuality == GameManager.eQuality.High)
		{
			rGUI = new Rect(fleftX, fbottomY, fwidth, fheight);
			rTex = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
			GUI.color = tr.guiTexture.color * 0.5f;
			GUI.DrawTextureWithTexCoords(rGUI, tex, rTex);
		}		
		
		if (id == eGUIelement.BarLife)
		{
			float dif = PlayerManager.GetStats().GetLife() - lifeRender;
			// The drawn value eases toward the real one by a factor of 3 per second. For example,
			// with 100 drawn, a real value of 70 and a deltaTime of 0.02, it moves 0.02 × 3 × 30 =
			// 1.8 toward 70.
			lifeRender += dif * Time.deltaTime * 3;
			f = lifeRender / PlayerManager.GetStats().GetMaxLife();
			rGUI = new Rect(fleftX, fbottomY, fwidth * f, fheight);
			rTex = new Rect(0.0f, 0.0f, f, 1.0f);
		}
		else
		{
			float dif = PlayerManager.GetStats().GetForce() - forceRender;
			forceRender += dif * Time.deltaTime * 3;
			f = forceRender / PlayerManager.GetStats().GetMaxForce();
			// The force bar is anchored to the right edge: its rectangle starts at fwidth × (1 −
			// f) and shows the right-hand part of the texture, while the life bar fills from the
			// left.
			rGUI = new Rect(fleftX + fwidth * (1.0f - f), fbottomY, fwidth * f, fheight);
			rTex = new Rect(1.0f - f, 0.0f, f, 1.0f);
		}
		
		
		GUI.color = tr.guiTexture.color;
		GUI.DrawTextureWithTexCoords(rGUI, tex, rTex);
				
		tr = tr.Find("Glow");
		tex = tr.guiTexture.texture;
		rGUI = new Rect(fleftX, fbottomY, fwidth, fheight);
		rTex = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
		GUI.color = tr.guiTexture.color;
		GUI.DrawTextureWithTexCoords(rGUI, tex, rTex);
	}
	
	/// <summary>
	/// Draws a radar of living, active zombies within 20 units, plus a ball whose tint depends on
	/// the distance to the nearest living zombie. Each zombie's world x and z form a 2D vector. Its
	/// angle from +z comes from Acos, takes the sign of x, and is rotated by the camera yaw so that
	/// the radar turns with the view.
	/// </summary>
	void RenderCrystalBall()
	{
		Transform tr;
		Texture tex, texzombie;
		float fwidth, fheight, fleftX, fbottomY;
		Rect rGUI;
		
		// Fondo del encuadre de la bola
		tr = iGUI[(int)eGUIelement.CrystalBall].GObj.transform;
		fwidth = tr.lossyScale.x * Screen.width;
		fheight = tr.lossyScale.y * Screen.height;
		fleftX = (tr.position.x * Screen.width) - fwidth/2;
		fbottomY = (1.0f - tr.position.y) * Screen.height - fheight/2;
		texzombie = iGUI[(int)eGUIelement.CrystalBallZombie].GObj.transform.guiTexture.texture;

		// Imagen del zombi
		float fwidthz = 0.01125f * Screen.width;
		float fheightz = 0.018f * Screen.height;
		float fleftXz = (tr.position.x * Screen.width) - fwidthz/2;
		float fbottomYz = (1.0f - tr.position.y) * Screen.height - fheightz/2;

		float fposx, fposy;
		Vector2 pos;
		float range = 20.0f;
		float minDistance = float.PositiveInfinity;
		CZombie nearZombie = PlayerManager.aliveZombieNearest;
		if (nearZombie != null) minDistance = nearZombie.Distance(PlayerManager.GetPos());
		
		foreach (CZombie zombie in ZombieManager.zombie)
		{
			if (zombie.IsActive () && zombie.IsAlive())
			{
				pos = new Vector2(zombie.GetPos ().x, zombie.GetPos ().z);
				float fmodul = pos.magnitude;
				float fangle = Mathf.Acos(pos.y / fmodul) * Mathf.Sign(pos.x);
				// Both branches subtract the camera yaw; the second writes it as adding 360 minus
				// yaw. For example, a yaw of 270 adds 90°, and a yaw of exactly 0 adds a full
				// turn, which changes nothing.
				if (Camera.main.transform.eulerAngles.y > 0 && Camera.main.transform.eulerAngles.y < 180) fangle -= Camera.main.transform.eulerAngles.y * Mathf.Deg2Rad;
				else fangle += (360 - Camera.main.transform.eulerAngles.y) * Mathf.Deg2Rad;
				pos.x = fmodul * Mathf.Sin (fangle);
				pos.y = fmodul * Mathf.Cos (fangle);
				
				if (Vector2.Distance( pos, Vector2.zero) < range)
				{
					// The 20-unit range maps to 90% of half the ball's size, and y is negated
					// because GUI y grows downward. For example, a zombie at radar x 10 sits 10 ×
					// 0.9 × fwidth / 2 / 20 = 0.225 × fwidth right of the centre.
					fposx = pos.x * (fwidth * 0.9f) / 2 / range;
					fposy = - (pos.y * (fheight * 0.9f) / 2) / range;
					rGUI = new Rect(fleftXz + fposx, fbottomYz + fposy, fwidthz, fheightz);
					// The nearest zombie gets a distinct tint from the rest.
					GUI.color = nearZombie == zombie ? new Color32(255, 000, 000, 255) : new Color32(255, 128, 000, 255);
					GUI.DrawTexture(rGUI, texzombie);
				}
			}
		}

		tex = iGUI[(int)eGUIelement.CrystalBall].GObj.transform.guiTexture.texture;
		rGUI = new Rect(fleftX, fbottomY, fwidth, fheight);		
		// Beyond 10 units the tint blends from Color.yellow to the second color, reaching it at 20
		// units; Lerp clamps beyond that. Within 10 units it blends from Color.red at 0 to yellow
		// at 10. For example, 15 units gives t = 0.5. With no nearest zombie the distance is
		// infinite, so the far color is used. The ball is drawn after the markers, so it is
		// layered over them.
		if (minDistance > range/2) GUI.color = Color.Lerp(Color.yellow, new Color32(000, 255, 210, 255), (minDistance - range/2) / (range/2));
		else GUI.color = Color.Lerp(Color.red, Color.yellow, (minDistance / (range/2)));
		GUI.DrawTexture(rGUI, tex);
	}
	
	/// <summary>
	/// Draws only while renderGUI is on and the menu screen is the game screen. Immediate-mode draw
	/// order sets the layering: texts, debug info, recharge overlays, tips, messages, then bars and
	/// radar on top. Bars and radar are skipped once the player is dead.
	/// </summary>
	void OnGUI ()
	{
		if (!GameManager.settings.renderGUI) return;
		if (MenuManager.currentScreen != MenuManager.eMenuScreen.Game) return;
		
		string str;
		Vector2 position;
		float size;
		Color color;
		
		System.Globalization.CultureInfo cultureInfo = LanguageManager.GetCurrentCultureInfo();
		
		// Score y oleada
		position = new Vector2(0.24f, 0.935f);
		size = MenuManager.GetFontSize(MenuManager.eFontSize.Big);
		// The score, wave and remaining-zombie counters only appear outside Sandbox and while
		// alive, which are exactly the cases where Start created IconZombies. The wave text and
		// the count sit 0.03 to the left and right of that icon. The count is maxZombiesWave minus
		// deadZombieWave.
		if (GameManager.sceneData.scene != SceneData.eScene.Sandbox && !PlayerManager.IsDead())
		{
			color = MenuManager.textColorActive;
			str = PlayerManager.GetStats().GetScore().ToString("N0", cultureInfo);
			MenuManager.DrawText (position, str, null, size, TextAnchor.MiddleCenter, color);

			position.x = iGUI[(int)eGUIelement.IconZombies].GObj.transform.position.x - 0.03f;
			color = MenuManager.textColorNormal;
			str = LanguageManager.GetString(LanguageManager.eStrings.W) + (ZombieManager.nWave + 1);
			MenuManager.DrawText (position, str, null, size, TextAnchor.MiddleRight, color);

			position.x = iGUI[(int)eGUIelement.IconZombies].GObj.transform.position.x + 0.03f;
			color = MenuManager.textColorNormal;
			str = (ZombieManager.maxZombiesWave - ZombieManager.deadZombieWave).ToString("N0", cultureInfo);
			MenuManager.DrawText (position, str, null, size, TextAnchor.MiddleLeft, color);
		}
		
		// Debug-info
		if (GameManager.settings.debugInfo)
		{
			size = MenuManager.GetFontSize(MenuManager.eFontSize.VerySmall);
			color = MenuManager.textColorActive;
			
			position = new Vector2(0.01f, 0.830f);
			str = "Current FPS: " + FrameRate.currentFPS.ToString ("f2");
			MenuManager.DrawText (position, str, null, size, TextAnchor.MiddleLeft, color, false);
			// The second debug line moves down by one very small font height, requested in
			// viewport units through the true argument.
			position.y -= MenuManager.GetFontSize (MenuManager.eFontSize.VerySmall, true);
			str = "Average FPS: " + FrameRate.averageFPS.ToString ("f2");
			MenuManager.DrawText (position, str, null, size, TextAnchor.MiddleLeft, color, false);
		}
		
		// The recharge overlays are drawn before messages and bars, so those draw over them where
		// they overlap.
		if (!PlayerManager.IsDead ()) RenderSpellIconsRecharging ();
	
		// Tutorial tips
		if (GameManager.sceneData.scene == SceneData.eScene.Sandbox) MenuManager.TutorialTips ();
		
		// Mensajes
		if (mainMessage.IsActive ()) mainMessage.Render();
		if (upperMessage.IsActive ()) upperMessage.Render();

		if (!PlayerManager.IsDead())
		{
			RenderBar (eGUIelement.BarLife);
			RenderBar (eGUIelement.BarForce);
			
			RenderCrystalBall ();
		}
	}
}
