/*
 * Keeps a fixed pool of zombies in static arrays and runs their spawning, lookup and per-frame
 * updates. Awake sets the pool size, and Start then allocates the pool, finds or builds the spawn
 * points and their targets, loads wave data from CZombieWaves and, outside the sandbox, computes
 * the score needed for three stars. Each Update either spawns sandbox zombies at random or
 * advances the wave schedule, then updates every active zombie. The counters and the pool are
 * public static and so are shared with other scripts.
 */
using UnityEngine;

public class ZombieManager : MonoBehaviour {
	// calculating 3 stars needed points
	public const float percent1Star = 0.25f;
	public const float percent2Stars = 0.60f;
	public const float percent3Stars = 1;
	/// <summary>
	/// Per-class base points, multiplied by ZombieData.attackPower; e.g. a witch with attack power
	/// 2 counts 1500.
	/// </summary>
	public const float scoreBaseZombie = 150.0f;
	public const float scoreBaseMonster = 250.0f;
	public const float scoreBaseWitch = 750.0f;
	/// <summary>
	/// Used for the wave bonus in CalculateMinScore3Stars, not for attacks.
	/// </summary>
	public const float scoreAttackMultiplier = 1.5f;
	public const float scoreBaseWave = 1000.0f;
	/// <summary>
	/// Added per unwounded wave to the wave-completion bonus multiplier.
	/// </summary>
	public const float scoreWaveMultiplier = 0.5f;

	/// <summary>
	/// Upper bound for how long a dead zombie stays before fading; lowered on slow frame rates.
	/// </summary>
	private const float maxTimeDeadToFading = 10.0f;	// seg.

	public const float attackDistance = 1.2f;
	public const float attackDistanceWitches = 20.0f;

	public const float distZombieSeePlayer = 10.0f;

	/// <summary>
	/// Indexed by (int)ZombieData.eZType, in parallel with masterDeadCharacterGObj.
	/// </summary>
	public GameObject[] masterCharacterGObj;
	public GameObject[] masterDeadCharacterGObj;
	public GameObject masterShadow;

	// init zombies as a pool
	public static int maxZombies;
	/// <summary>
	/// Slots are reused: an inactive slot is taken by CreateZombie instead of allocating a new
	/// zombie.
	/// </summary>
	public static CZombie[] zombie;
	public static int nActiveZombies;
	public static int nAliveZombies;
	public static int nDeadZombies;
	public static int nZombieSpawnPoints;
	private GameObject[] zombieSpawnPoint;
	/// <summary>
	/// One target per spawn point, found in the scene or generated around the player.
	/// </summary>
	public static GameObject[] zombieSpawnPointTarget;

	private CZombieWaves zombieWaves;
	private float timeWave;
	private int frameWave;
	/// <summary>
	/// True only during the frame in which the wave advanced; cleared on a later frame by
	/// CreateZombiesWaves.
	/// </summary>
	private static bool bWaveIncreasedLastFrame;

	public static int nWave;
	public static int maxWaves;
	private int nZombieWave;
	public static int deadZombieWave;
	public static int maxZombiesWave;
	private int nZombieScene;
	public static int deadZombieScene;
	public static int maxZombiesScene;
	public static int minScore3Stars;
	public static int scoreZombies;
	public static int scoreWaves;
	
	/// <summary>
	/// The zombie being dragged always gets the full 10 s; others get less as FPS drops, e.g. 12
	/// FPS gives 3.3 s and 25 FPS gives 7.5 s.
	/// </summary>
	public static float GetMaxTimeDeadToFading(CZombie zombie) {
		if (zombie == InputManager.draggedZombie) {
			// max value to maintain the dragged one
			return maxTimeDeadToFading;
		}
		if (FrameRate.currentFPS < 10) {
			// very low device
			return 2.0f;
		} else if (FrameRate.currentFPS < 15) {
			// low device
			return 3.3f;
		} else if (FrameRate.currentFPS < 20) {
			// half processor
			return 5.0f;
		} else if (FrameRate.currentFPS < 30) {
			// intermediate processor
			return 7.5f;
		}
		return maxTimeDeadToFading;
	}

