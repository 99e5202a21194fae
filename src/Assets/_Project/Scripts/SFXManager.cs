/*
 * Plays the game's sound effects and keeps the looping player sounds and the camera reverb in step
 * with game state. Start copies the inspector clips into static fields and looks up the audio
 * sources, so the static Put and Mute methods work only after it has run in a gameplay scene. Each
 * frame, Update picks a reverb preset, then swaps the breathing loop and adjusts heartbeat pitch
 * from how many zombies are alive and how close the nearest one is. Clips are looked up by casting
 * an eSFX value to an index into acSFX.
 */
using UnityEngine;

public class SFXManager : MonoBehaviour {
	/// <summary>
	/// Each value's position is its index into acSFX, so the inspector array must list clips in
	/// this exact order, and numbered variants such as Player_Takes_Hit1 to Player_Takes_Hit6 must
	/// stay consecutive for the random offsets below.
	/// </summary>
	public enum eSFX
	{
		Player_Breath_Fast,
		Player_Breath_Relieved,
		Player_Breath_Scared,
		Player_Breath_Slow,
		Player_Breath_Surprised,
		Player_Dies,
		Player_Dies_Background,
		Player_Heart_Beat,
		Player_Takes_Hit1,
		Player_Takes_Hit2,
		Player_Takes_Hit3,
		Player_Takes_Hit4,
		Player_Takes_Hit5,
		Player_Takes_Hit6,
		Zombie_Female_Dead_1,
		Zombie_Female_Dead_2,
		Zombie_Female_Dead_3,
		Zombie_Female_Dead_4,
		Zombie_Female_Growl_1,
		Zombie_Female_Growl_2,
		Zombie_Female_Growl_3,
		Zombie_Female_Hurt_1,
		Zombie_Female_Hurt_2,
		Zombie_Female_Hurt_3,
		Zombie_Female_Hurt_4,
		Zombie_Female_Hurt_5,
		Zombie_Female_Hurt_6,
		Zombie_Female_Moan_1,
		Zombie_Female_Moan_2,
		Zombie_Female_Moan_3,
		Zombie_Female_Moan_4,
		Zombie_Female_Rage_1,
		Zombie_Female_Rage_2,
		Zombie_Female_Rage_3,
		Zombie_Female_Rage_4,
		Zombie_Male_Dead_1,
		Zombie_Male_Dead_2,
		Zombie_Male_Dead_3,
		Zombie_Male_Growl_1,
		Zombie_Male_Growl_2,
		Zombie_Male_Growl_3,
		Zombie_Male_Hurt_1,
		Zombie_Male_Hurt_2,
		Zombie_Male_Hurt_3,
		Zombie_Male_Hurt_4,
		Zombie_Male_Hurt_5,
		Zombie_Male_Hurt_6,
		Zombie_Male_Hurt_7,
		Zombie_Male_Moan_1,
		Zombie_Male_Moan_2,
		Zombie_Male_Moan_3,
		Zombie_Male_Moan_4,
		Zombie_Male_Rage_1,
		Zombie_Male_Rage_2,
		Zombie_Male_Rage_3,
		Zombie_Male_Rage_4,
		Zombie_Bite,
		Zombie_BodyFall_Forest,
		Zombie_BodyFall_Stone,
		Zombie_Hit,
		Zombie_Footsteps_Crawl_Forest,
		Zombie_Footsteps_Crawl_Stone,
		Zombie_Footsteps_Walk2_Forest,
		Zombie_Footsteps_Walk2_Stone,
		Zombie_Footsteps_Walk_Forest,
		Zombie_Footsteps_Walk_Stone,
		Item_AppearsGem,
		Item_AppearsPotion,
		Item_DrinkPotion,
		Item_Take,
		Item_TakeGem,
		NoForce_Hit1,
		NoForce_Hit2,
		NoForce_Hit3,
		Force_Hit,
		UI_Button,
		UI_Toggle_Button_On,
		UI_Toggle_Button_Off,
		UI_Move_To_Screen,
		UI_Back_To_Screen,
		UI_Load_Scene,
		UI_Dialog_Start,
		UI_Dialog_OK,
		UI_Dialog_Cancel,
		UI_Window_Scroll,
		UI_Window_Locked,
		UI_Msg_Challenge_All_Fulfilled,
		UI_Msg_Challenge_Fulfilled,
		UI_Msg_Challenge_Failed,
		UI_Msg_Scene_Success,
		UI_Msg_Scene_Failed,
		UI_Msg_New_High_Score,
		UI_Msg_Got_New_Star,
		UI_Msg_Got_3_Stars,
		UI_Msg_Monster_Is_Coming,
		UI_Msg_Witch_Is_Coming,
		UI_Msg_New_Wave,
		UI_InGame_Pass_Life_To_Force,
		UI_InGame_Pass_Force_To_Life,
		UI_InGame_Spell_Available_Again,
		UI_InGame_Low_Force,
		Monster_Dead,
		Monster_Growl,
		Monster_Rage,
		Witch_Dead,
		Spell_FireBall,
		Spell_FireWall,
		Spell_LightningBall,
		Spell_LightningBolt,
		Spell_RainbowBall,
		Spell_Whirlwind,
		Spell_BlackHole,
		Spell_Slowdown,
		Spell_Slowdown_End,
		Spell_Paralysis,
		Spell_Paralysis_End,
		Spell_Shield,
		Spell_Shield_End,
		Spell_ForceShield,
		Spell_ForceShield_End,
		Spell_GreenFireBall,
		Spell_IceBall,
		Spell_DragZombie,
		Spell_Explosion_1,
		Spell_Explosion_2,
		Spell_Explosion_3,
		Spell_Explosion_4,
		Spell_Explosion_5
	}
	
