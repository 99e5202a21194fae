/*
 * Drives the in-game menu screens (pre-scene setup, post-scene results, post-scene statistics and
 * pause) on top of the shared MenuManager behaviour. Start calls InitCurrentScreen once.
 * InitCurrentScreen pauses or unpauses the game, swaps the background and the in-game GUI, and
 * triggers per-screen actions such as saving a high score, playing result sounds and sending
 * analytics events. OnGUI then calls the drawing method that matches currentScreen on every GUI
 * pass; each one lays out text and buttons in relative screen units by moving a cursor, dcoord,
 * down the screen. Buttons change currentScreen, open dialogs, or set sceneNameToLoad and switch
 * to the Loading screen, after which MenuScreenLoading saves and loads that scene.
 */
using UnityEngine;

public class InGameMenuManager : MenuManager {

	public InGameMenuManager() {}

	//------------------------------------------------------------------------------

	public override void Start() {
		// The base setup runs before this class applies its own per-screen state, so
		// InitCurrentScreen below sees whatever MenuManager.Start prepares.
		base.Start();
		
		// Applies pause, background and GUI visibility for whichever screen currentScreen holds
		// when the scene starts.
		InitCurrentScreen();

		// Starts a CameraFade with black as the colour, true as its flag and 5.0 as its time
		// value, after the screen state has been applied.
		CameraFade.StartAlphaFade(Color.black, true, 5.0f);
	}

	/// <summary>
	/// Sets up the game state for the screen in currentScreen, then hands over to the base. The
	/// Game case undoes what the menu cases do: it unpauses, hides the menu background and shows
	/// the in-game GUI again. The menu cases only pause, show the background, hide the GUI and run
	/// their one-time actions when the game is not already paused. Re-entering a menu case while
	/// already paused therefore does not repeat the high score save, sounds or analytics events.
	/// </summary>
	public override void InitCurrentScreen() {
		switch(currentScreen) {
			case eMenuScreen.Game:
				GameManager.UnpauseGame();

				HideBackground();

				GUIManager.UnhideGUI();
			break;

			case eMenuScreen.PreScene:
				// Only the call that actually pauses the game shows the background and hides the
				// GUI; LightBackground below runs on every PreScene init, paused or not.
				if(!GameManager.GamePaused()) {
					GameManager.PauseGame();
					
					UnhideBackground();
					
					GUIManager.HideGUI();
				}

				LightBackground();
			break;

			case eMenuScreen.PostScene:
				// The pause check also gates the results work. The high score is stored, the
				// rating dialog may open and one result sound plays only on the call that pauses
				// the game.
				if(!GameManager.GamePaused()) {
					GameManager.PauseGame();
					
					UnhideBackground();

					GUIManager.HideGUI();

					// SetHighScore runs only when PlayerManager has flagged a new high score for
					// this run.
					if(PlayerManager.bNewHighScore) {
						PlayerManager.SetHighScore();
					}

					// On a fulfilled challenge the RateGame dialog is requested only while
					// settings.bGameRated is false, and the success sound plays either way;
					// otherwise the failure sound plays.
					if(ChallengesManager.bChallengesFulfilled) {
						if(!GameManager.settings.bGameRated) {
							SetCurrentDialog(eDialog.RateGame);
						}

						SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Scene_Success, SFXManager.cameraAS);
					}
					else {
						SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Scene_Failed, SFXManager.cameraAS);
					}
				}
			break;

			case eMenuScreen.PostSceneDetails:
				// Entering the statistics screen only sends an analytics design event and changes
				// no pause, background or GUI state itself.
				GA.API.Design.NewEvent("Game:EnterPostSceneDetails");
			break;