	public static bool IsWaveIncreasedLastFrame() {
		return bWaveIncreasedLastFrame;
	}
	
	/// <summary>
	/// Takes the first inactive slot; returns false when all maxZombies slots are in use, so the
	/// wave code retries the same entry next frame. zg.idZombieSpawnPoint must be below
	/// nZombieSpawnPoints.
	/// </summary>
	private bool CreateZombie(CZombieWaves.ZombieGen zg) {
		foreach (CZombie z in zombie) {
			if (!z.IsActive()) {
				Vector3 pos = zombieSpawnPoint[zg.idZombieSpawnPoint].transform.position;
				int zType = (int)zg.type;
				z.Init(pos, masterCharacterGObj[zType], masterDeadCharacterGObj[zType], masterShadow, zg.itemType);
				nActiveZombies++;
				nAliveZombies++;
				return true;
			}
		}
		return false;
	}
	
	public static CZombie GetZombieFromTransform(Transform t) {
		foreach (CZombie z in zombie) {
			// Matching on the root transform lets any child object of a zombie, such as a hit
			// collider, resolve to its zombie; returns null otherwise.
			if (z.IsActive() && z.GetTransform().root == t.root) {
				return z;
			}
		}
		return null;
	}
	
	// searching for a rigidbody attached to any ragdoll zombie herarchy
	public static CZombie GetDeadZombieFromRigidbody(Rigidbody rb) {
		foreach (CZombie z in zombie) {
			// The given rigidbody must have a parent whose rigidbody is the one the zombie
			// reports, so a ragdoll part is matched through its parent.
			if (z.IsActive() && !z.IsAlive() && z.GetRigidbody() == rb.transform.parent.rigidbody) {
				return z;
			}
		}
		return null;
	}
	
	// search for the nearest zombie from a given position
	public static CZombie GetNearestAliveZombie(Vector3 pos) {
		CZombie zombieBack = null;
		
		float dist;
		// -1 marks "no candidate yet"; with no alive zombie the result is null.
		float distBack = -1;
		foreach (CZombie z in zombie) {
			if (z.IsActive() && z.IsAlive()) {
				dist = Vector3.Distance(z.GetPos(), pos);
				if (distBack < 0 || dist < distBack) {
					zombieBack = z;
					distBack = dist;
				}
			}
		}
		
		return zombieBack;
	}
	
	private void InitSpawnPoints() {
		// Scans ZSP0 to ZSP9 and stops at the first missing one; e.g. ZSP0..ZSP5 present gives
		// nZombieSpawnPoints = 6. A missing target is left null and built by
		// CalculateTargetPoints.
		nZombieSpawnPoints = 10;
		zombieSpawnPoint = new GameObject[nZombieSpawnPoints];
        zombieSpawnPointTarget = new GameObject[nZombieSpawnPoints];
		string sName;
		for (int i = 0; i < nZombieSpawnPoints; i++) {
			sName = "/Checkpoints/ZSP" + i;
			zombieSpawnPoint[i] = GameObject.Find(sName);
			if (zombieSpawnPoint[i] == null) {
				nZombieSpawnPoints = i;
				break;
			}
            sName = "/Checkpoints/ZSP" + i + "_Target";
			zombieSpawnPointTarget[i] = GameObject.Find(sName);
		}
		CalculateTargetPoints();
	}
	
