/*
 * Builds a table of user-interface texts in five languages and returns them upper-cased for the
 * language chosen in the game settings. Start fills two static arrays: one CultureInfo per
 * language, and one row of strings per language indexed by eStrings. The lookup methods therefore
 * only work after a LanguageManager component has run Start. GetString reads the current language
 * from GameManager.settings, takes that row's slot for the requested id, and upper-cases the text
 * with that language's culture. GetLanguage, separately, maps a Unity SystemLanguage onto the
 * supported set and falls back to English.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// The component keeps no per-instance state. At run time its only work is to fill the static
/// tables in Start, after which the static methods can be called from anywhere without a reference
/// to the component. Because the tables are static, a second instance that runs Start allocates
/// fresh arrays and replaces the ones built by the first.
/// </summary>
public class LanguageManager : MonoBehaviour {
	/// <summary>
	/// Supported languages, used directly as array indices into both static tables: English 0,
	/// French 1, Italian 2, German 3, Spanish 4. A member's numeric value is the row it reads, so
	/// cultureInfo[3] holds de-DE and stringStore[3] holds the German block filled in Start.
	/// </summary>
	public enum eLanguageSupported {
		/// <summary>
		/// The explicit zero anchors the numbering: later members take consecutive values, which is
		/// what lets MaxLanguages serve as the array length. Moving a language changes which row
		/// and culture it reads. If anything elsewhere keeps these values as plain integers, their
		/// meaning shifts too.
		/// </summary>
		English = 0,
		French,
		Italian,
		German,
		Spanish,
		/// <summary>
		/// Not a language but the count of the members above it, 5 here, and Start sizes both
		/// arrays with it. A new language has to go before it. It then needs its own CultureInfo
		/// assignment, its own block of texts in Start and a case in GetLanguage; otherwise its
		/// table entries stay null.
		/// </summary>
		MaxLanguages
	};

	/// <summary>
	/// Identifiers for the text slots, shared by all languages. A member's value is the column read
	/// in each language's row, so stringStore[lang][(int)eStrings.Play] is the Play text for that
	/// language. Members are grouped roughly by screen, but the code depends only on their order.
	/// </summary>
	public enum eStrings {
		/// <summary>
		/// Numbering starts at zero with no gaps, so each member's value equals its position, and
		/// that is why MaxStringsPerLanguage works as the row length. Inserting a member shifts the
		/// value of each member after it. Start assigns by name and rebuilds the table each run, so
		/// that shift only matters to code that stores the numbers.
		/// </summary>
		Wave = 0,
		/// <summary>
		/// One-letter short form of Wave for each language: W in English, V in French, O in Italian
		/// and H in both German and Spanish. The full word stays in the Wave slot.
		/// </summary>
		W,
		/// <summary>
		/// Short form of the unwounded label. English stores Unw, while the other rows use a full
		/// or partial word; the longest of them is German Unverw at six characters.
		/// </summary>
		Unwounded,
		Loading,
		Leaderboards,
		Achievements,
		Spells,
		Play,
		Store,
		Settings,
		GameHelp,
		Replay,
		Exit,
		NextScene,
		MoreGames,
		FreeGems,
		Language,
		/// <summary>
		/// Language names, one slot per supported language. Each block in Start sets its own forms
		/// for all five names, so how a name reads depends on the active row. These are display
		/// texts only and have no link to eLanguageSupported values.
		/// </summary>
		English,
		French,
		Italian,
		German,
		Spanish,
		ZombieFont,
		WideAngleView,
		VisualQuality,
		/// <summary>
		/// Three level words, separate from the VisualQuality and PhysicsQuality captions. Nothing
		/// here ties a level word to either caption, so one set of words can serve both options.
		/// </summary>
		Low,
		Medium,
		High,
		PhysicsQuality,
		SoundVolume,
		AmbientSound,
		HeartAndBreathing,
		Score,
		HighScore,
		FinalScore,
		SceneStats,
		Stats,
		WavesCompleted,
		MaxWavesUnwounded,
		TotalKilled,
		KilledZombies,
		KilledMonsters,
		KilledWitches,
		SpellsUsed,
		LifeLost,
		ForceUsed,
		PotionsCollected,
		LifeCollected,
		ForceCollected,
		Gems,
		GemsCollected,
		TotalGems,
		GamePaused,
		Select,
		BuyToUnlockChapter,
		BuyToUnlockScene,
		Purchased,
		PlaySandbox,
		Controls,
		Rules,
		Rule,
		Tips,
		Tip,
		Credits,
		/// <summary>
		/// Help-screen pairs: each gesture id is followed by a Desc id naming its effect. For
		/// example, TapZombie reads Tap on zombie and TapZombieDesc reads Hit zombie in English.
		/// Keeping each pair adjacent is only a convention; the two are independent slots.
		/// </summary>
		TapZombie,
		TapZombieDesc,
		Slide1Finger,
		Slide1FingerDesc,
		HoldZombie,
		HoldZombieDesc,
		TapItem,
		TapItemDesc,
		Slide2Fingers,
		Slide2FingersDesc,
		LifeBar,
		ForceBar,
		CrystalBall,
		TapBars,
		TapBarsDesc,
		/// <summary>
		/// Store item names, followed in the same order by their Desc ids, from GemsDoubler and
		/// GemsDoublerDesc down to UnlockAllSpells and UnlockAllSpellsDesc. The five pack
		/// descriptions carry a {0} placeholder for the pack size; the doubler and spell-unlock
		/// descriptions take no argument.
		/// </summary>
		GemsDoubler,
		SmallGemsPack,
		MediumGemsPack,
		LargeGemsPack,
		HugeGemsPack,
		SuperGemsPack,
		UnlockAllSpells,
		GemsDoublerDesc,
		SmallGemsPackDesc,
		MediumGemsPackDesc,
		LargeGemsPackDesc,
		HugeGemsPackDesc,
		SuperGemsPackDesc,
		UnlockAllSpellsDesc,
		/// <summary>
		/// Twelve spell names, Force through ForceShield, followed by their twelve Desc ids in
		/// exactly the same order. Each description therefore sits twelve values after its name:
		/// (int)FireBall + 12 equals (int)FireBallDesc. Keeping both runs in the same order
		/// preserves that offset.
		/// </summary>
		Force,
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
		/// <summary>
		/// Of these descriptions, four carry a {0} for a number of seconds: Slowdown, Paralysis,
		/// Shield and ForceShield. The other eight are fixed text in the English block.
		/// </summary>
		ForceDesc,
		FireBallDesc,
		FireWallDesc,
		LightningBallDesc,
		LightningBoltDesc,
		RainbowBallDesc,
		WhirlwindDesc,
		BlackHoleDesc,
		SlowdownDesc,
		ParalysisDesc,
		ShieldDesc,
		ForceShieldDesc,
		SpellLevelI,
		SpellLevelII,
		SpellLevelIII,
		SpellLevelIV,
		SpellLevelV,
		/// <summary>
		/// Single nouns stored in lower case in the English block: spell, chapter and scene. Read
		/// through GetString they come back upper-cased like any other entry, so the stored lower
		/// case is never what the static methods return.
		/// </summary>
		DialogAuxSpell,
		DialogAuxChapter,
		DialogAuxScene,
		DialogBackToMenu,
		DialogReplayScene,
		DialogNotEnoughGems,
		DialogUnlockWithGems,
		DialogExitGame,
		DialogNoVideosAvailable,
		DialogRateGame,
		DialogFreeGems,
		DialogYouAreOffline,
		/// <summary>
		/// Four pieces of one announcement: a heading, a body, a label ending in a colon and a
		/// space, and a unit word. The trailing space and the separate unit word leave room for a
		/// number between them. For example, joining the pieces with 5 and a space gives TIME LEFT:
		/// 5 DAYS after upper-casing.
		/// </summary>
		DialogDiscount1,
		DialogDiscount2,
		DialogDiscount3,
		DialogDiscount4,
		ChapterI,
		ChapterII,
		ChapterIII,
		ChapterIV,
		ChapterV,
		/// <summary>
		/// Five location names whose prefixes match the five groups of subtitles below, in the same
		/// order: Village, Cemetery, Forest, Cave, then Dungeons.
		/// </summary>
		TheVillage,
		TheCemetery,
		TheForest,
		TheCave,
		TheDungeons,
		SceneI,
		SceneII,
		SceneIII,
		SceneIV,
		SceneV,
		SceneVI,
		SceneVII,
		SceneVIII,
		SceneIX,
		SceneX,
		SceneXI,
		SceneXII,
		SceneXIII,
		SceneXIV,
		SceneXV,
		SceneXVI,
		SceneXVII,
		SceneXVIII,
		SceneXIX,
		SceneXX,
		SceneXXI,
		SceneXXII,
		SceneXXIII,
		SceneXXIV,
		SceneXXV,
		/// <summary>
		/// Scene subtitles, five per location, in the same order as the location ids above. Each is
		/// plain text with no placeholder.
		/// </summary>
		VillageI,
		VillageII,
		VillageIII,
		VillageIV,
		VillageV,
		CemeteryI,
		CemeteryII,
		CemeteryIII,
		CemeteryIV,
		CemeteryV,
		ForestI,
		ForestII,
		ForestIII,
		ForestIV,
		ForestV,
		CaveI,
		CaveII,
		CaveIII,
		CaveIV,
		CaveV,
		DungeonsI,
		DungeonsII,
		DungeonsIII,
		DungeonsIV,
		DungeonsV,
		/// <summary>
		/// ChgChallenge is the heading. In the English block, each goal after it carries exactly
		/// one {0} for its target, for example Kill {0} zombies. Three of them — ChgLoseMaxLife,
		/// ChgUseMaxForce and ChgUseMaxSpells — state an upper bound instead of a target.
		/// </summary>
		ChgChallenge,
		ChgStayAlive,
		ChgStayUnwounded,
		ChgKillZombies,
		ChgKillMonsters,
		ChgKillWitches,
		ChgKillZombiesUnwounded,
		ChgKillZombiesForce,
		ChgKillZombiesSpells,
		ChgKillZombiesDragging,
		ChgKillZombiesAttacking,
		ChgKillZombiesEating,
		ChgKillMonstersAttacking,
		ChgKillWitchesAttacking,
		ChgHitZombies,
		ChgHitZombiesHead,
		ChgGetZombiesEating,
		ChgCollectPotions,
		ChgCollectLife,
		ChgCollectForce,
		ChgCollectGems,
		ChgLoseMaxLife,
		ChgUseMaxForce,
		ChgUseMinSpells,
		ChgUseMaxSpells,
		ChgGetStars,
		ChgGetScore,
		/// <summary>
		/// AdvChooseAdvantages is a title; the five ids after it are short labels, and several rows
		/// split them over two lines with \n.
		/// </summary>
		AdvChooseAdvantages,
		AdvResistance,
		AdvForceCost,
		AdvMorePotions,
		AdvRecoverFaster,
		AdvHitHarder,
		/// <summary>
		/// Banner and result texts shown during play. In the English block the only one with a
		/// placeholder is UnwoundedXWavesMessage, whose {0} takes a number of waves.
		/// </summary>
		TheyAreComingMessage,
		YouAreDeadMessage,
		StillAliveMessage,
		FinalWaveMessage,
		SuccessMessage,
		FailureMessage,
		/// <summary>
		/// The ids spell HigScore as written. Renaming them means changing each use, including the
		/// assignment in every language block of Start.
		/// </summary>
		NewHigScoreMessage,
		NewHigScoreShortMessage,
		Got1StarMessage,
		Got2StarsMessage,
		Got3StarsMessage,
		MonsterIsComingMessage,
		WitchIsComingMessage,
		Unwounded1WaveMessage,
		UnwoundedXWavesMessage,
		ChallengeFulfilledMessage,
		ChallengeFailedMessage,
		NextSceneUnlockedMessage,
		TrainingDungeon,
		YouAreInvisible,
		/// <summary>
		/// Two long notices stored with their own line breaks. Their line count differs between
		/// rows, so the space given to them has to suit the longest block.
		/// </summary>
		FirstMsg1,
		FirstMsg2,
		/// <summary>
		/// Ten rule texts and ten tip texts, numbered from 1 in the id names. The count is fixed by
		/// the enum, so an eleventh needs a new member above MaxStringsPerLanguage and a text in
		/// each language block.
		/// </summary>
		Rule1,
		Rule2,
		Rule3,
		Rule4,
		Rule5,
		Rule6,
		Rule7,
		Rule8,
		Rule9,
		Rule10,
		Tip1,
		Tip2,
		Tip3,
		Tip4,
		Tip5,
		Tip6,
		Tip7,
		Tip8,
		Tip9,
		Tip10,
		/// <summary>
		/// Nine credit lines kept per language like everything else. Credits2 starts with \n, so
		/// its first line is empty before the text begins.
		/// </summary>
		Credits1,
		Credits2,
		Credits3,
		Credits4,
		Credits5,
		Credits6,
		Credits7,
		Credits8,
		Credits9,
		TryThis,
		/// <summary>
		/// Count of text ids. It equals the number of members before it because numbering starts at
		/// zero with no gaps, and Start uses it as each row's length. A new id must sit above it to
		/// get a slot. Passing this member itself as an id reads one past the end of a row and
		/// throws IndexOutOfRangeException.
		/// </summary>
		MaxStringsPerLanguage
	};

	/// <summary>
	/// One culture per language, indexed by eLanguageSupported; GetString uses the entry to
	/// upper-case text with that language's casing rules. The array is null until Start runs, so
	/// GetCultureInfo and GetCurrentCultureInfo throw NullReferenceException if called before then.
	/// </summary>
	static private CultureInfo[] cultureInfo;
	/// <summary>
	/// Jagged table of texts: the first index is the language, the second the eStrings value. Slots
	/// that Start leaves unassigned stay null, and GetString passes that null to its caller.
	/// </summary>
	static private string[][] stringStore;

	/// <summary>
	/// Unity calls Start once for an enabled component, before its first frame update. Everything
	/// this class returns is built here, so the static getters depend on at least one
	/// LanguageManager having started. The steps must run in order: allocate the culture array,
	/// allocate the outer and inner string arrays, and only then assign texts. Writing into a row
	/// that is not yet allocated throws NullReferenceException.
	/// </summary>
	void Start() {
		// Sized by MaxLanguages, which is 5, so indices 0 to 4 are valid. The five assignments
		// below fill each of those slots.
		cultureInfo = new CultureInfo[(int)eLanguageSupported.MaxLanguages];

		// Each culture is created by name and stored at its language's index, English at 0. That
		// name decides how ToUpper in GetString capitalises accented letters for the language.
		cultureInfo[(int)eLanguageSupported.English] = new CultureInfo("en-US");
		cultureInfo[(int)eLanguageSupported.French]  = new CultureInfo("fr-FR");
		cultureInfo[(int)eLanguageSupported.Italian] = new CultureInfo("it-IT");
		cultureInfo[(int)eLanguageSupported.German]  = new CultureInfo("de-DE");
		cultureInfo[(int)eLanguageSupported.Spanish] = new CultureInfo("es-ES");
	
	
		// Outer array with one row reference per language. Each reference is still null after this
		// line, which is why the loop below has to run before any text is written.
		stringStore = new string[(int)eLanguageSupported.MaxLanguages][];
		
		// Gives each language a row of MaxStringsPerLanguage slots. A new string array starts with
		// null references, so after this loop a text id with no assignment for a language reads
		// back as null rather than throwing.
		for (int i = 0; i < (int)eLanguageSupported.MaxLanguages; i++) {
			stringStore[i] = new string[(int)eStrings.MaxStringsPerLanguage];
		}

		// idioma holds the index of the row being filled. The blocks below reassign it before each
		// language, so an assignment must stay under the right reassignment or its text lands in
		// another language's row.
		int idioma = (int)eLanguageSupported.English;
		// The trailing space is part of the text and survives upper-casing. A number appended
		// directly after it reads WAVE 5 without any extra spacing.
		stringStore[idioma][(int)eStrings.Wave] 					= "Wave ";
		stringStore[idioma][(int)eStrings.W] 						= "W";
		// Stored in mixed case, but GetString returns UNW. The case written here only affects the
		// raw table, which no method returns unmodified.
		stringStore[idioma][(int)eStrings.Unwounded] 				= "Unw";
		stringStore[idioma][(int)eStrings.Loading] 					= "Loading...";
		stringStore[idioma][(int)eStrings.Leaderboards]				= "Leaderboards";
		stringStore[idioma][(int)eStrings.Achievements]				= "Achievements";
		stringStore[idioma][(int)eStrings.Spells]					= "Spells";
		stringStore[idioma][(int)eStrings.Play]						= "Play";
		stringStore[idioma][(int)eStrings.Store]					= "Store";
		stringStore[idioma][(int)eStrings.Settings]					= "Settings";
		stringStore[idioma][(int)eStrings.GameHelp]					= "Help";
		stringStore[idioma][(int)eStrings.Replay]					= "Replay";
		stringStore[idioma][(int)eStrings.Exit]						= "Exit";
		stringStore[idioma][(int)eStrings.NextScene]				= "Next Scene";
		stringStore[idioma][(int)eStrings.MoreGames]				= "More Games";
		// {0} is a composite-format placeholder. GetString leaves it alone because braces and
		// digits have no case, so the result still has to go through string.Format or similar.
		// With 10, the text becomes WATCH VIDEO\n10 FREE GEMS. Formatting it with no argument
		// throws FormatException.
		stringStore[idioma][(int)eStrings.FreeGems]					= "Watch Video\n{0} Free Gems";
		stringStore[idioma][(int)eStrings.Language]					= "Language";
		stringStore[idioma][(int)eStrings.English]					= "English";
		stringStore[idioma][(int)eStrings.French]					= "French";
		stringStore[idioma][(int)eStrings.Italian]					= "Italian";
		stringStore[idioma][(int)eStrings.German]					= "German";
		stringStore[idioma][(int)eStrings.Spanish]					= "Spanish";
		stringStore[idioma][(int)eStrings.ZombieFont]				= "Zombie Font";
		stringStore[idioma][(int)eStrings.WideAngleView]			= "Wide Angle View";
		stringStore[idioma][(int)eStrings.VisualQuality]			= "Visual Quality";
		stringStore[idioma][(int)eStrings.Low]						= "Low";
		stringStore[idioma][(int)eStrings.Medium]					= "Medium";
		stringStore[idioma][(int)eStrings.High]						= "High";
		stringStore[idioma][(int)eStrings.PhysicsQuality]			= "Physics Quality";
		stringStore[idioma][(int)eStrings.SoundVolume]				= "Sound Volume";
		stringStore[idioma][(int)eStrings.AmbientSound]				= "Ambient Sound";
		stringStore[idioma][(int)eStrings.HeartAndBreathing]		= "Heart and Breathing";
		stringStore[idioma][(int)eStrings.Score]					= "Score";
		stringStore[idioma][(int)eStrings.HighScore]				= "High Score";
		stringStore[idioma][(int)eStrings.FinalScore]				= "Final Score";
		stringStore[idioma][(int)eStrings.SceneStats]				= "Scene Stats";
		stringStore[idioma][(int)eStrings.Stats]					= "Stats";
		stringStore[idioma][(int)eStrings.WavesCompleted]			= "Waves Completed";
		stringStore[idioma][(int)eStrings.MaxWavesUnwounded]		= "Max Waves Unwounded";
		stringStore[idioma][(int)eStrings.TotalKilled]				= "Total Killed";
		stringStore[idioma][(int)eStrings.KilledZombies]			= "Killed Zombies";
		stringStore[idioma][(int)eStrings.KilledMonsters]			= "Killed Monsters";
		stringStore[idioma][(int)eStrings.KilledWitches]			= "Killed Witches";
		stringStore[idioma][(int)eStrings.SpellsUsed]				= "Spells Used";
		stringStore[idioma][(int)eStrings.LifeLost]					= "Life Lost";
		stringStore[idioma][(int)eStrings.ForceUsed]				= "Force Used";
		stringStore[idioma][(int)eStrings.PotionsCollected]			= "Potions Collected";
		stringStore[idioma][(int)eStrings.LifeCollected] 			= "Life Collected";
		stringStore[idioma][(int)eStrings.ForceCollected] 			= "Force Collected";
		stringStore[idioma][(int)eStrings.Gems]						= "Gems";
		stringStore[idioma][(int)eStrings.GemsCollected]			= "Gems Collected";
		stringStore[idioma][(int)eStrings.TotalGems]				= "Total Gems";
		stringStore[idioma][(int)eStrings.GamePaused] 				= "Game Paused";
		stringStore[idioma][(int)eStrings.Select]					= "Select";
		// The \n inside the literal is an escape for a line feed, so this text shows on two lines.
		// Each language block places its breaks independently, so the break falls at a different
		// word in other rows.
		stringStore[idioma][(int)eStrings.BuyToUnlockChapter]		= "Buy to unlock,\nor complete the previous chapter.";
		stringStore[idioma][(int)eStrings.BuyToUnlockScene]			= "Buy to unlock, or complete\nthe challenge of the previous scene.";
		stringStore[idioma][(int)eStrings.Purchased]				= "Purchased and Activated";
		stringStore[idioma][(int)eStrings.PlaySandbox]				= "Play Sandbox\n( Training )";
		stringStore[idioma][(int)eStrings.Controls]					= "Controls";
		stringStore[idioma][(int)eStrings.Rules]					= "Rules";
		stringStore[idioma][(int)eStrings.Rule]						= "Rule";
		stringStore[idioma][(int)eStrings.Tips]						= "Tips";
		stringStore[idioma][(int)eStrings.Tip]						= "Tip";
		stringStore[idioma][(int)eStrings.Credits]					= "Credits";
		stringStore[idioma][(int)eStrings.TapZombie]				= "Tap on zombie";
		stringStore[idioma][(int)eStrings.TapZombieDesc]			= "Hit zombie";
		stringStore[idioma][(int)eStrings.Slide1Finger]				= "Slide a finger";
		stringStore[idioma][(int)eStrings.Slide1FingerDesc]			= "Sweep multiple zombies";
		stringStore[idioma][(int)eStrings.HoldZombie]				= "Hold on zombie";
		stringStore[idioma][(int)eStrings.HoldZombieDesc]			= "Drag zombie";
		stringStore[idioma][(int)eStrings.TapItem]					= "Tap on item";
		stringStore[idioma][(int)eStrings.TapItemDesc]				= "Take item";
		stringStore[idioma][(int)eStrings.Slide2Fingers]			= "Slide two fingers";
		stringStore[idioma][(int)eStrings.Slide2FingersDesc]		= "Turn camera";
		stringStore[idioma][(int)eStrings.LifeBar]					= "Life";
		stringStore[idioma][(int)eStrings.ForceBar]					= "Force";
		// A caption and a bracketed note in one literal, split by \n; the brackets have no case
		// and come back unchanged after upper-casing.
		stringStore[idioma][(int)eStrings.CrystalBall]				= "Crystal Ball\n( Detects zombies )";
		stringStore[idioma][(int)eStrings.TapBars]					= "Tap on bars";
		stringStore[idioma][(int)eStrings.TapBarsDesc]				= "Exchange life / force";
		stringStore[idioma][(int)eStrings.GemsDoubler]				= "Gems Doubler";
		stringStore[idioma][(int)eStrings.SmallGemsPack]			= "Small Gems Pack";
		stringStore[idioma][(int)eStrings.MediumGemsPack]			= "Medium Gems Pack";
		stringStore[idioma][(int)eStrings.LargeGemsPack]			= "Large Gems Pack";
		stringStore[idioma][(int)eStrings.HugeGemsPack]				= "Huge Gems Pack";
		stringStore[idioma][(int)eStrings.SuperGemsPack]			= "Super Gems Pack";
		stringStore[idioma][(int)eStrings.UnlockAllSpells]			= "Unlock Spells";
		stringStore[idioma][(int)eStrings.GemsDoublerDesc]			= "Doubles the amount of gems collected in the game.";
		// The five pack descriptions share one wording and differ only in the number supplied for
		// {0}. Given the same value, two of them render identically.
		stringStore[idioma][(int)eStrings.SmallGemsPackDesc]		= "Provides a pack of {0} gems.";
		stringStore[idioma][(int)eStrings.MediumGemsPackDesc]		= "Provides a pack of {0} gems.";
		stringStore[idioma][(int)eStrings.LargeGemsPackDesc]		= "Provides a pack of {0} gems.";
		stringStore[idioma][(int)eStrings.HugeGemsPackDesc]			= "Provides a pack of {0} gems.";
		stringStore[idioma][(int)eStrings.SuperGemsPackDesc]		= "Provides a pack of {0} gems.";
		stringStore[idioma][(int)eStrings.UnlockAllSpellsDesc]		= "Unlocks all the spells of the game.";

		// Force here is a separate slot from ForceBar above, even though both hold the same
		// English word. Changing one does not change the other.
		stringStore[idioma][(int)eStrings.Force]					= "Force";
		stringStore[idioma][(int)eStrings.FireBall]					= "Fire Ball";
		stringStore[idioma][(int)eStrings.FireWall]					= "Fire Wall";
		stringStore[idioma][(int)eStrings.LightningBall]			= "Lightning Ball";
		stringStore[idioma][(int)eStrings.LightningBolt]			= "Lightning Bolt";
		stringStore[idioma][(int)eStrings.RainbowBall]				= "Rainbow Ball";
		stringStore[idioma][(int)eStrings.Whirlwind]				= "Whirlwind";
		stringStore[idioma][(int)eStrings.BlackHole]				= "Black Hole";
		stringStore[idioma][(int)eStrings.Slowdown]					= "Slowdown";
		stringStore[idioma][(int)eStrings.Paralysis]				= "Paralysis";
		stringStore[idioma][(int)eStrings.Shield]					= "Shield";
		stringStore[idioma][(int)eStrings.ForceShield]				= "Force Shield";
		// Adjacent string literals joined with + are folded into one constant at compile time, and
		// the + inserts nothing between pieces. Each piece except the last therefore ends with its
		// own \n to break the line; a piece without it would run straight into the next word.
		stringStore[idioma][(int)eStrings.ForceDesc]				= "Allows hit and kill all kinds of zombies,\n" + 
																	"besides move and launch dead zombies.\n" + 
																	"It also allows neutralize the witches spells.";
		stringStore[idioma][(int)eStrings.FireBallDesc]				= "Throw a fireball that explodes a few\n" + 
																	"seconds after, killing all nearby zombies.";
		stringStore[idioma][(int)eStrings.FireWallDesc]				= "Generates a fire wall that kills all\n" + 
																	"the zombies trying to cross it.";
		stringStore[idioma][(int)eStrings.LightningBallDesc]		= "Throw a lightning ball that bounces and explodes\n" + 
																	"a few seconds after, killing all nearby zombies.";
		stringStore[idioma][(int)eStrings.LightningBoltDesc]		= "Summons a lightning bolt striking down\n" + 
																	"all nearby zombies immediately.";
		stringStore[idioma][(int)eStrings.RainbowBallDesc]			= "Throw a ball of light that chases the nearest\n" + 
																	"zombie, exploding and killing all nearby zombies.";
		stringStore[idioma][(int)eStrings.WhirlwindDesc]			= "Generates a whirlwind that drag and kills\n" + 
																	"all the zombies in a middle distance.";
		stringStore[idioma][(int)eStrings.BlackHoleDesc]			= "Generates a black hole that attracts\n" + 
																	"and banishes all the zombies.";
		// The {0} sits on the second line, after the \n. Upper-casing and formatting both keep the
		// line break, so with 8 the text reads SLOWS DOWN THE MOVEMENT OF\nALL ZOMBIES FOR 8
		// SECONDS.
		stringStore[idioma][(int)eStrings.SlowdownDesc]				= "Slows down the movement of\n" + 
																	"all zombies for {0} seconds.";
		// A single-line description with its seconds placeholder; unlike SlowdownDesc, it has no
		// break before {0}.
		stringStore[idioma][(int)eStrings.ParalysisDesc]			= "Paralyzes all zombies for {0} seconds.";
		stringStore[idioma][(int)eStrings.ShieldDesc]				= "Generates a defensive shield that repels all\n" + 
																	"the zombies that are approaching for {0} seconds.";
		stringStore[idioma][(int)eStrings.ForceShieldDesc]			= "Generates a force shield that hits and kills all\n" + 
																	"the zombies that are approaching for {0} seconds.";

		stringStore[idioma][(int)eStrings.SpellLevelI]				= "Spell Level I";
		stringStore[idioma][(int)eStrings.SpellLevelII]				= "Spell Level II";
		stringStore[idioma][(int)eStrings.SpellLevelIII]			= "Spell Level III";
		stringStore[idioma][(int)eStrings.SpellLevelIV]				= "Spell Level IV";
		stringStore[idioma][(int)eStrings.SpellLevelV]				= "Spell Level V";

		stringStore[idioma][(int)eStrings.DialogAuxSpell]			= "spell";
		stringStore[idioma][(int)eStrings.DialogAuxChapter]			= "chapter";
		stringStore[idioma][(int)eStrings.DialogAuxScene]			= "scene";
		// Confirmation prompts are stored as one string, with a line break between the statement
		// and the question; they take no argument.
		stringStore[idioma][(int)eStrings.DialogBackToMenu]			= "Back to Main Menu.\nAre you sure?";
		stringStore[idioma][(int)eStrings.DialogReplayScene]		= "Replay the Scene.\nAre you sure?";
		stringStore[idioma][(int)eStrings.DialogNotEnoughGems]		= "Not enough gems.\nDo you want to get more?";
		// Two placeholders, filled by position: {0} with a word and {1} with a number. Passed
		// through GetString and then string.Format with SCENE and 50, it gives DO YOU WANT TO
		// UNLOCK\nTHIS SCENE FOR 50 GEMS?. Other rows may move the placeholders — German puts {0}
		// before the break — but the argument order stays the same.
		stringStore[idioma][(int)eStrings.DialogUnlockWithGems]		= "Do you want to unlock\nthis {0} for {1} gems?";
		stringStore[idioma][(int)eStrings.DialogExitGame]			= "Do you want to exit the game?";
		stringStore[idioma][(int)eStrings.DialogNoVideosAvailable]	= "No videos available at this time.\nTry later.";
		// Three pieces. Only the first two end with \n, so the text has three lines and no empty
		// final line after Thanks!.
		stringStore[idioma][(int)eStrings.DialogRateGame]			= "If you like the game...\n" +
																	"Please take a few seconds to rate it.\n" +
																	"Thanks!";
		// {0} is the gem count; with 25, the upper-cased and formatted text is
		// CONGRATULATIONS!\nYOU GOT 25 FREE GEMS!.
		stringStore[idioma][(int)eStrings.DialogFreeGems]			= "Congratulations!\n" +
																	"You got {0} free gems!";
		stringStore[idioma][(int)eStrings.DialogYouAreOffline]		= "This feature does not work\n" +
																	"if you are offline.";
		stringStore[idioma][(int)eStrings.DialogDiscount1]			= "IMPORTANT ANNOUNCEMENT";
		// The offer's terms are written into the text of each block rather than passed in, so what
		// this shows does not follow any value computed in code.
		stringStore[idioma][(int)eStrings.DialogDiscount2]			= "Only until August 31\n" +
																	"50% discount on all spells!";
		// Ends with a colon and a space so that a count appended directly after it is already
		// separated. The unit word is kept in its own slot, DialogDiscount4.
		stringStore[idioma][(int)eStrings.DialogDiscount3]			= "Time left: ";
		stringStore[idioma][(int)eStrings.DialogDiscount4]			= "days";

		stringStore[idioma][(int)eStrings.ChapterI]					= "";
		stringStore[idioma][(int)eStrings.ChapterII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIV]				= "";
		stringStore[idioma][(int)eStrings.ChapterV]					= "";

		stringStore[idioma][(int)eStrings.TheVillage]				= "The Village";
		stringStore[idioma][(int)eStrings.TheCemetery]				= "The Cemetery";
		stringStore[idioma][(int)eStrings.TheForest]				= "The Forest";
		stringStore[idioma][(int)eStrings.TheCave]					= "The Cave";
		stringStore[idioma][(int)eStrings.TheDungeons]				= "The Dungeons";

		// The five-id restart described in the enum holds in this block, and the French, Italian,
		// German and Spanish blocks repeat the same pattern with their own word for scene.
		stringStore[idioma][(int)eStrings.SceneI]					= "Scene I";
		stringStore[idioma][(int)eStrings.SceneII]					= "Scene II";
		stringStore[idioma][(int)eStrings.SceneIII]					= "Scene III";
		stringStore[idioma][(int)eStrings.SceneIV]					= "Scene IV";
		stringStore[idioma][(int)eStrings.SceneV]					= "Scene V";
		stringStore[idioma][(int)eStrings.SceneVI]					= "Scene I";
		stringStore[idioma][(int)eStrings.SceneVII]					= "Scene II";
		stringStore[idioma][(int)eStrings.SceneVIII]				= "Scene III";
		stringStore[idioma][(int)eStrings.SceneIX]					= "Scene IV";
		stringStore[idioma][(int)eStrings.SceneX]					= "Scene V";
		stringStore[idioma][(int)eStrings.SceneXI]					= "Scene I";
		stringStore[idioma][(int)eStrings.SceneXII]					= "Scene II";
		stringStore[idioma][(int)eStrings.SceneXIII]				= "Scene III";
		stringStore[idioma][(int)eStrings.SceneXIV]					= "Scene IV";
		stringStore[idioma][(int)eStrings.SceneXV]					= "Scene V";
		stringStore[idioma][(int)eStrings.SceneXVI]					= "Scene I";
		stringStore[idioma][(int)eStrings.SceneXVII]				= "Scene II";
		stringStore[idioma][(int)eStrings.SceneXVIII]				= "Scene III";
		stringStore[idioma][(int)eStrings.SceneXIX]					= "Scene IV";
		stringStore[idioma][(int)eStrings.SceneXX]					= "Scene V";
		stringStore[idioma][(int)eStrings.SceneXXI]					= "Scene I";
		stringStore[idioma][(int)eStrings.SceneXXII]				= "Scene II";
		stringStore[idioma][(int)eStrings.SceneXXIII]				= "Scene III";
		stringStore[idioma][(int)eStrings.SceneXXIV]				= "Scene IV";
		stringStore[idioma][(int)eStrings.SceneXXV]					= "Scene V";

		// Subtitles are free text with no placeholders. GetString upper-cases them, so an
		// apostrophe form such as Gravedigger's comes back as GRAVEDIGGER'S.
		stringStore[idioma][(int)eStrings.VillageI]					= "No one in sight";
		stringStore[idioma][(int)eStrings.VillageII]				= "Fear and cold";
		stringStore[idioma][(int)eStrings.VillageIII]				= "The tavern";
		stringStore[idioma][(int)eStrings.VillageIV]				= "Inside the inn";
		stringStore[idioma][(int)eStrings.VillageV]					= "The sunrise";
		stringStore[idioma][(int)eStrings.CemeteryI]				= "The last one left alive";
		stringStore[idioma][(int)eStrings.CemeteryII]				= "Many graves";
		stringStore[idioma][(int)eStrings.CemeteryIII]				= "Gravedigger's den";
		stringStore[idioma][(int)eStrings.CemeteryIV]				= "Seeking refuge";
		stringStore[idioma][(int)eStrings.CemeteryV]				= "Into the darkness";
		stringStore[idioma][(int)eStrings.ForestI]					= "A dark forest";
		stringStore[idioma][(int)eStrings.ForestII]					= "The lonely farm";
		stringStore[idioma][(int)eStrings.ForestIII]				= "Lost in the rain";
		stringStore[idioma][(int)eStrings.ForestIV]					= "Nightfall on the plain";
		stringStore[idioma][(int)eStrings.ForestV]					= "Intriguing caves";
		stringStore[idioma][(int)eStrings.CaveI]					= "Smell of death";
		stringStore[idioma][(int)eStrings.CaveII]					= "Many died here";
		stringStore[idioma][(int)eStrings.CaveIII]					= "A gate to...";
		stringStore[idioma][(int)eStrings.CaveIV]					= "Black magic";
		stringStore[idioma][(int)eStrings.CaveV]					= "The abyss of fire";
		stringStore[idioma][(int)eStrings.DungeonsI]				= "Endless corridors";
		stringStore[idioma][(int)eStrings.DungeonsII]				= "The alchemist's hall";
		stringStore[idioma][(int)eStrings.DungeonsIII]				= "The king's tomb";
		stringStore[idioma][(int)eStrings.DungeonsIV]				= "A distant light";
		stringStore[idioma][(int)eStrings.DungeonsV]				= "The Temple";

		// The qualifier (continuously) is part of the stored text. Goals that differ only by it,
		// such as ChgKillZombies and ChgKillZombiesUnwounded, are told apart by id and not by any
		// flag.
		stringStore[idioma][(int)eStrings.ChgChallenge]						= "Challenge";
		stringStore[idioma][(int)eStrings.ChgStayAlive]						= "Stay alive for at least {0} waves";
		stringStore[idioma][(int)eStrings.ChgStayUnwounded]					= "Stay unwounded for at least {0} waves (continuously)";
		stringStore[idioma][(int)eStrings.ChgKillZombies]					= "Kill {0} zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonsters]					= "Kill {0} monsters";
		stringStore[idioma][(int)eStrings.ChgKillWitches]					= "Kill {0} witches";
		stringStore[idioma][(int)eStrings.ChgKillZombiesUnwounded]			= "Kill {0} zombies without being wounded (continuously)";
		stringStore[idioma][(int)eStrings.ChgKillZombiesForce]				= "Kill {0} zombies using force";
		stringStore[idioma][(int)eStrings.ChgKillZombiesSpells]				= "Kill {0} zombies using spells";
		stringStore[idioma][(int)eStrings.ChgKillZombiesDragging]			= "Kill {0} zombies dragging another zombie";
		stringStore[idioma][(int)eStrings.ChgKillZombiesAttacking]			= "Kill {0} zombies when they are attacking";
		stringStore[idioma][(int)eStrings.ChgKillZombiesEating]				= "Kill {0} zombies when they are eating other zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonstersAttacking]			= "Kill {0} monsters when they are attacking";
		stringStore[idioma][(int)eStrings.ChgKillWitchesAttacking]			= "Kill {0} witches when they are casting spells";
		stringStore[idioma][(int)eStrings.ChgHitZombies]					= "Hit {0} zombies without using force";
		stringStore[idioma][(int)eStrings.ChgHitZombiesHead]				= "Hit {0} zombies in the head without using force";
		stringStore[idioma][(int)eStrings.ChgGetZombiesEating]				= "Get {0} zombies eat other zombies";
		stringStore[idioma][(int)eStrings.ChgCollectPotions]				= "Collect at least {0} potions";
		stringStore[idioma][(int)eStrings.ChgCollectLife]					= "Collect at least {0} life points";
		stringStore[idioma][(int)eStrings.ChgCollectForce]					= "Collect at least {0} force points";
		stringStore[idioma][(int)eStrings.ChgCollectGems]					= "Collect at least {0} gems";
		// The upper-bound goals word their limit as less than {0}, and the number is inserted as
		// given. With 10, the text reads LOSE LESS THAN 10 LIFE POINTS TO ACHIEVE THE ABOVE.
		stringStore[idioma][(int)eStrings.ChgLoseMaxLife]					= "Lose less than {0} life points to achieve the above";
		stringStore[idioma][(int)eStrings.ChgUseMaxForce]					= "Use less than {0} force points to achieve the above";
		stringStore[idioma][(int)eStrings.ChgUseMinSpells]					= "Use at least {0} spells";
		stringStore[idioma][(int)eStrings.ChgUseMaxSpells]					= "Use less than {0} spells to achieve the above";
		stringStore[idioma][(int)eStrings.ChgGetStars]						= "Get at least {0} stars";
		stringStore[idioma][(int)eStrings.ChgGetScore]						= "Get at least {0} score points";

		stringStore[idioma][(int)eStrings.AdvChooseAdvantages]				= "Choose your advantages";
		// Advantage labels use \n to fit two short lines. In this row More Potions and Hit Harder
		// stay on one line, while other blocks break some of them differently.
		stringStore[idioma][(int)eStrings.AdvResistance]					= "Greater\nResistance";
		stringStore[idioma][(int)eStrings.AdvForceCost]						= "Lower Force\nConsumption";
		stringStore[idioma][(int)eStrings.AdvMorePotions]					= "More Potions";
		stringStore[idioma][(int)eStrings.AdvRecoverFaster]					= "Faster\nRecovery";
		stringStore[idioma][(int)eStrings.AdvHitHarder]						= "Hit Harder";

		// Ellipses and exclamation marks are part of the stored text and have no case, so they
		// come back from GetString exactly as written.
		stringStore[idioma][(int)eStrings.TheyAreComingMessage]				= "They are coming...";
		stringStore[idioma][(int)eStrings.YouAreDeadMessage]				= "You're dead";
		stringStore[idioma][(int)eStrings.StillAliveMessage]				= "Well done\nStill alive!";
		stringStore[idioma][(int)eStrings.FinalWaveMessage]					= "Final wave";
		stringStore[idioma][(int)eStrings.SuccessMessage]					= "Challenge fulfilled!";
		stringStore[idioma][(int)eStrings.FailureMessage]					= "You've failed...";
		// The long and short high-score texts are separate slots holding overlapping sentences;
		// the long one adds a greeting line in front. Editing one leaves the other unchanged.
		stringStore[idioma][(int)eStrings.NewHigScoreMessage]				= "Congratulations!\nYou've got a new high score!";
		stringStore[idioma][(int)eStrings.NewHigScoreShortMessage]			= "You've got a new high score!";
		// The numbers 2 and 3 in these star texts are literal characters, not placeholders, so
		// each text stands for one fixed count.
		stringStore[idioma][(int)eStrings.Got1StarMessage]					= "Nice going!\nYou've got your first star!";
		stringStore[idioma][(int)eStrings.Got2StarsMessage]					= "Good work!\nNow you have 2 stars!";
		stringStore[idioma][(int)eStrings.Got3StarsMessage]					= "Awesome!\nYou've reached 3 stars!";
		stringStore[idioma][(int)eStrings.MonsterIsComingMessage]			= "A monster is coming!";
		stringStore[idioma][(int)eStrings.WitchIsComingMessage]				= "A witch is coming!";
		stringStore[idioma][(int)eStrings.Unwounded1WaveMessage]			= "Great!\nYou've not been wounded in this wave!";
		// {0} is a number of waves; with 3, the upper-cased and formatted text is AMAZING!\nYOU'VE
		// 3 WAVES WITHOUT BEING WOUNDED!.
		stringStore[idioma][(int)eStrings.UnwoundedXWavesMessage]			= "Amazing!\nYou've {0} waves without being wounded!";

		// These two end with \n, and the unlock text below begins with one. Joining the fulfilled
		// text directly with the unlocked text therefore gives two line feeds in a row — an empty
		// line between them.
		stringStore[idioma][(int)eStrings.ChallengeFulfilledMessage]		= "Challenge fulfilled!\n";
		stringStore[idioma][(int)eStrings.ChallengeFailedMessage]			= "Challenge failed...\n";
		stringStore[idioma][(int)eStrings.NextSceneUnlockedMessage]			= "\nThe next scene is unlocked!";

		// Each language block splits this label into two lines with a single \n.
		stringStore[idioma][(int)eStrings.TrainingDungeon]					= "Training\ndungeon";
		stringStore[idioma][(int)eStrings.YouAreInvisible]					= "You are invisible to them here...";

		// Three lines each in the English row, with the breaks fixed in the literal; the German
		// FirstMsg2 runs to four.
		stringStore[idioma][(int)eStrings.FirstMsg1]						= "For best playing experience is strongly recommended to play\nin a dark environment and in silence, using headphones\nto hear from where come the zombies.";
		stringStore[idioma][(int)eStrings.FirstMsg2]						= "This game requires a powerful device to play in the highest\nquality. If you notice that the game does not run smoothly,\ntry decreasing the visual quality and physics in settings menu.";

		stringStore[idioma][(int)eStrings.Rule1]							= "Fulfill the proposed challenge\nto unlock the next scene.";
		// The counts 30 and 20 in these rules are literal characters, not placeholders. If the
		// kill count per wave or the number of waves is changed elsewhere, these texts must be
		// edited by hand in each block to match.
		stringStore[idioma][(int)eStrings.Rule2]							= "Kill 30 zombies to move to the next wave.";
		stringStore[idioma][(int)eStrings.Rule3]							= "Stay alive for 20 waves to complete\nthe scene and get the highest score.";
		stringStore[idioma][(int)eStrings.Rule4]							= "If you run out of life you die,\nand you have to replay the scene.";
		stringStore[idioma][(int)eStrings.Rule5]							= "If you run out of force you can not kill zombies,\nbut you can hit the zombies to delay them.";
		stringStore[idioma][(int)eStrings.Rule6]							= "Your life and your force are\ngradually recovered over time.";
		stringStore[idioma][(int)eStrings.Rule7]							= "Collect potions to recover\nyour life and force quickly.";
		stringStore[idioma][(int)eStrings.Rule8]							= "Collect gems to buy advantages,\nspells and unlock scenes.";
		stringStore[idioma][(int)eStrings.Rule9]							= "Buy advantages before starting a scene.";
		stringStore[idioma][(int)eStrings.Rule10]							= "Buy spells for survival in advanced scenes.";
		stringStore[idioma][(int)eStrings.Tip1]								= "Take the potions only when you really need,\nthey will not disappear.";
		stringStore[idioma][(int)eStrings.Tip2]								= "Keep an eye on your force bar,\nif it runs out you can not kill zombies.";
		stringStore[idioma][(int)eStrings.Tip3]								= "If you run out of force\nyou can hit the zombies to delay them.\nTry in his head.";
		stringStore[idioma][(int)eStrings.Tip4]								= "Try dragging a zombie and hit another.\nIn this way, you use less force.";
		stringStore[idioma][(int)eStrings.Tip5]								= "You can drag a dead zombie and\ngive it to another zombie to eat.";
		stringStore[idioma][(int)eStrings.Tip6]								= "When remain few zombies from a wave,\n let them to come,\nwhile your life and force are recovered.";
		stringStore[idioma][(int)eStrings.Tip7]								= "Watch for monsters,\nyou can only stop them if you have enough force.";
		stringStore[idioma][(int)eStrings.Tip8]								= "Beware of the witches spells.\nYou can neutralize the spells by touching them.";
		stringStore[idioma][(int)eStrings.Tip9]								= "Purchase at least one attack spell and\none defensive spell as soon as possible.";
		stringStore[idioma][(int)eStrings.Tip10]							= "Check the current scene stats\nby tapping the pause button.";

		stringStore[idioma][(int)eStrings.Credits1]							= "Game Design, Production,\nScripting, Art, Sound and Publishing";
		stringStore[idioma][(int)eStrings.Credits2]							= "\nSamuel Rowe Kessler";
		stringStore[idioma][(int)eStrings.Credits3]							= "( One of the many Spaniards who are suffering the crisis... Cheer up, we can get through this!)";
		stringStore[idioma][(int)eStrings.Credits4]							= "Testing";
		stringStore[idioma][(int)eStrings.Credits5]							= "My wonderful family and friends";
		stringStore[idioma][(int)eStrings.Credits6]							= "Special thanks to the excellent purchases in the Unity Asset Store";
		stringStore[idioma][(int)eStrings.Credits7]							= "This game is dedicated to my family,";
		stringStore[idioma][(int)eStrings.Credits8]							= "my children Tobias and Leon,";
		stringStore[idioma][(int)eStrings.Credits9]							= "and my wife Clara for her great support";
		// TryThis is the last id before MaxStringsPerLanguage, so it closes each block. An id
		// added at the end of the enum would be assigned after it in each language.
		stringStore[idioma][(int)eStrings.TryThis]							= "Try this";

		// From here idioma points at row 1. The French block repeats the English ids in the same
		// order, which makes a missing id easy to spot by comparing blocks side by side.
		idioma = (int)eLanguageSupported.French;
		stringStore[idioma][(int)eStrings.Wave] 					= "Vague ";
		stringStore[idioma][(int)eStrings.W] 						= "V";
		stringStore[idioma][(int)eStrings.Unwounded] 				= "Indemne";
		stringStore[idioma][(int)eStrings.Loading] 					= "Charge en cours...";
		stringStore[idioma][(int)eStrings.Leaderboards]				= "Classements";
		stringStore[idioma][(int)eStrings.Achievements]				= "Succès";
		stringStore[idioma][(int)eStrings.Spells]					= "Sorts";
		stringStore[idioma][(int)eStrings.Play]						= "Jouer";
		stringStore[idioma][(int)eStrings.Store]					= "Magasin";
		stringStore[idioma][(int)eStrings.Settings]					= "Paramètres";
		stringStore[idioma][(int)eStrings.GameHelp]					= "Aide";
		stringStore[idioma][(int)eStrings.Replay]					= "Rejouer";
		stringStore[idioma][(int)eStrings.Exit]						= "Quitter";
		stringStore[idioma][(int)eStrings.NextScene]				= "Scène suivante";
		stringStore[idioma][(int)eStrings.MoreGames]				= "Plus de jeux";
		// The French free-gems text keeps the same single {0}, so the caller's argument works
		// whichever row is active.
		stringStore[idioma][(int)eStrings.FreeGems]					= "Voir la vidéo\n{0} gemmes gratuites";
		stringStore[idioma][(int)eStrings.Language]					= "Langue";
		// Language names as stored in the French row. GetString upper-cases them with fr-FR, so
		// Français comes back as FRANÇAIS with the cedilla kept.
		stringStore[idioma][(int)eStrings.English]					= "Ingles";
		stringStore[idioma][(int)eStrings.French]					= "Français";
		stringStore[idioma][(int)eStrings.Italian]					= "Italiano";
		stringStore[idioma][(int)eStrings.German]					= "Aleman";
		stringStore[idioma][(int)eStrings.Spanish]					= "Español";
		stringStore[idioma][(int)eStrings.ZombieFont]				= "Police Zombie";
		stringStore[idioma][(int)eStrings.WideAngleView]			= "Grand angle vue";
		stringStore[idioma][(int)eStrings.VisualQuality]			= "Qualité visuelle";
		stringStore[idioma][(int)eStrings.Low]						= "Mauvaise";
		stringStore[idioma][(int)eStrings.Medium]					= "Moyenne";
		stringStore[idioma][(int)eStrings.High]						= "Haute";
		stringStore[idioma][(int)eStrings.PhysicsQuality]			= "Qualité physique";
		stringStore[idioma][(int)eStrings.SoundVolume]				= "Volume sonore";
		stringStore[idioma][(int)eStrings.AmbientSound]				= "Environnement sonore";
		stringStore[idioma][(int)eStrings.HeartAndBreathing]		= "Coeur / respiration";
		stringStore[idioma][(int)eStrings.Score]					= "Score";
		stringStore[idioma][(int)eStrings.HighScore]				= "Meilleur score";
		stringStore[idioma][(int)eStrings.FinalScore]				= "Score final";
		stringStore[idioma][(int)eStrings.SceneStats]				= "Statistiques de la scène";
		stringStore[idioma][(int)eStrings.Stats]					= "Statistiques";
		stringStore[idioma][(int)eStrings.WavesCompleted]			= "Vagues complétées";
		stringStore[idioma][(int)eStrings.MaxWavesUnwounded]		= "Max vagues indemne";
		stringStore[idioma][(int)eStrings.TotalKilled]				= "Total morts";
		stringStore[idioma][(int)eStrings.KilledZombies]			= "Zombies morts";
		stringStore[idioma][(int)eStrings.KilledMonsters]			= "Monstres morts";
		stringStore[idioma][(int)eStrings.KilledWitches]			= "Sorcières morts";
		stringStore[idioma][(int)eStrings.SpellsUsed]				= "Sorts utilisés";
		stringStore[idioma][(int)eStrings.LifeLost]					= "Vie perdues";
		stringStore[idioma][(int)eStrings.ForceUsed]				= "Force utilisée";
		stringStore[idioma][(int)eStrings.PotionsCollected]			= "Potions recueillies";
		stringStore[idioma][(int)eStrings.LifeCollected] 			= "Vie recueillie";
		stringStore[idioma][(int)eStrings.ForceCollected] 			= "Force recueillie";
		stringStore[idioma][(int)eStrings.Gems]						= "Gemmes";
		stringStore[idioma][(int)eStrings.GemsCollected]			= "Gemmes recueillies";
		stringStore[idioma][(int)eStrings.TotalGems]				= "Total gemmes";
		stringStore[idioma][(int)eStrings.GamePaused] 				= "Jeu en pause";
		// The abbreviation keeps its period and accent; upper-casing with fr-FR gives SÉLECT.
		stringStore[idioma][(int)eStrings.Select]					= "Sélect.";
		stringStore[idioma][(int)eStrings.BuyToUnlockChapter]		= "Achetez pour déverrouiller,\nou compléter le chapitre précédent.";
		stringStore[idioma][(int)eStrings.BuyToUnlockScene]			= "Achetez pour déverrouiller, ou compléter\nle défi de la scène précédente.";
		stringStore[idioma][(int)eStrings.Purchased]				= "Acheté et activé";
		// Like the English row, the bracketed note sits on a second line after \n.
		stringStore[idioma][(int)eStrings.PlaySandbox]				= "Jouer sandbox\n( entraînement )";
		stringStore[idioma][(int)eStrings.Controls]					= "Commandes";
		stringStore[idioma][(int)eStrings.Rules]					= "Règles";
		stringStore[idioma][(int)eStrings.Rule]						= "Règle";
		stringStore[idioma][(int)eStrings.Tips]						= "Conseils";
		stringStore[idioma][(int)eStrings.Tip]						= "Conseil";
		stringStore[idioma][(int)eStrings.Credits]					= "Crédits";
		stringStore[idioma][(int)eStrings.TapZombie]				= "Toucher zombie";
		stringStore[idioma][(int)eStrings.TapZombieDesc]			= "Frapper zombie";
		stringStore[idioma][(int)eStrings.Slide1Finger]				= "Faites glisser un doigt";
		stringStore[idioma][(int)eStrings.Slide1FingerDesc]			= "Frapper plusieurs zombies";
		stringStore[idioma][(int)eStrings.HoldZombie]				= "Maintenir zombie";
		stringStore[idioma][(int)eStrings.HoldZombieDesc]			= "Entraîner zombie";
		stringStore[idioma][(int)eStrings.TapItem]					= "Toucher potion";
		stringStore[idioma][(int)eStrings.TapItemDesc]				= "Boire potion";
		stringStore[idioma][(int)eStrings.Slide2Fingers]			= "Faites glisser deux doigts";
		stringStore[idioma][(int)eStrings.Slide2FingersDesc]		= "Tourner caméra";
		stringStore[idioma][(int)eStrings.LifeBar]					= "Vie";
		stringStore[idioma][(int)eStrings.ForceBar]					= "Force";
		stringStore[idioma][(int)eStrings.CrystalBall]				= "Boule de cristal\n( détecte zombies )";
		stringStore[idioma][(int)eStrings.TapBars]					= "Toucher barres";
		stringStore[idioma][(int)eStrings.TapBarsDesc]				= "Changement de vie / force";
		stringStore[idioma][(int)eStrings.GemsDoubler]				= "Doubler gemmes";
		stringStore[idioma][(int)eStrings.SmallGemsPack]			= "Petit paquet de gemmes";
		stringStore[idioma][(int)eStrings.MediumGemsPack]			= "Moyenne paquet de gemmes";
		stringStore[idioma][(int)eStrings.LargeGemsPack]			= "Grand paquet de gemmes";
		stringStore[idioma][(int)eStrings.HugeGemsPack]				= "Énorme paquet de gemmes";
		stringStore[idioma][(int)eStrings.SuperGemsPack]			= "Super paquet de gemmes";
		stringStore[idioma][(int)eStrings.UnlockAllSpells]			= "Déverrouiller sorts";
		stringStore[idioma][(int)eStrings.GemsDoublerDesc]			= "Doublez la quantité de gemmes\nrecueillies dans le jeu.";
		stringStore[idioma][(int)eStrings.SmallGemsPackDesc]		= "Fournit un paquet de {0} gemmes.";
		stringStore[idioma][(int)eStrings.MediumGemsPackDesc]		= "Fournit un paquet de {0} gemmes.";
		stringStore[idioma][(int)eStrings.LargeGemsPackDesc]		= "Fournit un paquet de {0} gemmes.";
		stringStore[idioma][(int)eStrings.HugeGemsPackDesc]			= "Fournit un paquet de {0} gemmes.";
		stringStore[idioma][(int)eStrings.SuperGemsPackDesc]		= "Fournit un paquet de {0} gemmes.";
		stringStore[idioma][(int)eStrings.UnlockAllSpellsDesc]		= "Déverrouiller tous les sorts du jeu.";

		stringStore[idioma][(int)eStrings.Force]					= "Force";
		stringStore[idioma][(int)eStrings.FireBall]					= "Boule de feu";
		stringStore[idioma][(int)eStrings.FireWall]					= "Mur de feu";
		stringStore[idioma][(int)eStrings.LightningBall]			= "Boule de foudres";
		stringStore[idioma][(int)eStrings.LightningBolt]			= "Foudre";
		stringStore[idioma][(int)eStrings.RainbowBall]				= "Boule multicouleur";
		stringStore[idioma][(int)eStrings.Whirlwind]				= "Tourbillon";
		stringStore[idioma][(int)eStrings.BlackHole]				= "Trou noir";
		stringStore[idioma][(int)eStrings.Slowdown]					= "Ralentissement";
		stringStore[idioma][(int)eStrings.Paralysis]				= "Paralysie";
		stringStore[idioma][(int)eStrings.Shield]					= "Bouclier";
		stringStore[idioma][(int)eStrings.ForceShield]				= "Bouclier de force";
		stringStore[idioma][(int)eStrings.ForceDesc]				= "Permet frapper et tuer tous les types de zombies,\n" + 
																	"et aussi déplacer et lancer zombies morts.\n" + 
																	"Il neutralise également sorts de sorcières.";
		stringStore[idioma][(int)eStrings.FireBallDesc]				= "Lance une boule de feu qui explose dans quelques\n" + 
																	"secondes de tuer tous les zombies à proximité.";
		stringStore[idioma][(int)eStrings.FireWallDesc]				= "Génère un mur de feu qui tue toutes les\n" + 
																	"zombies qui tentent de traverser.";
		stringStore[idioma][(int)eStrings.LightningBallDesc]		= "Lance une boule de foudres qui rebondit\n" + 
																	"et explose dans quelques secondes de\n" + 
																	"tuer tous les zombies à proximité.";
		stringStore[idioma][(int)eStrings.LightningBoltDesc]		= "Invoque la foudre qui tue immédiatement\n" + 
																	"tous les zombies à proximité.";
		// Three pieces here where the English row uses two. The line count is set per block, and
		// each piece except the last still supplies its own \n.
		stringStore[idioma][(int)eStrings.RainbowBallDesc]			= "Lance une boule de lumière qui chasse le\n" + 
																	"zombie le plus proche, l'explosion et de tuer\n" + 
																	"tous les zombies à proximité.";
		stringStore[idioma][(int)eStrings.WhirlwindDesc]			= "Génère un tourbillon qui attire et tue tous\n" + 
																	"les zombies à une distance moyenne.";
		stringStore[idioma][(int)eStrings.BlackHoleDesc]			= "Génère un trou noir qui attire\n" + 
																	"et bannit tous les zombies.";
		stringStore[idioma][(int)eStrings.SlowdownDesc]				= "Il ralentit le mouvement de tous\n" + 
																	"les zombies pendant {0} secondes.";
		stringStore[idioma][(int)eStrings.ParalysisDesc]			= "Paralyse tous les zombies pendant {0} secondes.";
		stringStore[idioma][(int)eStrings.ShieldDesc]				= "Génère un bouclier défensif qui repousse tous\n" + 
																	"les zombies qui sont proches pendant {0} secondes.";
		stringStore[idioma][(int)eStrings.ForceShieldDesc]			= "Génère un champ de force qui frappe et tue tous\n" + 
																	"les zombies qui sont proches pendant {0} secondes.";

		stringStore[idioma][(int)eStrings.SpellLevelI]				= "Sort de niveau I";
		stringStore[idioma][(int)eStrings.SpellLevelII]				= "Sort de niveau II";
		stringStore[idioma][(int)eStrings.SpellLevelIII]			= "Sort de niveau III";
		stringStore[idioma][(int)eStrings.SpellLevelIV]				= "Sort de niveau IV";
		stringStore[idioma][(int)eStrings.SpellLevelV]				= "Sort de niveau V";

		stringStore[idioma][(int)eStrings.DialogAuxSpell]			= "sort";
		stringStore[idioma][(int)eStrings.DialogAuxChapter]			= "chapitre";
		stringStore[idioma][(int)eStrings.DialogAuxScene]			= "scène";
		stringStore[idioma][(int)eStrings.DialogBackToMenu]			= "Retour au menu principal.\nEtes-vous sûr?";
		stringStore[idioma][(int)eStrings.DialogReplayScene]		= "Rejoué la scène.\nEtes-vous sûr?";
		stringStore[idioma][(int)eStrings.DialogNotEnoughGems]		= "Vous n'avez pas assez de gemmes.\nVoulez-vous obtenir plus?";
		// French keeps both placeholders in the English order, {0} for the word and {1} for the
		// number. Upper-cased and formatted with SORT and 50, it reads VOULEZ-VOUS POUR
		// DÉVERROUILLER\nCE SORT POUR 50 GEMMES?.
		stringStore[idioma][(int)eStrings.DialogUnlockWithGems]		= "Voulez-vous pour déverrouiller\nce {0} pour {1} gemmes?";
		stringStore[idioma][(int)eStrings.DialogExitGame]			= "Voulez-vous quitter le jeu?";
		stringStore[idioma][(int)eStrings.DialogNoVideosAvailable]	= "Pas de vidéos disponibles pour\nle moment. Réessayez plus tard.";
		stringStore[idioma][(int)eStrings.DialogRateGame]			= "Si vous aimez le jeu...\n" +
																	"S'il vous plaît prendre quelques\n" +
																	"secondes pour se qualifier. Merci!";
		// Two pieces, with {0} for the gem count on the second line; formatting it with 25 places
		// 25 there.
		stringStore[idioma][(int)eStrings.DialogFreeGems]			= "Félicitations!\n" +
																	"Vous avez {0} gemmes gratuites.";
		stringStore[idioma][(int)eStrings.DialogYouAreOffline]		= "Cette caractéristique ne fonctionne\n" +
																	"pas si vous êtes déconnecté.";
		stringStore[idioma][(int)eStrings.DialogDiscount1]			= "ANNONCE IMPORTANTE";
		stringStore[idioma][(int)eStrings.DialogDiscount2]			= "Seulement jusqu'au 31 Août\n" +
																	"50% de réduction sur tous les sorts!";
		stringStore[idioma][(int)eStrings.DialogDiscount3]			= "Temps restant: ";
		stringStore[idioma][(int)eStrings.DialogDiscount4]			= "jours";

		stringStore[idioma][(int)eStrings.ChapterI]					= "";
		stringStore[idioma][(int)eStrings.ChapterII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIV]				= "";
		stringStore[idioma][(int)eStrings.ChapterV]					= "";

		stringStore[idioma][(int)eStrings.TheVillage]				= "Le village";
		stringStore[idioma][(int)eStrings.TheCemetery]				= "Le cimetière";
		stringStore[idioma][(int)eStrings.TheForest]				= "La forêt";
		stringStore[idioma][(int)eStrings.TheCave]					= "La grotte";
		stringStore[idioma][(int)eStrings.TheDungeons]				= "Les cachots";

		stringStore[idioma][(int)eStrings.SceneI]					= "Scène I";
		stringStore[idioma][(int)eStrings.SceneII]					= "Scène II";
		stringStore[idioma][(int)eStrings.SceneIII]					= "Scène III";
		stringStore[idioma][(int)eStrings.SceneIV]					= "Scène IV";
		stringStore[idioma][(int)eStrings.SceneV]					= "Scène V";
		stringStore[idioma][(int)eStrings.SceneVI]					= "Scène I";
		stringStore[idioma][(int)eStrings.SceneVII]					= "Scène II";
		stringStore[idioma][(int)eStrings.SceneVIII]				= "Scène III";
		stringStore[idioma][(int)eStrings.SceneIX]					= "Scène IV";
		stringStore[idioma][(int)eStrings.SceneX]					= "Scène V";
		stringStore[idioma][(int)eStrings.SceneXI]					= "Scène I";
		stringStore[idioma][(int)eStrings.SceneXII]					= "Scène II";
		stringStore[idioma][(int)eStrings.SceneXIII]				= "Scène III";
		stringStore[idioma][(int)eStrings.SceneXIV]					= "Scène IV";
		stringStore[idioma][(int)eStrings.SceneXV]					= "Scène V";
		stringStore[idioma][(int)eStrings.SceneXVI]					= "Scène I";
		stringStore[idioma][(int)eStrings.SceneXVII]				= "Scène II";
		stringStore[idioma][(int)eStrings.SceneXVIII]				= "Scène III";
		stringStore[idioma][(int)eStrings.SceneXIX]					= "Scène IV";
		stringStore[idioma][(int)eStrings.SceneXX]					= "Scène V";
		stringStore[idioma][(int)eStrings.SceneXXI]					= "Scène I";
		stringStore[idioma][(int)eStrings.SceneXXII]				= "Scène II";
		stringStore[idioma][(int)eStrings.SceneXXIII]				= "Scène III";
		stringStore[idioma][(int)eStrings.SceneXXIV]				= "Scène IV";
		stringStore[idioma][(int)eStrings.SceneXXV]					= "Scène V";

		// Apostrophes and accents are kept by upper-casing, so L'intérieur de l'auberge becomes
		// L'INTÉRIEUR DE L'AUBERGE.
		stringStore[idioma][(int)eStrings.VillageI]					= "Personne d'autre en vue";
		stringStore[idioma][(int)eStrings.VillageII]				= "Peur et de froid";
		stringStore[idioma][(int)eStrings.VillageIII]				= "La taverne";
		stringStore[idioma][(int)eStrings.VillageIV]				= "L'intérieur de l'auberge";
		stringStore[idioma][(int)eStrings.VillageV]					= "Le lever du soleil";
		stringStore[idioma][(int)eStrings.CemeteryI]				= "Le dernier en vie";
		stringStore[idioma][(int)eStrings.CemeteryII]				= "Beaucoup de tombes";
		stringStore[idioma][(int)eStrings.CemeteryIII]				= "La tanière du fossoyeur";
		stringStore[idioma][(int)eStrings.CemeteryIV]				= "Cherchant refuge";
		stringStore[idioma][(int)eStrings.CemeteryV]				= "Dans l'obscurité";
		stringStore[idioma][(int)eStrings.ForestI]					= "Une forêt sombre";
		stringStore[idioma][(int)eStrings.ForestII]					= "La ferme isolée";
		stringStore[idioma][(int)eStrings.ForestIII]				= "Perdu dans la pluie";
		stringStore[idioma][(int)eStrings.ForestIV]					= "Crépuscule sur la plaine";
		stringStore[idioma][(int)eStrings.ForestV]					= "Grottes mystérieuses";
		stringStore[idioma][(int)eStrings.CaveI]					= "Odeur de la mort";
		stringStore[idioma][(int)eStrings.CaveII]					= "Beaucoup sont morts ici";
		stringStore[idioma][(int)eStrings.CaveIII]					= "Une passerelle pour...";
		stringStore[idioma][(int)eStrings.CaveIV]					= "Magie noire";
		stringStore[idioma][(int)eStrings.CaveV]					= "Le abîme de feu";
		stringStore[idioma][(int)eStrings.DungeonsI]				= "Couloirs sans fin";
		stringStore[idioma][(int)eStrings.DungeonsII]				= "La chambre de l'Alchimiste";
		stringStore[idioma][(int)eStrings.DungeonsIII]				= "La tombe du roi";
		stringStore[idioma][(int)eStrings.DungeonsIV]				= "Une lumière lointaine";
		stringStore[idioma][(int)eStrings.DungeonsV]				= "Le temple";

		// Each French goal keeps the single {0} of its English counterpart, so the same argument
		// works whichever block is active; the number lands wherever the translation places the
		// placeholder.
		stringStore[idioma][(int)eStrings.ChgChallenge]						= "Défi";
		stringStore[idioma][(int)eStrings.ChgStayAlive]						= "Encore en vie pendant au moins {0} vagues";
		stringStore[idioma][(int)eStrings.ChgStayUnwounded]					= "Reste indemne pendant au moins {0} vagues (consécutivement)";
		stringStore[idioma][(int)eStrings.ChgKillZombies]					= "Tuer {0} zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonsters]					= "Tuer {0} monstres";
		stringStore[idioma][(int)eStrings.ChgKillWitches]					= "Tuer {0} sorcières";
		stringStore[idioma][(int)eStrings.ChgKillZombiesUnwounded]			= "Tuer {0} zombies sans se blesser (consécutivement)";
		stringStore[idioma][(int)eStrings.ChgKillZombiesForce]				= "Tuer {0} zombies en utilisant de force";
		stringStore[idioma][(int)eStrings.ChgKillZombiesSpells]				= "Tuer {0} zombies en utilisant des sorts";
		stringStore[idioma][(int)eStrings.ChgKillZombiesDragging]			= "Tuer {0} zombies traînant un autre zombie";
		stringStore[idioma][(int)eStrings.ChgKillZombiesAttacking]			= "Tuer {0} zombies quand ils attaquent";
		stringStore[idioma][(int)eStrings.ChgKillZombiesEating]				= "Tuer {0} zombies quand ils mangent d'autres zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonstersAttacking]			= "Tuer {0} monstres quand ils attaquent";
		stringStore[idioma][(int)eStrings.ChgKillWitchesAttacking]			= "Tuer {0} sorcières quand elles seront jettent des sorts";
		stringStore[idioma][(int)eStrings.ChgHitZombies]					= "Frapper {0} zombies sans force";
		stringStore[idioma][(int)eStrings.ChgHitZombiesHead]				= "Frapper {0} zombies dans la tête sans force";
		stringStore[idioma][(int)eStrings.ChgGetZombiesEating]				= "Obtenir que {0} zombies mangent d'autres zombies";
		stringStore[idioma][(int)eStrings.ChgCollectPotions]				= "Recueillir au moins {0} potions";
		stringStore[idioma][(int)eStrings.ChgCollectLife]					= "Recueillir au moins {0} points de vie";
		stringStore[idioma][(int)eStrings.ChgCollectForce]					= "Recueillir au moins {0} points de force";
		stringStore[idioma][(int)eStrings.ChgCollectGems]					= "Recueillir au moins {0} gemmes";
		stringStore[idioma][(int)eStrings.ChgLoseMaxLife]					= "Perdre moins de {0} points de vie pour atteindre les défis";
		stringStore[idioma][(int)eStrings.ChgUseMaxForce]					= "Utiliser moins de {0} points de force pour atteindre les défis";
		stringStore[idioma][(int)eStrings.ChgUseMinSpells]					= "Utiliser un minimum de {0} sorts";
		stringStore[idioma][(int)eStrings.ChgUseMaxSpells]					= "Utiliser moins de {0} sorts pour atteindre les défis";
		stringStore[idioma][(int)eStrings.ChgGetStars]						= "Obtenir un minimum de {0} étoiles";
		stringStore[idioma][(int)eStrings.ChgGetScore]						= "Obtenir un minimum de {0} de score";

		stringStore[idioma][(int)eStrings.AdvChooseAdvantages]				= "Choisissez vos avantages";
		stringStore[idioma][(int)eStrings.AdvResistance]					= "Plus grande\nrésistance";
		stringStore[idioma][(int)eStrings.AdvForceCost]						= "Moins\nconsommation";
		stringStore[idioma][(int)eStrings.AdvMorePotions]					= "Plus de potions";
		stringStore[idioma][(int)eStrings.AdvRecoverFaster]					= "Récupération\nplus rapide";
		stringStore[idioma][(int)eStrings.AdvHitHarder]						= "Frapper\nplus fort";

		stringStore[idioma][(int)eStrings.TheyAreComingMessage]				= "Ils approchent...";
		stringStore[idioma][(int)eStrings.YouAreDeadMessage]				= "Vous êtes morts";
		stringStore[idioma][(int)eStrings.StillAliveMessage]				= "Bien fait!\nVous êtes encore en vie!";
		stringStore[idioma][(int)eStrings.FinalWaveMessage]					= "Vague finale";
		stringStore[idioma][(int)eStrings.SuccessMessage]					= "Défi complété!";
		stringStore[idioma][(int)eStrings.FailureMessage]					= "Vous avez échoué...";
		stringStore[idioma][(int)eStrings.NewHigScoreMessage]				= "Félicitations!\nVous avez un nouveau meilleur score!";
		stringStore[idioma][(int)eStrings.NewHigScoreShortMessage]			= "Vous avez un nouveau meilleur score!";
		stringStore[idioma][(int)eStrings.Got1StarMessage]					= "Vous allez bien!\nVous avez obtenu votre première étoile!";
		stringStore[idioma][(int)eStrings.Got2StarsMessage]					= "Bon travail!\nMaintenant, vous avez 2 étoiles!";
		stringStore[idioma][(int)eStrings.Got3StarsMessage]					= "Superbe!\nVous avez atteint les 3 étoiles!";
		stringStore[idioma][(int)eStrings.MonsterIsComingMessage]			= "Un monstre vient ici!";
		stringStore[idioma][(int)eStrings.WitchIsComingMessage]				= "Une sorcière est proche!";
		stringStore[idioma][(int)eStrings.Unwounded1WaveMessage]			= "Vous avez sorti indemne de cette vague!";
		// {0} again takes the number of waves, here on the line after the greeting.
		stringStore[idioma][(int)eStrings.UnwoundedXWavesMessage]			= "Incroyable!\nVous avez été indemne pendant {0} vagues!";

		stringStore[idioma][(int)eStrings.ChallengeFulfilledMessage]		= "Défi complété!\n";
		stringStore[idioma][(int)eStrings.ChallengeFailedMessage]			= "Défi échoué...\n";
		stringStore[idioma][(int)eStrings.NextSceneUnlockedMessage]			= "\nLa scène suivante est déverrouillé!";

		stringStore[idioma][(int)eStrings.TrainingDungeon]					= "Cachots de\nentraînement";
		stringStore[idioma][(int)eStrings.YouAreInvisible]					= "Vous êtes invisible pour eux ici...";

		stringStore[idioma][(int)eStrings.FirstMsg1]						= "Pour une meilleure expérience de jeu est recommandé de jouer\ndans un environnement sombre et calme, en utilisant un casque\npour entendre où les zombies viennent.";
		stringStore[idioma][(int)eStrings.FirstMsg2]						= "Ce jeu nécessite un dispositif de certain puissance de jouer la\nplus haute qualité. Si vous remarquez que le jeu ne fonctionne\npas bien, essayer de diminuer les qualités visuelles et physiques.";

		stringStore[idioma][(int)eStrings.Rule1]							= "Compléter le défi pour\ndéverrouiller la scène suivante.";
		stringStore[idioma][(int)eStrings.Rule2]							= "Tuer 30 zombies à passer\nà la prochaine vague.";
		stringStore[idioma][(int)eStrings.Rule3]							= "Résister 20 vagues pour terminer la\nscène en vie et obtenir le meilleur score.";
		stringStore[idioma][(int)eStrings.Rule4]							= "Si vous n'avez plus de vie, vous\nmourez, et vous devez rejouer la scène.";
		stringStore[idioma][(int)eStrings.Rule5]							= "Sans force, vous ne pouvez pas tuer\ndes zombies, mais vous pouvez\nles frapper pour les retarder.";
		stringStore[idioma][(int)eStrings.Rule6]							= "Votre vie et votre force sont récupérés\nprogressivement au fil du temps.";
		stringStore[idioma][(int)eStrings.Rule7]							= "Recueillir des potions pour reconstituer\nvotre vie et force rapidement.";
		stringStore[idioma][(int)eStrings.Rule8]							= "Recueillir des gemmes pour acheter\ndes avantages, des sorts et\ndéverrouiller des scènes.";
		stringStore[idioma][(int)eStrings.Rule9]							= "Acheter avantages avant une scène.";
		stringStore[idioma][(int)eStrings.Rule10]							= "Acheter sorts pour la survie\ndans les scènes avancés.";
		stringStore[idioma][(int)eStrings.Tip1]								= "Recueillir les potions que lorsque\nnécessaire, ils ne vont pas disparaître.";
		stringStore[idioma][(int)eStrings.Tip2]								= "Surveillez votre barre de force,\nsi elle vient à manquer,\nvous ne pouvez pas tuer des zombies.";
		stringStore[idioma][(int)eStrings.Tip3]								= "Si vous manquez de force, vous\npouvez frapper les zombies pour les ralentir.\nEssayez dans la tête.";
		stringStore[idioma][(int)eStrings.Tip4]								= "Essayez de entraîner un zombie\net frapper les autres.\nVous allez utiliser moins de force.";
		stringStore[idioma][(int)eStrings.Tip5]								= "Vous pouvez entraîner un zombie mort et\ndonner à un autre zombie à manger.";
		stringStore[idioma][(int)eStrings.Tip6]								= "Quand il ya quelques zombies,\nlaissez les venir,\nalors que votre vie et force sont récupérés.";
		stringStore[idioma][(int)eStrings.Tip7]								= "Méfiez-vous des monstres, vous ne\npouvez pas arrêter si vous\nn'avez pas assez de force.";
		stringStore[idioma][(int)eStrings.Tip8]								= "Méfiez-vous des sorts de sorcières.\nVous pouvez les neutraliser en les touchant.";
		stringStore[idioma][(int)eStrings.Tip9]								= "Achetez au moins un sort d'attaque et\nun sort de défense dès que vous le pouvez.";
		stringStore[idioma][(int)eStrings.Tip10]							= "Vérifiez vos progrès dans la scène\nactuelle en appuyant sur le bouton pause.";

		stringStore[idioma][(int)eStrings.Credits1]							= "Conception de jeu, Production,\nProgrammation, Art, Son et Publication";
		stringStore[idioma][(int)eStrings.Credits2]							= "\nSamuel Rowe Kessler";
		stringStore[idioma][(int)eStrings.Credits3]							= "( Uno de tantos españoles que estan sufriendo la crisis... ¡Animo, podemos salir de esta! )";
		stringStore[idioma][(int)eStrings.Credits4]							= "Tests";
		stringStore[idioma][(int)eStrings.Credits5]							= "Ma merveilleuse famille et les amis";
		stringStore[idioma][(int)eStrings.Credits6]							= "Un merci spécial à las excellents achats à l'Unity Asset Store";
		stringStore[idioma][(int)eStrings.Credits7]							= "Ce jeu est dédié à ma famille,";
		stringStore[idioma][(int)eStrings.Credits8]							= "mes fils Tobias et Leon,";
		stringStore[idioma][(int)eStrings.Credits9]							= "et ma femme Clara pour leur grand soutien";
		stringStore[idioma][(int)eStrings.TryThis]							= "Essayer ce";

		// Row 2 is filled from here with the Italian texts, in the same id order as the blocks
		// before it.
		idioma = (int)eLanguageSupported.Italian;
		stringStore[idioma][(int)eStrings.Wave] 					= "Ondata ";
		// The one-letter wave form for this row; it mirrors W in the English row.
		stringStore[idioma][(int)eStrings.W] 						= "O";
		stringStore[idioma][(int)eStrings.Unwounded] 				= "Illeso";
		stringStore[idioma][(int)eStrings.Loading] 					= "Caricamento...";
		stringStore[idioma][(int)eStrings.Leaderboards]				= "Classifiche";
		stringStore[idioma][(int)eStrings.Achievements]				= "Obiettivi";
		stringStore[idioma][(int)eStrings.Spells]					= "Incantesimi";
		stringStore[idioma][(int)eStrings.Play]						= "Giocare";
		stringStore[idioma][(int)eStrings.Store]					= "Negozio";
		stringStore[idioma][(int)eStrings.Settings]					= "Impostazioni";
		stringStore[idioma][(int)eStrings.GameHelp]					= "Aiuto";
		stringStore[idioma][(int)eStrings.Replay]					= "Rigiocare";
		stringStore[idioma][(int)eStrings.Exit]						= "Esci";
		stringStore[idioma][(int)eStrings.NextScene]				= "Prossima scena";
		stringStore[idioma][(int)eStrings.MoreGames]				= "Altri giochi";
		// The Italian free-gems text keeps its {0} on the second line, after the break.
		stringStore[idioma][(int)eStrings.FreeGems]					= "Guarda il video\n{0} gemme gratis";
		stringStore[idioma][(int)eStrings.Language]					= "Lingua";
		stringStore[idioma][(int)eStrings.English]					= "Ingles";
		stringStore[idioma][(int)eStrings.French]					= "Frances";
		stringStore[idioma][(int)eStrings.Italian]					= "Italiano";
		stringStore[idioma][(int)eStrings.German]					= "Aleman";
		stringStore[idioma][(int)eStrings.Spanish]					= "Español";
		stringStore[idioma][(int)eStrings.ZombieFont]				= "Font zombie";
		stringStore[idioma][(int)eStrings.WideAngleView]			= "Ampio angolo di visione";
		stringStore[idioma][(int)eStrings.VisualQuality]			= "Qualità visiva";
		stringStore[idioma][(int)eStrings.Low]						= "Bassa";
		stringStore[idioma][(int)eStrings.Medium]					= "Media";
		stringStore[idioma][(int)eStrings.High]						= "Alta";
		stringStore[idioma][(int)eStrings.PhysicsQuality]			= "Qualità fisica";
		stringStore[idioma][(int)eStrings.SoundVolume]				= "Volume del suono";
		stringStore[idioma][(int)eStrings.AmbientSound]				= "Suono d'ambiente";
		stringStore[idioma][(int)eStrings.HeartAndBreathing]		= "Cuore e respirazione";
		stringStore[idioma][(int)eStrings.Score]					= "Punteggio";
		stringStore[idioma][(int)eStrings.HighScore]				= "Massimo punteggio";
		stringStore[idioma][(int)eStrings.FinalScore]				= "Punteggio finale";
		stringStore[idioma][(int)eStrings.SceneStats]				= "Statistiche di scena";
		stringStore[idioma][(int)eStrings.Stats]					= "Statistiche";
		stringStore[idioma][(int)eStrings.WavesCompleted]			= "Ondate completati";
		stringStore[idioma][(int)eStrings.MaxWavesUnwounded]		= "Massimo ondate illeso";
		stringStore[idioma][(int)eStrings.TotalKilled]				= "Totale morti";
		stringStore[idioma][(int)eStrings.KilledZombies]			= "Zombies morti";
		stringStore[idioma][(int)eStrings.KilledMonsters]			= "Mostri morti";
		stringStore[idioma][(int)eStrings.KilledWitches]			= "Streghe morti";
		stringStore[idioma][(int)eStrings.SpellsUsed]				= "Incantesimi usati";
		stringStore[idioma][(int)eStrings.LifeLost]					= "Vita persa";
		stringStore[idioma][(int)eStrings.ForceUsed]				= "Forza usata";
		stringStore[idioma][(int)eStrings.PotionsCollected]			= "Pozioni raccolti";
		stringStore[idioma][(int)eStrings.LifeCollected] 			= "Vita raccolta";
		stringStore[idioma][(int)eStrings.ForceCollected] 			= "Forza raccolta";
		stringStore[idioma][(int)eStrings.Gems]						= "Gemme";
		stringStore[idioma][(int)eStrings.GemsCollected]			= "Gemme raccolti";
		stringStore[idioma][(int)eStrings.TotalGems]				= "Totale gemme";
		stringStore[idioma][(int)eStrings.GamePaused] 				= "Gioco in pausa";
		stringStore[idioma][(int)eStrings.Select]					= "Selezionare";
		stringStore[idioma][(int)eStrings.BuyToUnlockChapter]		= "Acquisto di sbloccare,\no completare capitolo precedente.";
		stringStore[idioma][(int)eStrings.BuyToUnlockScene]			= "Acquisto di sbloccare, o completare\nla sfida della scena precedente.";
		stringStore[idioma][(int)eStrings.Purchased]				= "Acquistato e attivato";
		stringStore[idioma][(int)eStrings.PlaySandbox]				= "Gioca sandbox\n( addestramento )";
		stringStore[idioma][(int)eStrings.Controls]					= "Comandi";
		stringStore[idioma][(int)eStrings.Rules]					= "Regole";
		stringStore[idioma][(int)eStrings.Rule]						= "Regola";
		stringStore[idioma][(int)eStrings.Tips]						= "Consigli";
		stringStore[idioma][(int)eStrings.Tip]						= "Consiglio";
		stringStore[idioma][(int)eStrings.Credits]					= "Riconoscimenti";
		stringStore[idioma][(int)eStrings.TapZombie]				= "Toccare zombie";
		stringStore[idioma][(int)eStrings.TapZombieDesc]			= "Colpire zombie";
		stringStore[idioma][(int)eStrings.Slide1Finger]				= "Far scorrere un dito";
		stringStore[idioma][(int)eStrings.Slide1FingerDesc]			= "Colpire diversi zombies";
		stringStore[idioma][(int)eStrings.HoldZombie]				= "Tenere zombie";
		stringStore[idioma][(int)eStrings.HoldZombieDesc]			= "Trascina zombie";
		stringStore[idioma][(int)eStrings.TapItem]					= "Toccare pozione";
		stringStore[idioma][(int)eStrings.TapItemDesc]				= "Prendere pozione";
		stringStore[idioma][(int)eStrings.Slide2Fingers]			= "Far scorrere due dita";
		stringStore[idioma][(int)eStrings.Slide2FingersDesc]		= "Ruota vista";
		stringStore[idioma][(int)eStrings.LifeBar]					= "Vita";
		stringStore[idioma][(int)eStrings.ForceBar]					= "Forza";
		stringStore[idioma][(int)eStrings.CrystalBall]				= "Sfera di cristallo\n( Rileva zombies )";
		stringStore[idioma][(int)eStrings.TapBars]					= "Toccare barre";
		stringStore[idioma][(int)eStrings.TapBarsDesc]				= "Cambiare vita / forza";
		stringStore[idioma][(int)eStrings.GemsDoubler]				= "Raddoppiare gemme";
		// The Italian store names are split over two lines with \n, unlike the single-line names
		// in the English, French and Spanish rows.
		stringStore[idioma][(int)eStrings.SmallGemsPack]			= "Piccolo pacchetto\ndi gemme";
		stringStore[idioma][(int)eStrings.MediumGemsPack]			= "Medio pacchetto\ndi gemme";
		stringStore[idioma][(int)eStrings.LargeGemsPack]			= "Grande pacchetto\ndi gemme";
		stringStore[idioma][(int)eStrings.HugeGemsPack]				= "Enorme pacchetto\ndi gemme";
		stringStore[idioma][(int)eStrings.SuperGemsPack]			= "Super pacchetto\ndi gemme";
		stringStore[idioma][(int)eStrings.UnlockAllSpells]			= "Sblocca incantesimi";
		stringStore[idioma][(int)eStrings.GemsDoublerDesc]			= "Raddoppiare la quantità di\ngemme raccolte nel gioco.";
		stringStore[idioma][(int)eStrings.SmallGemsPackDesc]		= "Fornisce un pacchetto di {0} gemme.";
		stringStore[idioma][(int)eStrings.MediumGemsPackDesc]		= "Fornisce un pacchetto di {0} gemme.";
		stringStore[idioma][(int)eStrings.LargeGemsPackDesc]		= "Fornisce un pacchetto di {0} gemme.";
		stringStore[idioma][(int)eStrings.HugeGemsPackDesc]			= "Fornisce un pacchetto di {0} gemme.";
		stringStore[idioma][(int)eStrings.SuperGemsPackDesc]		= "Fornisce un pacchetto di {0} gemme.";
		stringStore[idioma][(int)eStrings.UnlockAllSpellsDesc]		= "Sblocca tutti gli incantesimi nel gioco.";

		stringStore[idioma][(int)eStrings.Force]					= "Forza";
		stringStore[idioma][(int)eStrings.FireBall]					= "Palla di fuoco";
		stringStore[idioma][(int)eStrings.FireWall]					= "Muro di fuoco";
		stringStore[idioma][(int)eStrings.LightningBall]			= "Palla di raggi";
		stringStore[idioma][(int)eStrings.LightningBolt]			= "Fulmine";
		stringStore[idioma][(int)eStrings.RainbowBall]				= "Palla di arcobaleno";
		stringStore[idioma][(int)eStrings.Whirlwind]				= "Vortice";
		stringStore[idioma][(int)eStrings.BlackHole]				= "Buco nero";
		stringStore[idioma][(int)eStrings.Slowdown]					= "Rallentamento";
		stringStore[idioma][(int)eStrings.Paralysis]				= "Paralisi";
		stringStore[idioma][(int)eStrings.Shield]					= "Scudo";
		stringStore[idioma][(int)eStrings.ForceShield]				= "Scudo di forza";
		// Four pieces, each but the last ending in \n, so this description takes four lines in the
		// Italian row.
		stringStore[idioma][(int)eStrings.ForceDesc]				= "Usato da colpire e uccidere tutti i tipi\n" + 
																	"di zombies, oltre a muovere e lanciare\n" + 
																	"zombies morti. Anche per neutralizzare\n" + 
																	"gli incantesimi delle streghe.";
		stringStore[idioma][(int)eStrings.FireBallDesc]				= "Lancia una palla di fuoco che esplode\n" + 
																	"in pochi secondi, uccidendo tutti\n" + 
																	"gli zombies nelle vicinanze.";
		stringStore[idioma][(int)eStrings.FireWallDesc]				= "Genera un muro di fuoco che uccide tutti\n" + 
																	"gli zombies che cercano di attraversarlo.";
		stringStore[idioma][(int)eStrings.LightningBallDesc]		= "Lanciate una palla di raggi che rimbalza\n" + 
																	"e esplode in pochi secondi, uccidendo\n" + 
																	"tutti gli zombies nelle vicinanze.";
		stringStore[idioma][(int)eStrings.LightningBoltDesc]		= "Evoca un fulmine che uccide immediatamente\n" + 
																	"tutti gli zombies nelle vicinanze.";
		stringStore[idioma][(int)eStrings.RainbowBallDesc]			= "Lancia una palla di arcobaleno che insegue\n" + 
																	"lo zombie più vicino, esplodendo e uccidendo\n" + 
																	"tutti gli zombies nelle vicinanze.";
		stringStore[idioma][(int)eStrings.WhirlwindDesc]			= "Genera un vortice che tira e uccidere\n" + 
																	"tutti gli zombies nella media distanza.";
		stringStore[idioma][(int)eStrings.BlackHoleDesc]			= "Genera un buco nero che attrae e\n" + 
																	"bandisce tutti gli zombies.";
		stringStore[idioma][(int)eStrings.SlowdownDesc]				= "Rallenta il movimento di tutti\n" + 
																	"gli zombies per {0} secondi.";
		stringStore[idioma][(int)eStrings.ParalysisDesc]			= "Paralizza tutti gli zombies per {0} secondi.";
		stringStore[idioma][(int)eStrings.ShieldDesc]				= "Genera uno scudo difensivo che respinge tutti\n" + 
																	"gli zombies che sono vicini per {0} secondi.";
		stringStore[idioma][(int)eStrings.ForceShieldDesc]			= "Genera uno scudo di forza che colpisce\n" + 
																	"e uccide tutti gli zombies che\n" + 
																	"sono vicini per {0} secondi.";

		stringStore[idioma][(int)eStrings.SpellLevelI]				= "Incantesimo Livello I";
		stringStore[idioma][(int)eStrings.SpellLevelII]				= "Incantesimo Livello II";
		stringStore[idioma][(int)eStrings.SpellLevelIII]			= "Incantesimo Livello III";
		stringStore[idioma][(int)eStrings.SpellLevelIV]				= "Incantesimo Livello IV";
		stringStore[idioma][(int)eStrings.SpellLevelV]				= "Incantesimo Livello V";

		stringStore[idioma][(int)eStrings.DialogAuxSpell]			= "incantesimo";
		stringStore[idioma][(int)eStrings.DialogAuxChapter]			= "capitolo";
		stringStore[idioma][(int)eStrings.DialogAuxScene]			= "scena";
		stringStore[idioma][(int)eStrings.DialogBackToMenu]			= "Torna al menù principale.\nSei sicuro?";
		stringStore[idioma][(int)eStrings.DialogReplayScene]		= "Rigiocare la scena.\nSei sicuro?";
		stringStore[idioma][(int)eStrings.DialogNotEnoughGems]		= "Non hai abbastanza gemme.\nVuoi ottenere di più?";
		// Here {0} opens the second line. Formatting goes by index, so the word still fills {0}
		// and the number {1}.
		stringStore[idioma][(int)eStrings.DialogUnlockWithGems]		= "Vuoi sbloccare questo\n{0} per {1} gemme?";
		stringStore[idioma][(int)eStrings.DialogExitGame]			= "Vuoi uscire dal gioco?";
		stringStore[idioma][(int)eStrings.DialogNoVideosAvailable]	= "Nessun video disponibile in questo\nmomento. Riprovare più tardi.";
		stringStore[idioma][(int)eStrings.DialogRateGame]			= "Se ti piace il gioco...\n" +
																	"Si prega di prendere alcuni\n" +
																	"secondi per qualificarsi. Grazie!";
		// {0} is the gem count, placed on the second line like the other rows.
		stringStore[idioma][(int)eStrings.DialogFreeGems]			= "Congratulazioni!\n" +
																	"Hai {0} gemme gratis.";
		stringStore[idioma][(int)eStrings.DialogYouAreOffline]		= "Questa caratteristica non\n" +
																	"funziona se si è offline.";
		stringStore[idioma][(int)eStrings.DialogDiscount1]			= "ANNUNCIO IMPORTANTE";
		stringStore[idioma][(int)eStrings.DialogDiscount2]			= "Solo fino al 31 agosto\n" +
																	"sconto del 50% su tutti gli incantesimi!";
		stringStore[idioma][(int)eStrings.DialogDiscount3]			= "Tempo rimasto: ";
		stringStore[idioma][(int)eStrings.DialogDiscount4]			= "giorni";

		stringStore[idioma][(int)eStrings.ChapterI]					= "";
		stringStore[idioma][(int)eStrings.ChapterII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIV]				= "";
		stringStore[idioma][(int)eStrings.ChapterV]					= "";

		stringStore[idioma][(int)eStrings.TheVillage]				= "Il villaggio";
		stringStore[idioma][(int)eStrings.TheCemetery]				= "Il cimitero";
		stringStore[idioma][(int)eStrings.TheForest]				= "La foresta";
		stringStore[idioma][(int)eStrings.TheCave]					= "La caverna";
		stringStore[idioma][(int)eStrings.TheDungeons]				= "Il dongione";

		// The Italian scene labels follow the same restart every five ids as the other rows.
		stringStore[idioma][(int)eStrings.SceneI]					= "Scena I";
		stringStore[idioma][(int)eStrings.SceneII]					= "Scena II";
		stringStore[idioma][(int)eStrings.SceneIII]					= "Scena III";
		stringStore[idioma][(int)eStrings.SceneIV]					= "Scena IV";
		stringStore[idioma][(int)eStrings.SceneV]					= "Scena V";
		stringStore[idioma][(int)eStrings.SceneVI]					= "Scena I";
		stringStore[idioma][(int)eStrings.SceneVII]					= "Scena II";
		stringStore[idioma][(int)eStrings.SceneVIII]				= "Scena III";
		stringStore[idioma][(int)eStrings.SceneIX]					= "Scena IV";
		stringStore[idioma][(int)eStrings.SceneX]					= "Scena V";
		stringStore[idioma][(int)eStrings.SceneXI]					= "Scena I";
		stringStore[idioma][(int)eStrings.SceneXII]					= "Scena II";
		stringStore[idioma][(int)eStrings.SceneXIII]				= "Scena III";
		stringStore[idioma][(int)eStrings.SceneXIV]					= "Scena IV";
		stringStore[idioma][(int)eStrings.SceneXV]					= "Scena V";
		stringStore[idioma][(int)eStrings.SceneXVI]					= "Scena I";
		stringStore[idioma][(int)eStrings.SceneXVII]				= "Scena II";
		stringStore[idioma][(int)eStrings.SceneXVIII]				= "Scena III";
		stringStore[idioma][(int)eStrings.SceneXIX]					= "Scena IV";
		stringStore[idioma][(int)eStrings.SceneXX]					= "Scena V";
		stringStore[idioma][(int)eStrings.SceneXXI]					= "Scena I";
		stringStore[idioma][(int)eStrings.SceneXXII]				= "Scena II";
		stringStore[idioma][(int)eStrings.SceneXXIII]				= "Scena III";
		stringStore[idioma][(int)eStrings.SceneXXIV]				= "Scena IV";
		stringStore[idioma][(int)eStrings.SceneXXV]					= "Scena V";

		stringStore[idioma][(int)eStrings.VillageI]					= "Nessuno in vista";
		stringStore[idioma][(int)eStrings.VillageII]				= "La paura e il freddo";
		stringStore[idioma][(int)eStrings.VillageIII]				= "La taverna";
		stringStore[idioma][(int)eStrings.VillageIV]				= "All'interno della locanda";
		stringStore[idioma][(int)eStrings.VillageV]					= "Il sorgere del sole";
		stringStore[idioma][(int)eStrings.CemeteryI]				= "L'ultimo in vita";
		stringStore[idioma][(int)eStrings.CemeteryII]				= "Molte tombe";
		stringStore[idioma][(int)eStrings.CemeteryIII]				= "La tana del becchino";
		stringStore[idioma][(int)eStrings.CemeteryIV]				= "In cerca di rifugio";
		stringStore[idioma][(int)eStrings.CemeteryV]				= "In il buio";
		stringStore[idioma][(int)eStrings.ForestI]					= "Una foresta oscura";
		stringStore[idioma][(int)eStrings.ForestII]					= "La fattoria solitaria";
		stringStore[idioma][(int)eStrings.ForestIII]				= "Perso in la pioggia";
		stringStore[idioma][(int)eStrings.ForestIV]					= "Tramonto sulla pianura";
		stringStore[idioma][(int)eStrings.ForestV]					= "Carverne misteriose";
		stringStore[idioma][(int)eStrings.CaveI]					= "Odore della morte";
		stringStore[idioma][(int)eStrings.CaveII]					= "Molti sono morti qui";
		stringStore[idioma][(int)eStrings.CaveIII]					= "Una porta a...";
		stringStore[idioma][(int)eStrings.CaveIV]					= "Magia nera";
		stringStore[idioma][(int)eStrings.CaveV]					= "Il abisso del fuoco";
		stringStore[idioma][(int)eStrings.DungeonsI]				= "Corridoi senza fine";
		stringStore[idioma][(int)eStrings.DungeonsII]				= "La camera dell'alchimista";
		stringStore[idioma][(int)eStrings.DungeonsIII]				= "La tomba del re";
		stringStore[idioma][(int)eStrings.DungeonsIV]				= "Una luce lontana";
		stringStore[idioma][(int)eStrings.DungeonsV]				= "Il tempio";

		stringStore[idioma][(int)eStrings.ChgChallenge]						= "Sfida";
		// As in the other rows, each Italian goal carries one {0}.
		stringStore[idioma][(int)eStrings.ChgStayAlive]						= "Rimanere in vita per almeno {0} ondate";
		stringStore[idioma][(int)eStrings.ChgStayUnwounded]					= "Rimanere illeso per almeno {0} ondate (ininterrottamente)";
		stringStore[idioma][(int)eStrings.ChgKillZombies]					= "Uccidere {0} zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonsters]					= "Uccidere {0} mostri";
		stringStore[idioma][(int)eStrings.ChgKillWitches]					= "Uccidere {0} Streghe";
		stringStore[idioma][(int)eStrings.ChgKillZombiesUnwounded]			= "Uccidere {0} zombies senza essere colpito (ininterrottamente)";
		stringStore[idioma][(int)eStrings.ChgKillZombiesForce]				= "Uccidere {0} zombies usando la forza";
		stringStore[idioma][(int)eStrings.ChgKillZombiesSpells]				= "Uccidere {0} zombies usando incantesimi";
		stringStore[idioma][(int)eStrings.ChgKillZombiesDragging]			= "Uccidere {0} zombies trascinando un altro zombie";
		stringStore[idioma][(int)eStrings.ChgKillZombiesAttacking]			= "Uccidere {0} zombies quando ti sta attaccando";
		stringStore[idioma][(int)eStrings.ChgKillZombiesEating]				= "Uccidere {0} zombies quando stanno mangiando altri zombie";
		stringStore[idioma][(int)eStrings.ChgKillMonstersAttacking]			= "Uccidere {0} mostri quando ti sta attaccando";
		stringStore[idioma][(int)eStrings.ChgKillWitchesAttacking]			= "Uccidere {0} Streghe quando sta gettando incantesimi";
		stringStore[idioma][(int)eStrings.ChgHitZombies]					= "Colpire {0} zombies senza usare la forza";
		stringStore[idioma][(int)eStrings.ChgHitZombiesHead]				= "Colpire {0} zombies in testa, senza usare la forza";
		stringStore[idioma][(int)eStrings.ChgGetZombiesEating]				= "Ottenere di {0} zombie mangiano altri zombie";
		stringStore[idioma][(int)eStrings.ChgCollectPotions]				= "Raccogliere almeno {0} pozioni";
		stringStore[idioma][(int)eStrings.ChgCollectLife]					= "Raccogliere almeno {0} punti di vita";
		stringStore[idioma][(int)eStrings.ChgCollectForce]					= "Raccogliere almeno {0} punti di forza";
		stringStore[idioma][(int)eStrings.ChgCollectGems]					= "Raccogliere almeno {0} gemme";
		stringStore[idioma][(int)eStrings.ChgLoseMaxLife]					= "Perdere meno di {0} punti di vita per raggiungere le sfide";
		stringStore[idioma][(int)eStrings.ChgUseMaxForce]					= "Usare meno di {0} punti di forza per raggiungere le sfide";
		stringStore[idioma][(int)eStrings.ChgUseMinSpells]					= "Usare un minimo di {0} incantesimi";
		stringStore[idioma][(int)eStrings.ChgUseMaxSpells]					= "Usare meno di {0} incantesimi per raggiungere le sfide";
		stringStore[idioma][(int)eStrings.ChgGetStars]						= "Ottenere un minimo di {0} stelle";
		stringStore[idioma][(int)eStrings.ChgGetScore]						= "Ottenere un minimo punteggio di {0}";

		stringStore[idioma][(int)eStrings.AdvChooseAdvantages]				= "Scegli i tuoi vantaggi";
		stringStore[idioma][(int)eStrings.AdvResistance]					= "Maggiore\nresistenza";
		stringStore[idioma][(int)eStrings.AdvForceCost]						= "Più basso\nconsumo di forza";
		stringStore[idioma][(int)eStrings.AdvMorePotions]					= "Più pozioni";
		stringStore[idioma][(int)eStrings.AdvRecoverFaster]					= "Recupero\npiù veloce";
		stringStore[idioma][(int)eStrings.AdvHitHarder]						= "Colpire\npiù forte";

		stringStore[idioma][(int)eStrings.TheyAreComingMessage]				= "Stanno arrivando...";
		stringStore[idioma][(int)eStrings.YouAreDeadMessage]				= "Tu sei morto";
		stringStore[idioma][(int)eStrings.StillAliveMessage]				= "Ben cotto!\nSei ancora vivo!";
		stringStore[idioma][(int)eStrings.FinalWaveMessage]					= "Ondata finale";
		stringStore[idioma][(int)eStrings.SuccessMessage]					= "Sfida completata!";
		stringStore[idioma][(int)eStrings.FailureMessage]					= "Hai fallito...";
		stringStore[idioma][(int)eStrings.NewHigScoreMessage]				= "Congratulazioni!\nHai un nuovo massimo punteggio!";
		stringStore[idioma][(int)eStrings.NewHigScoreShortMessage]			= "Hai un nuovo massimo punteggio!";
		stringStore[idioma][(int)eStrings.Got1StarMessage]					= "Bene!\nHai la tua prima stella!";
		stringStore[idioma][(int)eStrings.Got2StarsMessage]					= "Buon lavoro!\nOra avete 2 stelle!";
		stringStore[idioma][(int)eStrings.Got3StarsMessage]					= "Splendido!\nHai raggiunto 3 stelle!";
		stringStore[idioma][(int)eStrings.MonsterIsComingMessage]			= "Un mostro sta venendo qui!";
		stringStore[idioma][(int)eStrings.WitchIsComingMessage]				= "Una strega è vicino!";
		stringStore[idioma][(int)eStrings.Unwounded1WaveMessage]			= "Tu sei illeso in questa ondata!";
		// {0} takes the number of waves, after the greeting line.
		stringStore[idioma][(int)eStrings.UnwoundedXWavesMessage]			= "Incredibile!\nSei stato illeso {0} ondate!";

		stringStore[idioma][(int)eStrings.ChallengeFulfilledMessage]		= "Sfida completata!\n";
		stringStore[idioma][(int)eStrings.ChallengeFailedMessage]			= "Sfida fallita...\n";
		stringStore[idioma][(int)eStrings.NextSceneUnlockedMessage]			= "\nLa scena successiva è sbloccata!";

		stringStore[idioma][(int)eStrings.TrainingDungeon]					= "Dongione di\naddestramento";
		stringStore[idioma][(int)eStrings.YouAreInvisible]					= "Tu sei invisibili a loro qui...";

		stringStore[idioma][(int)eStrings.FirstMsg1]						= "Per una migliore esperienza di gioco si consiglia di giocare\nin un ambiente buio e silenzioso, usando le cuffie per\nascoltare dove gli zombie vengono.";
		stringStore[idioma][(int)eStrings.FirstMsg2]						= "Questo gioco richiede un potente dispositivo per giocare la\nmassima qualità. Se si nota che il gioco non funziona liscio,\ncercare di abbassare le qualità visiva e fisica.";

		stringStore[idioma][(int)eStrings.Rule1]							= "Completa la sfida per\nsbloccare la scena successiva.";
		stringStore[idioma][(int)eStrings.Rule2]							= "Uccidi 30 zombies di passare\nalla prossima ondata.";
		stringStore[idioma][(int)eStrings.Rule3]							= "Finisce 20 ondate per completare la\nscena in vita e ottenere il massimo punteggio.";
		stringStore[idioma][(int)eStrings.Rule4]							= "Se sei a corto di vita, si muore\ne deve ripetere la scena.";
		stringStore[idioma][(int)eStrings.Rule5]							= "Se sei a corto di forza, non si può\nuccidere gli zombies, ma si può\ncolpire loro per ritardare.";
		stringStore[idioma][(int)eStrings.Rule6]							= "La vostra vita e la vostra forza\ngradualmente recupera nel tempo.";
		stringStore[idioma][(int)eStrings.Rule7]							= "Raccogli pozioni per ricostituire\nla tua vita e la forza rapidamente.";
		stringStore[idioma][(int)eStrings.Rule8]							= "Raccogli gemme per l'acquisto di\nvantaggi, incantesimi e sbloccare scenes.";
		stringStore[idioma][(int)eStrings.Rule9]							= "Acquista vantaggi prima di una scena.";
		stringStore[idioma][(int)eStrings.Rule10]							= "Acquista incantesimi per la\nsopravvivenza nelle scene avanzate.";
		stringStore[idioma][(int)eStrings.Tip1]								= "Raccogliere le pozioni solo quando\nnecessario, non scompare.";
		stringStore[idioma][(int)eStrings.Tip2]								= "Guarda la tua forza, se si esaurisce\nnon si può uccidere gli zombies.";
		stringStore[idioma][(int)eStrings.Tip3]								= "Se sei a corto di forza, si può\ncolpire gli zombies per rallentarli.\nProvate voi colpire in testa.";
		stringStore[idioma][(int)eStrings.Tip4]								= "Prova a trascinare uno zombie\ne colpire l'altro.\nPotrai utilizzare meno forza.";
		stringStore[idioma][(int)eStrings.Tip5]								= "È possibile trascinare uno zombie morto\ne darlo ad un altro zombie a mangiare.";
		stringStore[idioma][(int)eStrings.Tip6]								= "Quando ci sono pochi zombies,\nlasciate venire, mentre\nricuperare la vostra vita e forza.";
		stringStore[idioma][(int)eStrings.Tip7]								= "Guarda per i mostri, solo tu puoi\nfermarli se avete abbastanza forza.";
		stringStore[idioma][(int)eStrings.Tip8]								= "Attenzione degli incantesimi\ndelle streghe. È possibile neutralizzare\ntoccando su di loro.";
		stringStore[idioma][(int)eStrings.Tip9]								= "Acquistare almeno un incantesimo di\nattacco e di difesa appena possibile.";
		stringStore[idioma][(int)eStrings.Tip10]							= "Controlla i tuoi progressi nella scena\ncorrente premendo il pulsante di pausa.";

		stringStore[idioma][(int)eStrings.Credits1]							= "Disegno del gioco, Produzione,\nProgrammazione, Arte, Suono e Pubblicazione";
		stringStore[idioma][(int)eStrings.Credits2]							= "\nSamuel Rowe Kessler";
		stringStore[idioma][(int)eStrings.Credits3]							= "( Uno de tantos españoles que estan sufriendo la crisis... ¡Animo, podemos salir de esta! )";
		stringStore[idioma][(int)eStrings.Credits4]							= "Prove";
		stringStore[idioma][(int)eStrings.Credits5]							= "La mia meravigliosa famiglia e gli amici";
		stringStore[idioma][(int)eStrings.Credits6]							= "Un ringraziamento speciale al eccellenti acquisti in Unity Asset Store";
		stringStore[idioma][(int)eStrings.Credits7]							= "Questo gioco è dedicato alla mia famiglia,";
		stringStore[idioma][(int)eStrings.Credits8]							= "i miei figli Tobias e Leon,";
		stringStore[idioma][(int)eStrings.Credits9]							= "e mia moglie Clara per il loro grande sostegno";
		stringStore[idioma][(int)eStrings.TryThis]							= "Provate questo";

		// Row 3, German. Wave is stored as Horde, and the W slot below holds its first letter, H.
		idioma = (int)eLanguageSupported.German;
		stringStore[idioma][(int)eStrings.Wave] 					= "Horde ";
		stringStore[idioma][(int)eStrings.W] 						= "H";
		stringStore[idioma][(int)eStrings.Unwounded] 				= "Unverw";
		stringStore[idioma][(int)eStrings.Loading] 					= "Laden...";
		stringStore[idioma][(int)eStrings.Leaderboards]				= "Bestenlisten";
		stringStore[idioma][(int)eStrings.Achievements]				= "Erfolge";
		stringStore[idioma][(int)eStrings.Spells]					= "Zaubersprüche";
		stringStore[idioma][(int)eStrings.Play]						= "Spielen";
		stringStore[idioma][(int)eStrings.Store]					= "Laden";
		stringStore[idioma][(int)eStrings.Settings]					= "Einstellungen";
		stringStore[idioma][(int)eStrings.GameHelp]					= "Hilfe";
		// Replay is split across two lines in this row only, so anything showing Replay gets a
		// two-line text when German is active.
		stringStore[idioma][(int)eStrings.Replay]					= "Wieder\nSpielen";
		stringStore[idioma][(int)eStrings.Exit]						= "Exit";
		stringStore[idioma][(int)eStrings.NextScene]				= "Nächste Szene";
		stringStore[idioma][(int)eStrings.MoreGames]				= "Mehr Spiele";
		// The German free-gems text keeps {0} on the second line, as the other rows do.
		stringStore[idioma][(int)eStrings.FreeGems]					= "Video Ansehen\n{0} Frei Edelsteine";
		stringStore[idioma][(int)eStrings.Language]					= "Sprache";
		// This row stores most language names in English, with only German given as Deutsch; each
		// row picks its own forms.
		stringStore[idioma][(int)eStrings.English]					= "English";
		stringStore[idioma][(int)eStrings.French]					= "French";
		stringStore[idioma][(int)eStrings.Italian]					= "Italian";
		stringStore[idioma][(int)eStrings.German]					= "Deutsch";
		stringStore[idioma][(int)eStrings.Spanish]					= "Spanish";
		stringStore[idioma][(int)eStrings.ZombieFont]				= "Zombie Schriftart";
		stringStore[idioma][(int)eStrings.WideAngleView]			= "Weitwinkelansicht";
		stringStore[idioma][(int)eStrings.VisualQuality]			= "Visuelle Qualität";
		stringStore[idioma][(int)eStrings.Low]						= "Niedrige";
		stringStore[idioma][(int)eStrings.Medium]					= "Mittlerer";
		stringStore[idioma][(int)eStrings.High]						= "Hohe";
		stringStore[idioma][(int)eStrings.PhysicsQuality]			= "Physik Qualität";
		stringStore[idioma][(int)eStrings.SoundVolume]				= "Tonstärke";
		stringStore[idioma][(int)eStrings.AmbientSound]				= "Umgebungston";
		stringStore[idioma][(int)eStrings.HeartAndBreathing]		= "Herz und Atem";
		stringStore[idioma][(int)eStrings.Score]					= "Punktzahl";
		stringStore[idioma][(int)eStrings.HighScore]				= "Hohe Punktzahl";
		stringStore[idioma][(int)eStrings.FinalScore]				= "Endpunktzahl";
		stringStore[idioma][(int)eStrings.SceneStats]				= "Szene Statistiken";
		stringStore[idioma][(int)eStrings.Stats]					= "Statistiken";
		stringStore[idioma][(int)eStrings.WavesCompleted]			= "Horden Beendet";
		stringStore[idioma][(int)eStrings.MaxWavesUnwounded]		= "Max Horden Unverletzt";
		stringStore[idioma][(int)eStrings.TotalKilled]				= "Gesamt Getötet";
		stringStore[idioma][(int)eStrings.KilledZombies]			= "Zombies Getötet";
		stringStore[idioma][(int)eStrings.KilledMonsters]			= "Monster Getötet";
		stringStore[idioma][(int)eStrings.KilledWitches]			= "Hexen Getötet";
		stringStore[idioma][(int)eStrings.SpellsUsed]				= "Zaubersprüche Verwendet";
		stringStore[idioma][(int)eStrings.LifeLost]					= "Leben Verloren";
		stringStore[idioma][(int)eStrings.ForceUsed]				= "Macht Verwendet";
		stringStore[idioma][(int)eStrings.PotionsCollected]			= "Zaubertränke Gesammelt";
		stringStore[idioma][(int)eStrings.LifeCollected] 			= "Leben Gesammelt";
		stringStore[idioma][(int)eStrings.ForceCollected] 			= "Macht Gesammelt";
		stringStore[idioma][(int)eStrings.Gems]						= "Edelsteine";
		stringStore[idioma][(int)eStrings.GemsCollected]			= "Edelsteine \u200B\u200BGesammelt";
		stringStore[idioma][(int)eStrings.TotalGems]				= "Gesamt Edelsteine";
		stringStore[idioma][(int)eStrings.GamePaused] 				= "Spiel Pausiert";
		stringStore[idioma][(int)eStrings.Select]					= "Wählen";
		stringStore[idioma][(int)eStrings.BuyToUnlockChapter]		= "Kaufen Sie zu entsperren,\noder beenden Sie das vorherige Kapitel.";
		stringStore[idioma][(int)eStrings.BuyToUnlockScene]			= "Kaufen Sie zu entsperren, oder beenden\ndie Herausforderung der vorherigen Szene.";
		stringStore[idioma][(int)eStrings.Purchased]				= "Erworben und Aktiviert";
		// PlaySandbox is a single line in this row, while the other rows put the bracketed part on
		// a second line.
		stringStore[idioma][(int)eStrings.PlaySandbox]				= "Spielen Ausbildung";
		stringStore[idioma][(int)eStrings.Controls]					= "Steuerung";
		stringStore[idioma][(int)eStrings.Rules]					= "Regeln";
		stringStore[idioma][(int)eStrings.Rule]						= "Regel";
		stringStore[idioma][(int)eStrings.Tips]						= "Tipps";
		stringStore[idioma][(int)eStrings.Tip]						= "Tipp";
		stringStore[idioma][(int)eStrings.Credits]					= "Kreativgruppe";
		stringStore[idioma][(int)eStrings.TapZombie]				= "Tippen Sie auf Zombie";
		stringStore[idioma][(int)eStrings.TapZombieDesc]			= "Zombie-hit";
		stringStore[idioma][(int)eStrings.Slide1Finger]				= "Schieben Finger";
		stringStore[idioma][(int)eStrings.Slide1FingerDesc]			= "Fegen mehrere zombies";
		stringStore[idioma][(int)eStrings.HoldZombie]				= "Halten Sie auf Zombie";
		stringStore[idioma][(int)eStrings.HoldZombieDesc]			= "Fangen Sie die Zombie";
		stringStore[idioma][(int)eStrings.TapItem]					= "Tippen Sie auf Artikel";
		stringStore[idioma][(int)eStrings.TapItemDesc]				= "Nehmen Artikel";
		stringStore[idioma][(int)eStrings.Slide2Fingers]			= "Schieben Sie zwei Finger";
		stringStore[idioma][(int)eStrings.Slide2FingersDesc]		= "Kamera drehen";
		stringStore[idioma][(int)eStrings.LifeBar]					= "Leben";
		stringStore[idioma][(int)eStrings.ForceBar]					= "Macht";
		stringStore[idioma][(int)eStrings.CrystalBall]				= "Kristallkugel\n( Aufdecken zombies )";
		stringStore[idioma][(int)eStrings.TapBars]					= "Tippen Sie auf Balken";
		stringStore[idioma][(int)eStrings.TapBarsDesc]				= "Wechsel Leben / Macht";
		stringStore[idioma][(int)eStrings.GemsDoubler]				= "Edelsteine verdoppler";
		stringStore[idioma][(int)eStrings.SmallGemsPack]			= "Kleine Edelsteine\u200B\u200B-Pack";
		// Under de-DE upper-casing, ö becomes Ö. ß has no single-character capital in .NET's
		// per-character casing, so Größe comes back as GRÖßE, and the text keeps its length.
		stringStore[idioma][(int)eStrings.MediumGemsPack]			= "Mittlerer Größe\nEdelsteine-Pack";
		stringStore[idioma][(int)eStrings.LargeGemsPack]			= "Große Edelsteine\u200B\u200B-Pack";
		stringStore[idioma][(int)eStrings.HugeGemsPack]				= "Riesige Edelsteine-Pack";
		stringStore[idioma][(int)eStrings.SuperGemsPack]			= "Super Edelsteine-Pack";
		stringStore[idioma][(int)eStrings.UnlockAllSpells]			= "Zaubersprüche entsperren";
		stringStore[idioma][(int)eStrings.GemsDoublerDesc]			= "Verdoppelt die Menge an Edelsteinen\nim Spiel gesammelt.";
		stringStore[idioma][(int)eStrings.SmallGemsPackDesc]		= "Bietet eine Pack von {0} Edelsteine.";
		stringStore[idioma][(int)eStrings.MediumGemsPackDesc]		= "Bietet eine Pack von {0} Edelsteine.";
		stringStore[idioma][(int)eStrings.LargeGemsPackDesc]		= "Bietet eine Pack von {0} Edelsteine.";
		stringStore[idioma][(int)eStrings.HugeGemsPackDesc]			= "Bietet eine Pack von {0} Edelsteine.";
		stringStore[idioma][(int)eStrings.SuperGemsPackDesc]		= "Bietet eine Pack von {0} Edelsteine.";
		stringStore[idioma][(int)eStrings.UnlockAllSpellsDesc]		= "Hebt die Sperre aller Zaubersprüche dem Spiel.";

		stringStore[idioma][(int)eStrings.Force]					= "Macht";
		stringStore[idioma][(int)eStrings.FireBall]					= "Feuerball";
		stringStore[idioma][(int)eStrings.FireWall]					= "Feuerwand";
		stringStore[idioma][(int)eStrings.LightningBall]			= "Blitzball";
		stringStore[idioma][(int)eStrings.LightningBolt]			= "Blitzschraube";
		stringStore[idioma][(int)eStrings.RainbowBall]				= "Regenbogenball";
		stringStore[idioma][(int)eStrings.Whirlwind]				= "Wirbelwind";
		stringStore[idioma][(int)eStrings.BlackHole]				= "Schwarzes Loch";
		stringStore[idioma][(int)eStrings.Slowdown]					= "Verlangsamung";
		stringStore[idioma][(int)eStrings.Paralysis]				= "Lähmung";
		stringStore[idioma][(int)eStrings.Shield]					= "Schild";
		stringStore[idioma][(int)eStrings.ForceShield]				= "Macht Schild";
		// Four pieces here; the third ends with \n so the last phrase gets its own line.
		stringStore[idioma][(int)eStrings.ForceDesc]				= "Ermöglicht schlagen und töten alle Arten von\n" + 
																	"Zombies, auch bewegen und werfen tote Zombies.\n" + 
																	"Es ermöglicht auch neutralisieren\n" + 
																	"die Hexen Zaubersprüche.";
		stringStore[idioma][(int)eStrings.FireBallDesc]				= "Werfen Sie einen Feuerball, der wenige Sekunden\n" + 
																	"nach explodiert und tötet alle nahen Zombies.";
		stringStore[idioma][(int)eStrings.FireWallDesc]				= "Erzeugt eine Feuerwand, die alle Zombies tötet,\n" + 
																	"versucht, es zu überqueren.";
		stringStore[idioma][(int)eStrings.LightningBallDesc]		= "Werfen Sie einen Blitzball, der springt\n" + 
																	"und nach ein paar Sekunden explodiert\n" + 
																	"und tötet alle nahen Zombies.";
		stringStore[idioma][(int)eStrings.LightningBoltDesc]		= "Beschwört einen Blitzschraube die sofort\n" + 
																	"zerstören alle nahen Zombies.";
		stringStore[idioma][(int)eStrings.RainbowBallDesc]			= "Werfen Sie einen Regenbogenball,\n" + 
																	"das die nächste Zombie jagt,\n" + 
																	"explodiert und tötet alle nahen Zombies.";
		stringStore[idioma][(int)eStrings.WhirlwindDesc]			= "Erzeugt einen Wirbelwind, der tötet und fangen\n" + 
																	"Sie alle Zombies in einem mittleren Abstand.";
		stringStore[idioma][(int)eStrings.BlackHoleDesc]			= "Erzeugt ein schwarzes Loch, das anzieht\n" + 
																	"und verbannt alle Zombies.";
		stringStore[idioma][(int)eStrings.SlowdownDesc]				= "Verlangsamt die Bewegung aller\n" + 
																	"Zombies für {0} Sekunden.";
		stringStore[idioma][(int)eStrings.ParalysisDesc]			= "Lähmt alle Zombies für {0} Sekunden.";
		// The German shield texts put {0} on the first line, where English has it at the end.
		// Formatting is positional, so the same seconds value still fills it.
		stringStore[idioma][(int)eStrings.ShieldDesc]				= "Erzeugt ein Schutzschild für {0} Sekunden,\n" + 
																	"die alle Zombies, die nähern sich abstößt.";
		stringStore[idioma][(int)eStrings.ForceShieldDesc]			= "Erzeugt ein Schutzschild für {0} Sekunden,\n" + 
																	"die tötet alle Zombies, die sich nähern.";

		stringStore[idioma][(int)eStrings.SpellLevelI]				= "Zaubergrad I";
		stringStore[idioma][(int)eStrings.SpellLevelII]				= "Zaubergrad II";
		stringStore[idioma][(int)eStrings.SpellLevelIII]			= "Zaubergrad III";
		stringStore[idioma][(int)eStrings.SpellLevelIV]				= "Zaubergrad IV";
		stringStore[idioma][(int)eStrings.SpellLevelV]				= "Zaubergrad V";

		stringStore[idioma][(int)eStrings.DialogAuxSpell]			= "zaubersprüche";
		stringStore[idioma][(int)eStrings.DialogAuxChapter]			= "kapitel";
		stringStore[idioma][(int)eStrings.DialogAuxScene]			= "szene";
		stringStore[idioma][(int)eStrings.DialogBackToMenu]			= "Zurück zum Hauptmenü.\nSind Sie sicher?";
		stringStore[idioma][(int)eStrings.DialogReplayScene]		= "Nochmal spielen die Szene.\nSind Sie sicher?";
		stringStore[idioma][(int)eStrings.DialogNotEnoughGems]		= "Nicht genug Edelsteine.\nWollen Sie mehr zu bekommen?";
		stringStore[idioma][(int)eStrings.DialogUnlockWithGems]		= "Wollen Sie dieses {0}\nfür {1} Edelsteine \u200B\u200Bentsperren?";
		stringStore[idioma][(int)eStrings.DialogExitGame]			= "Haben Sie das Spiel beenden?";
		stringStore[idioma][(int)eStrings.DialogNoVideosAvailable]	= "Noch kein Video zu dieser Zeit.\nVersuchen Sie es später.";
		stringStore[idioma][(int)eStrings.DialogRateGame]			= "Wenn Sie das Spiel mögen...\n" +
																	"Nehmen Sie bitte ein paar Sekunden,\n" +
																	"um es zu bewerten. Vielen Dank!";
		stringStore[idioma][(int)eStrings.DialogFreeGems]			= "Herzlichen Glückwunsch!\n" +
																	"Sie haben {0} freie Edelsteine\u200B\u200B!";
		stringStore[idioma][(int)eStrings.DialogYouAreOffline]		= "Diese Funktion funktioniert\n" +
																	"nicht, wenn Sie offline sind.";
		stringStore[idioma][(int)eStrings.DialogDiscount1]			= "WICHTIGE MITTEILUNG";
		stringStore[idioma][(int)eStrings.DialogDiscount2]			= "Nur bis zum 31. August\n" +
																	"50% Ermäßigung auf alle Zauber!";
		stringStore[idioma][(int)eStrings.DialogDiscount3]			= "Übrige Zeit: ";
		stringStore[idioma][(int)eStrings.DialogDiscount4]			= "tage";

		stringStore[idioma][(int)eStrings.ChapterI]					= "";
		stringStore[idioma][(int)eStrings.ChapterII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIV]				= "";
		stringStore[idioma][(int)eStrings.ChapterV]					= "";

		stringStore[idioma][(int)eStrings.TheVillage]				= "Das Dorf";
		stringStore[idioma][(int)eStrings.TheCemetery]				= "Der Friedhof";
		stringStore[idioma][(int)eStrings.TheForest]				= "Der Wald";
		stringStore[idioma][(int)eStrings.TheCave]					= "Die Höhle";
		stringStore[idioma][(int)eStrings.TheDungeons]				= "Die Kerker";

		// The German scene labels use Szene, with the same five-id restart.
		stringStore[idioma][(int)eStrings.SceneI]					= "Szene I";
		stringStore[idioma][(int)eStrings.SceneII]					= "Szene II";
		stringStore[idioma][(int)eStrings.SceneIII]					= "Szene III";
		stringStore[idioma][(int)eStrings.SceneIV]					= "Szene IV";
		stringStore[idioma][(int)eStrings.SceneV]					= "Szene V";
		stringStore[idioma][(int)eStrings.SceneVI]					= "Szene I";
		stringStore[idioma][(int)eStrings.SceneVII]					= "Szene II";
		stringStore[idioma][(int)eStrings.SceneVIII]				= "Szene III";
		stringStore[idioma][(int)eStrings.SceneIX]					= "Szene IV";
		stringStore[idioma][(int)eStrings.SceneX]					= "Szene V";
		stringStore[idioma][(int)eStrings.SceneXI]					= "Szene I";
		stringStore[idioma][(int)eStrings.SceneXII]					= "Szene II";
		stringStore[idioma][(int)eStrings.SceneXIII]				= "Szene III";
		stringStore[idioma][(int)eStrings.SceneXIV]					= "Szene IV";
		stringStore[idioma][(int)eStrings.SceneXV]					= "Szene V";
		stringStore[idioma][(int)eStrings.SceneXVI]					= "Szene I";
		stringStore[idioma][(int)eStrings.SceneXVII]				= "Szene II";
		stringStore[idioma][(int)eStrings.SceneXVIII]				= "Szene III";
		stringStore[idioma][(int)eStrings.SceneXIX]					= "Szene IV";
		stringStore[idioma][(int)eStrings.SceneXX]					= "Szene V";
		stringStore[idioma][(int)eStrings.SceneXXI]					= "Szene I";
		stringStore[idioma][(int)eStrings.SceneXXII]				= "Szene II";
		stringStore[idioma][(int)eStrings.SceneXXIII]				= "Szene III";
		stringStore[idioma][(int)eStrings.SceneXXIV]				= "Szene IV";
		stringStore[idioma][(int)eStrings.SceneXXV]					= "Szene V";

		stringStore[idioma][(int)eStrings.VillageI]					= "Niemand in Sicht";
		stringStore[idioma][(int)eStrings.VillageII]				= "Angst und Kälte";
		stringStore[idioma][(int)eStrings.VillageIII]				= "Die Taverne";
		stringStore[idioma][(int)eStrings.VillageIV]				= "Im Inneren des Gasthaus";
		stringStore[idioma][(int)eStrings.VillageV]					= "Der Sonnenaufgang";
		stringStore[idioma][(int)eStrings.CemeteryI]				= "Der letzte lebendig";
		stringStore[idioma][(int)eStrings.CemeteryII]				= "Viele Gräber";
		stringStore[idioma][(int)eStrings.CemeteryIII]				= "Totengräber Heim";
		stringStore[idioma][(int)eStrings.CemeteryIV]				= "Suche Zuflucht";
		stringStore[idioma][(int)eStrings.CemeteryV]				= "In die Dunkelheit";
		stringStore[idioma][(int)eStrings.ForestI]					= "Ein dunkler Wald";
		stringStore[idioma][(int)eStrings.ForestII]					= "Der einsame Bauernhof";
		stringStore[idioma][(int)eStrings.ForestIII]				= "Verloren in der regen";
		stringStore[idioma][(int)eStrings.ForestIV]					= "Nacht fallen im Tal";
		stringStore[idioma][(int)eStrings.ForestV]					= "Faszinierende Höhlen";
		stringStore[idioma][(int)eStrings.CaveI]					= "Geruch des Todes";
		stringStore[idioma][(int)eStrings.CaveII]					= "Viele starben hier";
		stringStore[idioma][(int)eStrings.CaveIII]					= "Ein Gate...";
		stringStore[idioma][(int)eStrings.CaveIV]					= "Schwarze Kunst";
		stringStore[idioma][(int)eStrings.CaveV]					= "Der Abgrund des Feuers";
		stringStore[idioma][(int)eStrings.DungeonsI]				= "Endlose Flure";
		stringStore[idioma][(int)eStrings.DungeonsII]				= "Die Alchemisten Halle";
		stringStore[idioma][(int)eStrings.DungeonsIII]				= "Grab des Königs";
		stringStore[idioma][(int)eStrings.DungeonsIV]				= "Ein fernes Licht";
		stringStore[idioma][(int)eStrings.DungeonsV]				= "Der Tempel";

		stringStore[idioma][(int)eStrings.ChgChallenge]						= "Herausforderung";
		// Each German goal keeps one {0}, so a caller's target value fits whichever row is active.
		stringStore[idioma][(int)eStrings.ChgStayAlive]						= "Bleib am Leben, für mindestens {0} Horden";
		stringStore[idioma][(int)eStrings.ChgStayUnwounded]					= "Bleiben unverwundete für mindestens {0} Horden (kontinuierlich)";
		stringStore[idioma][(int)eStrings.ChgKillZombies]					= "Töte {0} Zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonsters]					= "Töte {0} Monster";
		stringStore[idioma][(int)eStrings.ChgKillWitches]					= "Töte {0} Hexen";
		stringStore[idioma][(int)eStrings.ChgKillZombiesUnwounded]			= "Töte {0} Zombies, unverwundet (kontinuierlich)";
		stringStore[idioma][(int)eStrings.ChgKillZombiesForce]				= "Töte {0} Zombies mit Macht";
		stringStore[idioma][(int)eStrings.ChgKillZombiesSpells]				= "Töte {0} Zombies mit Zaubersprüche";
		stringStore[idioma][(int)eStrings.ChgKillZombiesDragging]			= "Töte {0} Zombies mit einem anderen Zombie (fangen)";
		stringStore[idioma][(int)eStrings.ChgKillZombiesAttacking]			= "Töte {0} Zombies, wenn sie angreifen";
		stringStore[idioma][(int)eStrings.ChgKillZombiesEating]				= "Töte {0} Zombies, wenn sie essen andere Zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonstersAttacking]			= "Töte {0} Monster, wenn sie angreifen";
		stringStore[idioma][(int)eStrings.ChgKillWitchesAttacking]			= "Töte {0} Hexen, wenn sie Zauber";
		stringStore[idioma][(int)eStrings.ChgHitZombies]					= "Hit {0} Zombies ohne Macht";
		stringStore[idioma][(int)eStrings.ChgHitZombiesHead]				= "Hit {0} Zombies in den Kopf ohne Macht";
		stringStore[idioma][(int)eStrings.ChgGetZombiesEating]				= "Bekommt als {0} Zombies essen andere Zombies";
		stringStore[idioma][(int)eStrings.ChgCollectPotions]				= "Sammeln Sie mindestens {0} Zaubertränke";
		stringStore[idioma][(int)eStrings.ChgCollectLife]					= "Sammeln Sie mindestens {0} Lebenspunkte";
		stringStore[idioma][(int)eStrings.ChgCollectForce]					= "Sammeln Sie mindestens {0} Machtpunkte";
		stringStore[idioma][(int)eStrings.ChgCollectGems]					= "Sammeln Sie mindestens {0} Edelsteine";
		stringStore[idioma][(int)eStrings.ChgLoseMaxLife]					= "Verlieren weniger als {0} Lebenspunkte";
		stringStore[idioma][(int)eStrings.ChgUseMaxForce]					= "Verwenden Sie weniger als {0} Machtpunkte";
		stringStore[idioma][(int)eStrings.ChgUseMinSpells]					= "Verwenden Sie mindestens {0} Zaubersprüche";
		stringStore[idioma][(int)eStrings.ChgUseMaxSpells]					= "Verwenden Sie weniger als {0} Zaubersprüche";
		stringStore[idioma][(int)eStrings.ChgGetStars]						= "Holen Sie sich mindestens {0} Sterne";
		stringStore[idioma][(int)eStrings.ChgGetScore]						= "Holen Sie sich mindestens {0} Punkten";

		stringStore[idioma][(int)eStrings.AdvChooseAdvantages]				= "Wählen Sie Ihre Vorteile";
		stringStore[idioma][(int)eStrings.AdvResistance]					= "Größeren\nWiderstand";
		stringStore[idioma][(int)eStrings.AdvForceCost]						= "Nieder Macht\nVerbrauch";
		stringStore[idioma][(int)eStrings.AdvMorePotions]					= "Mehr Zaubertränke";
		stringStore[idioma][(int)eStrings.AdvRecoverFaster]					= "Schnellere\nErholung";
		stringStore[idioma][(int)eStrings.AdvHitHarder]						= "Hit Schwerer";

		stringStore[idioma][(int)eStrings.TheyAreComingMessage]				= "Sie kommen...";
		stringStore[idioma][(int)eStrings.YouAreDeadMessage]				= "Du bist tot";
		stringStore[idioma][(int)eStrings.StillAliveMessage]				= "Gut gemacht\nNoch am Leben!";
		stringStore[idioma][(int)eStrings.FinalWaveMessage]					= "Letzte Horde";
		stringStore[idioma][(int)eStrings.SuccessMessage]					= "Herausforderung erfüllt!";
		stringStore[idioma][(int)eStrings.FailureMessage]					= "Du hast versagt...";
		stringStore[idioma][(int)eStrings.NewHigScoreMessage]				= "Herzlichen Glückwunsch!\nDu hast einen neuen hohe Punktzahl bekommen!";
		stringStore[idioma][(int)eStrings.NewHigScoreShortMessage]			= "Du hast einen neuen hohe Punktzahl bekommen!";
		stringStore[idioma][(int)eStrings.Got1StarMessage]					= "Gut gemacht!\nSie haben Ihren ersten Stern bekommen!";
		stringStore[idioma][(int)eStrings.Got2StarsMessage]					= "Gute Arbeit!\nJetzt haben Sie zwei Sternen!";
		stringStore[idioma][(int)eStrings.Got3StarsMessage]					= "Ehrfürchtig!\nSie haben 3 Sterne erreicht!";
		stringStore[idioma][(int)eStrings.MonsterIsComingMessage]			= "Ein Monster kommt!";
		stringStore[idioma][(int)eStrings.WitchIsComingMessage]				= "Eine Hexe kommt!";
		stringStore[idioma][(int)eStrings.Unwounded1WaveMessage]			= "Prächtig!\nDu hast noch nicht in diesem Horde verwundet worden!";
		// {0} is the number of waves, on the line after the greeting.
		stringStore[idioma][(int)eStrings.UnwoundedXWavesMessage]			= "Erstaunlich!\nDu hast {0} Horden unverwundet!";

		stringStore[idioma][(int)eStrings.ChallengeFulfilledMessage]		= "Herausforderung erfüllt!\n";
		stringStore[idioma][(int)eStrings.ChallengeFailedMessage]			= "Herausforderung gescheitert...\n";
		stringStore[idioma][(int)eStrings.NextSceneUnlockedMessage]			= "\nDie nächste Szene ist entriegelt!";

		stringStore[idioma][(int)eStrings.TrainingDungeon]					= "Ausbildung\nKerker";
		stringStore[idioma][(int)eStrings.YouAreInvisible]					= "Du sind unsichtbar, sie hier...";

		stringStore[idioma][(int)eStrings.FirstMsg1]						= "Für beste Spielerlebnis wird dringend empfohlen, in einer\ndunklen Umgebung und in der Stille zu spielen, Verwendung\nvon Kopfhörern zu hören wo die Zombies kommen.";
		// This notice runs to four lines, one more than the same id in the other rows, with each
		// break written as \n in the literal.
		stringStore[idioma][(int)eStrings.FirstMsg2]						= "Dieses Spiel erfordert ein leistungsfähiges Gerät zu spielen\nin der höchsten Qualität. Wenn Sie bemerken, dass das Spiel\nnicht flüssig sind, versuchen Sie, die Verringerung der\nVisuelle Qualität und der Physik in den Einstellungen-Menü.";

		stringStore[idioma][(int)eStrings.Rule1]							= "Erfüllen Sie die vorgeschlagene\nHerausforderung zu entsperren die nächste Szene.";
		stringStore[idioma][(int)eStrings.Rule2]							= "Töte 30 Zombies, um zur nächsten Horde zu bewegen.";
		stringStore[idioma][(int)eStrings.Rule3]							= "Bleiben Sie am Leben für 20 Horden,\num die Szene zu vollenden und die höchste Punktzahl.";
		stringStore[idioma][(int)eStrings.Rule4]							= "Wenn Sie von Lebenspunkte rennen Sie\nsterben, und Sie die Szene wiederholen müssen.";
		stringStore[idioma][(int)eStrings.Rule5]							= "Sie können nicht Zombies zu töten,\nohne Machtpunkte, aber man kann die\nZombies hit, um sie zu verzögern.";
		stringStore[idioma][(int)eStrings.Rule6]							= "Ihr Lebenpunkte und Ihre Machtpunkte\nnach und nach im Laufe der Zeit gewonnen.";
		stringStore[idioma][(int)eStrings.Rule7]							= "Sammeln Sie Zaubertränke, um Ihren\nLebenspunkte und Machtpunkte schnell erholen.";
		stringStore[idioma][(int)eStrings.Rule8]							= "Sammle Edelsteine, um Vorteile,\nZaubersprüche kaufen und entsperren Szenen.";
		stringStore[idioma][(int)eStrings.Rule9]							= "Vorteile kaufen, vor dem Starten eines Szene.";
		stringStore[idioma][(int)eStrings.Rule10]							= "Zaubersprüche kaufen für das Überleben\nin fortgeschrittenen Szenen.";
		stringStore[idioma][(int)eStrings.Tip1]								= "Nehmen Sie die Zaubertränke nur,\nwenn Sie wirklich brauchen,\nwerden sie nicht verschwinden.";
		stringStore[idioma][(int)eStrings.Tip2]								= "Halten Sie ein Auge auf Ihre Macht\nbalken, können Sie nicht Zombies,\nohne Machtpunkte zu töten.";
		stringStore[idioma][(int)eStrings.Tip3]								= "Ohne Machtpunkte können Sie die\nZombies hit, um sie zu verzögern.\nVersuchen Sie, in seinem Kopf.";
		stringStore[idioma][(int)eStrings.Tip4]								= "Versuchen Sie, ein Zombie fangen und\nhit eine andere. Auf diese Weise\nnutzen Sie weniger Machtpunkten.";
		stringStore[idioma][(int)eStrings.Tip5]								= "Sie können einen toten Zombie zu fangen und\nzu geben einem anderen Zombie zu essen.";
		stringStore[idioma][(int)eStrings.Tip6]								= "Wenn nur wenige Zombies bleiben, lassen\nSie sie zu kommen, während die\nLeben / Macht zurückgewonnen werden.";
		stringStore[idioma][(int)eStrings.Tip7]								= "Achten Sie auf Monster, kann man nur\nstoppen, wenn Sie genug Machtpunkte.";
		stringStore[idioma][(int)eStrings.Tip8]								= "Hüten Sie sich vor den Hexen Zaubersprüche.\nSie können die Zauber um sie\nberühren zu neutralisieren.";
		stringStore[idioma][(int)eStrings.Tip9]								= "Kaufen Sie mindestens ein Angriffszauber\nund eine defensive Zauber\nso bald wie möglich.";
		stringStore[idioma][(int)eStrings.Tip10]							= "Überprüfen Sie die aktuelle Szene Statistiken\ndurch Tippen auf die Pause-Taste.";

		stringStore[idioma][(int)eStrings.Credits1]							= "Spieldesign, Produktion,\nScripting, Grafik, Ton und Verlag";
		stringStore[idioma][(int)eStrings.Credits2]							= "\nSamuel Rowe Kessler";
		stringStore[idioma][(int)eStrings.Credits3]							= "( One of the many Spaniards who are suffering the crisis... Cheer up, we can get through this!)";
		stringStore[idioma][(int)eStrings.Credits4]							= "Testen";
		stringStore[idioma][(int)eStrings.Credits5]							= "Meine wunderbare Familie und Freunde";
		stringStore[idioma][(int)eStrings.Credits6]							= "Besonderen Dank an die hervorragende Einkäufe in der Unity Asset Store";
		stringStore[idioma][(int)eStrings.Credits7]							= "Dieses Spiel ist meiner Familie gewidmet,";
		stringStore[idioma][(int)eStrings.Credits8]							= "meine Kinder Tobias und Leon,";
		stringStore[idioma][(int)eStrings.Credits9]							= "und meine Frau Clara für ihre große Unterstützung";
		stringStore[idioma][(int)eStrings.TryThis]							= "Versuchen Sie dies";

		// Row 4, Spanish, is the last block. Start ends after it, with each of the five rows
		// allocated and filled as far as the assignments go.
		idioma = (int)eLanguageSupported.Spanish;
		stringStore[idioma][(int)eStrings.Wave] 					= "Horda ";
		// H is the first letter of Horda, the Spanish Wave text; the German row uses H as well.
		stringStore[idioma][(int)eStrings.W] 						= "H";
		stringStore[idioma][(int)eStrings.Unwounded] 				= "Ileso";
		stringStore[idioma][(int)eStrings.Loading] 					= "Cargando...";
		stringStore[idioma][(int)eStrings.Leaderboards]				= "Marcadores";
		stringStore[idioma][(int)eStrings.Achievements]				= "Logros";
		stringStore[idioma][(int)eStrings.Spells]					= "Hechizos";
		stringStore[idioma][(int)eStrings.Play]						= "Jugar";
		stringStore[idioma][(int)eStrings.Store]					= "Almacen";
		stringStore[idioma][(int)eStrings.Settings]					= "Opciones";
		stringStore[idioma][(int)eStrings.GameHelp]					= "Ayuda";
		stringStore[idioma][(int)eStrings.Replay]					= "Rejugar";
		stringStore[idioma][(int)eStrings.Exit]						= "Salir";
		stringStore[idioma][(int)eStrings.NextScene]				= "Siguiente Escena";
		stringStore[idioma][(int)eStrings.MoreGames]				= "Mas Juegos";
		// The Spanish free-gems text keeps its single {0} on the second line.
		stringStore[idioma][(int)eStrings.FreeGems]					= "Ver Video\n{0} Gemas Gratis";
		stringStore[idioma][(int)eStrings.Language]					= "Idioma";
		stringStore[idioma][(int)eStrings.English]					= "Ingles";
		stringStore[idioma][(int)eStrings.French]					= "Frances";
		stringStore[idioma][(int)eStrings.Italian]					= "Italiano";
		stringStore[idioma][(int)eStrings.German]					= "Aleman";
		stringStore[idioma][(int)eStrings.Spanish]					= "Español";
		stringStore[idioma][(int)eStrings.ZombieFont]				= "Fuente Zombie";
		stringStore[idioma][(int)eStrings.WideAngleView]			= "Vista Gran Angular";
		stringStore[idioma][(int)eStrings.VisualQuality]			= "Calidad Visual";
		stringStore[idioma][(int)eStrings.Low]						= "Baja";
		stringStore[idioma][(int)eStrings.Medium]					= "Media";
		stringStore[idioma][(int)eStrings.High]						= "Alta";
		stringStore[idioma][(int)eStrings.PhysicsQuality]			= "Calidad Fisicas";
		stringStore[idioma][(int)eStrings.SoundVolume]				= "Volumen Sonido";
		stringStore[idioma][(int)eStrings.AmbientSound]				= "Sonido Ambiente";
		stringStore[idioma][(int)eStrings.HeartAndBreathing]		= "Corazon y Respiracion";
		stringStore[idioma][(int)eStrings.Score]					= "Puntuacion";
		stringStore[idioma][(int)eStrings.HighScore]				= "Max Puntuacion";
		stringStore[idioma][(int)eStrings.FinalScore]				= "Puntuacion Final";
		stringStore[idioma][(int)eStrings.SceneStats]				= "Estadisticas de la Escena";
		stringStore[idioma][(int)eStrings.Stats]					= "Estadisticas";
		stringStore[idioma][(int)eStrings.WavesCompleted]			= "Hordas Completadas";
		stringStore[idioma][(int)eStrings.MaxWavesUnwounded]		= "Max Hordas Ileso";
		stringStore[idioma][(int)eStrings.TotalKilled]				= "Muertos Totales";
		stringStore[idioma][(int)eStrings.KilledZombies]			= "Zombies Muertos";
		stringStore[idioma][(int)eStrings.KilledMonsters]			= "Monstruos Muertos";
		stringStore[idioma][(int)eStrings.KilledWitches]			= "Brujas Muertas";
		stringStore[idioma][(int)eStrings.SpellsUsed]				= "Hechizos Usados";
		stringStore[idioma][(int)eStrings.LifeLost]					= "Vida Perdida";
		stringStore[idioma][(int)eStrings.ForceUsed]				= "Fuerza Usada";
		stringStore[idioma][(int)eStrings.PotionsCollected]			= "Pociones Recogidas";
		stringStore[idioma][(int)eStrings.LifeCollected] 			= "Vida Recogida";
		stringStore[idioma][(int)eStrings.ForceCollected] 			= "Fuerza Recogida";
		stringStore[idioma][(int)eStrings.Gems]						= "Gemas";
		stringStore[idioma][(int)eStrings.GemsCollected]			= "Gemas Recogidas";
		stringStore[idioma][(int)eStrings.TotalGems]				= "Total Gemas";
		stringStore[idioma][(int)eStrings.GamePaused] 				= "Juego en Pausa";
		stringStore[idioma][(int)eStrings.Select]					= "Selecciona";
		stringStore[idioma][(int)eStrings.BuyToUnlockChapter]		= "Compra para desbloquear,\no completa el capitulo anterior.";
		stringStore[idioma][(int)eStrings.BuyToUnlockScene]			= "Compra para desbloquear, o completa\nel reto de la escena anterior.";
		stringStore[idioma][(int)eStrings.Purchased]				= "Comprado y Activado";
		stringStore[idioma][(int)eStrings.PlaySandbox]				= "Jugar Sandbox\n( Entrenamiento )";
		stringStore[idioma][(int)eStrings.Controls]					= "Controles";
		stringStore[idioma][(int)eStrings.Rules]					= "Reglas";
		stringStore[idioma][(int)eStrings.Rule]						= "Regla";
		stringStore[idioma][(int)eStrings.Tips]						= "Consejos";
		stringStore[idioma][(int)eStrings.Tip]						= "Consejo";
		stringStore[idioma][(int)eStrings.Credits]					= "Creditos";
		stringStore[idioma][(int)eStrings.TapZombie]				= "Tocar zombie";
		stringStore[idioma][(int)eStrings.TapZombieDesc]			= "Golpear zombie";
		stringStore[idioma][(int)eStrings.Slide1Finger]				= "Deslizar un dedo";
		stringStore[idioma][(int)eStrings.Slide1FingerDesc]			= "Golpear varios zombies";
		stringStore[idioma][(int)eStrings.HoldZombie]				= "Mantener en zombie";
		stringStore[idioma][(int)eStrings.HoldZombieDesc]			= "Arrastrar zombie";
		stringStore[idioma][(int)eStrings.TapItem]					= "Tocar pocion";
		stringStore[idioma][(int)eStrings.TapItemDesc]				= "Tomar pocion";
		stringStore[idioma][(int)eStrings.Slide2Fingers]			= "Deslizar dos dedos";
		stringStore[idioma][(int)eStrings.Slide2FingersDesc]		= "Rotar camara";
		stringStore[idioma][(int)eStrings.LifeBar]					= "Vida";
		stringStore[idioma][(int)eStrings.ForceBar]					= "Fuerza";
		stringStore[idioma][(int)eStrings.CrystalBall]				= "Bola de cristal\n( Detecta zombies )";
		stringStore[idioma][(int)eStrings.TapBars]					= "Tocar barras";
		stringStore[idioma][(int)eStrings.TapBarsDesc]				= "Cambiar vida / fuerza";
		stringStore[idioma][(int)eStrings.GemsDoubler]				= "Doblar Gemas";
		stringStore[idioma][(int)eStrings.SmallGemsPack]			= "Paquete de Gemas Pequeño";
		stringStore[idioma][(int)eStrings.MediumGemsPack]			= "Paquete de Gemas Mediano";
		stringStore[idioma][(int)eStrings.LargeGemsPack]			= "Paquete de Gemas Grande";
		stringStore[idioma][(int)eStrings.HugeGemsPack]				= "Paquete de Gemas Enorme";
		stringStore[idioma][(int)eStrings.SuperGemsPack]			= "Super Paquete de Gemas";
		stringStore[idioma][(int)eStrings.UnlockAllSpells]			= "Desbloquear Hechizos";
		stringStore[idioma][(int)eStrings.GemsDoublerDesc]			= "Dobla la cantidad de gemas recogidas en el juego.";
		stringStore[idioma][(int)eStrings.SmallGemsPackDesc]		= "Proporciona un paquete de {0} gemas.";
		stringStore[idioma][(int)eStrings.MediumGemsPackDesc]		= "Proporciona un paquete de {0} gemas.";
		stringStore[idioma][(int)eStrings.LargeGemsPackDesc]		= "Proporciona un paquete de {0} gemas.";
		stringStore[idioma][(int)eStrings.HugeGemsPackDesc]			= "Proporciona un paquete de {0} gemas.";
		stringStore[idioma][(int)eStrings.SuperGemsPackDesc]		= "Proporciona un paquete de {0} gemas.";
		stringStore[idioma][(int)eStrings.UnlockAllSpellsDesc]		= "Desbloquea todos los hechizos del juego.";

		stringStore[idioma][(int)eStrings.Force]					= "Fuerza";
		stringStore[idioma][(int)eStrings.FireBall]					= "Bola de Fuego";
		stringStore[idioma][(int)eStrings.FireWall]					= "Muro de Fuego";
		stringStore[idioma][(int)eStrings.LightningBall]			= "Bola de Rayos";
		stringStore[idioma][(int)eStrings.LightningBolt]			= "Rayo";
		stringStore[idioma][(int)eStrings.RainbowBall]				= "Bola Arco Iris";
		stringStore[idioma][(int)eStrings.Whirlwind]				= "Torbellino";
		stringStore[idioma][(int)eStrings.BlackHole]				= "Agujero Negro";
		stringStore[idioma][(int)eStrings.Slowdown]					= "Ralentizacion";
		stringStore[idioma][(int)eStrings.Paralysis]				= "Paralisis";
		stringStore[idioma][(int)eStrings.Shield]					= "Escudo";
		stringStore[idioma][(int)eStrings.ForceShield]				= "Escudo de Fuerza";
		// Three pieces, as in the English row, each but the last ending with \n.
		stringStore[idioma][(int)eStrings.ForceDesc]				= "Permite golpear y matar a todo tipo de zombies,\n" + 
																	"ademas de mover y lanzar zombies muertos.\n" + 
																	"Tambien permite neutralizar hechizos de brujas.";
		stringStore[idioma][(int)eStrings.FireBallDesc]				= "Lanza una bola de fuego que estalla a los pocos\n" + 
																	"segundos matando a todos los zombies cercanos.";
		stringStore[idioma][(int)eStrings.FireWallDesc]				= "Genera un muro de fuego que mata a todos\n" + 
																	"los zombies que intentan cruzarlo.";
		stringStore[idioma][(int)eStrings.LightningBallDesc]		= "Lanza una bola de rayos que rebota y\n" + 
																	"estalla a los pocos segundos matando a\n" + 
																	"todos los zombies cercanos.";
		stringStore[idioma][(int)eStrings.LightningBoltDesc]		= "Invoca un rayo que fulmina a todos los\n" + 
																	"zombies cercanos de forma inmediata.";
		stringStore[idioma][(int)eStrings.RainbowBallDesc]			= "Lanza una bola de luz que persigue al zombie\n" + 
																	"mas cercano, estallando y matando a todos\n" + 
																	"los zombies cercanos.";
		stringStore[idioma][(int)eStrings.WhirlwindDesc]			= "Genera un torbellino que arrastra y mata\n" + 
																	"a todos los zombies a media distancia.";
		stringStore[idioma][(int)eStrings.BlackHoleDesc]			= "Genera un agujero negro que atrae y\n" + 
																	"hace desaparecer a todos los zombies.";
		stringStore[idioma][(int)eStrings.SlowdownDesc]				= "Ralentiza el movimiento de todos\n" + 
																	"los zombies durante {0} segundos.";
		stringStore[idioma][(int)eStrings.ParalysisDesc]			= "Paraliza a todos zombies durante {0} segundos.";
		stringStore[idioma][(int)eStrings.ShieldDesc]				= "Genera un escudo defensivo que repele a todos\n" + 
																	"los zombies que se acercan durante {0} segundos.";
		stringStore[idioma][(int)eStrings.ForceShieldDesc]			= "Genera un escudo de fuerza que golpea\n" + 
																	"y mata a todos los zombies que\n" + 
																	"se acercan durante {0} segundos.";

		stringStore[idioma][(int)eStrings.SpellLevelI]				= "Hechizo de Nivel I";
		stringStore[idioma][(int)eStrings.SpellLevelII]				= "Hechizo de Nivel II";
		stringStore[idioma][(int)eStrings.SpellLevelIII]			= "Hechizo de Nivel III";
		stringStore[idioma][(int)eStrings.SpellLevelIV]				= "Hechizo de Nivel IV";
		stringStore[idioma][(int)eStrings.SpellLevelV]				= "Hechizo de Nivel V";

		stringStore[idioma][(int)eStrings.DialogAuxSpell]			= "hechizo";
		stringStore[idioma][(int)eStrings.DialogAuxChapter]			= "capitulo";
		stringStore[idioma][(int)eStrings.DialogAuxScene]			= "escena";
		// ¿ and ¡ have no case and pass through ToUpper unchanged, so this comes back as VOLVER AL
		// MENU PRINCIPAL.\n¿ESTAS SEGURO?.
		stringStore[idioma][(int)eStrings.DialogBackToMenu]			= "Volver al Menu Principal.\n¿Estas seguro?";
		stringStore[idioma][(int)eStrings.DialogReplayScene]		= "Rejugar la Escena.\n¿Estas seguro?";
		stringStore[idioma][(int)eStrings.DialogNotEnoughGems]		= "No tienes gemas suficientes.\n¿Quieres conseguir mas?";
		stringStore[idioma][(int)eStrings.DialogUnlockWithGems]		= "¿Quieres desbloquear este\n{0} por {1} gemas?";
		stringStore[idioma][(int)eStrings.DialogExitGame]			= "¿Quieres salir del juego?";
		stringStore[idioma][(int)eStrings.DialogNoVideosAvailable]	= "No hay videos disponibles en\neste momento. Intentalo mas tarde.";
		stringStore[idioma][(int)eStrings.DialogRateGame]			= "Si te gusta el juego...\n" +
																	"Por favor, dedica unos segundos\n" +
																	"para calificarlo. ¡Gracias!";
		// {0} takes the gem count, placed on the second line.
		stringStore[idioma][(int)eStrings.DialogFreeGems]			= "¡Enhorabuena!\n" +
																	"Has conseguido {0} gemas gratis.";
		stringStore[idioma][(int)eStrings.DialogYouAreOffline]		= "Esta caracteristica no funciona\n" +
																	"si estas desconectado.";
		stringStore[idioma][(int)eStrings.DialogDiscount1]			= "ANUNCIO IMPORTANTE";
		stringStore[idioma][(int)eStrings.DialogDiscount2]			= "Solo hasta el 31 de Agosto\n" +
																	"50% de descuento en todos los hechizos!";
		stringStore[idioma][(int)eStrings.DialogDiscount3]			= "Tiempo de la oferta: ";
		stringStore[idioma][(int)eStrings.DialogDiscount4]			= "dias";

		stringStore[idioma][(int)eStrings.ChapterI]					= "";
		stringStore[idioma][(int)eStrings.ChapterII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIII]				= "";
		stringStore[idioma][(int)eStrings.ChapterIV]				= "";
		stringStore[idioma][(int)eStrings.ChapterV]					= "";

		stringStore[idioma][(int)eStrings.TheVillage]				= "El Pueblo";
		stringStore[idioma][(int)eStrings.TheCemetery]				= "El Cementerio";
		stringStore[idioma][(int)eStrings.TheForest]				= "El Bosque";
		stringStore[idioma][(int)eStrings.TheCave]					= "La Cueva";
		stringStore[idioma][(int)eStrings.TheDungeons]				= "Las Mazmorras";

		// The Spanish scene labels use Escena, restarting every five ids like the other rows.
		stringStore[idioma][(int)eStrings.SceneI]					= "Escena I";
		stringStore[idioma][(int)eStrings.SceneII]					= "Escena II";
		stringStore[idioma][(int)eStrings.SceneIII]					= "Escena III";
		stringStore[idioma][(int)eStrings.SceneIV]					= "Escena IV";
		stringStore[idioma][(int)eStrings.SceneV]					= "Escena V";
		stringStore[idioma][(int)eStrings.SceneVI]					= "Escena I";
		stringStore[idioma][(int)eStrings.SceneVII]					= "Escena II";
		stringStore[idioma][(int)eStrings.SceneVIII]				= "Escena III";
		stringStore[idioma][(int)eStrings.SceneIX]					= "Escena IV";
		stringStore[idioma][(int)eStrings.SceneX]					= "Escena V";
		stringStore[idioma][(int)eStrings.SceneXI]					= "Escena I";
		stringStore[idioma][(int)eStrings.SceneXII]					= "Escena II";
		stringStore[idioma][(int)eStrings.SceneXIII]				= "Escena III";
		stringStore[idioma][(int)eStrings.SceneXIV]					= "Escena IV";
		stringStore[idioma][(int)eStrings.SceneXV]					= "Escena V";
		stringStore[idioma][(int)eStrings.SceneXVI]					= "Escena I";
		stringStore[idioma][(int)eStrings.SceneXVII]				= "Escena II";
		stringStore[idioma][(int)eStrings.SceneXVIII]				= "Escena III";
		stringStore[idioma][(int)eStrings.SceneXIX]					= "Escena IV";
		stringStore[idioma][(int)eStrings.SceneXX]					= "Escena V";
		stringStore[idioma][(int)eStrings.SceneXXI]					= "Escena I";
		stringStore[idioma][(int)eStrings.SceneXXII]				= "Escena II";
		stringStore[idioma][(int)eStrings.SceneXXIII]				= "Escena III";
		stringStore[idioma][(int)eStrings.SceneXXIV]				= "Escena IV";
		stringStore[idioma][(int)eStrings.SceneXXV]					= "Escena V";

		stringStore[idioma][(int)eStrings.VillageI]					= "Nadie a la vista";
		stringStore[idioma][(int)eStrings.VillageII]				= "Miedo y frio";
		stringStore[idioma][(int)eStrings.VillageIII]				= "La taberna";
		stringStore[idioma][(int)eStrings.VillageIV]				= "Dentro de la posada";
		stringStore[idioma][(int)eStrings.VillageV]					= "El amanecer";
		stringStore[idioma][(int)eStrings.CemeteryI]				= "El ultimo con vida";
		stringStore[idioma][(int)eStrings.CemeteryII]				= "Muchas tumbas";
		stringStore[idioma][(int)eStrings.CemeteryIII]				= "La guarida del sepulturero";
		stringStore[idioma][(int)eStrings.CemeteryIV]				= "Buscando refugio";
		stringStore[idioma][(int)eStrings.CemeteryV]				= "Dentro de la oscuridad";
		stringStore[idioma][(int)eStrings.ForestI]					= "Un bosque tenebroso";
		stringStore[idioma][(int)eStrings.ForestII]					= "La granja solitaria";
		stringStore[idioma][(int)eStrings.ForestIII]				= "Perdido bajo la lluvia";
		stringStore[idioma][(int)eStrings.ForestIV]					= "Anochecer en el llano";
		stringStore[idioma][(int)eStrings.ForestV]					= "Cuevas misteriosas";
		stringStore[idioma][(int)eStrings.CaveI]					= "Olor a muerte";
		stringStore[idioma][(int)eStrings.CaveII]					= "Muchos murieron aqui";
		stringStore[idioma][(int)eStrings.CaveIII]					= "Una puerta hacia...";
		stringStore[idioma][(int)eStrings.CaveIV]					= "Magia negra";
		stringStore[idioma][(int)eStrings.CaveV]					= "El abismo de fuego";
		stringStore[idioma][(int)eStrings.DungeonsI]				= "Interminables corredores";
		stringStore[idioma][(int)eStrings.DungeonsII]				= "La sala del alquimista";
		stringStore[idioma][(int)eStrings.DungeonsIII]				= "El sepulcro del rey";
		stringStore[idioma][(int)eStrings.DungeonsIV]				= "Una luz distante";
		stringStore[idioma][(int)eStrings.DungeonsV]				= "El templo";

		stringStore[idioma][(int)eStrings.ChgChallenge]						= "Reto";
		// As in the other rows, each Spanish goal carries one {0}.
		stringStore[idioma][(int)eStrings.ChgStayAlive]						= "Sigue vivo durante al menos {0} hordas";
		stringStore[idioma][(int)eStrings.ChgStayUnwounded]					= "Permanece ileso durante al menos {0} hordas (de forma seguida)";
		stringStore[idioma][(int)eStrings.ChgKillZombies]					= "Mata {0} zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonsters]					= "Mata {0} monstruos";
		stringStore[idioma][(int)eStrings.ChgKillWitches]					= "Mata {0} brujas";
		stringStore[idioma][(int)eStrings.ChgKillZombiesUnwounded]			= "Mata {0} zombies sin ser herido (de forma seguida)";
		stringStore[idioma][(int)eStrings.ChgKillZombiesForce]				= "Mata {0} zombies usando fuerza";
		stringStore[idioma][(int)eStrings.ChgKillZombiesSpells]				= "Mata {0} zombies usando hechizos";
		stringStore[idioma][(int)eStrings.ChgKillZombiesDragging]			= "Mata {0} zombies arrastrando otro zombie";
		stringStore[idioma][(int)eStrings.ChgKillZombiesAttacking]			= "Mata {0} zombies cuando te esten atacando";
		stringStore[idioma][(int)eStrings.ChgKillZombiesEating]				= "Mata {0} zombies cuando esten comiendo otros zombies";
		stringStore[idioma][(int)eStrings.ChgKillMonstersAttacking]			= "Mata {0} monstruos cuando te esten atacando";
		stringStore[idioma][(int)eStrings.ChgKillWitchesAttacking]			= "Mata {0} brujas cuando te esten lanzando hechizos";
		stringStore[idioma][(int)eStrings.ChgHitZombies]					= "Golpea {0} zombies sin usar fuerza";
		stringStore[idioma][(int)eStrings.ChgHitZombiesHead]				= "Golpea {0} zombies en la cabeza sin usar fuerza";
		stringStore[idioma][(int)eStrings.ChgGetZombiesEating]				= "Consigue que {0} zombies se coman a otros zombies";
		stringStore[idioma][(int)eStrings.ChgCollectPotions]				= "Recoge al menos {0} pociones";
		stringStore[idioma][(int)eStrings.ChgCollectLife]					= "Recoge al menos {0} puntos de vida";
		stringStore[idioma][(int)eStrings.ChgCollectForce]					= "Recoge al menos {0} puntos de fuerza";
		stringStore[idioma][(int)eStrings.ChgCollectGems]					= "Recoge al menos {0} gemas";
		stringStore[idioma][(int)eStrings.ChgLoseMaxLife]					= "Pierde menos de {0} puntos de vida hasta lograr lo anterior";
		stringStore[idioma][(int)eStrings.ChgUseMaxForce]					= "Usa menos de {0} puntos de fuerza para lograr lo anterior";
		stringStore[idioma][(int)eStrings.ChgUseMinSpells]					= "Usa como minimo {0} hechizos";
		stringStore[idioma][(int)eStrings.ChgUseMaxSpells]					= "Usa menos de {0} hechizos para lograr lo anterior";
		stringStore[idioma][(int)eStrings.ChgGetStars]						= "Consigue un minimo de {0} estrellas";
		stringStore[idioma][(int)eStrings.ChgGetScore]						= "Consigue un minimo de {0} de puntuacion";

		stringStore[idioma][(int)eStrings.AdvChooseAdvantages]				= "Escoge tus ventajas";
		stringStore[idioma][(int)eStrings.AdvResistance]					= "Mayor\nResistencia";
		stringStore[idioma][(int)eStrings.AdvForceCost]						= "Menor Consumo\nde Fuerza";
		stringStore[idioma][(int)eStrings.AdvMorePotions]					= "Mas Pociones";
		stringStore[idioma][(int)eStrings.AdvRecoverFaster]					= "Recuperacion\nmas Rapida";
		stringStore[idioma][(int)eStrings.AdvHitHarder]						= "Golpear\nmas Fuerte";

		stringStore[idioma][(int)eStrings.TheyAreComingMessage]				= "Se estan acercando...";
		stringStore[idioma][(int)eStrings.YouAreDeadMessage]				= "Estas muerto";
		stringStore[idioma][(int)eStrings.StillAliveMessage]				= "Bien hecho\n¡Todavia estas vivo!";
		stringStore[idioma][(int)eStrings.FinalWaveMessage]					= "Horda final";
		stringStore[idioma][(int)eStrings.SuccessMessage]					= "¡Reto completado!";
		stringStore[idioma][(int)eStrings.FailureMessage]					= "Has fallado...";
		stringStore[idioma][(int)eStrings.NewHigScoreMessage]				= "¡Felicidades!\n¡Has conseguido una nueva puntuacion maxima!";
		stringStore[idioma][(int)eStrings.NewHigScoreShortMessage]			= "¡Has conseguido una nueva puntuacion maxima!";
		stringStore[idioma][(int)eStrings.Got1StarMessage]					= "¡Vas bien!\n¡Has conseguido tu primera estrella!";
		stringStore[idioma][(int)eStrings.Got2StarsMessage]					= "¡Buen trabajo!\n¡Ahora tienes 2 estrellas!";
		stringStore[idioma][(int)eStrings.Got3StarsMessage]					= "¡Impresionante!\n¡Has alcanzado las 3 estrellas!";
		stringStore[idioma][(int)eStrings.MonsterIsComingMessage]			= "¡Un monstruo viene hacia aqui!";
		stringStore[idioma][(int)eStrings.WitchIsComingMessage]				= "¡Una bruja esta cerca!";
		stringStore[idioma][(int)eStrings.Unwounded1WaveMessage]			= "¡Has salido ileso de esta horda!";
		// {0} takes the number of waves, after the greeting line.
		stringStore[idioma][(int)eStrings.UnwoundedXWavesMessage]			= "¡Asombroso!\n¡Llevas ileso {0} hordas!";

		stringStore[idioma][(int)eStrings.ChallengeFulfilledMessage]		= "¡Reto completado!\n";
		stringStore[idioma][(int)eStrings.ChallengeFailedMessage]			= "Reto fallado...\n";
		stringStore[idioma][(int)eStrings.NextSceneUnlockedMessage]			= "\n¡La siguiente escena esta desbloqueada!";

		stringStore[idioma][(int)eStrings.TrainingDungeon]					= "Mazmorra de\nentrenamiento";
		stringStore[idioma][(int)eStrings.YouAreInvisible]					= "Eres invisible aqui para ellos...";

		stringStore[idioma][(int)eStrings.FirstMsg1]						= "Para conseguir la mejor experiencia de juego se recomienda\njugar en un entorno a oscuras y en silencio, utilizando\nauriculares para oir por donde vienen los zombies.";
		stringStore[idioma][(int)eStrings.FirstMsg2]						= "Este juego requiere un dispositivo de cierta potencia para\njugar a la maxima calidad. Si notas que el juego no va fluido\nprueba a bajar las calidades visuales y de fisicas.";

		stringStore[idioma][(int)eStrings.Rule1]							= "Completa el reto propuesto\npara desbloquear la siguiente escena.";
		stringStore[idioma][(int)eStrings.Rule2]							= "Mata 30 zombies para pasar\na la siguiente horda.";
		stringStore[idioma][(int)eStrings.Rule3]							= "Aguanta 20 hordas para terminar la\nescena vivo y conseguir la maxima puntuacion.";
		stringStore[idioma][(int)eStrings.Rule4]							= "Si te quedas sin vida mueres,\ny tendras que rejugar la escena.";
		stringStore[idioma][(int)eStrings.Rule5]							= "Si te quedas sin fuerza no podras\nmatar zombies, pero podras\ngolpearles para retrasarlos.";
		stringStore[idioma][(int)eStrings.Rule6]							= "Tu vida y tu fuerza se recuperan\npoco a poco con el tiempo.";
		stringStore[idioma][(int)eStrings.Rule7]							= "Recoge pociones para reponer\ntu vida y tu fuerza rapidamente.";
		stringStore[idioma][(int)eStrings.Rule8]							= "Recoge gemas para poder comprar ventajas,\nhechizos y desbloquear escenas.";
		stringStore[idioma][(int)eStrings.Rule9]							= "Compra ventajas antes de comenzar una escena.";
		stringStore[idioma][(int)eStrings.Rule10]							= "Compra hechizos para poder\nsobrevivir en escenas avanzadas.";
		stringStore[idioma][(int)eStrings.Tip1]								= "Coge las pociones solo cuando lo necesites,\nno desapareceran.";
		stringStore[idioma][(int)eStrings.Tip2]								= "Vigila tu barra de fuerza,\nsi se agota no podras matar zombies.";
		stringStore[idioma][(int)eStrings.Tip3]								= "Si te quedas sin fuerza podras golpear\na los zombies para retrasarlos.\nPrueba a darles en la cabeza.";
		stringStore[idioma][(int)eStrings.Tip4]								= "Intenta arrastrar a un zombie y\ngolpear a otros. Usaras menos fuerza.";
		stringStore[idioma][(int)eStrings.Tip5]								= "Puedes arrastrar a un zombie muerto y\ndarselo a otro zombie para que se lo coma.";
		stringStore[idioma][(int)eStrings.Tip6]								= "Cuando queden pocos zombies de una horda,\ndeja que se acerquen mientras se recuperan\ntu vida y tu fuerza.";
		stringStore[idioma][(int)eStrings.Tip7]								= "Atento a los monstruos, solo puedes\ndetenerlos si tienes suficiente fuerza.";
		stringStore[idioma][(int)eStrings.Tip8]								= "Cuidado con los hechizos de las brujas.\nPuedes neutralizarlos tocando sobre ellos.";
		stringStore[idioma][(int)eStrings.Tip9]								= "Compra al menos un hechizo de ataque y\notro de defensa en cuanto te sea posible.";
		stringStore[idioma][(int)eStrings.Tip10]							= "Comprueba tus progresos en la escena\nactual pulsando el boton de pausa.";

		stringStore[idioma][(int)eStrings.Credits1]							= "Diseño de Juego, Produccion,\nProgramacion, Arte, Sonido y Publicacion";
		stringStore[idioma][(int)eStrings.Credits2]							= "\nSamuel Rowe Kessler";
		stringStore[idioma][(int)eStrings.Credits3]							= "( Uno de tantos españoles que estan sufriendo la crisis... ¡Animo, podemos salir de esta! )";
		stringStore[idioma][(int)eStrings.Credits4]							= "Testeo";
		stringStore[idioma][(int)eStrings.Credits5]							= "Mi estupenda familia y amigos";
		stringStore[idioma][(int)eStrings.Credits6]							= "Agradecimiento especial a las excelentes compras en el Unity Asset Store";
		stringStore[idioma][(int)eStrings.Credits7]							= "Este juego esta dedicado a mi familia,";
		stringStore[idioma][(int)eStrings.Credits8]							= "a mis hijos Tobias y Leon,";
		stringStore[idioma][(int)eStrings.Credits9]							= "y a mi mujer Clara por su gran apoyo";
		// Last assignment of Start. Nothing checks the table afterwards, so an id never assigned
		// for some language stays null in that row and only shows up as a null returned by
		// GetString.
		stringStore[idioma][(int)eStrings.TryThis]							= "Intenta esto";
	}

	/// <summary>
	/// Maps a Unity SystemLanguage value, such as Application.systemLanguage, onto the five
	/// supported languages. Only English, French, Italian, German and Spanish have cases; any other
	/// value, including Unknown, keeps the English default. It reads neither static table, so it
	/// works before Start has run.
	/// </summary>
	static public eLanguageSupported GetLanguage(SystemLanguage systemLanguage) { 
		// English is the fallback; a case below replaces it only when the value matches.
		eLanguageSupported ret = eLanguageSupported.English;

		// For example, SystemLanguage.Portuguese matches no case and returns English, while
		// SystemLanguage.German returns German, value 3.
		switch (systemLanguage) {
			case SystemLanguage.English:
				ret = eLanguageSupported.English;
				break;
			case SystemLanguage.French:
				ret = eLanguageSupported.French;
				break;
			case SystemLanguage.Italian:
				ret = eLanguageSupported.Italian;
				break;
			case SystemLanguage.German:
				ret = eLanguageSupported.German;
				break;
			case SystemLanguage.Spanish:
				ret = eLanguageSupported.Spanish;
				break;
			default:
			break;
		}
			
		return ret;
	}

	/// <summary>
	/// Reads the chosen language from GameManager.settings on each call instead of caching it, so a
	/// change there is picked up by the next GetString.
	/// </summary>
	static public eLanguageSupported GetCurrentLanguage() {
		return GameManager.settings.language;
	}

	/// <summary>
	/// Indexes the culture table with the current language, so it needs Start to have run and the
	/// stored language to be between 0 and 4. MaxLanguages, or an integer cast outside that range,
	/// throws IndexOutOfRangeException.
	/// </summary>
	static public CultureInfo GetCurrentCultureInfo() {
		return cultureInfo[(int)GetCurrentLanguage()];
	}

	/// <summary>
	/// The same lookup for an explicit language, regardless of the current setting. GetString calls
	/// it with the language it has already read, so the text and the casing rules come from the
	/// same row.
	/// </summary>
	static public CultureInfo GetCultureInfo(eLanguageSupported language) {
		return cultureInfo[(int)language];
	}

	/// <summary>
	/// Returns the text for an id in the current language, upper-cased with that language's
	/// culture; for example, Play in the French row is Jouer and comes back as JOUER. It does no
	/// formatting, so placeholders like {0} come back as written, and it returns null for a slot
	/// Start never filled.
	/// </summary>
	static public string GetString(eStrings id) {
		// The language is read once into a local and used for both the row and the culture, so a
		// settings change during the call cannot mix one language's text with another's casing.
		eLanguageSupported language = GetCurrentLanguage();
		// Both indices come from enums. An id equal to MaxStringsPerLanguage, or a language equal
		// to MaxLanguages, is out of range here and throws.
		string ret = stringStore[(int)language][(int)id];
		// An unfilled slot is null, and calling ToUpper on it would throw NullReferenceException;
		// the check lets the null reach the caller instead.
		if (ret != null) {
			// The culture-aware overload applies that language's casing, so accented letters get
			// their capitals, for example Scène to SCÈNE. The result is a new string; the table
			// keeps the original case for the next call.
			ret = ret.ToUpper(GetCultureInfo(language));
		}
		return ret;
	}
}
