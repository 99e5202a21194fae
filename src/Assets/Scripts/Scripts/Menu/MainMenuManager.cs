using UnityEngine;

public class MainMenuManager : MenuManager {
	
	public enum eMenuChapter {
		MenuChapterI,
		MenuChapterII,
		MenuChapterIII,
		MenuChapterIV,
		MenuChapterV
	}
	public enum eMenuScene {
		MenuSceneI,
		MenuSceneII,
		MenuSceneIII,
		MenuSceneIV,
		MenuSceneV
	}
	//**************************************** PRIVATE CONSTANTS
	private const float maxIniTime = 10.0f;
	//**************************************** PUBLIC VARIABLES
	public Texture[] textureChapterSel;
	public Texture[] textureSceneSel;
	//**************************************** PRIVATE VARIABLES
	private MenuManager.sWindowsScroll	chapterSelWS;
	private MenuManager.sWindowsScroll	sceneSelWS;
	private int							maxSceneSel;
	private float 						timeIniLogoScroll = 0.0f;
	private bool 						bIniTimePassed = false;
	//
	private int							openingChapterPlay;

	public override void Start () {
		base.Start();
		//
		chapterSelWS.num = GameManager.maxChapters;
		maxSceneSel = GameManager.maxScenes/GameManager.maxChapters;
		chapterSelWS.sel = GameManager.openingChapterPlay;
		chapterSelWS.rect = new Rect(0.5f, 0.5f, 0.5f, 0.9f);
		chapterSelWS.maxDistX = 0.35f;
		chapterSelWS.minRelSize = 0.6f;
		//
		sceneSelWS.num = maxSceneSel;
		sceneSelWS.sel = GameManager.openingScenePlay%maxSceneSel;
		sceneSelWS.rect = new Rect(0.5f, 0.5f, 0.5f, 0.9f);
		sceneSelWS.maxDistX = 0.35f;
		sceneSelWS.minRelSize = 0.6f;
		//
		InitCurrentScreen();
		//
		CameraFade.StartAlphaFade(Color.black, true, 5.0f);
		timeIniLogoScroll = Time.time;
		bIniTimePassed = false;
	}

	public override void InitCurrentScreen() {
		switch (currentScreen) {
		 case eMenuScreen.Main:
			DarkBackground();
			break;
		 case eMenuScreen.ChapterSel:
			DarkBackground();
			//
			scrollX = chapterSelWS.sel*chapterSelWS.maxDistX;
			newScrollX = scrollX;
			maxScrollX = (chapterSelWS.num-1)*chapterSelWS.maxDistX;
			break;
		 case eMenuScreen.SceneSel:
			DarkBackground();
			//
			if (chapterSelWS.sel != GameManager.openingChapterPlay) {
				sceneSelWS.sel = 0;
			}
			else {
				sceneSelWS.sel = GameManager.openingScenePlay%maxSceneSel;
			}
			scrollX = sceneSelWS.sel*sceneSelWS.maxDistX;
			newScrollX = scrollX;
			maxScrollX = (sceneSelWS.num-1)*sceneSelWS.maxDistX;
			break;
		}
		//
		base.InitCurrentScreen();
	}

	private int	GetPriceGemsUnlockScene(int nScene) {
		SceneData.eScene	idScene = (SceneData.eScene)nScene;
		switch (idScene) {
		 case SceneData.eScene.Scene_I: return 0;
		 case SceneData.eScene.Scene_II: return 1000;
		 case SceneData.eScene.Scene_III: return 2000;
		 case SceneData.eScene.Scene_IV: return 3000;
		 case SceneData.eScene.Scene_V: return 5000;
		 case SceneData.eScene.Scene_VI: return 9000;
		 case SceneData.eScene.Scene_VII: return 3000;
		 case SceneData.eScene.Scene_VIII: return 4000;
		 case SceneData.eScene.Scene_IX: return 5000;
		 case SceneData.eScene.Scene_X: return 8000;
		 case SceneData.eScene.Scene_XI: return 12000;
		 case SceneData.eScene.Scene_XII: return 4000;
		 case SceneData.eScene.Scene_XIII: return 5000;
		 case SceneData.eScene.Scene_XIV: return 6000;
		 case SceneData.eScene.Scene_XV: return 10000;
		 case SceneData.eScene.Scene_XVI: return 0;
		 case SceneData.eScene.Scene_XVII: return 4000;
		 case SceneData.eScene.Scene_XVIII: return 5000;
		 case SceneData.eScene.Scene_XIX: return 6000;
		 case SceneData.eScene.Scene_XX: return 10000;
		 case SceneData.eScene.Scene_XXI: return 0;
		 case SceneData.eScene.Scene_XXII: return 4000;
		 case SceneData.eScene.Scene_XXIII: return 5000;
		 case SceneData.eScene.Scene_XXIV: return 6000;
		 case SceneData.eScene.Scene_XXV: return 10000;
		 case SceneData.eScene.Sandbox: return 0;
		 case SceneData.eScene.Camp: return 0;
		 case SceneData.eScene.MainMenu: return 0;
		}
		//
		return 0;
	}