	private void CalculateTargetPoints() {
		float a0 = -60.0f;
		// Spreads targets evenly over a 120 degree arc centred on the player; with 6 points incA
		// is 24, giving -60, -36, -12, 12, 36 and 60 degrees.
		float incA = -a0*2 / (nZombieSpawnPoints-1);
		Vector3 posStart = new Vector3(0, 0, 0.9f);
		
		for (int i = 0; i < nZombieSpawnPoints; i++) {
			if (zombieSpawnPointTarget[i] == null) {
				// create it
				zombieSpawnPointTarget[i] = new GameObject();
				zombieSpawnPointTarget[i].name = "ZSP" + i + "_Target";
				// Requires a /Checkpoints object in the scene.
				zombieSpawnPointTarget[i].transform.parent = GameObject.Find("/Checkpoints").transform;
				zombieSpawnPointTarget[i].transform.position = posStart;
				// Starts at (0, 0, 0.9) and turns about the vertical axis through the player's
				// position.
				zombieSpawnPointTarget[i].transform.RotateAround(PlayerManager.GetPos(), Vector3.up, a0 + i*incA);
			}
		}
	}
	
	// minimum score to account for 100% on score
	private void CalculateMinScore3Stars() {
		// Only the first 10 waves count. Zombie part: each spawn adds its class base times
		// attackPower, e.g. three ordinary zombies of power 1 give 450. Wave part: 1000 × (i+1) ×
		// 1.5, so three waves give 1500 + 3000 + 4500 = 9000.
		float score = 0;
		CZombieWaves.ZombieGen zg;
		ZombieData zd;
		int maxWavesDest = maxWaves;
		if (maxWavesDest > 10)
			maxWavesDest = 10;
		for (int j = 0; j < maxWavesDest; j++) {
			for (int i = 0; i < zombieWaves.GetMaxZombieWave(j); i++) {
				zg = zombieWaves.GetZombieData(j, i);
				// Every prefab used by the waves must carry a ZombieData component.
				zd = masterCharacterGObj[(int)zg.type].GetComponent("ZombieData") as ZombieData;
				if (zd.zClass == ZombieData.eZClass.Witch) {
					score += scoreBaseWitch * zd.attackPower;
				} else if (zd.zClass == ZombieData.eZClass.Monster) {
					score += scoreBaseMonster * zd.attackPower;
				} else {
					score += scoreBaseZombie * zd.attackPower;
				}
			}
		}
		scoreZombies = (int)score;
		score = 0;
		for (int i = 0; i < maxWavesDest; i++) {
			score += scoreBaseWave * (i+1) * scoreAttackMultiplier;
		}
		scoreWaves = (int)score;
		minScore3Stars = scoreZombies + scoreWaves;
	}
	