	const AudioReverbPreset menusAudioReverbPreset = AudioReverbPreset.Concerthall;
	const AudioReverbPreset deadAudioReverbPreset = AudioReverbPreset.Psychotic;
	
	public AudioClip ambientAudioClip;
	public static AudioClip sAmbientAudioClip;
	
	/// <summary>
	/// Filled in the inspector; Start shares it through sAcSFX so the static methods can reach it.
	/// </summary>
	public AudioClip[] acSFX;
	public static AudioClip[] sAcSFX;
	
	public static AudioSource cameraAS;
	static AudioSource ambientAS;
	static AudioSource breathAS;
	static AudioSource heartBeatAS;
	static AudioSource playerVoiceAS;
	static AudioSource playerForceHitAS;
	public static AudioSource spellAS;
	
	AudioReverbFilter reverbFilter;
	
	/// <summary>
	/// Wave number and alive-zombie count seen on the previous frame, so UpdateBreath can detect a
	/// new wave or the first zombie appearing.
	/// </summary>
	int nWave;
	int nZombies;
	/// <summary>
	/// True while the fast breathing loop is on breathAS, so the clip is swapped only when the
	/// state changes and not restarted every frame.
	/// </summary>
	bool breathFast;
	float newPitchHeartBeat;
	
	public static void PutSound(SFXManager.eSFX id, AudioSource aSource) {
		// A clip slot left empty in the inspector is skipped silently instead of played.
		AudioClip ac = sAcSFX[(int)id];
		if (ac == null) {
			return;
		}
		aSource.PlayOneShot (ac, GameManager.settings.soundVolume);
	}
	
	public static void PutPlayerTakesHitSound() {
		if (PlayerManager.IsDead()) {
			return;
		}
		// Random.Range with ints excludes the upper bound, so this adds 0 to 5 and picks one of
		// the six hit clips.
		SFXManager.PutSound (SFXManager.eSFX.Player_Takes_Hit1 + Random.Range(0,6), playerVoiceAS);
	}
	
	public static void PutPlayerDeadSound() {
		SFXManager.PutSound (SFXManager.eSFX.Player_Dies, playerVoiceAS);
		// Stops the breathing loop so the death background sound plays alone on that source.
		breathAS.Stop();
		SFXManager.PutSound (SFXManager.eSFX.Player_Dies_Background, breathAS);
	}
	
