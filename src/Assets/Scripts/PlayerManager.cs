/*
 * Keeps the player's state for a level: life and force, score and stars, per-scene and per-chapter
 * records, unlocks, kill and usage counters, the spell table and the purchasable advantages. Awake
 * creates the single CStats instance. Start then builds the spell table from that instance's base
 * force cost, so the order Awake then Start matters. CStats reads the outer class's static advData
 * and bNewHighScore, so damage, force and score updates depend on Start having run. Each frame,
 * Update picks the nearest living zombie, regenerates life and force once per game second, and
 * ends Slowdown and Paralysis once their duration has passed.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	/// <summary>
	/// Per-spell tuning row, indexed by eSpells. timeUsed is passed to GameManager.TimePassed and
	/// compared with rechargingTime to gate reuse, and with maxtime to end the Slowdown and
	/// Paralysis effects.
	/// </summary>
	public struct sSpellData
	{
		public bool							bActive;
		public bool							bDefensive;
		public int							level;
		public int							priceGems;
		public float						forceCost;
		public float						power;
		public float						range;
		public float						maxtime;
		public float						rechargingTime;
		public float						timeUsed;
	}
	
	/// <summary>
	/// The order matters because the values index spellData and unlockedSpell, and are added to
	/// GUIManager.eGUIelement.IconSpellForce to find a spell's icon. MaxSpells is the count used to
	/// size those arrays, not a spell.
	/// </summary>
	public enum eSpells : int
	{
		Force=0,
		FireBall,
		FireWall,
		LightningBall,
		LightningBolt,
		RainbowBall,
		Whirlwind,
		BlackHole,
		Slowdown,
		Paralysis,
		Shield,
		ForceShield,
		MaxSpells
	}
	
	/// <summary>
	/// MaxAchievements is the count that sizes the unlockedAch array; the other values are indexes
	/// into it.
	/// </summary>
	public enum eAchievements : int
	{
		ZombieKiller=0,
		ZombieDestroyer,
		ZombieTerror,
		ZombieTerminator,
		MonsterKiller,
		MonsterTerminator,
		WitchKiller,
		WitchTerminator,
		TrainingDay,
		OnTheWay,
		Survivor,
		ZombieAwakening,
		Chest,
		Loaded,
		Rich,
		TheRichest,
		WizardTrainee,
		Wizard,
		WizardMaster,
		KeeperOfMagic,
		MaxAchievements
	}
	
	/// <summary>
	/// Indexes advData; MaxAdvantages is the count used to size it.
	/// </summary>
	public enum eAdvTypes : int
	{
		Resistance=0,
		ForceCost,
		MorePotions,
		RecoverFaster,
		HitHarder,
		MaxAdvantages
	}
	
	/// <summary>
	/// iValue is a percentage for Resistance, ForceCost and RecoverFaster, as AddLife, AddForce and
	/// Update use it; bActive must be true for any of them to apply.
	/// </summary>
	public struct sAdvData
	{
		public bool			bActive;
		public int			iValue;
		public int			priceGems;
		public string		strStyle;
	}
	
	/// <summary>
	/// Holds all mutable player numbers behind Get/Set/Add accessors. Add methods only accumulate,
	/// but a few also update a paired maximum or challenge counter, or reset streaks as a side
	/// effect.
	/// </summary>
	public	class				CStats
	{
		/// <summary>
		/// Life and force are clamped to [0, 100] by AddLife and AddForce; baseForceCost is also
		/// the low-force warning threshold and the unit for spell costs.
		/// </summary>
		const float			maxLife=100.0f;
		const float			maxForce=100.0f;
		const float			baseForceCost=10.0f;
	
		/// <summary>
		/// Per-chapter and per-scene arrays, sized in the constructor from GameManager.maxChapters
		/// and maxScenes and indexed by chapter or scene number without bounds checks.
		/// </summary>
		int[]					highScoreChapter=null;
		int[]					starsChapter=null;
		int[]					highScoreScene=null;
		int[]					starsScene=null;
		bool[]				unlockedScene=null;
		bool[]				unlockedSpell=null;
	
		/// <summary>
		/// The ...Ach counters are kept apart from the plain kill and gem counters and have their
		/// own setters, so they can be reset on their own.
		/// </summary>
		int					killedZombiesAch=0;
		int					killedZombies=0;
		int					killedMonstersAch=0;
		int					killedMonsters=0;
		int					killedWitchesAch=0;
		int					killedWitches=0;
		bool[]				unlockedAch=null;	
		int					gemsCollectedAch=0;	
		int					gemsCollected=0;	
		
		int					score=0;
		int					stars=0;
		int					wavesCompleted=0;
		
		/// <summary>
		/// Counters with a matching max field, such as wavesUnwounded and killedZombiesUnwounded,
		/// are streaks. AddLifeLost sets them to zero, and their Add methods raise the max when the
		/// streak passes it.
		/// </summary>
		int					wavesUnwounded=0;
		int					maxWavesUnwounded=0;
		int					totalKilled=0;
		int					spellsUsed=0;
		int					spellsUsedChallenges=0;
		int					killedZombiesUnwounded=0;
		int					maxKilledZombiesUnwounded=0;
		int					killedZombiesForce=0;
		int					killedZombiesSpells=0;
		int					killedZombiesDragging=0;
		int					killedZombiesAttacking=0;
		int					killedZombiesEating=0;
		int					killedMonstersAttacking=0;
		int					killedWitchesAttacking=0;
		int					hitZombies=0;
		int					hitZombiesHead=0;
		int					numZombiesEating=0;
		int					potionsCollected=0;
		float				life=maxLife;
		float				lifeLost=0.0f;
		float				lifeLostCurrentWave=0.0f;
		float				lifeLostChallenges=0.0f;
		float				lifeCollected=0.0f;
		float				force=maxForce;
		float				forceUsed=0.0f;
		float				forceUsedChallenges=0.0f;
		float				forceCollected=0.0f;
		int					gems=0;
		
		/// <summary>
		/// Starts a fresh profile. Only scene 0 and the Force spell are unlocked, all records and
		/// achievements are cleared, and life and force start full.
		/// </summary>
		public CStats()
		{
			int				n;
			
			score=0;
			stars=0;
			
			highScoreChapter=new int[GameManager.maxChapters];
			starsChapter=new int[GameManager.maxChapters];
			for(n=0;n<GameManager.maxChapters;n++)
			{
				highScoreChapter[n]=0;
				starsChapter[n]=0;
			}
			highScoreScene=new int[GameManager.maxScenes];
			starsScene=new int[GameManager.maxScenes];
			for(n=0;n<GameManager.maxScenes;n++)
			{
				highScoreScene[n]=0;
				starsScene[n]=0;
			}

			unlockedScene=new bool[GameManager.maxScenes];
			for(n=0;n<GameManager.maxScenes;n++)
			{
				if(n==0)
					unlockedScene[n]=true;
				else
					unlockedScene[n]=false;
			}		
			unlockedSpell=new bool[(int)PlayerManager.eSpells.MaxSpells];
			for(n=0;n<(int)PlayerManager.eSpells.MaxSpells;n++)
			{
				if(n==(int)PlayerManager.eSpells.Force)
					unlockedSpell[n]=true;
				else
					unlockedSpell[n]=false;
			}		
			
			wavesCompleted=0;
			wavesUnwounded=0;
			maxWavesUnwounded=0;
			totalKilled=0;
			killedZombies=0;
			killedMonsters=0;
			killedWitches=0;
			spellsUsed=0;
			spellsUsedChallenges=0;
			killedZombiesUnwounded=0;
			maxKilledZombiesUnwounded=0;
			killedZombiesForce=0;
			killedZombiesSpells=0;
			killedZombiesDragging=0;
			killedZombiesAttacking=0;
			killedZombiesEating=0;
			killedMonstersAttacking=0;
			killedWitchesAttacking=0;
			hitZombies=0;
			hitZombiesHead=0;
			numZombiesEating=0;
			potionsCollected=0;
			life=maxLife;
			lifeLost=0.0f;
			lifeLostCurrentWave=0.0f;
			lifeLostChallenges=0.0f;
			lifeCollected=0.0f;
			force=maxForce;
			forceUsed=0.0f;
			forceUsedChallenges=0.0f;
			forceCollected=0.0f;
			gems=0;
			gemsCollected=0;
			
			unlockedAch=new bool[(int)PlayerManager.eAchievements.MaxAchievements];
			for(n=0;n<(int)PlayerManager.eAchievements.MaxAchievements;n++)
				unlockedAch[n]=false;
			killedZombiesAch=0;
			killedMonstersAch=0;
			killedWitchesAch=0;
			gemsCollectedAch=0;
		}
	
		public int			GetScore()
		{
			return score;
		}

		public void			SetScore(int val)
		{
			score=val;
		}
	
		/// <summary>
		/// Adds qty to the score and, as side effects, latches the new-high-score flag, awards
		/// stars and shows floating text. In the Sandbox scene nothing is added at all.
		/// </summary>
		public void			AddScore(int qty,bool bText3D,Vector3 pos)
		{
			if(GameManager.sceneData.scene==SceneData.eScene.Sandbox)
				return;
			
			score+=qty;
			
			// bNewHighScore is static on PlayerManager and is cleared only in Start, so the
			// high-score check and message happen at most once per level load.
			if(!bNewHighScore)
			{
				int		nHighScore=GetHighScoreCurrentScene();
				
				if(score>nHighScore)
				{
					bNewHighScore=true;
					// When the stored high score is 0, as on a scene's first play, the flag is
					// still set but no message or sound is given.
					if(nHighScore>0)
					{
						GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.NewHigScoreMessage),null,MenuManager.textColorActive, 8.0f, 4);
						SFXManager.PutSound(SFXManager.eSFX.UI_Msg_New_High_Score, SFXManager.cameraAS);
					}
				}
			}		
			
			// Stars go up one per call, at 25%, 60% and 100% of ZombieManager.minScore3Stars. With
			// a threshold of 10000, a score of 2600 gives 1 star. A single call that jumps from 0
			// to 12000 still only gives 1 star, and later calls raise it further.
			switch(stars)
			{
				case 0:
					if(score>ZombieManager.minScore3Stars*0.25f)
					{
						SetStars(1);
						GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.Got1StarMessage),null,MenuManager.textColorActive, 8.0f,2);
						SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Got_New_Star, SFXManager.cameraAS);			
					}
					break;
				case 1:
					if(score>ZombieManager.minScore3Stars*0.60f)
					{
						SetStars(2);
						GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.Got2StarsMessage),null,MenuManager.textColorActive, 8.0f,2);
						SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Got_New_Star, SFXManager.cameraAS);			
					}
					break;
				case 2:
					if(score>ZombieManager.minScore3Stars)
					{
						SetStars(3);
						GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.Got3StarsMessage),null,MenuManager.textColorActive, 8.0f,2);
						SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Got_3_Stars, SFXManager.cameraAS);
					}
					break;
				case 3:	// max stars possible reached
					break;
			}
			// Only gains of 1000 or more show 3D text. A point closer than 3 units to the camera
			// is pushed out to exactly 3 units along the same direction, and its height is raised
			// to at least 1. For example, a point 1 unit ahead ends up 3 units ahead.
			if(bText3D && qty>=1000)
			{
				float		dist=(pos-Camera.main.transform.position).magnitude;
				if(dist<3.0f)
				{
					pos=Camera.main.transform.position+(pos-Camera.main.transform.position).normalized*3.0f;
					if(pos.y<1.0f)
						pos.y=1.0f;
				}
				GUIManager.Put3DText(pos,"+"+qty.ToString("N0",LanguageManager.GetCurrentCultureInfo()),Color.white);
			}
		}
		
		public int			GetStars()
		{
			return stars;
		}
		
		public void			SetStars(int val)
		{
			stars=val;
		}
		
		/// <summary>
		/// Uses the scene currently loaded in GameManager.sceneData as the index.
		/// </summary>
		public int			GetHighScoreCurrentScene()
		{
			return highScoreScene[(int)GameManager.sceneData.scene];
		}

		public int			GetHighScoreScene(int nScene)
		{
			return highScoreScene[nScene];
		}
		
		public void			SetHighScoreCurrentScene(int val)
		{
			highScoreScene[(int)GameManager.sceneData.scene]=val;
		}
	
		public void			SetHighScoreScene(int nScene,int val)
		{
			highScoreScene[nScene]=val;
		}
	
		public int			GetStarsCurrentScene()
		{
			return starsScene[(int)GameManager.sceneData.scene];
		}

		public int			GetStarsScene(int nScene)
		{
			return starsScene[nScene];
		}
		
		public void			SetStarsCurrentScene(int val)
		{
			starsScene[(int)GameManager.sceneData.scene]=val;
		}
	
		public void			SetStarsScene(int nScene,int val)
		{
			starsScene[nScene]=val;
		}
		
		public int			GetHighScoreChapter(int nChapter)
		{
			return highScoreChapter[nChapter];
		}
		
		public void			SetHighScoreChapter(int nChapter,int val)
		{
			highScoreChapter[nChapter]=val;
		}
		
		public int			GetStarsChapter(int nChapter)
		{
			return starsChapter[nChapter];
		}
		
		public void			SetStarsChapter(int nChapter,int val)
		{
			starsChapter[nChapter]=val;
		}
				
		/// <summary>
		/// The allUnlockedTesting setting overrides the stored flags here and in GetUnlockedSpell,
		/// but not in GetLatestUnlockedScene.
		/// </summary>
		public bool			GetUnlockedScene(int nScene)
		{
			if(GameManager.settings.allUnlockedTesting)
				return true;

			return unlockedScene[nScene];
		}
		
		public void			SetUnlockedScene(int nScene,bool flag,bool bSave)
		{
			unlockedScene[nScene]=flag;
			if(bSave)
				GameManager.SaveGameData();
		}
		
		/// <summary>
		/// Returns the highest-numbered unlocked scene, even if lower ones are locked. It falls
		/// back to 0 when no flag is set.
		/// </summary>
		public int			GetLatestUnlockedScene()
		{
			int		n;
			int		nScene=0;
			
			for(n=0;n<GameManager.maxScenes;n++)
			{
				if(unlockedScene[n]==true)
					nScene=n;
			}		
			return nScene;
		}
		
		public bool			GetUnlockedSpell(int nSpell)
		{
			if(GameManager.settings.allUnlockedTesting)
				return true;

			return unlockedSpell[nSpell];
		}
		
		/// <summary>
		/// Besides storing the flag, this checks the level's HUD. If the spell's icon object is
		/// missing, it reloads the current scene through the loading screen, so the HUD gets
		/// rebuilt with the new spell.
		/// </summary>
		public void			SetUnlockedSpell(int nSpell,bool flag,bool bSave)
		{
			unlockedSpell[nSpell]=flag;
			if(bSave)
				GameManager.SaveGameData();

			if(!GameManager.OnMainMenu() && GUIManager.iGUI!=null)
			{
				// The icon index is IconSpellForce plus the spell number, so this relies on the
				// icon entries following eSpells order.
				int		nGUI=(int)GUIManager.eGUIelement.IconSpellForce+nSpell;
				
				if(GUIManager.iGUI[nGUI].GObj==null)
				{
					MenuManager.sceneNameToLoad=GameManager.GetCurrentSceneLoadName();
					MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Loading);
				}
			}
		}
		
		public int			GetWavesCompleted()
		{
			return wavesCompleted;
		}
		
		public void			AddWavesCompleted(int qty)
		{
			wavesCompleted+=qty;
		}
		
		public int			GetWavesUnwounded()
		{
			return wavesUnwounded;
		}
		
		public void			SetWavesUnwounded(int val)
		{
			wavesUnwounded=val;
		}
		
		/// <summary>
		/// Raises maxWavesUnwounded whenever the running streak passes it. Resetting the streak
		/// with SetWavesUnwounded(0) leaves the maximum in place.
		/// </summary>
		public void			AddWavesUnwounded(int qty)
		{
			wavesUnwounded+=qty;
			if(wavesUnwounded>maxWavesUnwounded)
				SetMaxWavesUnwounded(wavesUnwounded);
		}
		
		public int			GetMaxWavesUnwounded()
		{
			return maxWavesUnwounded;
		}

		public void			SetMaxWavesUnwounded(int val)
		{
			maxWavesUnwounded=val;
		}
		
		public int			GetTotalKilled()
		{
			return totalKilled;
		}
		
		public void			AddTotalKilled(int qty)
		{
			totalKilled+=qty;
		}
		
		public int			GetKilledZombies()
		{
			return killedZombies;
		}
		
		public void			AddKilledZombies(int qty)
		{
			killedZombies+=qty;
		}
		
		public int			GetKilledMonsters()
		{
			return killedMonsters;
		}

		public void			AddKilledMonsters(int qty)
		{
			killedMonsters+=qty;
		}
	
		public int			GetKilledWitches()
		{
			return killedWitches;
		}
		
		public void			AddKilledWitches(int qty)
		{
			killedWitches+=qty;
		}
		
		public int			GetSpellsUsed()
		{
			return spellsUsed;
		}

		/// <summary>
		/// Usage is also counted toward challenges only while
		/// ChallengesManager.bChallengesFulfilled is false. AddForceUsed and AddLifeLost follow the
		/// same pattern.
		/// </summary>
		public void			AddSpellsUsed(int qty)
		{
			spellsUsed+=qty;

			if(!ChallengesManager.bChallengesFulfilled)
				AddSpellsUsedChallenges(qty);
		}
		
		public int			GetSpellsUsedChallenges()
		{
			return spellsUsedChallenges;
		}
		
		public void			AddSpellsUsedChallenges(int qty)
		{
			spellsUsedChallenges+=qty;
		}
		
		public int			GetKilledZombiesUnwounded()
		{
			return killedZombiesUnwounded;
		}
		
		public void			SetKilledZombiesUnwounded(int val)
		{
			killedZombiesUnwounded=val;
		}
		
		public void			AddKilledZombiesUnwounded(int qty)
		{
			killedZombiesUnwounded+=qty;
			if(killedZombiesUnwounded>maxKilledZombiesUnwounded)
				SetMaxKilledZombiesUnwounded(killedZombiesUnwounded);
		}
		
		public int			GetMaxKilledZombiesUnwounded()
		{
			return maxKilledZombiesUnwounded;
		}

		public void			SetMaxKilledZombiesUnwounded(int val)
		{
			maxKilledZombiesUnwounded=val;
		}
	
		public int			GetKilledZombiesForce()
		{
			return killedZombiesForce;
		}
		
		public void			AddKilledZombiesForce(int qty)
		{
			killedZombiesForce+=qty;
		}

		public int			GetKilledZombiesSpells()
		{
			return killedZombiesSpells;
		}
		
		public void			AddKilledZombiesSpells(int qty)
		{
			killedZombiesSpells+=qty;
		}
		
		public int			GetKilledZombiesDragging()
		{
			return killedZombiesDragging;
		}
		
		public void			AddKilledZombiesDragging(int qty)
		{
			killedZombiesDragging+=qty;
		}		
		
		public int			GetKilledZombiesAttacking()
		{
			return killedZombiesAttacking;
		}

		public void			AddKilledZombiesAttacking(int qty)
		{
			killedZombiesAttacking+=qty;
		}

		public int			GetKilledZombiesEating()
		{
			return killedZombiesEating;
		}
		
		public void			AddKilledZombiesEating(int qty)
		{
			killedZombiesEating+=qty;
		}
		
		public int			GetKilledMonstersAttacking()
		{
			return killedMonstersAttacking;
		}

		public void			AddKilledMonstersAttacking(int qty)
		{
			killedMonstersAttacking+=qty;
		}
		
		public int			GetKilledWitchesAttacking()
		{
			return killedWitchesAttacking;
		}

		public void			AddKilledWitchesAttacking(int qty)
		{
			killedWitchesAttacking+=qty;
		}
	
		public int			GetHitZombies()
		{
			return hitZombies;
		}
		
		public void			AddHitZombies(int qty)
		{
			hitZombies+=qty;
		}

		public int			GetHitZombiesHead()
		{
			return hitZombiesHead;
		}
		
		public void			AddHitZombiesHead(int qty)
		{
			hitZombiesHead+=qty;
		}
		
		public int			GetNumZombiesEating()
		{
			return numZombiesEating;
		}
		
		public void			AddNumZombiesEating(int qty)
		{
			numZombiesEating+=qty;
		}
		
		public int			GetPotionsCollected()
		{
			return potionsCollected;
		}
		
		public void			AddPotionsCollected(int qty)
		{
			potionsCollected+=qty;
		}
		
		public float		GetLife()
		{
			return life;
		}
		
		public void			SetLife(float val)
		{
			life=val;
		}
		
		public float		GetMaxLife()
		{
			return maxLife;
		}
		
		public float		GetLifeLost()
		{
			return lifeLost;
		}
		
		/// <summary>
		/// Called from AddLife with a positive amount of damage. It records the loss, adds -qty to
		/// lifeLostCurrentWave so that value grows more negative, and ends both unwounded streaks.
		/// </summary>
		public void			AddLifeLost(float qty)
		{
			lifeLost+=qty;
			AddLifeLostCurrentWave(-qty);
			SetWavesUnwounded(0);
			SetKilledZombiesUnwounded(0);

			if(!ChallengesManager.bChallengesFulfilled)
				AddLifeLostChallenges(qty);
		}
	
		public float		GetLifeLostCurrentWave()
		{
			return lifeLostCurrentWave;
		}
		
		public void			SetLifeLostCurrentWave(float val)
		{
			lifeLostCurrentWave=val;
		}
		
		public void			AddLifeLostCurrentWave(float qty)
		{
			lifeLostCurrentWave+=qty;
		}
		
		public float		GetLifeLostChallenges()
		{
			return lifeLostChallenges;
		}
		
		public void			AddLifeLostChallenges(float qty)
		{
			lifeLostChallenges+=qty;
		}
		
		public float		GetLifeCollected()
		{
			return lifeCollected;
		}
		
		public void			AddLifeCollected(float qty)
		{
			lifeCollected+=qty;
		}
	
		public float		GetForce()
		{
			return force;
		}
		
		public void			SetForce(float val)
		{
			force=val;
		}
		
		public float		GetMaxForce()
		{
			return maxForce;
		}

		public float		GetBaseForceCost()
		{
			return baseForceCost;
		}
		
		/// <summary>
		/// Strictly greater than, so with exactly 10 force this returns false.
		/// </summary>
		public bool			EnoughBaseForce()
		{
			return (force>baseForceCost);
		}
		
		public float		GetForceUsed()
		{
			return forceUsed;
		}
		
		public void			AddForceUsed(float qty)
		{
			forceUsed+=qty;
			
			if(!ChallengesManager.bChallengesFulfilled)
				AddForceUsedChallenges(qty);
		}
		
		public float		GetForceUsedChallenges()
		{
			return forceUsedChallenges;
		}
		
		public void			AddForceUsedChallenges(float qty)
		{
			forceUsedChallenges+=qty;
		}
		
		public float		GetForceCollected()
		{
			return forceCollected;
		}
		
		public void			AddForceCollected(float qty)
		{
			forceCollected+=qty;
		}
		
		/// <summary>
		/// Applies a life change in place. It returns false only when the player is already dead,
		/// so a dead player cannot be healed through here. Otherwise it returns true, even under
		/// superPlayer, where life is not changed.
		/// </summary>
		public bool			AddLife(float qty,bool bStats)
		{
			if(life<=0.0f)
				return false;

			// Damage reductions stack by multiplying. With Resistance active at 25 in Scene_XVII,
			// -20 becomes -15 and then -7.5. Healing is never scaled.
			if(qty<0.0f)
			{
				if(advData[(int)PlayerManager.eAdvTypes.Resistance].bActive==true)
					qty*=1.0f-advData[(int)PlayerManager.eAdvTypes.Resistance].iValue/100.0f;

				if(GameManager.sceneData.scene==SceneData.eScene.Scene_XVI)
					qty*=0.5f;
				else if(GameManager.sceneData.scene==SceneData.eScene.Scene_XVII)
					qty*=0.5f;
				else if(GameManager.sceneData.scene==SceneData.eScene.Scene_XVIII)
					qty*=0.5f;
				else if(GameManager.sceneData.scene==SceneData.eScene.Scene_XIX)
					qty*=0.5f;
				else if(GameManager.sceneData.scene==SceneData.eScene.Scene_XX)
					qty*=0.5f;
			}

			if(!GameManager.settings.superPlayer)
			{
				// When bStats is set, damage is capped at the remaining life before it is
				// recorded. With life 5 and qty -7.5, only 5 is counted as lost.
				if(bStats==true && qty<0.0f)
				{
					if(-qty>life)
						qty=-life;
					AddLifeLost(-qty);
				}
			
				// Healing is cut to the missing amount first. Life 95 plus 10 becomes qty 5, and
				// the final clamp keeps life within [0, maxLife].
				if(life+qty>maxLife)
					qty=maxLife-life;
				
				life+=qty;
				if(life>maxLife)
					life=maxLife;
				else if(life<0.0f)
					life=0.0f;
			}
			
			// Uses the clamped qty, so healing that only tops up 2 points or less does not flash
			// the bar.
			if(qty>2.0f)
				GUIManager.HighlightLifeBar();
			
			return true;
		}

		/// <summary>
		/// Applies a force change in the same way as AddLife, but without a death check, and always
		/// returns true.
		/// </summary>
		public bool			AddForce(float qty,bool bStats)
		{
			// With the ForceCost advantage at 25, a cost of -10 becomes -7.5, and that reduced
			// amount is what gets recorded and subtracted.
			if(qty<0.0 && advData[(int)PlayerManager.eAdvTypes.ForceCost].bActive==true)
				qty*=1.0f-advData[(int)PlayerManager.eAdvTypes.ForceCost].iValue/100.0f;

			if(!GameManager.settings.superPlayer)
			{
				if(bStats==true && qty<0.0f)
					AddForceUsed(-qty);
			
				// The warning sounds only when a spend crosses from at least baseForceCost to
				// below it. Force 12 minus 5 triggers it; force 8 minus 5 does not.
				if(qty<0.0f && force>=baseForceCost && force+qty<baseForceCost)
					SFXManager.PutSound(SFXManager.eSFX.UI_InGame_Low_Force, SFXManager.cameraAS);

				if(force+qty>maxForce)
					qty=maxForce-force;
				
				force+=qty;
				if(force>maxForce)
					force=maxForce;
				else if(force<0.0f)
					force=0.0f;
			}
			
			if(qty>2.0f)
				GUIManager.HighlightForceBar();
			
			return true;
		}

		public int			GetGems()
		{
			return gems;
		}
		
		public void			SetGems(int val)
		{
			gems=val;
		}
		
		public void			AddGems(int qty)
		{
			gems+=qty;
		}
		
		public int			GetGemsCollected()
		{
			return gemsCollected;
		}
		
		public void			AddGemsCollected(int qty)
		{
			gemsCollected+=qty;
		}
		
		public bool			GetUnlockedAchievement(int nAch)
		{
			return unlockedAch[nAch];
		}
		
		public void			SetUnlockedAchievement(int nAch,bool flag,bool bSave)
		{
			unlockedAch[nAch]=flag;
			if(bSave)
				GameManager.SaveGameData();
		}
		
		public int			GetKilledZombiesAch()
		{
			return killedZombiesAch;
		}
		
		public void			SetKilledZombiesAch(int val)
		{
			killedZombiesAch=val;
		}
		
		public void			AddKilledZombiesAch(int qty)
		{
			killedZombiesAch+=qty;
		}

		public int			GetKilledMonstersAch()
		{
			return killedMonstersAch;
		}
		
		public void			SetKilledMonstersAch(int val)
		{
			killedMonstersAch=val;
		}
		
		public void			AddKilledMonstersAch(int qty)
		{
			killedMonstersAch+=qty;
		}
		
		public int			GetKilledWitchesAch()
		{
			return killedWitchesAch;
		}

		public void			SetKilledWitchesAch(int val)
		{
			killedWitchesAch=val;
		}
		
		public void			AddKilledWitchesAch(int qty)
		{
			killedWitchesAch+=qty;
		}

		public int			GetGemsCollectedAch()
		{
			return gemsCollectedAch;
		}
		
		public void			SetGemsCollectedAch(int val)
		{
			gemsCollectedAch=val;
		}
		
		public void			AddGemsCollectedAch(int qty)
		{
			gemsCollectedAch+=qty;
		}
	}
	
	/// <summary>
	/// Created in Awake and shared through GetStats. It is null before Awake, and a new Awake
	/// replaces it with a fresh profile.
	/// </summary>
	static CStats							stats=null;
	
	/// <summary>
	/// Static so CStats.AddScore can latch it; Start clears it once per load.
	/// </summary>
	static public bool						bNewHighScore=false;
	
	static Vector3							position;
	
	/// <summary>
	/// Recomputed in every Update while a level is running and the player is alive. It is null when
	/// no zombie is both active and alive.
	/// </summary>
	static public CZombie					aliveZombieNearest=null;
	
	/// <summary>
	/// Built in Start and indexed by eSpells; spell is the currently selected spell, set to Force
	/// when a level starts.
	/// </summary>
	static public sSpellData[]				spellData=null;
	static public eSpells					spell;
	
	/// <summary>
	/// Set outside this file; Update clears each one once its spell's maxtime has passed since
	/// timeUsed.
	/// </summary>
	static public bool						bSlowdownActive=false;
	static public bool						bParalysisActive=false;
	
	/// <summary>
	/// Read directly by CStats.AddLife, AddForce and Update, so those must not run before Start
	/// fills it.
	/// </summary>
	static public sAdvData[]				advData=null;
	
	public static float SpellForceCost(eSpells spell)
	{
		return spellData[(int)spell].forceCost;
	}
	
	/// <summary>
	/// A spell is usable when current force is at least its listed cost and its recharge time has
	/// passed since timeUsed. Any ForceCost advantage is not applied to this check.
	/// </summary>
	public static bool SpellCanBeUsed(eSpells spell)
	{
		if(GetStats().GetForce()<SpellForceCost(spell))
			return false;
		if(GameManager.TimePassed(spellData[(int)spell].timeUsed)<spellData[(int)spell].rechargingTime)
			return false;
		return true;
	}
	
	public static CStats GetStats()
	{
		return stats;
	}
	
	/// <summary>
	/// Life at or below 0 counts as dead; AddLife clamps at 0, so this is the usual end state.
	/// </summary>
	static public bool IsDead()
	{
		return (stats.GetLife()<=0.0f);
	}
	
	public static Vector3 GetPos()
	{
		return position;
	}
	
	public static void SetPos(Vector3 pos)
	{
		position=pos;
	}
	
	/// <summary>
	/// Linear scan over ZombieManager.zombie for the closest zombie that is both active and alive.
	/// When two are at equal distance, the first one found wins.
	/// </summary>
	CZombie AliveZombieNearest()
	{
		float		dist;
		float		minDist=float.PositiveInfinity;
		CZombie		zombie=null;
		
		foreach(CZombie iZombie in ZombieManager.zombie)
		{
			if(!iZombie.IsActive())
				continue;
			if(!iZombie.IsAlive())
				continue;
			dist=iZombie.Distance(GetPos());
			if(dist<minDist)
			{
				minDist=dist;
				zombie=iZombie;
			}
		}
		return zombie;
	}
			
	/// <summary>
	/// Runs before Start, so the spell table built in Start can read stats.GetBaseForceCost.
	/// </summary>
	void Awake()
	{
		aliveZombieNearest=null;
		stats=new CStats();
	}

	/// <summary>
	/// Fills the spell and advantage tables, clears the per-load flags and, inside a level, places
	/// the player at the camera's ground position.
	/// </summary>
	void Start()
	{
		int			n;
		float		priceFact=0;
		
		bNewHighScore=false;
		
		//Init spell database
		spellData=new sSpellData[(int)eSpells.MaxSpells];
		priceFact=1000.0f;
		// Each spell's cost starts as baseForceCost times level and its price as level times 1000
		// gems; after the switch, cost is halved and recharge quartered. FireBall at level 2 ends
		// at 20 then 10 force, 2000 gems, and a recharge of 6 then 1.5 seconds; BlackHole at level
		// 5 costs 25 force.
		for(n=0;n<(int)eSpells.MaxSpells;n++)
		{
			eSpells		spell=(eSpells)n;
				
			switch(spell)
			{
				// Force costs one base unit, 10 halved to 5, has no price and no recharge, and
				// keeps timeUsed at 0.
				case eSpells.Force:
					spellData[n].bActive=true;
					spellData[n].bDefensive=false;
					spellData[n].level=1;
					spellData[n].priceGems=0;
					spellData[n].forceCost=stats.GetBaseForceCost();
					spellData[n].power=15000.0f;
					spellData[n].range=0.0f;
					spellData[n].maxtime=0.0f;
					spellData[n].rechargingTime=0.0f;
					spellData[n].timeUsed=0.0f;
					break;
				
				case eSpells.FireBall:
					spellData[n].bActive=true;
					spellData[n].bDefensive=false;
					spellData[n].level=2;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=3000.0f;
					spellData[n].range=3.0f;
					spellData[n].maxtime=4.0f;
					spellData[n].rechargingTime=6.0f;
					// timeUsed is set from the unscaled recharge time, so it stays at -6 here even
					// after rechargingTime is later scaled to 1.5.
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;				
				
				case eSpells.FireWall:
					spellData[n].bActive=true;
					spellData[n].bDefensive=false;
					spellData[n].level=3;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=0.0f;
					spellData[n].range=1.2f;
					spellData[n].maxtime=12.0f;
					spellData[n].rechargingTime=6.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;

				case eSpells.LightningBall:
					spellData[n].bActive=true;
					spellData[n].bDefensive=false;
					spellData[n].level=2;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=3000.0f;
					spellData[n].range=3.0f;
					spellData[n].maxtime=4.0f;
					spellData[n].rechargingTime=6.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;				
				
				case eSpells.LightningBolt:
					spellData[n].bActive=true;
					spellData[n].bDefensive=false;
					spellData[n].level=3;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=0.0f;
					spellData[n].range=5.0f;
					spellData[n].maxtime=0.0f;
					spellData[n].rechargingTime=8.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;
					
				case eSpells.RainbowBall:
					spellData[n].bActive=true;
					spellData[n].bDefensive=false;
					spellData[n].level=3;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=3000.0f;
					spellData[n].range=3.0f;
					spellData[n].maxtime=7.0f;
					spellData[n].rechargingTime=8.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;
					
				case eSpells.Whirlwind:
					spellData[n].bActive=true;
					spellData[n].bDefensive=false;
					spellData[n].level=4;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=5000.0f;
					spellData[n].range=8.0f;
					spellData[n].maxtime=2.5f;
					spellData[n].rechargingTime=30.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;
					
				case eSpells.BlackHole:
					spellData[n].bActive=true;
					spellData[n].bDefensive=false;
					spellData[n].level=5;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=5000.0f;
					spellData[n].range=0.0f;
					spellData[n].maxtime=12.0f;
					spellData[n].rechargingTime=40.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;
				
				case eSpells.Slowdown:
					spellData[n].bActive=true;
					spellData[n].bDefensive=true;
					spellData[n].level=2;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=0.0f;
					spellData[n].range=0.0f;
					spellData[n].maxtime=15.0f;
					spellData[n].rechargingTime=20.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;
				
				case eSpells.Paralysis:
					spellData[n].bActive=true;
					spellData[n].bDefensive=true;
					spellData[n].level=3;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=0.0f;
					spellData[n].range=0.0f;
					spellData[n].maxtime=15.0f;
					spellData[n].rechargingTime=30.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;
					
				case eSpells.Shield:
					spellData[n].bActive=true;
					spellData[n].bDefensive=true;
					spellData[n].level=2;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=0.0f;
					spellData[n].range=2.0f;
					spellData[n].maxtime=15.0f;
					spellData[n].rechargingTime=20.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;
				
				case eSpells.ForceShield:
					spellData[n].bActive=true;
					spellData[n].bDefensive=true;
					spellData[n].level=4;
					spellData[n].priceGems=(int)Mathf.Round(spellData[n].level*priceFact);
					spellData[n].forceCost=stats.GetBaseForceCost()*spellData[n].level;
					spellData[n].power=15000.0f;
					spellData[n].range=2.0f;
					spellData[n].maxtime=15.0f;
					spellData[n].rechargingTime=35.0f;
					spellData[n].timeUsed=-spellData[n].rechargingTime;
					break;				
			}
			
			// adjust to desired setup
			spellData[n].forceCost*=0.5f;
			spellData[n].rechargingTime*=0.25f;
		}
		
		// status flags
		bSlowdownActive=false;
		bParalysisActive=false;
		
		// advantages
		advData=new sAdvData[(int)eAdvTypes.MaxAdvantages];
		// All advantages start inactive; only their strength, price and style string are set here.
		for(n=0;n<(int)eAdvTypes.MaxAdvantages;n++)
		{
			switch((eAdvTypes)n)
			{
			case eAdvTypes.Resistance:
				advData[n].bActive=false;
				advData[n].iValue=25;
				advData[n].priceGems=100;
				advData[n].strStyle="Adv_Resistance";
				break;
				
			case eAdvTypes.ForceCost:
				advData[n].bActive=false;
				advData[n].iValue=25;
				advData[n].priceGems=100;
				advData[n].strStyle="Adv_ForceCost";
				break;

			case eAdvTypes.MorePotions:
				advData[n].bActive=false;
				advData[n].iValue=25;
				advData[n].priceGems=100;
				advData[n].strStyle="Adv_MorePotions";
				break;
				
			case eAdvTypes.RecoverFaster:
				advData[n].bActive=false;
				advData[n].iValue=25;
				advData[n].priceGems=200;
				advData[n].strStyle="Adv_RecoverFaster";
				break;

			case eAdvTypes.HitHarder:
				advData[n].bActive=false;
				advData[n].iValue=2;
				advData[n].priceGems=200;
				advData[n].strStyle="Adv_HitHarder";
				break;				
			}
		}
		
		// initial spell
		if(!GameManager.OnMainMenu())
		{
			// The player's position is the camera's position projected to height 0.
			// AliveZombieNearest measures distance from this point.
			Vector3	pos=Camera.main.transform.position;
			pos.y=0;
			SetPos(pos);
			spell=eSpells.Force;
		}
	}	
	
	/// <summary>
	/// Writes the run's score and stars as the current scene's record without comparing them to the
	/// stored values. It then rebuilds the chapter totals and saves game data.
	/// </summary>
	static public void SetHighScore()
	{
		int		n;
		int		val;
		int		valStars;
		
		// current scene
		stats.SetHighScoreCurrentScene(stats.GetScore());
		stats.SetStarsCurrentScene(stats.GetStars());
			
		// current chapter
		int		chap=(int)GameManager.sceneData.chapter;
		// Chapters are assumed to hold equal, consecutive blocks of scenes. With 5 scenes per
		// chapter, chapter 1 covers scenes 5 to 9.
		int		scenesXchap=GameManager.maxScenes/GameManager.maxChapters;
		
		val=0;
		valStars=0;
		for(n=0;n<scenesXchap;n++)
		{
			val+=stats.GetHighScoreScene(chap*scenesXchap+n);
			valStars+=stats.GetStarsScene(chap*scenesXchap+n);
		}
		stats.SetHighScoreChapter(chap,val);
		// The chapter's score is the sum of its scene records. Its stars are the integer average,
		// so scene stars of 3, 3, 2, 0 and 0 give 8/5 = 1.
		stats.SetStarsChapter(chap,valStars/scenesXchap);
		
		GameManager.SaveGameData();
	}
	
	/// <summary>
	/// Does nothing on the main menu or after death, so a dead player gets no regeneration and
	/// timed effects stop being checked.
	/// </summary>
	void Update()
	{
		if(GameManager.OnMainMenu())
			return;
		if(IsDead())
			return;
		aliveZombieNearest=AliveZombieNearest();
			
		// Once per game second, life and force each go up by 1, or by 1.25 with RecoverFaster at
		// 25. bStats is false, so this is not counted as collected.
		if(GameManager.timeSecond)
		{
			float		factor=1.0f;
			
			if(advData[(int)eAdvTypes.RecoverFaster].bActive==true)
				factor*=1.0f+advData[(int)eAdvTypes.RecoverFaster].iValue/100.0f;
			stats.AddLife(factor,false);
			stats.AddForce(factor,false);
		}

		// Each effect ends on the first frame after maxtime has passed since its timeUsed. Ending
		// it plays a tinted camera fade and the spell's end sound.
		if(bSlowdownActive==true)
			if(GameManager.TimePassed(spellData[(int)PlayerManager.eSpells.Slowdown].timeUsed)>spellData[(int)PlayerManager.eSpells.Slowdown].maxtime)
			{
				bSlowdownActive=false;
				CameraFade.StartAlphaFade(new Color32(255,0,0,100),true,1.0f);
				SFXManager.PutSound(SFXManager.eSFX.Spell_Slowdown_End, SFXManager.spellAS);
			}
		if(bParalysisActive==true)
			if(GameManager.TimePassed(spellData[(int)PlayerManager.eSpells.Paralysis].timeUsed)>spellData[(int)PlayerManager.eSpells.Paralysis].maxtime)
			{
				bParalysisActive=false;
				CameraFade.StartAlphaFade(new Color32(255,255,255,100),true,1.0f);
				SFXManager.PutSound(SFXManager.eSFX.Spell_Paralysis_End, SFXManager.spellAS);
			}
	}
}