	/// <summary>
	/// Copies audio, rigidbody, collider and character-joint settings from one object to its
	/// counterpart; an existing AudioSource is reused, while the other components are added.
	/// </summary>
	private void CopyComponents(Transform source, Transform dest) {
		GameObject goSource = source.gameObject;
		GameObject goDest = dest.gameObject;
		if (goSource.audio) {
			if (goDest.audio == null)	goDest.AddComponent<AudioSource>();
			goDest.audio.mute = goSource.audio.mute;
			goDest.audio.playOnAwake = goSource.audio.playOnAwake;
		}
		if (goSource.rigidbody) {
			goDest.AddComponent<Rigidbody>();
			goDest.rigidbody.mass = goSource.rigidbody.mass;
			goDest.rigidbody.drag = goSource.rigidbody.drag;
			goDest.rigidbody.angularDrag = goSource.rigidbody.angularDrag;
			goDest.rigidbody.useGravity = goSource.rigidbody.useGravity;
			goDest.rigidbody.isKinematic = goSource.rigidbody.isKinematic;
			goDest.rigidbody.interpolation = goSource.rigidbody.interpolation;
			goDest.rigidbody.collisionDetectionMode = goSource.rigidbody.collisionDetectionMode;
			goDest.rigidbody.constraints = goSource.rigidbody.constraints;
		}
		BoxCollider boxCollider = goSource.GetComponent(typeof(BoxCollider)) as BoxCollider;
		if (boxCollider) {
			goDest.AddComponent<BoxCollider>();
			goDest.GetComponent<BoxCollider>().isTrigger = boxCollider.isTrigger;
			goDest.GetComponent<BoxCollider>().material = boxCollider.material;
			goDest.GetComponent<BoxCollider>().center = boxCollider.center;
			goDest.GetComponent<BoxCollider>().size = boxCollider.size;
		}
		CapsuleCollider capsCollider = goSource.GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
		if (capsCollider) {
			goDest.AddComponent<CapsuleCollider>();
			goDest.GetComponent<CapsuleCollider>().isTrigger = capsCollider.isTrigger;
			goDest.GetComponent<CapsuleCollider>().material = capsCollider.material;
			goDest.GetComponent<CapsuleCollider>().center = capsCollider.center;
			goDest.GetComponent<CapsuleCollider>().radius = capsCollider.radius;
			goDest.GetComponent<CapsuleCollider>().height = capsCollider.height;
			goDest.GetComponent<CapsuleCollider>().direction = capsCollider.direction;
		}
		SphereCollider spCollider = goSource.GetComponent(typeof(SphereCollider)) as SphereCollider;
		if (spCollider) {
			goDest.AddComponent<SphereCollider>();
			goDest.GetComponent<SphereCollider>().isTrigger = spCollider.isTrigger;
			goDest.GetComponent<SphereCollider>().material = spCollider.material;
			goDest.GetComponent<SphereCollider>().center = spCollider.center;
			goDest.GetComponent<SphereCollider>().radius = spCollider.radius;
		}
		CharacterJoint chJoint = goSource.GetComponent(typeof(CharacterJoint)) as CharacterJoint;
		if (chJoint) {
			goDest.AddComponent<CharacterJoint>();
			// get first parent with rigidbody
			Transform t = goDest.transform.parent;
			while (t != null && t.rigidbody == null)
				t = t.parent;
			if (t != null && t.rigidbody) {
				goDest.GetComponent<CharacterJoint>().connectedBody = t.rigidbody;
			}
			goDest.GetComponent<CharacterJoint>().anchor = chJoint.anchor;
			goDest.GetComponent<CharacterJoint>().axis = chJoint.axis;
			goDest.GetComponent<CharacterJoint>().swingAxis = chJoint.swingAxis;
			goDest.GetComponent<CharacterJoint>().lowTwistLimit = chJoint.lowTwistLimit;
			goDest.GetComponent<CharacterJoint>().highTwistLimit = chJoint.highTwistLimit;
			goDest.GetComponent<CharacterJoint>().swing1Limit = chJoint.swing1Limit;
			goDest.GetComponent<CharacterJoint>().swing2Limit = chJoint.swing2Limit;
			goDest.GetComponent<CharacterJoint>().breakForce = chJoint.breakForce;
			goDest.GetComponent<CharacterJoint>().breakTorque = chJoint.breakTorque;
		}
	}
	
	/// <summary>
	/// Pairs children by name and walks depth-first, copying a parent before recursing into its
	/// children, which gives joints a connected body. The root is copied only when it has no
	/// parent; a child with no namesake in dest has its subtree walked with a null dest and nothing
	/// copied.
	/// </summary>
	private void CopyComponentsChild(Transform source, Transform dest) {
		if (source.parent == null) {
			CopyComponents(source, dest);
		}
		foreach (Transform child in source) {
			Transform tDest = null;
			if (dest != null) {
				tDest = dest.Find(child.gameObject.name);
				if (tDest != null)
					CopyComponents(child, tDest);
			}
			CopyComponentsChild(child, (tDest != null)?tDest:null);
		}
	}
	
	private void CopyZombieRagdollComponents(string strSourceGObj, string strDestGObj) {
		// Setting timeScale to 0 freezes time-based motion in the game.
		Time.timeScale = 0;
		GameObject goSource = GameObject.Find(strSourceGObj);
		GameObject goDest = GameObject.Find(strDestGObj);
		CopyComponentsChild(goSource.transform, goDest.transform);
	}

	void Awake() {
		// Runs before Start, so the pool size is known when the pool is allocated.
		maxZombies = 50;
	}