	//**************************************** LOAD
	private void LoadScene(eMenuChapter idChapter, eMenuScene idScene) {
		if (!GameManager.isPC && GameManager.settings.AdMob) {
			#if !UNITY_WEBGL
			AdMobPlugin.HideBannerView();
			AdMobPluginManager.UnregisterAdMobEvents();
			#endif
		}
		//
		if (MenuManager.previousScreen == eMenuScreen.GameHelp) {
			Application.LoadLevel(GameManager.GetSceneLoadName(25));
		}
		else {
			Application.LoadLevel(GameManager.GetSceneLoadName((int)idChapter*maxSceneSel + (int)idScene));
		}
		//
		Destroy(GameObject.Find("/Scripts"));
	}
	//**************************************** SCREENS
	private void MenuScreenMain() {
		float	timePassed = GameManager.TimePassed(timeIniLogoScroll);
		if (!bIniTimePassed) {
			if (timePassed > maxIniTime) {
				bIniTimePassed = true;
				CameraFade.StartAlphaFade(new Color32(255,255,255,255), true, 1.0f);
				HeyzapManager.bStartVideoPlayed = true;
			}
		}
		//
		GUI.DrawTexture(AbsScreenCoord(0.1f, 0.1f, 0.5f, 0.5f*ScreenRatio()), textureMisc[(int)eTextureMisc.ZalriVoSplash]);
		//
		float	yLogo = 0.62f;
		GUI.DrawTexture(AbsScreenCoord(0.50f, yLogo, 0.75f, 0.75f), textureMisc[(int)eTextureMisc.GameLogo]);
		//
		if (bIniTimePassed == false) {
			DrawText(new Vector2(0.5f, 0.20f), LanguageManager.GetString(LanguageManager.eStrings.Loading), null, GetFontSize(eFontSize.VeryBig), TextAnchor.MiddleCenter, textColorNormal, true);
			return;
		}
		// Buttons
		bool	bAnyButtonPressed = false;
		//
		Rect	buttonRect;
		GUIStyle	buttonStyle;
		//
		float sepButtonX = 0.50f;
		float sepButtonDownX = 0.11f;
		float sepButtonUpX = 0.02f;
		float sepButtonDownY = 0.25f;
		float sepButtonUpY = 0.03f;
		// Store
		buttonRect = new Rect(sepButtonX - sepButtonDownX - sepButtonUpX, sepButtonDownY+sepButtonUpY, normalButtonSize.x, normalButtonSize.y);
		buttonStyle = GUI.skin.GetStyle("Button_Buy");
		if (GUIButton(buttonRect, buttonStyle, LanguageManager.GetString(LanguageManager.eStrings.Store))) {
			bAnyButtonPressed = true;
			ChangeCurrentScreen(eMenuScreen.Store);
		}
		// Play
		buttonRect = new Rect(sepButtonX, sepButtonDownY+sepButtonUpY*2, bigButtonSize.x, bigButtonSize.y);
		buttonStyle = GUI.skin.GetStyle("Button_Play");
		if (GUIButton(buttonRect, buttonStyle, LanguageManager.GetString(LanguageManager.eStrings.Play))) {
			bAnyButtonPressed = true;
			ChangeCurrentScreen(eMenuScreen.ChapterSel);
		}
		// Spells
		buttonRect = new Rect(sepButtonX - sepButtonDownX*2 - sepButtonUpX, sepButtonDownY+sepButtonUpY*2, normalButtonSize.x, normalButtonSize.y);
		buttonStyle = GUI.skin.GetStyle("Button_Spells");
		if (GUIButton(buttonRect, buttonStyle, LanguageManager.GetString(LanguageManager.eStrings.Spells))) {
			bAnyButtonPressed = true;
			ChangeCurrentScreen(eMenuScreen.Spells);
		}
		// Settings
		buttonRect = new Rect(sepButtonX + sepButtonDownX + sepButtonUpX, sepButtonDownY+sepButtonUpY, normalButtonSize.x, normalButtonSize.y);
		buttonStyle = GUI.skin.GetStyle("Button_Settings");
		if (GUIButton(buttonRect, buttonStyle, LanguageManager.GetString(LanguageManager.eStrings.Settings))) {
			bAnyButtonPressed = true;
			ChangeCurrentScreen(eMenuScreen.Settings);
		}
		// Help
		buttonRect = new Rect(sepButtonX + sepButtonDownX*2 + sepButtonUpX, sepButtonDownY+sepButtonUpY*2, normalButtonSize.x, normalButtonSize.y);
		buttonStyle = GUI.skin.GetStyle("Button_Help");
		if (GUIButton(buttonRect, buttonStyle, LanguageManager.GetString(LanguageManager.eStrings.GameHelp))) {
			bAnyButtonPressed = true;
			ChangeCurrentScreen(eMenuScreen.GameHelp);
		}
		// MoreGames
		if (GameManager.settings.HeyZap) {
			buttonRect = new Rect(0.06f, 0.91f, normalButtonSize.x, normalButtonSize.y);
			buttonStyle = GUI.skin.GetStyle("Button_MoreGames");
			if (GUIButton(buttonRect, buttonStyle, LanguageManager.GetString(LanguageManager.eStrings.MoreGames))) {
				bAnyButtonPressed = true;
				GA.API.Design.NewEvent("Game:PressMoreGames");
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					SetCurrentDialog(eDialog.YouAreOffline);
				}
				else if (!GameManager.isPC && HZVideoAd.isAvailable("more_games_button")) {
					HZVideoAd.show("more_games_button");
					HZVideoAd.fetch("more_games_button");
					GA.API.Design.NewEvent("Game:PressMoreGamesSuccessful");
				}
				else {
					SetCurrentDialog(eDialog.NoVideosAvailable);
				}
			}
		}
		// ZalriVoLogo
		buttonRect = new Rect(0.92f, 0.1f, 0.2f, 0.1f*ScreenRatio());
		buttonStyle = GUI.skin.GetStyle("Button_ZalriVoLogo");
		if (GUIButton(buttonRect, buttonStyle, null)) {
			GA.API.Design.NewEvent("Game:PressZalriVo");
		}
		//
		if (bAnyButtonPressed && !GameManager.isPC && GameManager.settings.AdMob) {
			#if !UNITY_WEBGL
			AdMobPlugin.RequestBannerAd(AdMobPluginManager.sIsTesting);
			#endif
		}