	public static void PutPlayerForceHitSound(Vector3 pos) {
		// The shared force-hit source is moved to the impact point before each one-shot so the
		// sound comes from there.
		playerForceHitAS.gameObject.transform.position = pos;
		SFXManager.PutSound (SFXManager.eSFX.Force_Hit, playerForceHitAS);
	}

	public static void PutPlayerNoForceHitSound(Vector3 pos) {
		playerForceHitAS.gameObject.transform.position = pos;
		// Adds 0 to 2 to pick one of the three NoForce_Hit clips.
		SFXManager.PutSound (SFXManager.eSFX.NoForce_Hit1 + Random.Range(0,3), playerForceHitAS);
	}

	/// <summary>
	/// With flag true, every scene source except the one tagged MainCamera is muted and the camera
	/// loops the ambient clip; with flag false, the camera stops and the others are unmuted.
	/// </summary>
	public static void MuteSceneAudioSources(bool flag) {
		AudioSource[] aa = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource aAS in aa) {
			if (aAS.CompareTag("MainCamera")) {
				if (flag) {
					aAS.clip = sAmbientAudioClip;
					aAS.loop = true;
					aAS.Play();	
				}
				else {
					aAS.loop = false;
					aAS.Stop();
				}
			}
			else {
				aAS.mute = flag;
			}
		}
		// The blanket unmute would override the player's settings, so the ambient, heart and
		// breathing sources are muted again if the settings turn them off.
		if (! flag) {
			SFXManager.MuteAmbient(! GameManager.settings.bAmbientSound);
			SFXManager.MuteHeartAndBreathing(! GameManager.settings.bHeartAndBreathing);
		}
	}
	
	public static void MuteAmbient(bool flag) {
		ambientAS.mute = flag;
	}

	public static void MuteHeartAndBreathing(bool flag) {
		heartBeatAS.mute = flag;
		breathAS.mute = flag;
	}

	// Use this for initialization
	void Start () {
		cameraAS = Camera.main.audio;
		sAmbientAudioClip = ambientAudioClip;
		sAcSFX = acSFX;
		reverbFilter = Camera.main.GetComponent<AudioReverbFilter> ();
		// On the main menu only the camera source is set up; the gameplay sources stay unset, so
		// the Put and Mute methods other than MuteSceneAudioSources rely on a gameplay scene.
		if (GameManager.OnMainMenu()) {
			reverbFilter.reverbPreset = menusAudioReverbPreset;
				
			cameraAS.clip = sAmbientAudioClip;
			cameraAS.loop = true;
			cameraAS.Play();
		}
		else {
			// These sources are found by full path under the root object "/Sound FX"; if any
			// object is renamed or moved, the lookup fails.
			ambientAS = GameObject.Find ("/Sound FX/GObj_SFX_Ambient").audio;
			ambientAS.clip = GameManager.sceneData.ambientAudioClip;
			// A scene with no ambient clip keeps its source silent.
			if (ambientAS.clip != null) {
				ambientAS.Play();
			}
			SFXManager.MuteAmbient(! GameManager.settings.bAmbientSound);
			
			breathAS = GameObject.Find ("/Sound FX/GObj_SFX_PlayerBreath").audio;
			breathAS.clip = sAcSFX[(int)eSFX.Player_Breath_Slow];
			breathAS.Play();
			breathFast = false;
			
			heartBeatAS = GameObject.Find ("/Sound FX/GObj_SFX_PlayerHeartBeat").audio;
			heartBeatAS.clip = sAcSFX[(int)eSFX.Player_Heart_Beat];
			newPitchHeartBeat = 1f;
			heartBeatAS.pitch = newPitchHeartBeat;
			heartBeatAS.Play();
			SFXManager.MuteHeartAndBreathing(! GameManager.settings.bHeartAndBreathing);
			
			playerVoiceAS = GameObject.Find ("/Sound FX/GObj_SFX_PlayerVoice").audio;
			playerVoiceAS.pitch = 1.1f;
			playerForceHitAS = GameObject.Find ("/Sound FX/GObj_SFX_PlayerForceHit").audio;
			spellAS = GameObject.Find ("/Sound FX/GObj_SFX_Spell").audio;
			
			reverbFilter.reverbPreset = GameManager.sceneData.audioReverbPreset;
			
			nWave = 0;
			nZombies = 0;
		}
	}
	
	void UpdateBreath() {
		if (PlayerManager.IsDead()) {
			return;
		}
		// Plays a relieved breath once each time the zombie wave counter moves past the last value
		// seen.
		if (nWave < ZombieManager.nWave) {
			SFXManager.PutSound (SFXManager.eSFX.Player_Breath_Relieved, breathAS);
			nWave = ZombieManager.nWave;
		}
		// Fires only on the frame the alive count rises from zero; the breath is scared when
		// deadZombieScene is 0 and surprised otherwise.
		if (nZombies == 0 && ZombieManager.nAliveZombies > 0) {
			if (ZombieManager.deadZombieScene == 0) {
				SFXManager.PutSound (SFXManager.eSFX.Player_Breath_Scared, breathAS);
			}
			else {
				SFXManager.PutSound (SFXManager.eSFX.Player_Breath_Surprised, breathAS);
			}
		}
		nZombies = ZombieManager.nAliveZombies;
		if (nZombies > 0) {
			// More than three alive zombies, or the nearest closer than 7 units, switches to fast
			// breathing; otherwise a fast loop drops back to slow with a relieved breath.
			if (nZombies > 3 || PlayerManager.aliveZombieNearest.Distance (PlayerManager.GetPos()) < 7f) {
				if (! breathFast) {
					breathAS.clip = sAcSFX[(int)eSFX.Player_Breath_Fast];
					breathAS.Play ();
					breathFast = true;
				}
			}
			else if (breathFast) {
				breathAS.clip = sAcSFX[(int)eSFX.Player_Breath_Slow];
				breathAS.Play ();
				breathFast = false;
				SFXManager.PutSound (SFXManager.eSFX.Player_Breath_Relieved, breathAS);
			}
		}
	}

	void UpdateHeartBeat() {
		if (PlayerManager.IsDead()) {
			// After death the pitch eases toward 0 at a third of the normal rate, slowing the
			// heartbeat to a stop.
			newPitchHeartBeat = 0;
			heartBeatAS.pitch = Mathf.Lerp (heartBeatAS.pitch, newPitchHeartBeat, Time.deltaTime / 3);
			return;
		}
		CZombie zombie = PlayerManager.aliveZombieNearest;
		// With no nearest zombie the distance stays infinite, which gives the minimum pitch.
		float zDist = Mathf.Infinity;
		float pitchMin = 1f;
		float pitchMax = 2.2f;
		float distMax = 15f;
		if (zombie != null) {
			zDist = zombie.Distance (PlayerManager.GetPos ());
		}
		if (zDist < distMax) {
			// Pitch rises linearly as the zombie nears: at 7.5 units, 1 + (1 - 0.5) * 1.2 = 1.6;
			// at 0 units it reaches 2.2.
			newPitchHeartBeat = pitchMin + (1f - zDist / distMax) * (pitchMax - pitchMin);
		}
		else {
			newPitchHeartBeat = pitchMin;
		}
		// Lerping by deltaTime moves the pitch part of the way to the target each frame, so
		// changes are smoothed rather than instant.
		heartBeatAS.pitch = Mathf.Lerp (heartBeatAS.pitch, newPitchHeartBeat, Time.deltaTime);
	}
	
	// Update is called once per frame
	void Update () {
		if (! GameManager.OnMainMenu()) {
			if (GameManager.GamePaused()) {
				// Pause takes priority over death, and death over the scene's own preset; each
				// check writes the preset only when it differs.
				if (reverbFilter.reverbPreset != menusAudioReverbPreset) {
					reverbFilter.reverbPreset = menusAudioReverbPreset;
				}
			}
			else if (PlayerManager.IsDead()) {
				if (reverbFilter.reverbPreset != deadAudioReverbPreset) {
					reverbFilter.reverbPreset = deadAudioReverbPreset;
				}
			}
			else if (reverbFilter.reverbPreset != GameManager.sceneData.audioReverbPreset) {
				reverbFilter.reverbPreset = GameManager.sceneData.audioReverbPreset;
			}
			UpdateBreath();
			UpdateHeartBeat();
		}
	}
}