	void Start () {
		// init zombies
		zombie = new CZombie[maxZombies];
		for (int i = 0; i < maxZombies; i++)
			zombie[i] = new CZombie();
		nActiveZombies = 0;
		nAliveZombies = 0;
		nDeadZombies = 0;
		
		// init zombie spawn points
		InitSpawnPoints();
		nWave = 0;
		// Must be set from the wave data before the wave logic or CalculateMinScore3Stars use it.
		maxWaves = 0;			// initialized in CZombieWaves.Init()
		nZombieWave = 0;
		deadZombieWave = 0;
		maxZombiesWave = 0;
		nZombieScene = 0;
		deadZombieScene = 0;
		maxZombiesScene = 0;
		// read waves custom data
		zombieWaves = new CZombieWaves();
		zombieWaves.Init();
		maxZombiesWave = zombieWaves.GetMaxZombieWave(nWave);
		// calculate minimum score for 3 stars
		if (GameManager.sceneData.scene != SceneData.eScene.Sandbox) {
			CalculateMinScore3Stars();
		}
		timeWave = 0;
		frameWave = 0;
		bWaveIncreasedLastFrame = false;
	}
	
	/// <summary>
	/// Keeps the alive count between half of a FPS-based cap and the cap: below half, a zombie
	/// spawns every frame; otherwise the chance is 25% on frames where GameManager.timeSecond is
	/// true. E.g. at 25 FPS the cap is 9, so under 4 alive spawning is forced.
	/// </summary>
	private void CreateZombiesSandbox() {
		if (!GameManager.settings.createZombieWaves) {
			// not create zombies
			return;
		}
		if (GameManager.GetStatus() != GameManager.eStatus.OnPlayScene) {
			return;
		}

		// do not allow to have emptyscene
		int maxAliveZombies;
		if (FrameRate.currentFPS < 10) {
			maxAliveZombies = 5;
		} else if (FrameRate.currentFPS < 15) {
			maxAliveZombies = 7;
		} else if (FrameRate.currentFPS < 20) {
			maxAliveZombies = 8;
		} else if (FrameRate.currentFPS < 30) {
			maxAliveZombies = 9;
		} else {
			maxAliveZombies = 10;
		}
		if (nAliveZombies < maxAliveZombies) {
			// create a zombie
			bool bCreateZombie = GameManager.timeSecond && Random.value < ZombieManager.percent1Star;
			if (nAliveZombies < maxAliveZombies / 2) {
				bCreateZombie = true;
			}
			if (bCreateZombie) {
				// choose a random zombie type
				int zTC = -1;
				float r = Random.value;
				float ant = 0;
				for (int j = 0; j < zombieWaves.srd.maxZombieTypesAllowed; j++) {
					ant += zombieWaves.srd.zTA[j].freq;
					if (r <= ant) {
						zTC = j;
						break;
					}
				}
				// choose a random spawn point
				int iSP = Random.Range(0, ZombieManager.nZombieSpawnPoints);
				CZombieWaves.ZombieGen zg = new CZombieWaves.ZombieGen();
                zg.Init(zombieWaves.srd.zTA[zTC].type, 0, iSP, ItemManager.eItemType.None);
				CreateZombie(zg);
			}
		}
	}