		// Open exit dialog
		if (!AnyActiveDialog() && GameManager.bInputEscapePressed) {
			GameManager.bInputEscapePressed = false;
			SetCurrentDialog(eDialog.ExitGame);
		}
	}
	//
	private void WindowChapterSel(int id, Rect windowRect, bool bRelSize, bool bDarken, bool bTexts, bool bAlphaTexts) { 
		float	relSize = 1.0f; 
		if (bRelSize) { 
			float relX = Mathf.Abs(Mathf.Clamp(windowRect.x, 0, 1) - 0.5f); 
			relSize = 1.0f - (1.0f-chapterSelWS.minRelSize)*(relX*2.0f); 
		} 
		windowRect.width *= relSize; 
		windowRect.height *= relSize; 
		if (windowRect.x - windowRect.width/2 > 1) {
			return;
		}
		bool bIsUnlocked = true;
		// 
		Texture	windowTexture;
		windowTexture = textureChapterSel[id]; 
		int gemsToUnlock = GetPriceGemsUnlockScene(id*maxSceneSel);
		bool bEnoughGems = (PlayerManager.GetStats().GetGems () >= gemsToUnlock);
		string	productID = null;
		// Darken Background
		if (bDarken) {
			float norRel = 1-(1-chapterSelWS.minRelSize)/3.0f;
			float thisRel = (relSize-norRel)/(1.0f-norRel);
			float minDim = 0.7f;
			thisRel = thisRel*(1.0f-minDim)+minDim;
			thisRel = Mathf.Clamp01(thisRel);
			GUI.color = new Color(thisRel,thisRel,thisRel,1);
		}
		//
		GUI.DrawTexture(AbsScreenCoord(windowRect), textureMisc[(int)eTextureMisc.Window]);
		//**** Not Darken
		if (!AnyActiveDialog()) {
			// Change Focused
			if (id != chapterSelWS.sel && CheckInputUpRect(AbsInputCoord(windowRect)) && LatestInputNear()) {
				if (Mathf.Abs(0.5f-RelScreenX(GetInputPos().x)) > windowRect.width*0.48f/relSize) {
					SetNewScrollX(id*chapterSelWS.maxDistX);
				}
			}
			Rect	iconRect;
			iconRect = new Rect(windowRect.x, windowRect.y+windowRect.height*0.015f, windowRect.width*0.8f, windowRect.width*0.8f*ScreenRatio());
			GUI.DrawTexture(AbsScreenCoord(iconRect), windowTexture);
			// START CHAPTER button
			if (id == chapterSelWS.sel && bIsUnlocked && CheckInputUpRect(AbsInputCoord(iconRect)) && LatestInputNear() && GameManager.RealtimePassed(dialog.time) > 0.5f && nextScreen != eMenuScreen.SceneSel) {
				SFXManager.PutSound(SFXManager.eSFX.UI_Button, SFXManager.cameraAS);
				ChangeCurrentScreen(eMenuScreen.SceneSel);
			}
		}
		// Unlock Button
		bool bPressUnlockButton = false;
		if (!bIsUnlocked) {
			Vector2	unlockButtonSize = bigButtonSize*relSize;
			//
			Rect buttonRect = new Rect(windowRect.x, windowRect.y, unlockButtonSize.x, unlockButtonSize.y);
			GUIStyle buttonStyle = GUI.skin.GetStyle("Button_Unlock");
			if (id == chapterSelWS.sel) {
				if (GUIButton(buttonRect, buttonStyle, null)) {
					bPressUnlockButton = true;
				}
			}
			else {
				GUI.DrawTexture(AbsScreenCoord(buttonRect), buttonStyle.normal.background);
			}
		}
		// Draw Texts
		if (bTexts && Mathf.Abs(1.0f-relSize) < 0.0001f) {
			relSize = 1.0f;
			windowRect = chapterSelWS.rect;
			// ChapterName
			Vector2	textPos = new Vector2(windowRect.x, windowRect.y+windowRect.height/2-0.14f*relSize);
			DrawText(textPos, LanguageManager.GetString((LanguageManager.eStrings.TheVillage + id)), null, GetFontSize(eFontSize.Big)*relSize, TextAnchor.MiddleCenter, textColorNormal, true);
			// Score or Locked Message
			if (bIsUnlocked) {
				//
				textPos = new Vector2(windowRect.x, windowRect.y-windowRect.height/2+0.11f*relSize);
				string	s1 = LanguageManager.GetString(LanguageManager.eStrings.HighScore) + ":";
				string	s2 = " " + PlayerManager.GetStats().GetHighScoreChapter(id).ToString("N0", LanguageManager.GetCurrentCultureInfo());//"N0" is the format for number
				GUIContent	gui1 = new GUIContent(s1);
				GUIContent	gui2 = new GUIContent(s2);
				sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Normal)*relSize);
				float	gui1Size = RelScreenX(sTextsStyle.CalcSize(gui1).x);
				float	gui2Size = RelScreenX(sTextsStyle.CalcSize(gui2).x);
				DrawText(textPos-new Vector2(gui2Size/2, 0), s1, null, GetFontSize(eFontSize.Normal)*relSize, TextAnchor.MiddleCenter, textColorNormal, true);
				DrawText(textPos+new Vector2(gui1Size/2, 0), s2, null, GetFontSize(eFontSize.Normal)*relSize, TextAnchor.MiddleCenter, textColorActive, true);
				//
				DrawStars(new Vector2(windowRect.x, windowRect.y-0.26f*relSize), GetFontSize(eFontSize.Normal, true), PlayerManager.GetStats().GetStarsChapter(id));
			}
			else {
				textPos = new Vector2(windowRect.x, windowRect.y-0.27f*relSize);
				// Price to Unlock
				Vector2 buttonSize;
				Vector2 buttonPos;
				Rect buttonRect;
				if (id < (int)eMenuChapter.MenuChapterIV) {
					string	s1 = "<< " + LanguageManager.GetString(LanguageManager.eStrings.Select) + " >>";
					GUIContent	gui1 = new GUIContent(s1);
					sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Small));
					float	gui1Size = RelScreenX(sTextsStyle.CalcSize(gui1).x) + 0.02f;
					DrawText(textPos, s1, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorNormal, true);
					buttonSize = new Vector2((windowRect.width*0.875f-gui1Size)/2, GetFontSize(eFontSize.Small, true)*1.6f);
					buttonPos = new Vector2(textPos.x-(gui1Size+buttonSize.x)/2, textPos.y+GetFontSize(eFontSize.Small, true)*0.05f);
					buttonRect = new Rect(buttonPos.x, buttonPos.y, buttonSize.x, buttonSize.y);
					if (AnyInputInsideRect(AbsInputCoord(buttonRect))) {
						bInputOnGUI = true;
					}
					bool	bNewPayWithMoney = GUI.Toggle(AbsScreenCoord(buttonRect), !payWithMoney, "", GUI.skin.GetStyle("SelectBox"));
					if (!AnyActiveDialog()) {
						if (bNewPayWithMoney != !payWithMoney) {
							bPressUnlockButton = true;
						}
						if (bNewPayWithMoney && payWithMoney) {
							if (!bEnoughGems) {
								SetCurrentDialog(eDialog.NotEnoughGems);
							}
							else {
								payWithMoney = false;
								
								SFXManager.PutSound(SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
							}
						}
					}
					DrawText(new Vector2(buttonPos.x-GetFontSize(eFontSize.Small, true)*0.15f, textPos.y), gemsToUnlock.ToString ("N0", LanguageManager.GetCurrentCultureInfo()), textureMisc[(int)eTextureMisc.IconGem], GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorGems, true);
					//
					buttonPos = new Vector2(textPos.x+(gui1Size+buttonSize.x)/2, textPos.y+GetFontSize(eFontSize.Small, true)*0.05f);
					buttonRect = new Rect(buttonPos.x, buttonPos.y, buttonSize.x, buttonSize.y);
				}
				else {
					payWithMoney = true;
					buttonSize = new Vector2(windowRect.width*0.3f, GetFontSize(eFontSize.Small, true)*1.6f);
					buttonPos = new Vector2(textPos.x, textPos.y+GetFontSize(eFontSize.Small, true)*0.05f);
					buttonRect = new Rect(buttonPos.x, buttonPos.y, buttonSize.x, buttonSize.y);
				}
				if (id < (int)eMenuChapter.MenuChapterIV || PlayerManager.GetStats().GetUnlockedScene(14)) {
					if (AnyInputInsideRect(AbsInputCoord(buttonRect))) {
						bInputOnGUI = true;
					}
					bool	bNewPayWithMoney = GUI.Toggle(AbsScreenCoord(buttonRect), payWithMoney, "", GUI.skin.GetStyle("SelectBox"));
					if (!AnyActiveDialog()) {
						if (bNewPayWithMoney != payWithMoney) {
							bPressUnlockButton = true;
						}
						if (bNewPayWithMoney && !payWithMoney) {
							payWithMoney = true;
							
							SFXManager.PutSound(SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
						}
					}
					string	priceString = null;
						#if UNITY_ANDROID || UNITY_IPHONE
						if (IABPluginManager.IsQueryReady()) {
							priceString = IABPluginManager.GetPriceFromProductID(productID);
						}
						#else
						{
						}
						#endif
					DrawText(new Vector2(buttonPos.x, textPos.y), priceString, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorActive, true);
					textPos.y -= GetFontSize(eFontSize.Small, true)*1.2f;
				}
				// Ticket or Money to Unlock
				if (id < (int)eMenuChapter.MenuChapterIV) {
					DrawText(textPos, LanguageManager.GetString(LanguageManager.eStrings.BuyToUnlockChapter), null, GetFontSize(eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
				}
			}
		}
		//
		if (bPressUnlockButton) {
			if (payWithMoney) {
				GoogleIAB.purchaseProduct(productID, GameManager.sSecretKey);
				GA.API.Design.NewEvent("Game:PressPurchaseGoogleIAB");
			}
			else {
				if (bEnoughGems) {
					SetCurrentDialog(eDialog.UnlockWithGems, gemsToUnlock, id*maxSceneSel);
				}
				else {
					SetCurrentDialog(eDialog.NotEnoughGems);
				}
			}
		}
		//
		GUI.color = Color.white;
	}
	//
	private void MenuScreenChapterSel() {
		chapterSelWS.sel = Mathf.RoundToInt(scrollX / chapterSelWS.maxDistX);
		chapterSelWS.sel = Mathf.Clamp (chapterSelWS.sel, 0, chapterSelWS.num - 1);
		// Lock scroll in selectedChapter
			if (!AnyInput() && Mathf.Abs(scrollX-newScrollX) < 0.01f) {
				SetNewScrollX(chapterSelWS.sel*chapterSelWS.maxDistX);
			}
		// Each Window Div
		for (int ii = 0; ii < chapterSelWS.num; ii++) {
			if (ii != chapterSelWS.sel) {
				WindowChapterSel(ii, new Rect(chapterSelWS.rect.x + ii*chapterSelWS.maxDistX - scrollX, chapterSelWS.rect.y, chapterSelWS.rect.width, chapterSelWS.rect.height), true, true, false, false);
			}
		}
		WindowChapterSel(chapterSelWS.sel, new Rect(chapterSelWS.rect.x + chapterSelWS.sel*chapterSelWS.maxDistX - scrollX, chapterSelWS.rect.y, chapterSelWS.rect.width, chapterSelWS.rect.height), true, true, true, true);
		// Gems
		string	goldCounter = PlayerManager.GetStats().GetGems().ToString("N0", LanguageManager.GetCurrentCultureInfo());
		DrawText(new Vector2(0.52f, 0.93f), goldCounter, textureMisc[(int)eTextureMisc.IconGem], GetFontSize(eFontSize.Normal), TextAnchor.MiddleLeft, textColorGems, true);
		//
		BackButton(eMenuScreen.Main);
	}
	//==================================
	//************************************** SCREEN SCENE SELECTION
	private void WindowSceneSel(int id, Rect windowRect, bool bRelSize, bool bDarken, bool bTexts, bool bAlphaTexts) { 
		float	relSize = 1.0f; 
		if (bRelSize) { 
			float relX = Mathf.Abs(Mathf.Clamp(windowRect.x, 0, 1) - 0.5f); 
			relSize = 1.0f - (1.0f-chapterSelWS.minRelSize)*(relX*2.0f); 
		} 
		windowRect.width *= relSize; 
		windowRect.height *= relSize; 
		if (windowRect.x - windowRect.width/2 > 1) {
			return;
		}
		bool bIsUnlocked = PlayerManager.GetStats().GetUnlockedScene(chapterSelWS.sel*maxSceneSel + id);
		//
		Texture windowTexture;
		windowTexture = textureSceneSel[chapterSelWS.sel*maxSceneSel + id];
		int gemsToUnlock = GetPriceGemsUnlockScene(chapterSelWS.sel*maxSceneSel + id);
		bool bEnoughGems = (PlayerManager.GetStats().GetGems () >= gemsToUnlock);
		// Darken Background
		if (bDarken) {
			float norRel = 1-(1-sceneSelWS.minRelSize)/3.0f;
			float thisRel = (relSize-norRel)/(1.0f-norRel);
			float minDim = 0.7f;
			thisRel = thisRel*(1.0f-minDim)+minDim;
			thisRel = Mathf.Clamp01(thisRel);
			GUI.color = new Color(thisRel,thisRel,thisRel,1);
		}
		//
		GUI.DrawTexture(AbsScreenCoord(windowRect), textureMisc[(int)eTextureMisc.Window]);
		//**** Not Darken
		if (!AnyActiveDialog()) {
			// Change Focused
			if (id != sceneSelWS.sel && CheckInputUpRect(AbsInputCoord(windowRect)) && LatestInputNear()) {
				if (Mathf.Abs(0.5f-RelScreenX(GetInputPos().x)) > windowRect.width*0.48f/relSize) {
					SetNewScrollX(id*sceneSelWS.maxDistX);
				}
			}
			Rect	iconRect;
			iconRect = new Rect(windowRect.x, windowRect.y+windowRect.height*0.015f, windowRect.width*0.8f, windowRect.width*0.8f*ScreenRatio());
			GUI.DrawTexture(AbsScreenCoord(iconRect), windowTexture);
			// START SCENE button
			if (id == sceneSelWS.sel && bIsUnlocked && CheckInputUpRect(AbsInputCoord(iconRect)) && LatestInputNear() && GameManager.RealtimePassed(dialog.time) > 0.5f && nextScreen != eMenuScreen.Loading) {
				SFXManager.PutSound(SFXManager.eSFX.UI_Button, SFXManager.cameraAS);
				ChangeCurrentScreen(eMenuScreen.Loading);
			}
		}
		// Unlock Button
		if (!bIsUnlocked) {
			Vector2	unlockButtonSize = bigButtonSize*relSize;
			//
			Rect buttonRect = new Rect(windowRect.x, windowRect.y, unlockButtonSize.x, unlockButtonSize.y);
			GUIStyle buttonStyle = GUI.skin.GetStyle("Button_Unlock");
			if (id == sceneSelWS.sel) {
				if (GUIButton(buttonRect, buttonStyle, null)) {
					if (bEnoughGems) {
						SetCurrentDialog(eDialog.UnlockWithGems, gemsToUnlock, chapterSelWS.sel*maxSceneSel + id);
					}
					else {
						SetCurrentDialog(eDialog.NotEnoughGems);
					}
				}
			}
			else {
				GUI.DrawTexture(AbsScreenCoord(buttonRect), buttonStyle.normal.background);
			}
		}
		// Draw Texts
		if (bTexts && Mathf.Abs(1.0f-relSize) < 0.0001f) {
			relSize = 1.0f;
			windowRect = sceneSelWS.rect;
			// Level Name
			Vector2	textPos = new Vector2(windowRect.x, windowRect.y+windowRect.height/2-0.11f*relSize);
			DrawText(textPos, LanguageManager.GetString((LanguageManager.eStrings.SceneI + chapterSelWS.sel*maxSceneSel + id)), null, GetFontSize(eFontSize.Normal)*relSize, TextAnchor.MiddleCenter, textColorNormal, true);
			//
			textPos.y -= GetFontSize(eFontSize.Normal, true)*0.8f*relSize;
			DrawText(textPos, LanguageManager.GetString((LanguageManager.eStrings.VillageI + chapterSelWS.sel*maxSceneSel + id)), null, GetFontSize(eFontSize.Normal)*relSize, TextAnchor.MiddleCenter, textColorActive, true);
			// Score or Locked Message
			if (bIsUnlocked) {
				//
				textPos = new Vector2(windowRect.x, windowRect.y-windowRect.height/2+0.11f*relSize);
				string	s1 = LanguageManager.GetString(LanguageManager.eStrings.HighScore) + ":";
				string	s2 = " " + PlayerManager.GetStats().GetHighScoreScene(chapterSelWS.sel*maxSceneSel + id).ToString("N0", LanguageManager.GetCurrentCultureInfo());
				GUIContent	gui1 = new GUIContent(s1);
				GUIContent	gui2 = new GUIContent(s2);
				sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Normal)*relSize);
				float	gui1Size = RelScreenX(sTextsStyle.CalcSize(gui1).x);
				float	gui2Size = RelScreenX(sTextsStyle.CalcSize(gui2).x);
				DrawText(textPos-new Vector2(gui2Size/2, 0), s1, null, GetFontSize(eFontSize.Normal)*relSize, TextAnchor.MiddleCenter, textColorNormal, true);
				DrawText(textPos+new Vector2(gui1Size/2, 0), s2, null, GetFontSize(eFontSize.Normal)*relSize, TextAnchor.MiddleCenter, textColorActive, true);
				//
				DrawStars(new Vector2(windowRect.x, windowRect.y-0.26f*relSize), GetFontSize(eFontSize.Normal, true), PlayerManager.GetStats().GetStarsScene(chapterSelWS.sel*maxSceneSel + id));
			}
			else {
				textPos = new Vector2(windowRect.x, windowRect.y-0.27f*relSize);
				// Price to Unlock
				Vector2 buttonSize = new Vector2(windowRect.width*0.3f, GetFontSize(eFontSize.Small, true)*1.6f);
				Vector2 buttonPos = new Vector2(textPos.x, textPos.y+GetFontSize(eFontSize.Small, true)*0.05f);
				Rect buttonRect = new Rect(buttonPos.x, buttonPos.y, buttonSize.x, buttonSize.y);
				GUI.Toggle(AbsScreenCoord(buttonRect), bEnoughGems, "", GUI.skin.GetStyle("SelectBox"));
				DrawText(new Vector2(buttonPos.x-GetFontSize(eFontSize.Small, true)*0.15f, textPos.y), gemsToUnlock.ToString ("N0", LanguageManager.GetCurrentCultureInfo()), textureMisc[(int)eTextureMisc.IconGem], GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorGems, true);
				//
				textPos.y -= GetFontSize(eFontSize.Small, true)*1.2f;
				DrawText(textPos, LanguageManager.GetString(LanguageManager.eStrings.BuyToUnlockScene), null, GetFontSize(eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive, true);
			}
		}
		//
		GUI.color = Color.white;
	}
	//
	private void MenuScreenSceneSel() { 
		sceneSelWS.sel = Mathf.RoundToInt(scrollX / sceneSelWS.maxDistX);
		sceneSelWS.sel = Mathf.Clamp (sceneSelWS.sel, 0, sceneSelWS.num - 1);
		// Lock scroll in selectedScene
			if (!AnyInput() && Mathf.Abs(scrollX-newScrollX) < 0.01f) {
				SetNewScrollX(sceneSelWS.sel*sceneSelWS.maxDistX);
			}
		// Each Window Div
		for (int ii = 0; ii < sceneSelWS.num; ii++) {
			if (ii != sceneSelWS.sel) {
				WindowSceneSel(ii, new Rect(sceneSelWS.rect.x + ii*sceneSelWS.maxDistX - scrollX, sceneSelWS.rect.y, sceneSelWS.rect.width, sceneSelWS.rect.height), true, true, false, false);
			}
		}
		WindowSceneSel(sceneSelWS.sel, new Rect(sceneSelWS.rect.x + sceneSelWS.sel*sceneSelWS.maxDistX - scrollX, sceneSelWS.rect.y, sceneSelWS.rect.width, sceneSelWS.rect.height), true, true, true, true);
		// Gems
		string	goldCounter = PlayerManager.GetStats().GetGems().ToString("N0", LanguageManager.GetCurrentCultureInfo());
		DrawText(new Vector2(0.52f, 0.93f), goldCounter, textureMisc[(int)eTextureMisc.IconGem], GetFontSize(eFontSize.Normal), TextAnchor.MiddleLeft, textColorGems, true);
		//
		BackButton(eMenuScreen.ChapterSel);
	}

	//************************************** LOADING
	public override bool MenuScreenLoading() {
		if (base.MenuScreenLoading()) {
			LoadScene((eMenuChapter)chapterSelWS.sel, (eMenuScene)sceneSelWS.sel);
			//
			return true;
		}
		return false;
	}


	//**************************************** UPDATE
	public override void Update() {
		base.Update();
	}

	//**************************************** ONGUI
	public override void OnGUI() {
		GUI.skin = gameGUISkin;
		//
		switch (currentScreen) {
		case eMenuScreen.Main:
			MenuScreenMain();
			break;
		case eMenuScreen.ChapterSel:
			MenuScreenChapterSel();
			break;
		case eMenuScreen.SceneSel:
			MenuScreenSceneSel();
			break;
		}
		
		base.OnGUI();
	}
}