			case eMenuScreen.Pause:
				// Same first-entry guard as the results screen: pausing, the background, hiding
				// the GUI, the high score save and the EnterPause event happen on the call that
				// pauses, not on each re-init while paused.
				if(!GameManager.GamePaused()) {
					GameManager.PauseGame();
					
					UnhideBackground();

					GUIManager.HideGUI();

					if(PlayerManager.bNewHighScore) {
						PlayerManager.SetHighScore();
					}

					GA.API.Design.NewEvent("Game:EnterPause");
				}
			break;
		}

		// The base runs last, after the pause and GUI state for the new screen are in place.
		base.InitCurrentScreen();
	}

	/// <summary>
	/// Extends the base loading step. Only when the base reports true does this save the game data
	/// and load the scene named by sceneNameToLoad, which the Exit, Replay and next-scene buttons
	/// set before switching to Loading. Saving comes first so it happens before
	/// Application.LoadLevel replaces the scene. The base result is passed on unchanged, so false
	/// means nothing is saved or loaded.
	/// </summary>
	public override bool MenuScreenLoading() {
		if(base.MenuScreenLoading()) {
			GameManager.SaveGameData();
			
			Application.LoadLevel(sceneNameToLoad);
			
			return true;
		}
		else {
			return false;
		}
	}

	//------------------------------------------------------------------------------

	private void MenuScreenPreScene() {
		// Draws the pre-scene screen: gem balance, chapter and scene titles, the challenge, five
		// buyable advantage toggles, the stored high score with stars, and the bottom buttons.
		// coord is the starting anchor in relative screen units, and dcoord is a cursor that each
		// row moves down by lowering y.
		Vector2 coord = new Vector2(0.5f, 0.95f);
		Vector2 dcoord = coord;

		// The gem count is right-aligned just right of centre, at 0.52, on the same row as the
		// chapter title drawn next.
		dcoord.x += 0.02f;

		// Numbers use the N0 format with the language's culture, so group separators follow the
		// selected language; 12345 may show as 12,345 or 12.345 depending on that culture.
		string str = PlayerManager.GetStats().GetGems().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		DrawText(dcoord, str, textureMisc[(int)eTextureMisc.IconGem], GetFontSize(eFontSize.Normal), TextAnchor.MiddleRight, textColorGems);

		dcoord.x = coord.x;
		
		// The chapter title is found by offsetting TheVillage by the chapter number, so the
		// chapter strings must sit consecutively after TheVillage in eStrings; chapter 2 reads
		// TheVillage + 2.
		str = LanguageManager.GetString(LanguageManager.eStrings.TheVillage + (int)GameManager.sceneData.chapter);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormalDark);

		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.8f;
		
		// The scene title joins SceneI + scene and VillageI + scene with ": ", both offset the
		// same way as the chapter title.
		str = LanguageManager.GetString(LanguageManager.eStrings.SceneI + (int)GameManager.sceneData.scene);

		str = str + ": " + LanguageManager.GetString(LanguageManager.eStrings.VillageI + (int)GameManager.sceneData.scene);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		// Moving down by half a font height plus 0.015 both before and after each separator leaves
		// equal gaps above and below it.
		dcoord.y -= GetFontSize(eFontSize.Small, true) * 0.5f + 0.015f;

		// Separator: the SliderMark texture drawn at the cursor's y through AbsScreenCoord, with
		// the size values 2.0 and 0.005.
		Rect rCoord = AbsScreenCoord(0.5f, dcoord.y, 2.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Small, true) * 0.5f + 0.015f;

		dcoord.x = 0.5f;
		
		DrawText(dcoord, LanguageManager.GetString(LanguageManager.eStrings.ChgChallenge) + ":", null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		dcoord.y -= GetFontSize(eFontSize.Small, true);
		
		// The loop runs once, drawing challenge index 0 at the cursor without moving it; the step
		// down comes after the loop.
		for(int i = 0; i < 1; i++) {
			str = ChallengesManager.GetChallengeString(i);
			
			DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorActive);
		}

		dcoord.y -= GetFontSize(eFontSize.Small, true) * 0.5f + 0.015f;

		rCoord = AbsScreenCoord(0.5f, dcoord.y, 3.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Small, true) * 0.5f + 0.015f;

		DrawText(dcoord, LanguageManager.GetString(LanguageManager.eStrings.AdvChooseAdvantages) + ":", null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		dcoord.y -= GetFontSize(eFontSize.Small, true);

		GUIStyle guiStyle;

		// nAdv sets how many advData entries are read (indices 0 to 4) and drives the centring
		// below, so advData must hold at least this many entries.
		int nAdv = 5;
		
		// The first toggle's x is 0.5 minus 1.25 button widths times half of (nAdv - 1), which is
		// 2.5 widths, so the row is centred on 0.5. For a button width of 0.1 the centres are
		// 0.25, 0.375, 0.5, 0.625 and 0.75.
		dcoord.x = 0.5f - bigButtonSize.x * 1.25f * (nAdv - 1) * 0.5f;

		dcoord.y -= bigButtonSize.y * 0.35f;
		
		for(int i = 0; i < nAdv; i++) {
			// adv is read from advData[i] on each pass and receives the toggle's result. The code
			// then compares adv.bActive with PlayerManager.advData[i].bActive to tell whether the
			// player has just switched it.
			PlayerManager.sAdvData adv = PlayerManager.advData[i];

			rCoord = AbsScreenCoord(dcoord.x, dcoord.y, bigButtonSize.x, bigButtonSize.y);

			guiStyle = GUI.skin.GetStyle(adv.strStyle);

			// Affordability is checked against the gem balance as it stands at this point in the
			// pass.
			bool bGemsSufficient = PlayerManager.GetStats().GetGems() >= adv.priceGems ? true : false;

			// While a dialog is open the toggles are drawn as plain textures (onNormal when
			// active, normal otherwise), so they show their state but take no clicks behind the
			// dialog.
			if(AnyActiveDialog()) {
				if(adv.bActive) {
					GUI.DrawTexture(rCoord, guiStyle.onNormal.background);
				}
				else {
					GUI.DrawTexture(rCoord, guiStyle.normal.background);
				}
			}
			else {
				// Turning a toggle on deducts priceGems and stores the flag only if the balance
				// covers the price; otherwise the NotEnoughGems dialog opens and the stored flag
				// is not set. Turning it off refunds the full price. Example: with 100 gems and a
				// price of 30, switching on leaves 70 and switching off restores 100; with 20 gems
				// the dialog opens and nothing is spent.
				adv.bActive = GUI.Toggle(rCoord, adv.bActive, string.Empty, guiStyle);
			
				if(adv.bActive) {
					if(!PlayerManager.advData[i].bActive) {
						if(bGemsSufficient) {
							PlayerManager.GetStats().AddGems(-adv.priceGems);

							PlayerManager.advData[i].bActive = adv.bActive;
							
							SFXManager.PutSound(SFXManager.eSFX.UI_Toggle_Button_On, SFXManager.cameraAS);
						}
						else {
							MenuManager.SetCurrentDialog(MenuManager.eDialog.NotEnoughGems);
						}
					}
				}
				else if(PlayerManager.advData[i].bActive) {
					PlayerManager.GetStats().AddGems(adv.priceGems);

					PlayerManager.advData[i].bActive = adv.bActive;
							
					SFXManager.PutSound(SFXManager.eSFX.UI_Toggle_Button_Off, SFXManager.cameraAS);
				}
			}

			// The value label's format depends only on position: index 1 shows -N%, index 4 shows
			// xN and the rest show +N%. The order of advData entries must match these formats.
			if(i == 1) {
				str = "-" + adv.iValue.ToString("N0", LanguageManager.GetCurrentCultureInfo()) + "%";
			}
			else if(i == 4) {
				str = "x" + adv.iValue.ToString("N0", LanguageManager.GetCurrentCultureInfo());
			}
			else {
				str = "+" + adv.iValue.ToString("N0", LanguageManager.GetCurrentCultureInfo()) + "%";
			}

			// The value label is right-aligned toward the upper left of the button, and the gem
			// price with its icon is drawn toward its lower half.
			DrawText(new Vector2(dcoord.x - bigButtonSize.x * 0.38f, dcoord.y + bigButtonSize.y * 0.28f), str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

			str = adv.priceGems.ToString("N0", LanguageManager.GetCurrentCultureInfo());

			DrawText(new Vector2(dcoord.x - bigButtonSize.x * 0.058f , dcoord.y - bigButtonSize.y * 0.28f), str, textureMisc[(int)eTextureMisc.IconGem], GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorGems);
				
			// The advantage name is AdvResistance + i, so the name strings must follow
			// AdvResistance in the same order as advData.
			str = LanguageManager.GetString(LanguageManager.eStrings.AdvResistance + i);
			    
			DrawText(new Vector2(dcoord.x, dcoord.y - bigButtonSize.y * 0.58f), str, null, GetFontSize(eFontSize.VerySmall), TextAnchor.UpperCenter, textColorActive);

			// Steps the cursor 1.25 button widths to the next toggle, matching the spacing used
			// for the centring above.
			dcoord.x += bigButtonSize.x * 1.25f;
		}

		// Drops 0.85 button heights below the toggle row before the next separator.
		dcoord.y -= bigButtonSize.y * 0.85f;

		rCoord = AbsScreenCoord(0.5f, dcoord.y, 2.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Small, true) * 0.5f + 0.015f;

		dcoord.x = 0.5f;
	
		str = LanguageManager.GetString(LanguageManager.eStrings.HighScore) + ":";

		string str2 = " " + PlayerManager.GetStats().GetHighScoreCurrentScene().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		GUIContent guiContent = new GUIContent(str);
		
		GUIContent guiContent2 = new GUIContent(str2);

		// The font size is set to the size the text is drawn at before measuring, so the CalcSize
		// widths match what DrawText renders. The pixel widths go through RelScreenX so they can
		// be added to dcoord.
		sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Normal));

		float textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);
		float textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);
		
		// Stars are three quarters of the normal font height, with the width divided by
		// ScreenRatio. starsWidth reserves 4.2 star widths for the stars on the right.
		Vector2 starSize = new Vector2(GetFontSize(eFontSize.Normal, true) * 0.75f / ScreenRatio(), GetFontSize(eFontSize.Normal, true) * 0.75f);

		float starsWidth = starSize.x * 4.2f;

		// Both texts are centre-anchored: the label shifts left by half the value's width and the
		// value shifts right by half the label's width, so they meet and the pair is centred on
		// dcoord.x. Both then move left by half of starsWidth. Example without that shift: widths
		// 0.2 and 0.1 at x = 0.5 put the label over 0.35 to 0.55 and the value over 0.55 to 0.65.
		DrawText(dcoord + new Vector2(-textWidth2 / 2.0f - starsWidth / 2.0f, 0.0f), str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		DrawText(dcoord + new Vector2(textWidth / 2.0f - starsWidth / 2.0f, 0.0f), str2, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive);
		
		int nStars = PlayerManager.GetStats().GetStarsCurrentScene();

		// The stars begin half a star past the value's right edge, measured from the unshifted
		// centre.
		dcoord.x += textWidth / 2.0f + textWidth2 / 2.0f + starSize.x / 2.0f;
			
		DrawStars(dcoord, starSize.y, nStars);

		// Bottom button row. Its Rects are built directly from relative values and passed to
		// GUIButton. Exit sits at x 0.07 and the big Play button in the middle, with the others
		// one and two buttonOffset.x steps to either side plus buttonOffsetX. The outer pair is
		// raised by an extra buttonOffset.y.
		coord = new Vector2(0.5f, 0.105f);
		dcoord = coord;

		Vector2 buttonOffset = new Vector2(0.11f, 0.03f);
		float buttonOffsetX = 0.02f;

		dcoord.x = 0.07f;
		dcoord.y = coord.y + buttonOffset.y;

		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Exit");

		// Escape works like the Exit button only while no dialog is open. The flag is cleared so
		// that one key press opens the BackToMenu dialog once instead of on every GUI pass.
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Exit)) || (GameManager.bInputEscapePressed && !AnyActiveDialog())) {
			GameManager.bInputEscapePressed = false;
									
			SetCurrentDialog(eDialog.BackToMenu);
		}

		dcoord.x = coord.x;
		dcoord.y = coord.y + buttonOffset.y * 2.0f;

		rCoord = new Rect(dcoord.x, dcoord.y, bigButtonSize.x, bigButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Play");

		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Play))) {
			// Starting play records the scene in openingScenePlay and saves before switching to
			// the Game screen.
			GameManager.openingScenePlay = (int)GameManager.sceneData.scene;
			
			GameManager.SaveGameData();

			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Game);

			// Each of the five advantage types whose flag is active sends a purchase event and a
			// cost event carrying its priceGems to the analytics service.
			if(PlayerManager.advData[(int)PlayerManager.eAdvTypes.Resistance].bActive) {
				GA.API.Design.NewEvent("Gems:Buy:Advantage:Resistance");
				
				GA.API.Design.NewEvent("Gems:Buy:Cost", PlayerManager.advData[(int)PlayerManager.eAdvTypes.Resistance].priceGems);
			}

			if(PlayerManager.advData[(int)PlayerManager.eAdvTypes.ForceCost].bActive) {
				GA.API.Design.NewEvent("Gems:Buy:Advantage:ForceCost");

				GA.API.Design.NewEvent("Gems:Buy:Cost", PlayerManager.advData[(int)PlayerManager.eAdvTypes.ForceCost].priceGems);
			}

			if(PlayerManager.advData[(int)PlayerManager.eAdvTypes.MorePotions].bActive) {
				GA.API.Design.NewEvent("Gems:Buy:Advantage:MorePotions");
				
				GA.API.Design.NewEvent("Gems:Buy:Cost", PlayerManager.advData[(int)PlayerManager.eAdvTypes.MorePotions].priceGems);
			}

			if(PlayerManager.advData[(int)PlayerManager.eAdvTypes.RecoverFaster].bActive) {
				GA.API.Design.NewEvent("Gems:Buy:Advantage:RecoverFaster");

				GA.API.Design.NewEvent("Gems:Buy:Cost", PlayerManager.advData[(int)PlayerManager.eAdvTypes.RecoverFaster].priceGems);
			}

			if(PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].bActive) {
				GA.API.Design.NewEvent("Gems:Buy:Advantage:HitHarder");
				
				GA.API.Design.NewEvent("Gems:Buy:Cost", PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].priceGems);
			}
		}

		dcoord.x = coord.x - buttonOffset.x * 2.0f - buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y * 2.0f;

		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Spells");

		// Spells, Store, Settings and Help only change currentScreen; nothing here touches the
		// pause state.
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Spells))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Spells);
		}

		dcoord.x = coord.x - buttonOffset.x - buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y;

		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Buy");

		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Store))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Store);
		}

		dcoord.x = coord.x + buttonOffset.x + buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y;

		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Settings");

		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Settings))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Settings);
		}

		dcoord.x = coord.x + buttonOffset.x * 2.0f + buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y * 2.0f;

		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Help");

		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.GameHelp))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.GameHelp);
		}
	}

	/// <summary>
	/// Draws the results screen after a scene: titles, the challenge with its value, a success or
	/// failure message, the run's score and stars, and either a new high score notice or the stored
	/// high score. Below these are buttons for exit, statistics, replay, next scene, settings and
	/// help. Exit, Replay and Next each set sceneNameToLoad and switch to Loading, and
	/// MenuScreenLoading then saves and loads that scene.
	/// </summary>
	private void MenuScreenPostScene() {
		Vector2 coord = new Vector2(0.5f, 0.91f);
		Vector2 dcoord = coord;

		string str = LanguageManager.GetString(LanguageManager.eStrings.TheVillage + (int)GameManager.sceneData.chapter);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormalDark);

		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.8f;
		
		str = LanguageManager.GetString(LanguageManager.eStrings.SceneI + (int)GameManager.sceneData.scene);

		str = str + ": " + LanguageManager.GetString(LanguageManager.eStrings.VillageI + (int)GameManager.sceneData.scene);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		Rect rCoord = AbsScreenCoord(0.5f, dcoord.y, 2.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		dcoord.x = 0.5f;
		
		DrawText(dcoord, LanguageManager.GetString(LanguageManager.eStrings.ChgChallenge) + ":", null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		dcoord.y -= GetFontSize(eFontSize.Small, true);

		GUIContent guiContent;
		GUIContent guiContent2;

		float textWidth;
		float textWidth2;

		// One challenge row, index 0. The text carries an icon chosen from textureMisc by
		// bAchieved, and the bracketed value is green when achieved and the normal colour
		// otherwise.
		for(int i = 0; i < 1; i++) {
			str = ChallengesManager.GetChallengeString(i);

			string str2 = " (" + ChallengesManager.GetStatsValue(i).ToString("N0", LanguageManager.GetCurrentCultureInfo()) + ")";

			guiContent = new GUIContent(str, textureMisc[ChallengesManager.chgData[i].bAchieved ? 5 : 6]);
			
			guiContent2 = new GUIContent(str2);

			sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Small));

			// On top of the CalcSize result, the text width gets one small font height divided by
			// ScreenRatio, which widens the space the icon-bearing text claims before the
			// bracketed value is offset.
			textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x) + GetFontSize(eFontSize.Small, true) / ScreenRatio();
			textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);

			DrawText(dcoord - new Vector2(textWidth2 / 2.0f, 0.0f), guiContent.text, guiContent.image, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorActive);

			Color col = textColorNormal;

			if(ChallengesManager.chgData[i].bAchieved) {
				col = textColorGreen;
			}
			
			DrawText(dcoord + new Vector2(textWidth / 2.0f, 0.0f), guiContent2.text, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, col);
			
			dcoord.y -= GetFontSize(eFontSize.Small, true);			
		}

		// Counting the loop's step, the message centre ends up half a small line plus half a big
		// line below the challenge row's centre, so the two rows meet without overlapping.
		dcoord.y += GetFontSize(eFontSize.Small, true) * 0.5f - GetFontSize(eFontSize.Big, true) * 0.5f;

		// The message follows bChallengesFulfilled, the same flag InitCurrentScreen uses to choose
		// the success or failure sound.
		if(ChallengesManager.bChallengesFulfilled) {
			str = LanguageManager.GetString(LanguageManager.eStrings.SuccessMessage);
		
			DrawText(dcoord, str, null, GetFontSize(eFontSize.Big), TextAnchor.MiddleCenter);		
		}
		else {
			str = LanguageManager.GetString(LanguageManager.eStrings.FailureMessage);
		
			DrawText(dcoord, str, null, GetFontSize(eFontSize.Big), TextAnchor.MiddleCenter, textColorNormalDark);		
		}
		
		dcoord.y -= GetFontSize(eFontSize.Big, true) * 0.5f + 0.015f;

		rCoord = AbsScreenCoord(0.5f, dcoord.y, 3.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Big, true) * 0.55f + 0.015f;

		str = PlayerManager.GetStats().GetScore().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		guiContent = new GUIContent(str);

		// The score is measured at the VeryBig size it is drawn at. Stars here are one big font
		// height tall, and starsWidth reserves 3.7 of them.
		sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.VeryBig));

		textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);

		Vector2 starSize = new Vector2(GetFontSize(eFontSize.Big, true) / ScreenRatio(), GetFontSize(eFontSize.Big, true));

		float starsWidth = starSize.x * 3.7f;

		// The score shifts left by half of starsWidth, and the stars sit half a star past its
		// right edge, measured from dcoord without that shift.
		DrawText(dcoord + new Vector2(-starsWidth / 2.0f, 0.0f), str, null, GetFontSize(eFontSize.VeryBig), TextAnchor.MiddleCenter, textColorActive);
			
		DrawStars(dcoord + new Vector2(textWidth / 2.0f + starSize.x / 2.0f, 0.0f), starSize.y, PlayerManager.GetStats().GetStars());

		dcoord.x = 0.5f;
		dcoord.y -= GetFontSize(eFontSize.Big, true) * 0.6f + GetFontSize(eFontSize.Normal, true) * 0.5f;

		// A new high score shows a short message in place of the stored high score row; otherwise
		// the same label, value and stars layout as on the pre-scene screen is drawn.
		if(PlayerManager.bNewHighScore) {
			str = LanguageManager.GetString(LanguageManager.eStrings.NewHigScoreShortMessage);
		
			DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);
		}
		else {
			str = LanguageManager.GetString(LanguageManager.eStrings.HighScore) + ":";

			string str2 = " " + PlayerManager.GetStats().GetHighScoreCurrentScene().ToString("N0", LanguageManager.GetCurrentCultureInfo());

			guiContent = new GUIContent(str);
			
			guiContent2 = new GUIContent(str2);
	
			sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Normal));
	
			textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);
			textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);
			
			starSize = new Vector2(GetFontSize(eFontSize.Normal, true) * 0.75f / ScreenRatio(), GetFontSize(eFontSize.Normal, true) * 0.75f);
	
			starsWidth = starSize.x * 4.2f;
	
			DrawText(dcoord + new Vector2(-textWidth2 / 2.0f - starsWidth / 2.0f, 0.0f), str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);
	
			DrawText(dcoord + new Vector2(textWidth / 2.0f - starsWidth / 2.0f, 0.0f), str2, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive);
			
			int nStars = PlayerManager.GetStats().GetStarsCurrentScene();
	
			dcoord.x += textWidth / 2.0f + textWidth2 / 2.0f + starSize.x / 2.0f;
				
			DrawStars(dcoord, starSize.y, nStars);
		}

		coord = new Vector2(0.5f, 0.105f);
		dcoord = coord;

		Vector2 buttonOffset = new Vector2(0.11f, 0.03f);
		float buttonOffsetX = 0.02f;
		
		dcoord.x = 0.07f;
		dcoord.y = coord.y + buttonOffset.y;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);
		
		GUIStyle guiStyle = GUI.skin.GetStyle("Button_Exit");
		
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Exit)) || (GameManager.bInputEscapePressed && !AnyActiveDialog())) {
			GameManager.bInputEscapePressed = false;
			
			// Exit loads the scene that GetSceneLoadName gives for 27 through the Loading screen,
			// rather than opening a dialog as on the pause and pre-scene screens.
			sceneNameToLoad = GameManager.GetSceneLoadName(27);
			
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Loading);
		}

		dcoord.x = coord.x - buttonOffset.x * 2.0f - buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y * 2.0f;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);
		
		guiStyle = GUI.skin.GetStyle("Button_Details");

		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Stats))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.PostSceneDetails);
		}

		dcoord.x = coord.x - buttonOffset.x - buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Replay");
		
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Replay))) {
			// Replay reloads the current scene by name through the Loading screen.
			sceneNameToLoad = GameManager.GetCurrentSceneLoadName();

			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Loading);
		}

		dcoord.x = coord.x;
		dcoord.y = coord.y + buttonOffset.y * 2.0f;
		
		rCoord = new Rect(dcoord.x, dcoord.y, bigButtonSize.x, bigButtonSize.y);
		
		guiStyle = GUI.skin.GetStyle("Button_Play");

		// When the next scene is locked, the Play style's background is drawn dimmed under a grey,
		// half-transparent GUI.color and no button is created. GUI.color is then reset to white so
		// later drawing is not tinted. The texture call converts rCoord through AbsScreenCoord,
		// whereas GUIButton takes the relative Rect directly.
		if(!ChallengesManager.bNextSceneUnlocked) {
			GUI.color = new Color(0.3f, 0.3f, 0.3f, 0.5f);

			GUI.DrawTexture(AbsScreenCoord(rCoord), guiStyle.normal.background);
			
			GUI.color = Color.white;
		}
		else if(GUIButton(rCoord, guiStyle, null)) {
			sceneNameToLoad = GameManager.GetNextSceneLoadName();
		
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Loading);
		}

		DrawText(new Vector2(dcoord.x, dcoord.y - bigButtonSize.y / 2.0f - GetFontSize(eFontSize.VerySmall, true) / 2.0f), LanguageManager.GetString(LanguageManager.eStrings.NextScene), null, GetFontSize(eFontSize.VerySmall), TextAnchor.MiddleCenter, textColorActive);

		dcoord.x = coord.x + buttonOffset.x + buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Settings");
		
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Settings))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Settings);
		}

		dcoord.x = coord.x + buttonOffset.x * 2.0f + buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y * 2.0f;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);
		
		guiStyle = GUI.skin.GetStyle("Button_Help");
		
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.GameHelp))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.GameHelp);
		}
	}

	/// <summary>
	/// Draws the scene statistics: titles, the final score with stars, two columns of counters
	/// split by a vertical separator, and a gem summary, followed by a back button to
	/// previousScreen. It reads the stats object once into playerStats and changes no game state
	/// apart from whatever BackButton does.
	/// </summary>
	private void MenuScreenPostSceneDetails() {
		Vector2 coord = new Vector2(0.5f, 0.9f);
		Vector2 dcoord = coord;

		PlayerManager.CStats playerStats = PlayerManager.GetStats();

		string str = LanguageManager.GetString(LanguageManager.eStrings.TheVillage + (int)GameManager.sceneData.chapter);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormalDark);

		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.8f;
		
		str = LanguageManager.GetString(LanguageManager.eStrings.SceneI + (int)GameManager.sceneData.scene);

		str = str + ": " + LanguageManager.GetString(LanguageManager.eStrings.VillageI + (int)GameManager.sceneData.scene);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		dcoord.y -= GetFontSize(eFontSize.Normal, true);
		
		str = LanguageManager.GetString(LanguageManager.eStrings.SceneStats);

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive);

		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		Rect rCoord = AbsScreenCoord(0.5f, dcoord.y, 2.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		str = LanguageManager.GetString(LanguageManager.eStrings.FinalScore) + ":";

		string str2 = " " + PlayerManager.GetStats().GetScore().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		GUIContent guiContent = new GUIContent(str);
		
		GUIContent guiContent2 = new GUIContent(str2);

		sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Normal));

		float textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);
		float textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);
		
		Vector2 starSize = new Vector2(GetFontSize(eFontSize.Normal, true) * 0.75f / ScreenRatio(), GetFontSize(eFontSize.Normal, true) * 0.75f);

		float starsWidth = starSize.x * 4.2f;

		DrawText(dcoord + new Vector2(-textWidth2 / 2.0f - starsWidth / 2.0f, 0.0f), str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		DrawText(dcoord + new Vector2(textWidth / 2.0f - starsWidth / 2.0f, 0.0f), str2, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive);
			
		dcoord.x += textWidth / 2.0f + textWidth2 / 2.0f + starSize.x / 2.0f;
			
		DrawStars(dcoord, starSize.y, playerStats.GetStars());

		dcoord.y -= GetFontSize(eFontSize.Small, true) * 1.4f;

		// The vertical SliderMark separator at x 0.5 is placed 0.15 below the first row, with size
		// values 0.015 and 0.4, between the two columns.
		rCoord = AbsScreenCoord(0.5f, dcoord.y - 0.15f, 0.015f, 0.4f);

		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);

		// Column anchors: left labels start at 0.1 with values right-aligned at 0.47, and right
		// labels start at 0.53 with values right-aligned at 0.9. Sub-rows are indented by 0.05,
		// such as the three kill rows under TotalKilled and two collected rows under
		// PotionsCollected.
		float fCol1Offset = 0.1f;
		float fCol2Offset = 0.47f;
		
		float fCol3Offset = 0.53f;
		float fCol4Offset = 0.9f;
		
		dcoord.x = fCol1Offset;

		// fColsStartY keeps the first row's height so the right column can restart there after the
		// left column has drawn its six rows.
		float fColsStartY = dcoord.y;

		str = LanguageManager.GetString(LanguageManager.eStrings.WavesCompleted) + ":";
							
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol2Offset;
					
		str = playerStats.GetWavesCompleted().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol1Offset;
		dcoord.y -= GetFontSize(eFontSize.Small, true);

		str = LanguageManager.GetString(LanguageManager.eStrings.MaxWavesUnwounded) + ":";
							
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol2Offset;
					
		str = playerStats.GetMaxWavesUnwounded().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol1Offset;
		dcoord.y -= GetFontSize(eFontSize.Small, true);

		str = LanguageManager.GetString(LanguageManager.eStrings.TotalKilled) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol2Offset;
					
		str = playerStats.GetTotalKilled().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol1Offset + 0.05f;
		dcoord.y -= GetFontSize(eFontSize.Small, true);
		
		str = LanguageManager.GetString(LanguageManager.eStrings.KilledZombies) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol2Offset;
					
		str = playerStats.GetKilledZombies().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol1Offset + 0.05f;
		dcoord.y -= GetFontSize(eFontSize.Small, true);
		
		str = LanguageManager.GetString(LanguageManager.eStrings.KilledMonsters) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol2Offset;
					
		str = playerStats.GetKilledMonsters().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol1Offset + 0.05f;
		dcoord.y -= GetFontSize(eFontSize.Small, true);

		str = LanguageManager.GetString(LanguageManager.eStrings.KilledWitches) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol2Offset;
					
		str = playerStats.GetKilledWitches().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol3Offset;
		// The right column restarts at the top row, using the third and fourth anchors.
		dcoord.y = fColsStartY;
		
		str = LanguageManager.GetString(LanguageManager.eStrings.LifeLost) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol4Offset;
					
		str = playerStats.GetLifeLost().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol3Offset;
		dcoord.y -= GetFontSize(eFontSize.Small, true);
		
		str = LanguageManager.GetString(LanguageManager.eStrings.ForceUsed) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol4Offset;
					
		str = playerStats.GetForceUsed().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol3Offset;
		dcoord.y -= GetFontSize(eFontSize.Small, true);
		
		str = LanguageManager.GetString(LanguageManager.eStrings.PotionsCollected) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol4Offset;
					
		str = playerStats.GetPotionsCollected().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol3Offset + 0.05f;
		dcoord.y -= GetFontSize(eFontSize.Small, true);
		
		str = LanguageManager.GetString(LanguageManager.eStrings.LifeCollected) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol4Offset;
					
		str = playerStats.GetLifeCollected().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol3Offset + 0.05f;
		dcoord.y -= GetFontSize(eFontSize.Small, true);
		
		str = LanguageManager.GetString(LanguageManager.eStrings.ForceCollected) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol4Offset;
					
		str = playerStats.GetForceCollected().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		dcoord.x = fCol3Offset;
		dcoord.y -= GetFontSize(eFontSize.Small, true);
		
		str = LanguageManager.GetString(LanguageManager.eStrings.SpellsUsed) + ":";

		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleLeft);

		dcoord.x = fCol4Offset;
					
		str = playerStats.GetSpellsUsed().ToString("N0", LanguageManager.GetCurrentCultureInfo());
					
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleRight, textColorActive);

		// The right column also has six rows, so the cursor continues from the same height both
		// columns end at.
		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		rCoord = AbsScreenCoord(0.5f, dcoord.y, 3.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		dcoord.x = 0.5f;

		// The gem line has four centre-anchored pieces measured at the normal size. Each piece is
		// shifted right by half the widths of the pieces before it and left by half the widths
		// after it, so they sit end to end with the whole line centred. With four widths of 0.1 at
		// x = 0.5 the centres are 0.35, 0.45, 0.55 and 0.65.
		sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Normal));
		
		str = LanguageManager.GetString(LanguageManager.eStrings.GemsCollected) + ":";
		
		guiContent = new GUIContent(str);

		textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);
		
		str2 = " +" + playerStats.GetGemsCollected().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		guiContent2 = new GUIContent(str2);
			
		textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);

		// The three leading spaces in str3 are measured along with the text, so they form the gap
		// between the collected gems and the total.
		string str3 = "   " + LanguageManager.GetString(LanguageManager.eStrings.TotalGems) + ":";

		GUIContent guiContent3 = new GUIContent(str3);

		float textWidth3 = RelScreenX(sTextsStyle.CalcSize(guiContent3).x);

		string str4 = " " + PlayerManager.GetStats().GetGems().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		GUIContent guiContent4 = new GUIContent(str4);
			
		float textWidth4 = RelScreenX(sTextsStyle.CalcSize(guiContent4).x);

		DrawText(dcoord + new Vector2(-textWidth2 / 2.0f - textWidth3 / 2.0f - textWidth4 / 2.0f, 0.0f), str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		DrawText(dcoord + new Vector2(textWidth / 2.0f - textWidth3 / 2.0f - textWidth4 / 2.0f, 0.0f), str2, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorGems);

		DrawText(dcoord + new Vector2(textWidth / 2.0f + textWidth2 / 2.0f - textWidth4 / 2.0f, 0.0f), str3, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		DrawText(dcoord + new Vector2(textWidth / 2.0f + textWidth2 / 2.0f + textWidth3 / 2.0f, 0.0f), str4, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorGems);

		// Passes previousScreen to BackButton as the screen to go back to.
		BackButton(previousScreen);
	}

	/// <summary>
	/// Draws the pause screen: gem balance, titles, the current wave and unwounded count, total
	/// kills, the challenge row, the score, and the stored high score with stars. Buttons cover
	/// exit, resume, replay, settings and help. Resume switches back to the Game screen, whose
	/// InitCurrentScreen case is what unpauses; Replay and Exit only open the ReplayScene and
	/// BackToMenu dialogs.
	/// </summary>
	private void MenuScreenPause() {
		Vector2 coord = new Vector2(0.5f, 0.9f);
		Vector2 dcoord = coord;

		dcoord.x += 0.02f;

		string str = PlayerManager.GetStats().GetGems().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		DrawText(dcoord, str, textureMisc[(int)eTextureMisc.IconGem], GetFontSize(eFontSize.Normal), TextAnchor.MiddleRight, textColorGems);

		dcoord.x = coord.x;
		
		str = LanguageManager.GetString(LanguageManager.eStrings.TheVillage + (int)GameManager.sceneData.chapter);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorNormalDark);

		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.8f;
		
		str = LanguageManager.GetString(LanguageManager.eStrings.SceneI + (int)GameManager.sceneData.scene);

		str = str + ": " + LanguageManager.GetString(LanguageManager.eStrings.VillageI + (int)GameManager.sceneData.scene);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		Rect rCoord = AbsScreenCoord(0.5f, dcoord.y, 2.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		dcoord.x = 0.5f;
		
		str = LanguageManager.GetString(LanguageManager.eStrings.GamePaused);
		
		DrawText(dcoord, str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive);

		dcoord.y -= GetFontSize(eFontSize.Normal, true);

		// The wave and kill counts form two label-and-value pairs on one row, centred at x 0.35
		// and 0.65, using the same offsets as the other pairs.
		dcoord.x = 0.35f;
	
		str = LanguageManager.GetString(LanguageManager.eStrings.Wave) + ":";

		// nWave is shown plus one, so 0 reads as wave 1. The wave and unwounded numbers are joined
		// with default number formatting instead of the culture-aware N0 used elsewhere.
		string str2 = " " + (ZombieManager.nWave + 1) + " (" + LanguageManager.GetString(LanguageManager.eStrings.Unwounded) + " " + PlayerManager.GetStats().GetWavesUnwounded() + ")";

		GUIContent guiContent = new GUIContent(str);
		
		GUIContent guiContent2 = new GUIContent(str2);

		sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Small));

		float textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);
		float textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);

		DrawText(dcoord - new Vector2(textWidth2 / 2.0f, 0.0f), str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter);

		DrawText(dcoord + new Vector2(textWidth / 2.0f, 0.0f), str2, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorActive);

		dcoord.x = 0.65f;
	
		str = LanguageManager.GetString(LanguageManager.eStrings.TotalKilled) + ":";

		str2 = " " + PlayerManager.GetStats().GetTotalKilled().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		guiContent = new GUIContent(str);
		guiContent2 = new GUIContent(str2);

		sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Small));

		textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);
		textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);

		DrawText(dcoord - new Vector2(textWidth2/ 2.0f, 0.0f), str, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter);

		DrawText(dcoord + new Vector2(textWidth / 2.0f, 0.0f), str2, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorActive);
		
		dcoord.y -= GetFontSize(eFontSize.Small, true) * 0.5f + 0.015f;

		rCoord = AbsScreenCoord(0.5f, dcoord.y, 3.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		dcoord.x = 0.5f;

		DrawText(dcoord, LanguageManager.GetString(LanguageManager.eStrings.ChgChallenge) + ":", null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		dcoord.y -= GetFontSize(eFontSize.Small, true);

		for(int i = 0; i < 1; i++) {
			str = ChallengesManager.GetChallengeString(i);

			str2 = " (" + ChallengesManager.GetStatsValue(i).ToString("N0", LanguageManager.GetCurrentCultureInfo()) + ")";
			
			guiContent = new GUIContent(str, textureMisc[ChallengesManager.chgData[i].bAchieved ? 5 : 6]);
			
			guiContent2 = new GUIContent(str2);

			sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Small));

			textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x) + GetFontSize(eFontSize.Small, true) / ScreenRatio();
			textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);

			DrawText(dcoord - new Vector2(textWidth2 / 2.0f, 0.0f), guiContent.text, guiContent.image, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, textColorActive);

			Color col = textColorNormal;

			if(ChallengesManager.chgData[i].bAchieved) {
				col = textColorGreen;
			}
			
			DrawText(dcoord + new Vector2(textWidth / 2.0f, 0.0f), guiContent2.text, null, GetFontSize(eFontSize.Small), TextAnchor.MiddleCenter, col);
			
			dcoord.y -= GetFontSize(eFontSize.Small, true);
		}

		// After the challenge loop's step, this moves back up by half a small line less 0.015,
		// leaving the separator half a small line plus 0.015 below the challenge row's centre.
		dcoord.y += GetFontSize(eFontSize.Small, true) * 0.5f - 0.015f;

		rCoord = AbsScreenCoord(0.5f, dcoord.y, 3.0f, 0.005f);
		
		GUI.DrawTexture(rCoord, textureMisc[(int)eTextureMisc.SliderMark]);
		
		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.5f + 0.015f;

		dcoord.x = 0.5f;

		str = LanguageManager.GetString(LanguageManager.eStrings.Score) + ":";

		str2 = " " + PlayerManager.GetStats().GetScore().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		guiContent = new GUIContent(str);
		guiContent2 = new GUIContent(str2);

		sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Normal));

		textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);
		textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);

		DrawText(dcoord - new Vector2(textWidth2/ 2.0f, 0.0f), str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		DrawText(dcoord + new Vector2(textWidth / 2.0f, 0.0f), str2, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive);
		
		dcoord.x = 0.5f;
		dcoord.y -= GetFontSize(eFontSize.Normal, true) * 0.8f;

		str = LanguageManager.GetString(LanguageManager.eStrings.HighScore) + ":";

		str2 = " " + PlayerManager.GetStats().GetHighScoreCurrentScene().ToString("N0", LanguageManager.GetCurrentCultureInfo());

		guiContent = new GUIContent(str);
		
		guiContent2 = new GUIContent(str2);

		sTextsStyle.fontSize = (int)AbsScreenY(GetFontSize(eFontSize.Normal));

		textWidth = RelScreenX(sTextsStyle.CalcSize(guiContent).x);
		textWidth2 = RelScreenX(sTextsStyle.CalcSize(guiContent2).x);
		
		Vector2 starSize = new Vector2(GetFontSize(eFontSize.Normal, true) * 0.75f / ScreenRatio(), GetFontSize(eFontSize.Normal, true) * 0.75f);

		float starsWidth = starSize.x * 4.2f;

		DrawText(dcoord + new Vector2(-textWidth2 / 2.0f - starsWidth / 2.0f, 0.0f), str, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter);

		DrawText(dcoord + new Vector2(textWidth / 2.0f - starsWidth / 2.0f, 0.0f), str2, null, GetFontSize(eFontSize.Normal), TextAnchor.MiddleCenter, textColorActive);
		
		int nStars = PlayerManager.GetStats().GetStarsCurrentScene();

		dcoord.x += textWidth / 2.0f + textWidth2 / 2.0f + starSize.x / 2.0f;
			
		DrawStars(dcoord, starSize.y, nStars);

		// The button row sits at 0.125 here, a little higher than the 0.105 used on the pre-scene
		// and results screens, with four smaller buttons around Play.
		coord = new Vector2(0.5f, 0.125f);
		dcoord = coord;

		Vector2 buttonOffset = new Vector2(0.11f, 0.03f);
		float buttonOffsetX = 0.02f;
		
		dcoord.x = 0.07f;
		dcoord.y = coord.y + buttonOffset.y;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		GUIStyle guiStyle = GUI.skin.GetStyle("Button_Exit");
		
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Exit)) || (GameManager.bInputEscapePressed && !AnyActiveDialog())) {
			GameManager.bInputEscapePressed = false;
									
			SetCurrentDialog(eDialog.BackToMenu);
		}

		dcoord.x = coord.x;
		dcoord.y = coord.y + buttonOffset.y * 2.0f;
		
		rCoord = new Rect(dcoord.x, dcoord.y, bigButtonSize.x, bigButtonSize.y);
		
		guiStyle = GUI.skin.GetStyle("Button_Play");

		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Play))) {
			// Resume only switches to Game; nothing is saved on this path.
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Game);
		}

		dcoord.x = coord.x - buttonOffset.x - buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Replay");
		
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Replay))) {
			// Replay asks through the ReplayScene dialog instead of loading directly as the
			// results screen does.
			SetCurrentDialog(eDialog.ReplayScene);
		}

		dcoord.x = coord.x + buttonOffset.x + buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);

		guiStyle = GUI.skin.GetStyle("Button_Settings");
		
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.Settings))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Settings);
		}

		dcoord.x = coord.x + buttonOffset.x * 2.0f + buttonOffsetX;
		dcoord.y = coord.y + buttonOffset.y * 2.0f;
		
		rCoord = new Rect(dcoord.x, dcoord.y, normalButtonSize.x, normalButtonSize.y);
		
		guiStyle = GUI.skin.GetStyle("Button_Help");
		
		if(GUIButton(rCoord, guiStyle, LanguageManager.GetString(LanguageManager.eStrings.GameHelp))) {
			MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.GameHelp);
		}
	}

	//------------------------------------------------------------------------------

	public override void Update() {
		// No per-frame work of its own beyond the base Update.
		base.Update();	
	}
	
	//------------------------------------------------------------------------------
	
	public override void OnGUI() {
		// The game skin is set before any screen draws, so the GUI.skin.GetStyle lookups for
		// button and toggle styles resolve against it.
		GUI.skin = gameGUISkin;
		
		switch(currentScreen) {
			// The Game screen draws no menu here; only base.OnGUI runs for it.
			case eMenuScreen.Game:
			break;

			case eMenuScreen.PreScene:
				MenuScreenPreScene();
			break;

			//----------
			
			case eMenuScreen.PostScene:
				MenuScreenPostScene();
			break;
			
			//----------
			
			case eMenuScreen.PostSceneDetails:
				MenuScreenPostSceneDetails();
			break;
			
			//----------

			case eMenuScreen.Pause:
				MenuScreenPause();
			break;
		}

		// The base OnGUI runs after the screen's own drawing in the same pass, so whatever it
		// draws comes later.
		base.OnGUI();
	}
}