	/// <summary>
	/// Spawns the current wave's zombies in order, each after its delay, and advances the wave once
	/// enough have died, granting bonus score.
	/// </summary>
	private void CreateZombiesWaves() {
		if (!GameManager.settings.createZombieWaves) {
			// not create zombies
			return;
		}
		if (nWave >= maxWaves) {
			return;
		}
		if (GameManager.GetStatus() != GameManager.eStatus.OnPlayScene) {
			return;
		}
		if (!zombieWaves.bItemsGenerated) {
			// once generate random items for this player game
			zombieWaves.GenerateItemsRandomData();
		}
		// Clears the one-frame flag once a later frame runs.
		if (bWaveIncreasedLastFrame && frameWave != Time.frameCount) {
			bWaveIncreasedLastFrame = false;
		}
		// The wave timer starts on the frame the game leaves StartingScene.
		if (GameManager.GetOldStatus() == GameManager.eStatus.StartingScene && GameManager.IsStatusChangedLastFrame()) {
			timeWave = Time.time;
		}
		if (nZombieWave < maxZombiesWave) {
			// can generate zombies in the wave
			int maxAliveZombies;
			if (FrameRate.currentFPS < 10) {
				maxAliveZombies = 7;
			} else if (FrameRate.currentFPS < 15) {
				maxAliveZombies = 9;
			} else if (FrameRate.currentFPS < 20) {
				maxAliveZombies = 11;
			} else if (FrameRate.currentFPS < 30) {
				maxAliveZombies = 13;
			} else {
				maxAliveZombies = 15;
			}
			if (nAliveZombies < maxAliveZombies) {
				// generate zombie
				CZombieWaves.ZombieGen zg = zombieWaves.GetZombieData(nWave, nZombieWave);
				// zg.time is measured from the start of the current wave; a later entry is not
				// tried until the current one is created.
				if (GameManager.TimePassed(timeWave) > zg.time) {
					if (CreateZombie(zg)) {
						nZombieWave++;
						nZombieScene++;
					}
				}
			}
		} else {
			// can increase wave?
			if (nWave < maxWaves && deadZombieWave >= maxZombiesWave) {
				nWave++;
				// adds 1 unwounded wave
				PlayerManager.CStats playerStats = PlayerManager.GetStats();
				// A wave with no life lost raises the unwounded count; otherwise only the per-wave
				// life loss is reset, and the count is left as is.
				if (playerStats.GetLifeLostCurrentWave() == 0) {
					playerStats.AddWavesUnwounded(1);
					if (playerStats.GetWavesUnwounded() == 1) {
						GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.Unwounded1WaveMessage), null,
							                       MenuManager.textColorNormal, 8.0f, 3);
					} else {
						GUIManager.PutUpperMessage(string.Format(LanguageManager.GetString(LanguageManager.eStrings.UnwoundedXWavesMessage),
						              playerStats.GetWavesUnwounded()), null, MenuManager.textColorNormal, 8.0f, 3);
					}
				} else {
					playerStats.SetLifeLostCurrentWave(0);
				}
				playerStats.AddWavesCompleted(1);
				// E.g. finishing wave 3 with 2 unwounded waves gives 1000 × 3 × (1 + 2 × 0.5) =
				// 6000.
				float extraScore = scoreBaseWave * nWave;
				int nWavesUnwounded = playerStats.GetWavesUnwounded();
				if (nWavesUnwounded > 0) {
					extraScore *= 1 + (nWavesUnwounded * scoreWaveMultiplier);
				}
				playerStats.AddScore((int)extraScore, true,
				                     Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2.0f, Screen.height / 2.0f, 6.0f)));
				// prepare for next wave
				nZombieWave = 0;
				deadZombieWave = 0;
				// After the last wave nWave equals maxWaves, so no data is read and later calls
				// stop early.
				if (nWave < maxWaves)
					maxZombiesWave = zombieWaves.GetMaxZombieWave(nWave);
				timeWave = Time.time;
				frameWave = Time.frameCount;
				bWaveIncreasedLastFrame = true;
				SFXManager.PutSound(SFXManager.eSFX.UI_Msg_New_Wave, SFXManager.cameraAS);
			}
		}
	}

	private void Update () {
		if (GameManager.sceneData.scene == SceneData.eScene.Sandbox) {
			// The scene decides between the open-ended sandbox spawner and the wave schedule.
			CreateZombiesSandbox();
		} else {
			CreateZombiesWaves();
		}
		
		// update each zombie
		foreach (CZombie z in zombie) {
			if (z.IsActive()) {
				z.Update();
			}
		}
	}
}
