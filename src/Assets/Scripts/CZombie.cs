using UnityEngine;

/// <summary>
/// Plain C# object driven by ZombieManager. It holds an animated alive GameObject, a ragdoll clone
/// kept disabled until death, and a shadow projector. The lifecycle is Init, then Update every
/// frame, then Kill (alive to ragdoll, status Dead), then Dead_Fading, then DestroyZombie.
/// </summary>
public class CZombie {

	private const float walkingMultiplierSpeed = 1.2f;

	private enum eStatus {
		Waiting = 0,
		Moving,
		Attacking,
		GettingHit,
		Eating,
		Dead,
		Dead_Fading
	}

	private bool active = false;		// define if Zombie is valid
	private bool alive = false;			// define if Zombie is alive or dead

	private float timeInit;				// initial isActive time

	// Common data
	private ZombieData zData = null;			// zombie data variables from ZombieData.cs (type, speed, strength, ...)
	private ZombieData.eZAniMov zAniMovFinal;	// final walking animation checking "RandomWalk"
	private ZombieData.eZAttack zAttackFinal;	// final attack animation checking "RandomPunchBite"

	// Behaviour attributes
	private eStatus currentStatus = eStatus.Waiting;	// current zombie status
	private eStatus oldStatus = eStatus.Waiting;		// old zombie status
	public float timeStatus = 0;		// time of last status change
	private bool bStrongHit;			// define type of hit to make different animations (head/legs)

	private CZombie zombieEaten = null;	// store another dead zombie if this is eating
	public bool bIsBeingEaten = false;	// if other zombie is eating this
	private bool bHaveEaten = false;	// if already eaten once cannot repeat

	// Core physics data
	private GameObject masterGObj;				// prefab gameobject which all instances are cloned
	private GameObject masterDeadGObj;			// prefab ragdoll gameobject which all instances are cloned
	private GameObject GObj;					// gameobject instance alive zombie
	private GameObject deadGObj;				// gameobject instance dead zombie

	// Shadow projector gameobject (zombie instance)
	private GameObject shadowGObj;	// gameobject projector to make blurred shadow beneath and stick on ground (layer 12)

	// Animation core variables (zombie instance)
	private Animator animator;					// cached gameObject animator
	private int aniHash = 0;
	private int oldAniHash = 0;
	private float percentCurrentAni;
	private float oldPercentCurrentAni;	

	// Natural animation core variables (zombie instance)
	public float aniSpeedTime;					// apply spells to change walking speed Spell_Slowdown and Spell_Paralysis
	public float aniSpeedMaxTime;
	public bool bSlowdown;
	public bool bParalysis;

	// Navigation core variables (zombie instance)
	private float originalAgentSpeed;
	private Vector3 lookPoint;			// adjust look at point
	private Vector3 newLookPoint;
	private NavMeshAgent agent;			// cached gameObject (navAgent)
	private float timeLastPath = 0;		// detect if zombie is stuck trying to catch up with target because another zombie is blocking the path

	// Physcis core variables (zombie instance)
	private Rigidbody rbody;			// main body

	// Treasures & items drop 
	private ItemManager.eItemType item;	// 75% none - 25% random item

	// SFX
	private AudioSource headAS;			// cached head audio source
	private AudioSource headASDead;		// cached head Ragdoll audio source
	private AudioSource footAS;			// cached foot audio source
	private AudioSource footASDead;		// cached foot Ragdoll audio source
	private float footASPitchOriginal;	// original step sound pitch

	// cached body fall sound control
	private bool bBodyFallen = false;
	private float timeBodyFallen = 0;

	// zombie manager is responsible to Destroy() GObj, deadGObj & shadowGObj outside CZombie.Update() loop because CZombie.Update() called in middle of animation update
	// this occurs before generate memory leaks
	// due to instantiating gameobjects clones of common prefabs in zombie manager initialization
	// widthout this measure, this class cannot "autodestroy" itself without warn and generate memory leaks (warn about animation update root object not available/destroyed)

	// zombie manager is responsible to call Init() method when a new zombie is added

	#region START

	public CZombie() {
		active = false;
		alive = false;
	}

	public bool Init(Vector3 pos, GameObject master, GameObject masterdead, GameObject masterShadow, ItemManager.eItemType _item) {
		// One CZombie is one reusable slot. Init refuses while active, and only DestroyZombie
		// clears active so the slot can be initialized again.
		if (active) {
			return false;
		}

		// New Zombie is only valid once its object instances are all created
		active = true;

		// CORE PHYSICS DATA
		//! Instance GOBJ
		masterGObj = master;												// prefab gameobject which all instances are cloned
		masterDeadGObj = masterdead;										// prefab ragdoll gameobject which all instances are cloned
		// This moves the shared prefab itself so the clone spawns at pos. Every later Instantiate
		// of this prefab starts from the last spawn position.
		masterGObj.transform.position = pos;
		GObj = (GameObject)GameObject.Instantiate(masterGObj);
		GObj.transform.Rotate(0, 180, 0);									// put looking forwards
		zData = GObj.GetComponent<ZombieData>();

		// Animation core variables (zombie instance)
		animator = GObj.GetComponent<Animator>();							// cached gameObject animator
		AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
		aniHash = oldAniHash = currentState.nameHash;
		percentCurrentAni = 0;
		oldPercentCurrentAni = 0;

		// ARTIFICIAL ANIMATION CONDITIONS
		aniSpeedTime = 0;
		aniSpeedMaxTime = 0;
		bSlowdown = false;
		bParalysis = false;

		// ANIMATION core variables (zombie instance)
		lookPoint = Vector3.zero;
		newLookPoint = lookPoint;

		//! Instance DEAD GOBJ
		deadGObj = (GameObject)GameObject.Instantiate(masterDeadGObj);

		rbody = deadGObj.GetComponentInChildren<Rigidbody>();

		// set rigidbodies collision detection mode
		SetCollisionDetectionRigidbodies(deadGObj.transform, CollisionDetectionMode.Discrete);

		// reduce collider mass and angular mass
		SetDragRigidbodies(deadGObj.transform, 0, 2.5f);	// drag 0  angulardrag 2.5

		deadGObj.SetActive(false);

		//! Instance "shadowproject.prefab"
		shadowGObj = (GameObject)GameObject.Instantiate(masterShadow);
		// alive is still false here, so GetPos() goes through rbody. rbody must be assigned before
		// this call.
		UpdateShadow();

		// Zombie is now valid and alive
		alive = true;

		ChangeStatus(eStatus.Waiting);
		bStrongHit = false;

		zombieEaten = null;
		bIsBeingEaten = false;
		bHaveEaten = false;

		// starting things fleshing for zombie walking sound
		SFX_InitAudioSources();

		#region SPECIAL BEHAVIOUR

		// random walk type calculate
		zAniMovFinal = zData.zAniMov;
		if (zAniMovFinal == ZombieData.eZAniMov.RandomWalk) {
			float prob = Random.value;
			if (GameManager.sceneData.scene == SceneData.eScene.Sandbox) {
				// 50% Walk - 50% WalkInjured
				if (prob < 0.5f) {
					zAniMovFinal = ZombieData.eZAniMov.Walk;
				} else {
					zAniMovFinal = ZombieData.eZAniMov.WalkInjured;
				}
			} else {
				// 42% Walk - 42% WalkInjured - 16% Crawl
				if (prob < 0.42f) {
					zAniMovFinal = ZombieData.eZAniMov.Walk;
				} else if (prob < 0.84f) {
					zAniMovFinal = ZombieData.eZAniMov.WalkInjured;
				} else {
					zAniMovFinal = ZombieData.eZAniMov.Crawl;
				}
			}
		}

		// random attack type calculate
		zAttackFinal = zData.zAttack;
		if (zAttackFinal == ZombieData.eZAttack.RandomPunchBite) {
			float prob = Random.value;
			// 50% Punch - 50% Bite
			if (prob < 0.5f) {
				zAttackFinal = ZombieData.eZAttack.Punch;
			} else {
				zAttackFinal = ZombieData.eZAttack.Bite;
			}
		}
		
		// initial status
		ChangeStatus(eStatus.Waiting);

		#endregion

		// walking and startegy

		agent = GObj.GetComponent<NavMeshAgent>();							// cached gameObject (navAgent)
		originalAgentSpeed = agent.speed;

		// Standard, non-crawling zombies farther than 10 units wander to random targets.
		// Everything else heads at the player, and witches then retarget to a random spawn point.
		if (zData.zBehaviour == ZombieData.eZBehaviour.Standard && !(zAniMovFinal == ZombieData.eZAniMov.Crawl) && DistancePlayer() > 10) {
			if (GameManager.sceneData.scene == SceneData.eScene.Sandbox) {
				// targetting random places far from player
				SetRandomDest(6);
			} else if (GameManager.sceneData.scene == SceneData.eScene.Scene_I || GameManager.sceneData.scene == SceneData.eScene.Scene_II) {
				// 15% far from player - 15% close player - 70% neer player
				float prob = Random.value;
				if (prob < 0.15f) {
					SetRandomDest(15);
				} else if (prob < 0.3f) {
					SetRandomDest(8);
				} else {
					SetRandomDest(3);
				}
			} else {
				float prob = Random.value;
				// 33,3% far from player - 33,3% close player - 33,3% neer player
				if (prob < 0.33f) {
					SetRandomDest(15);
				} else if (prob < 0.66f) {
					SetRandomDest(8);
				} else {
					SetRandomDest(3);
				}
			}
		} else {
			// magic zombie or crawl zobue or player is near: target directly player
			SetDestTowardsPlayer();
			if (zData.zBehaviour == ZombieData.eZBehaviour.Witch) {
				// The int overload of Random.Range excludes the upper bound, so key runs from 0 to
				// nZombieSpawnPoints - 1.
				int key = Random.Range(0, ZombieManager.nZombieSpawnPoints);
				SetDest(ZombieManager.zombieSpawnPointTarget[key].transform.position);
			}
		}


		// release item 25% spell or mana or nothing
		item = _item;

		// put message for type witches and monsters
		if (zData.zClass == ZombieData.eZClass.Monster) {
			GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.MonsterIsComingMessage), null, MenuManager.textColorNormal, 4, 1);
			SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Monster_Is_Coming, SFXManager.cameraAS);
		} else if (zData.zClass == ZombieData.eZClass.Witch) {
			GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.WitchIsComingMessage), null, MenuManager.textColorNormal, 4, 1);
			SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Witch_Is_Coming, SFXManager.cameraAS);
		}

		// foot sound start playing
		SFX_PlayFootSteps();

		// zombie engine sound
		if (zData.zClass == ZombieData.eZClass.Monster) {
			SFXManager.PutSound(SFXManager.eSFX.Monster_Growl, headAS);
		} else {
			if (this.IsGenderFemale()) {
				// This draws an offset of 0 to 3, so four consecutive growl entries must follow
				// Growl_1 in the eSFX enum.
				SFXManager.PutSound(SFXManager.eSFX.Zombie_Female_Growl_1 + Random.Range(0, 4), headAS);
			} else {
				SFXManager.PutSound(SFXManager.eSFX.Zombie_Male_Growl_1 + Random.Range(0, 4), headAS);
			}
		}

		// cached data
		bBodyFallen = false;
		timeBodyFallen = 0;
		timeInit = Time.time;

		return true;
	}

	public bool IsActive() {
		return active;
	}

	public bool IsAlive() {
		return alive;
	}


	private bool IsGenderFemale() {
		if (zData.zClass == ZombieData.eZClass.HumanFemale || zData.zClass == ZombieData.eZClass.Witch) {
			return true;
		}
		return false;
	}

	public void SetPos(Vector3 pos) {
		if (IsAlive()) {
			GObj.transform.position = pos;
		} else {
			deadGObj.transform.position = pos;
		}
	}

	public Vector3 GetPos() {
		if (IsAlive()) {
			return GObj.transform.position;
		} else {
			return rbody.transform.position;
		}
	}

	private void SetRotY(float rotY) {
		if (IsAlive()) {
			GObj.transform.eulerAngles = new Vector3(GObj.transform.eulerAngles.x, rotY, GObj.transform.eulerAngles.z);
		} else {
			rbody.transform.eulerAngles = new Vector3(rbody.transform.eulerAngles.x, rotY, rbody.transform.eulerAngles.z);
		}
	}

	private float GetRotY() {
		if (IsAlive()) {
			return GObj.transform.eulerAngles.y;
		} else {
			return rbody.transform.eulerAngles.y;
		}
	}

	/// <summary>
	/// LookAtPoint point rotating up vector at t speed
	/// </summary>
	/// <param name="point">Point.</param>
	/// <param name="t">T (speed).</param>
	private void LookAtPoint(Vector3 point, float t) {
		if (!IsAlive()) {
			return;
		}
		Vector3 dir = point - GetPos();
		dir.y = 0;
		dir.Normalize();

		Vector3 camDir = GObj.transform.forward;
		camDir.y = 0;
		camDir.Normalize();

		// Vector3.Lerp clamps t to [0, 1], so a large deltaTime turns the zombie fully to the
		// point in one frame.
		Vector3 finalDir = Vector3.Lerp(camDir, dir, t);
		GObj.transform.LookAt(GObj.transform.position + finalDir);
	}

	#endregion

	#region MOVE

	public Transform GetTransform() {
		if (IsAlive()) {
			return GObj.transform;
		} else {
			return rbody.transform;
		}
	}

	public Rigidbody GetRigidbody() {
		// No rigidbody is exposed while alive; the ragdoll exists but is disabled.
		if (IsAlive()) {
			return null;
		}
		return rbody;
	}

	public float Distance(Vector3 pos) {
		return (pos - GetPos()).magnitude;
	}

	public float DistancePlayer() {
		return Distance(PlayerManager.GetPos());
	}

	private CZombie GetNearestAliveZombie() {
		float distMin = Mathf.Infinity;
		float dist;
		CZombie zombieNearest = null;
		foreach (CZombie z in ZombieManager.zombie) {
			if (z != this && z.IsActive() && z.IsAlive()) {
				dist = z.Distance(GetPos());
				if (dist < distMin) {
					distMin = dist;
					zombieNearest = z;
				}
			}
		}
		return zombieNearest;
	}

	/// <summary>
	/// Adds force to castcore.
	/// </summary>
	/// <returns><c>true</c>, if force was added, <c>false</c> otherwise.</returns>
	/// <param name="force">Force.</param>
	public bool AddForce(Vector3 force) {
		if (IsAlive()) {
			return false;
		}
		rbody.AddForce(force, ForceMode.Impulse);
		return true;
	}

	#endregion

	#region RAGDOLL FOR GRAB AND DRAG

	/// <summary>
	/// Disable the collider.
	/// </summary>
	/// <param name="source">Source.</param>
	private void DisableColliders(Transform source) {
		// Detect any rigidbody is found inside the children hierarchy
		if (source.collider) {
			source.collider.enabled = false;
		}
		for (int i = 0; i < source.childCount; i++) {
			DisableColliders(source.GetChild(i));
		}
	}

	/// <summary>
	/// Disable the gravity rigidbodies.
	/// </summary>
	/// <param name="source">Source.</param>
	private void DisableGravityRigidbodies(Transform source) {
		// Detect any rigidbody is found inside the children hierarchy
		if (source.rigidbody) {
			source.rigidbody.useGravity = false;
		}
		for (int i = 0; i < source.childCount; i++) {
			DisableGravityRigidbodies(source.GetChild(i));
		}
	}

	/// <summary>
	/// Sleep the rigidbodies.
	/// </summary>
	/// <param name="source">Source.</param>
	private void SleepRigidbodies(Transform source) {
		// Detect any rigidbody is found inside the children hierarchy
		if (source.rigidbody) {
			source.rigidbody.Sleep();
		}
		for (int i = 0; i < source.childCount; i++) {
			SleepRigidbodies(source.GetChild(i));
		}
	}

	/// <summary>
	/// Sets the collision detection rigidbodies.
	/// </summary>
	/// <param name="source">Source.</param>
	/// <param name="mode">Mode.</param>
	private void SetCollisionDetectionRigidbodies(Transform source, CollisionDetectionMode mode) {
		// Detect any rigidbody is found inside the children hierarchy
		if (source.rigidbody) {
			source.rigidbody.collisionDetectionMode = mode;
		}
		for (int i = 0; i < source.childCount; i++) {
			SetCollisionDetectionRigidbodies(source.GetChild(i), mode);
		}
	}
	
	/// <summary>
	/// Sets the drag rigidbodies.
	/// </summary>
	/// <param name="source">Source.</param>
	/// <param name="drag">Drag.</param>
	/// <param name="angulardrag">Angulardrag.</param>
	private void SetDragRigidbodies(Transform source, float drag, float angulardrag) {
		// Detect any rigidbody is found inside the children hierarchy
		if (source.rigidbody) {
			source.rigidbody.drag = drag;
			source.rigidbody.angularDrag = angulardrag;
		}
		for (int i = 0; i < source.childCount; i++) {
			SetDragRigidbodies(source.GetChild(i), drag, angulardrag);
		}
	}

	/// <summary>
	/// Gets the first rigidbody intersects.
	/// </summary>
	/// <returns>The first rigidbody intersects.</returns>
	/// <param name="source">Source.</param>
	/// <param name="col">Col.</param>
	private Rigidbody GetFirstRigidbodyIntersects(Transform source, Collider col) {
		if (source.rigidbody && source.rigidbody.collider) {
			if (source.rigidbody.collider.bounds.Intersects(col.bounds)) {
				return source.rigidbody;
			}
		}
		Rigidbody rb;
		Transform child;
		for (int i = 0; i < source.childCount; i++) {
			child = source.GetChild(i);
			if (child) {
				rb = GetFirstRigidbodyIntersects(child, col);
				if (rb) {
					return rb;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Rigidbodies the closest to point.
	/// </summary>
	/// <param name="source">Source.</param>
	/// <param name="point">Point.</param>
	/// <param name="rbody">Rbody.</param>
	public void RigidbodyClosestToPoint(Transform source, Vector3 point, ref Rigidbody rbody) {
		// Detect rigidbody and child rigidbodies
		if (source.rigidbody) {
			if (!rbody || Vector3.Distance(source.rigidbody.position, point) < Vector3.Distance(rbody.position, point)) {
				rbody = source.rigidbody;
			}
		}
		for (int i = 0; i < source.childCount; i++) {
			RigidbodyClosestToPoint(source.GetChild(i), point, ref rbody);
		}
	}

	/// <summary>
	/// Collisions the detection rigidbodies with live zombies.
	/// </summary>
	/// <param name="source">Source.</param>
	private void CollisionDetectionRigidbodiesWithLiveZombies(Transform source) {
		Transform trns;
		Rigidbody rb;

		// Detect any rigidbody is found inside the children hierarchy
		if (source.rigidbody && source.rigidbody.collider) {
			// Only bodies moving faster than 10 units/s kill. The coarse bounds test on the alive
			// collider comes first, then the per-bone test.
			if (source.rigidbody.velocity.magnitude > 10) {
				foreach (CZombie z in ZombieManager.zombie) {
					if (z.IsActive() && z.IsAlive()) {
						trns = z.GetTransform();
						if (trns.collider.bounds.Intersects(source.rigidbody.collider.bounds)) {
							// The ragdoll is briefly enabled and posed like the alive body so its
							// bone colliders can be tested. It is disabled again right after,
							// whatever the result.
							if (!z.deadGObj.activeSelf) {
								z.deadGObj.SetActive(true);
								if (z.deadGObj.transform != z.GObj.transform) {
									CopyTransforms(z.deadGObj.transform, z.GObj.transform);
								}
							}
							rb = GetFirstRigidbodyIntersects(z.deadGObj.transform, source.rigidbody.collider);
							z.deadGObj.SetActive(false);
							if (rb) {
								z.Kill();
								VFXManager.QueueVFX(VFXManager.eVFXtype.HitEffect2, rb.transform.position, Vector3.zero);
								SFXManager.PutPlayerForceHitSound(rb.transform.position);
								PlayerManager.GetStats().AddKilledZombiesDragging(1);
								// employ only in dynamic rigidbody scene 0
								if (InputManager.draggedZombie == this) {
									InputManager.draggerActive = false;
									InputManager.draggedZombie = null;
								}
							}
						}
					}
				}
			}
		}
		for (int i = 0; i < source.childCount; i++) {
			CollisionDetectionRigidbodiesWithLiveZombies(source.GetChild(i));
		}
	}

	/// <summary>
	/// Copies the transforms.
	/// </summary>
	/// <param name="dest">Destiny.</param>
	/// <param name="source">Source.</param>
	private void CopyTransforms(Transform dest, Transform source) {
		dest.position = source.position;
		dest.rotation = source.rotation;
		// The two hierarchies must match child by child. The alive and ragdoll prefabs need the
		// same bone order and count, or GetChild fails or pairs the wrong bones.
		for (int i = 0; i < source.childCount; i++) {
			CopyTransforms(dest.GetChild(i), source.GetChild(i));
		}
	}

	/// <summary>
	/// Checks the ray hit ragdoll.
	/// </summary>
	/// <returns><c>true</c>, if ray hit ragdoll was checked, <c>false</c> otherwise.</returns>
	/// <param name="ray">Ray.</param>
	public bool CheckRayHitRagdoll(Ray ray, out RaycastHit hit) {
		// cache if not actived
		bool active = deadGObj.activeSelf;
		bool bResult = false;
		if (!active) {
			deadGObj.SetActive(true);
			if (deadGObj.transform != GObj.transform) {
				CopyTransforms(deadGObj.transform, GObj.transform);
			}
		}

		Physics.Raycast(ray, out hit, Mathf.Infinity, InputManager.lMZombiesDead);

		// if found rigidbody and not activated as dynamic rigidbody is ragdoll rigidbody on scene 0
		if (hit.rigidbody && !hit.rigidbody.isKinematic) {
			bResult = true;
		}

		deadGObj.SetActive(active);

		return bResult;
	}

	#endregion

	#region DEATH AND DESTROY

	public bool Kill() {
		if (!IsAlive()) {
			return false;
		}
		// estipulate random primary item
		if (GameManager.sceneData.scene == SceneData.eScene.Sandbox && Random.value < 0.25f) {	// only sandbox mode
			float prob = Random.value;
			//  29%	Life 10	
			if (prob < 0.29f) {
				item = ItemManager.eItemType.Life10;
			} else if (prob < 0.41f) {
				//  12% Life 25	
				item = ItemManager.eItemType.Life25;
			} else if (prob < 0.47f) {
				//  6%	Life 50
				item = ItemManager.eItemType.Life50;
			} else if (prob < 0.50f) {
				//  3%	Life 100 
				item = ItemManager.eItemType.Life100;
			} else if (prob < 0.79f) {
				//  29% Force 10
				item = ItemManager.eItemType.Force10;
			} else if (prob < 0.91f) {
				//	12% Force 25
				item = ItemManager.eItemType.Force25;
			} else if (prob < 0.97f) {
				//	6%	Force 50
				item = ItemManager.eItemType.Force50;
			} else {
				//	3%	Force 100
				item = ItemManager.eItemType.Force100;
			}
		}

		// put dropped item
		if (item != ItemManager.eItemType.None) {
			NavMeshHit hit;
			// This snaps the drop to the nearest navmesh point within 10 units across all areas
			// (mask -1).
			NavMesh.SamplePosition(GetPos(), out hit, 10, -1);
			Vector3 dropPos = hit.position;
			float radius = 2.5f;
			if (Vector3.Distance(dropPos, PlayerManager.GetPos()) < radius) {
				dropPos = dropPos.normalized * radius;
			}
			ItemManager.QueueItem(item, dropPos);
		}

		if (zombieEaten != null) {
			ReleaseZombieEaten();
		}

		// unselect and targhetting possibilities
		if (PlayerManager.aliveZombieNearest == this) {
			PlayerManager.aliveZombieNearest = null;
		}


		// gameobjects
		if (!deadGObj.activeSelf) {
			// The ragdoll takes the alive pose before the alive object is hidden, so the body
			// falls from where the zombie stood.
			deadGObj.SetActive(true);
			if (deadGObj.transform != GObj.transform) {
				CopyTransforms(deadGObj.transform, GObj.transform);
			}
		}
		GObj.SetActive(false);
		// GameObject.Destroy is deferred to the end of the frame. GetPos() below still reads GObj,
		// because alive stays true until after scoring.
		GameObject.Destroy(GObj);

		// statistics update
		PlayerManager.CStats stats = PlayerManager.GetStats();
		stats.AddTotalKilled(1);
		stats.AddKilledZombiesUnwounded(1);
		float score = 0;
		if (zData.zClass == ZombieData.eZClass.Witch) {
			stats.AddKilledWitches(1);
			if (GetStatus() == eStatus.Attacking) {
				stats.AddKilledWitchesAttacking(1);
			}
			score = 750 * zData.attackPower;
			stats.AddKilledWitchesAch(1);
		} else if (zData.zClass == ZombieData.eZClass.Monster) {
			stats.AddKilledMonsters(1);
			if (GetStatus() == eStatus.Attacking) {
				stats.AddKilledMonstersAttacking(1);
			}
			score = 250 * zData.attackPower;
			stats.AddKilledMonstersAch(1);
		} else {
			stats.AddKilledZombies(1);
			if (GetStatus() == eStatus.Attacking) {
				stats.AddKilledZombiesAttacking(1);
			} else if (GetStatus() == eStatus.Eating) {
				stats.AddKilledZombiesEating(1);
			}
			score = 150 * zData.attackPower;
			if (GameManager.sceneData.scene != SceneData.eScene.Sandbox) {
				stats.AddKilledZombiesAch(1);
			}
		}
		// if attacking backs score more
		if (GetStatus() == eStatus.Attacking) {
			// For example, a witch with attackPower 2 killed while attacking scores 750 * 2 * 1.5
			// = 2250. A standard zombie with attackPower 1 scores 150 * 1.5 = 225.
			score *= 1.5f;
		}
		// increase score and put alert text score
		stats.AddScore((int)score, true, GetPos() + new Vector3(0, 1f, 0));

		// The status checks above read Attacking/Eating before this ChangeStatus(Dead). Moving
		// them after would lose the attacking bonus and the per-status stats.
		alive = false;
		ChangeStatus(eStatus.Dead);
		ZombieManager.nAliveZombies--;
		ZombieManager.nDeadZombies++;
		ZombieManager.deadZombieWave++;
		ZombieManager.deadZombieScene++;

		// change sound object to dead object and updates pitch
		footASDead.pitch = footAS.pitch;
		footAS = footASDead;
		headASDead.pitch = headAS.pitch;
		headAS = headASDead;

		// zombie died sound
		if (zData.zClass == ZombieData.eZClass.Witch) {
			SFXManager.PutSound(SFXManager.eSFX.Witch_Dead, headAS);
		} else if (zData.zClass == ZombieData.eZClass.Monster) {
			SFXManager.PutSound(SFXManager.eSFX.Monster_Dead, headAS);
		} else {
			if (this.IsGenderFemale()) {
				SFXManager.PutSound(SFXManager.eSFX.Zombie_Female_Dead_1 + Random.Range(0, 4), headAS);
			} else {
				// Male death sounds use three variants and female ones use four. Each count must
				// match the consecutive entries in eSFX.
				SFXManager.PutSound(SFXManager.eSFX.Zombie_Male_Dead_1 + Random.Range(0, 3), headAS);
			}
		}

		return true;
	}

	public bool DestroyZombie() {
		if (!IsActive()) {
			return false;
		}
		// Both counters are decremented, so this expects Kill() to have moved the zombie from the
		// alive count to the dead count first.
		ZombieManager.nActiveZombies--;
		ZombieManager.nDeadZombies--;
		GameObject.Destroy(GObj);
		GameObject.Destroy(deadGObj);
		GameObject.Destroy(shadowGObj);
		active = false;
		return true;
	}

	#endregion

	#region BEHAVIOUR & ANIMATION

	private eStatus GetStatus() {
		return currentStatus;
	}

	private eStatus GetOldStatus() {
		return oldStatus;
	}

	private bool ChangeStatus(eStatus newStatus) {
		oldStatus = currentStatus;
		currentStatus = newStatus;
		timeStatus = Time.time;
		return true;
	}

	public bool GetHit(bool bStrongHit) {
		// only standard zombie behave
		if (zData.zBehaviour != ZombieData.eZBehaviour.Standard) {
			return false;
		}
		// dont interrupt hit/eating
		if (GetStatus() == eStatus.GettingHit || GetStatus() == eStatus.Eating) {
			return false;
		}
		// crawl can only be GetHit while attacking mode
		if (zAniMovFinal == ZombieData.eZAniMov.Crawl) {
			if (GetStatus() != eStatus.Attacking) {
				return false;
			}
			// A crawler hit while attacking switches to walking for the rest of its life, because
			// zAniMovFinal is never restored.
			zAniMovFinal = ZombieData.eZAniMov.Walk;	// change for standing hit injured animation
		}

		// dont repeat getting hit animaton while already is on Hit or StandUp zombies
		AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
		// State names must match the animator controller's layer.state names exactly, or the
		// repeat guard silently stops working.
		if (currentState.IsName("BL.Z01A10_Hit") || currentState.IsName("Death.Z01A13_StandUp")) {
			return false;
		}

		ChangeStatus(eStatus.GettingHit);
		this.bStrongHit = bStrongHit;

		// increase score from GetHit and raise alert score
		float score = 0;
		if (bStrongHit) {
			score = 50 * zData.attackPower;
		} else {
			score = 10 * zData.attackPower;
		}
		PlayerManager.GetStats().AddScore((int)score, true, GetPos() + new Vector3(0, 1f, 0));

		// statistics update
		if (bStrongHit) {
			PlayerManager.GetStats().AddHitZombiesHead(1);
		}
		PlayerManager.GetStats().AddHitZombies(1);

		// zombie GetHit sound
		if (this.IsGenderFemale()) {
			// There are six female and seven male hurt variants, consecutive in eSFX.
			SFXManager.PutSound(SFXManager.eSFX.Zombie_Female_Hurt_1 + Random.Range(0, 6), headAS);
		} else {
			SFXManager.PutSound(SFXManager.eSFX.Zombie_Male_Hurt_1 + Random.Range(0, 7), headAS);
		}

		return true;
	}

	/// <summary>
	/// Releases the zombie eaten.
	/// </summary>
	private void ReleaseZombieEaten() {
		bool bEating = false;
		foreach (CZombie z in ZombieManager.zombie) {
			// ignore self or invalid zombies
			if (z != this && z.IsActive() && z.IsAlive()) {
				if (z.GetStatus() == eStatus.Eating) {
					if (z.zombieEaten == zombieEaten) {
						bEating = true;
						break;
					}
				}
			}
		}
		// The body stays flagged as being eaten while any other alive zombie still eats it. Only
		// the last eater to leave clears the flag.
		zombieEaten.bIsBeingEaten = bEating;

		// if eaten is dead and cached for short time for further fading dead, case dead zombie is alive for long enough to met fading time, resets time so its has 3 seconds properly to live
		// look for healed time constant in class ZombieManager
		if (GameManager.TimePassed(zombieEaten.timeStatus) > (ZombieManager.GetMaxTimeDeadToFading(this) - 3)) {
			// If the body's dead time has already used up more than (max - 3) seconds, timeStatus
			// is moved back so exactly 3 seconds remain. For example, with max 20 and 25 s
			// elapsed, timeStatus becomes now - 17, and fading starts 3 s later.
			zombieEaten.timeStatus = Time.time - (ZombieManager.GetMaxTimeDeadToFading(this) - 3);
		}
		zombieEaten = null;
	}

	
	public bool AddForceMoveDir() {
		if (IsAlive()) {
			return false;
		}
		// The push is along the ragdoll root's forward axis as an impulse. AddForce ignores it
		// while alive.
		Vector3 force = deadGObj.transform.forward * 10000;		// used to 25000 bt too much far away from player, 10000 is closer but provides less random
		AddForce(force);
		return true;
	}

	public bool IsDestClosePlayer(float dist) {
		return Vector3.Distance(agent.destination, PlayerManager.GetPos()) < dist;
	}

	public void SetDest(Vector3 dest) {
		agent.SetDestination(dest);
		timeLastPath = Time.time;
		ChangeStatus(eStatus.Moving);
	}

	public void SetRandomDest(float radius) {
		// The offset from the player is x in [-r, r] and z in [3, 3 + r]. For example, r = 6 gives
		// x from -6 to 6 and z from 3 to 9, so targets are never behind the player on z.
		Vector3 rndPos = PlayerManager.GetPos() + new Vector3(Random.Range(-radius, radius), 0, Random.Range(3, 3 + radius));			// add radius to reducee zombie evade to right/left/top side - radius = 6: start zombie to evade 4 units from player at 6 units (5 to 7), so only 40% evades to top/left/right, left 60% go frontal
		SetDest(rndPos);
	}

	public void SetDestTowardsPlayer() {
		// create instead of this an area side closer cilinder to player

		Vector3 dir = GetPos() - PlayerManager.GetPos();
		dir.y = 0;
		dir.Normalize();

		float strafeDistance = 0.5f;
		dir *= strafeDistance;
		float minZ = strafeDistance * Mathf.Sin(Mathf.Deg2Rad * 30);
		if (dir.z < minZ) {
			dir.z = minZ;
		}
		// The destination is the offset itself: a point within 0.5 units of the world origin on
		// the zombie's side, with z clamped to at least 0.25 (0.5 * sin 30°). For example, dir
		// (0,0,-1) scales to (0,0,-0.5) and is clamped to (0,0,0.25).
		SetDest(dir);
	}

	#endregion

	#region SFX

	private void SFX_InitAudioSources() {
		footAS = GObj.audio;
		footAS.pitch = 1.0f;
		footASPitchOriginal = footAS.pitch;

		footASDead = deadGObj.audio;
		footASDead.pitch = footAS.pitch;

		
		// Three rig layouts are tried in turn. A prefab with none of these head paths leaves trns
		// null and fails on the next line.
		Transform trns = GObj.transform.Find("Hips/Spine/Spine1/Spine2/Neck/Neck1/Head");
		if (!trns) {
			trns = GObj.transform.Find("Hips/Spine/Spine1/Spine2/Neck/Head");
		}
		if (!trns) {
			trns = GObj.transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head");
		}
		headAS = trns.audio;
		headAS.pitch = 1.0f;

		trns = deadGObj.transform.Find("Hips/Spine/Spine1/Spine2/Neck/Neck1/Head");
		if (!trns) {
			trns = deadGObj.transform.Find("Hips/Spine/Spine1/Spine2/Neck/Head");
		}
		if (!trns) {
			trns = deadGObj.transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head");
		}
		headASDead = trns.audio;
		headASDead.pitch = headAS.pitch;
	}

	/// <summary>
	/// Change and Play footstep sound if isnt playing only
	/// </summary>
	private void SFX_PlayFootSteps() {
		if (footAS.isPlaying) {
			return;
		}
		switch (zAniMovFinal) {
			case ZombieData.eZAniMov.Walk:
				if (GameManager.sceneData.terrainType == SceneData.eTerrainType.Soil) {
					footAS.clip = SFXManager.sAcSFX[(int)SFXManager.eSFX.Zombie_Footsteps_Walk_Forest];
					footAS.pitch = 0.318f;
				} else {
					footAS.clip = SFXManager.sAcSFX[(int)SFXManager.eSFX.Zombie_Footsteps_Walk_Stone];
					footAS.pitch = 0.34540045f;
				}
				break;
			case ZombieData.eZAniMov.WalkInjured:
				if (GameManager.sceneData.terrainType == SceneData.eTerrainType.Soil) {
					footAS.clip = SFXManager.sAcSFX[(int)SFXManager.eSFX.Zombie_Footsteps_Walk2_Forest];
					footAS.pitch = 1.2956297f;
				} else {
					footAS.clip = SFXManager.sAcSFX[(int)SFXManager.eSFX.Zombie_Footsteps_Walk2_Stone];
					footAS.pitch = 1.3479005f;
				}
				break;
			case ZombieData.eZAniMov.Crawl:
				if (GameManager.sceneData.terrainType == SceneData.eTerrainType.Soil) {
					footAS.clip = SFXManager.sAcSFX[(int)SFXManager.eSFX.Zombie_Footsteps_Crawl_Forest];
					footAS.pitch = 0.486785f;
				} else {
					footAS.clip = SFXManager.sAcSFX[(int)SFXManager.eSFX.Zombie_Footsteps_Crawl_Stone];
					footAS.pitch = 0.486785f;
				}
				break;
			case ZombieData.eZAniMov.Run:
				if (GameManager.sceneData.terrainType == SceneData.eTerrainType.Soil) {
					footAS.clip = SFXManager.sAcSFX[(int)SFXManager.eSFX.Zombie_Footsteps_Walk_Forest];
					footAS.pitch = 1.50f;
				} else {
					footAS.clip = SFXManager.sAcSFX[(int)SFXManager.eSFX.Zombie_Footsteps_Walk_Stone];
					footAS.pitch = 1.74125f;
				}
				break;
		}
		footASPitchOriginal = footAS.pitch;

		footAS.loop = true;
		footAS.Play();
	}

	/// <summary>
	/// Stop any footstep sound if its playing
	/// </summary>
	private void SFX_StopFootSteps() {
		if (!footAS.isPlaying) {
			return;
		}
		footAS.Stop();
	}

	#endregion

	#region ANIMATION UPDATE

	public void ActiveSlowdown() {
		bSlowdown = true;
		bParalysis = false;
		aniSpeedTime = Time.time;
		// Each spell replaces the other and restarts the timer with its own duration.
		aniSpeedMaxTime = PlayerManager.spellData[(int)PlayerManager.eSpells.Slowdown].maxtime;
	}

	public void ActiveParalysis() {
		bSlowdown = false;
		bParalysis = true;
		aniSpeedTime = Time.time;
		aniSpeedMaxTime = PlayerManager.spellData[(int)PlayerManager.eSpells.Paralysis].maxtime;
	}

	/// <summary>
	/// Sets the animator speed also for foot and head audio source
	/// </summary>
	/// <param name="speed">Speed.</param>
	public void SetAnimatorSpeed(float speed) {
		// apply spell spped if needed
		if (bSlowdown) {
			// Paralysis wins over nothing else; the two flags are kept mutually exclusive by
			// ActiveSlowdown/ActiveParalysis.
			speed *= 0.35f;
		} else if (bParalysis) {
			speed = 0;
		}

		// Pitch and agent speed are only updated when the animator speed actually changes. Any new
		// speed-dependent state must go through this path or it will not be applied.
		if (animator.speed == speed) {
			return;
		}

		if (headAS) {
			if (speed > 1) {
				headAS.pitch = 1;
			} else {
				headAS.pitch = speed;
			}
		}
		if (footAS) {
			// The pitch scales from the clip's base pitch. For example, a soil walk at 0.318 with
			// speed 1.2 gives 0.3816. Under slowdown (1.2 * 0.35 = 0.42) it gives about 0.134.
			// Paralysis gives 0 for pitch and agent speed alike.
			footAS.pitch = footASPitchOriginal * speed;
		}
		// important the speed audio modification set before animator, because animator only updates at speed changed
		animator.speed = speed;
		if (agent) {
			agent.speed = originalAgentSpeed * speed;
		}
	}

	/// <summary>
	/// Determines if is percent animation passed between last frame.
	/// </summary>
	/// <returns><c>true</c> if is percent animation passed last frame; otherwise, <c>false</c>.</returns>
	/// <param name="percent">Percent.</param>
	private bool PercentAniPassedLastFrame(float percent) {
		// Half-open window [old, current) on the 0..1 animation cycle, so an event fires once per
		// loop. If the cycle wrapped since last frame (old 0.9, current 0.1), both 0.95 and 0.05
		// fire but 0.5 does not.
		if (oldPercentCurrentAni <= percentCurrentAni) {
			if (oldPercentCurrentAni <= percent && percent < percentCurrentAni) {
				return true;
			}
		} else  {
			// animation looped since last frame: from old percent up to 1, then from 0 up to current percent
			if (oldPercentCurrentAni <= percent) {
				if (percent > percentCurrentAni) {
					return true;
				}
			} else if (percent < percentCurrentAni) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Updates the animation and speed: parse the animator state machine and change the speed of animation
	/// </summary>
	private void UpdateAnimation() {
		AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
		oldPercentCurrentAni = percentCurrentAni;
		// This keeps only the fraction of a looping state's normalizedTime. For example, 2.37
		// (third loop) gives 0.37.
		percentCurrentAni = currentState.normalizedTime - (int)currentState.normalizedTime;
		aniHash = currentState.nameHash;
		// checks if set to zero after event x passed last frame
		if (aniHash != oldAniHash) {
			oldAniHash = aniHash;
			// Clearing the old percent on a state change lets events at the start of the new state
			// fire, such as the bite cue at 0.00 when current reaches 0.02.
			oldPercentCurrentAni = 0;
		}

		animator.SetFloat("Speed", agent.velocity.magnitude, 0f, Time.deltaTime);		// bool Moving not used
		// The enum values are passed as ints. The animator controller's transition conditions
		// depend on the enum order in ZombieData.
		animator.SetInteger("Mov Type", (int)zAniMovFinal);
		animator.SetInteger("Attack Type", (int)zAttackFinal);

		animator.SetBool("Attacking Status", GetStatus() == eStatus.Attacking);
		animator.SetBool("Moving Status", GetStatus() == eStatus.Moving);
		animator.SetBool("Waiting Status", GetStatus() == eStatus.Waiting);
		animator.SetBool("Getting Hit Status", GetStatus() == eStatus.GettingHit);
		animator.SetBool("Strong Hit", bStrongHit);
		animator.SetBool("Eating Status", GetStatus() == eStatus.Eating);

		// Idle and any unlisted state both report 0.
		int idAni = 0;
		if (currentState.IsName("BL.Z00_Idle")) {
			idAni = 0;
		} else if (currentState.IsName("BL.Z01A01_Walk")) {
			idAni = 1;
		} else if (currentState.IsName("BL.Z01A02_Walk_Injured")) {
			idAni = 2;
		} else if (currentState.IsName("BL.Z01A03_Run")) {
			idAni = 3;
		} else if (currentState.IsName("BL.Z01A04_Crawl")) {
			idAni = 4;
		} else if (currentState.IsName("BL.Z01A05_Attack")) {
			idAni = 5;
		} else if (currentState.IsName("BL.Z01A06_Bite")) {
			idAni = 6;
		} else if (currentState.IsName("Eat.Z01A07_Eat_Intro")) {
			idAni = 7;
		} else if (currentState.IsName("Eat.Z01A08_Eat")) {
			idAni = 8;
		} else if (currentState.IsName("Eat.Z01A09_Eat_Outro")) {
			idAni = 9;
		} else if (currentState.IsName("BL.Z01A10_Hit")) {
			idAni = 10;
		} else if (currentState.IsName("Death.Z01A11_Death")) {
			idAni = 11;
		} else if (currentState.IsName("BL.Z01A12_Death02")) {
			idAni = 12;
		} else if (currentState.IsName("Death.Z01A13_StandUp")) {
			idAni = 13;

		} else if (currentState.IsName("BL.Z06A00_Idle")) {
			idAni = 60;
		} else if (currentState.IsName("BL.Z06A01_Walk")) {
			idAni = 61;
		} else if (currentState.IsName("BL.Z06A05_MagicAttack_High")) {
			idAni = 65;
		} else if (currentState.IsName("BL.Z06A06_MagicAttack_Low")) {
			idAni = 66;

		} else if (currentState.IsName("BL.Z07A00_Idle")) {
			idAni = 70;
		} else if (currentState.IsName("BL.Z07A01_Walk")) {
			idAni = 71;
		} else if (currentState.IsName("BL.Z07A05_MagicAttack")) {
			idAni = 75;
		}
		animator.SetInteger("idAni", idAni);

		// slowdown or paralysis the zombie needed by player chept (this add more time to zombie be killed in order to not forcing player be let on cave forever).
		// also a dificulty induce tha when the spell is applyed in only one zombie so is not so powerfull
		if (bSlowdown || bParalysis) {
			// When a spell expires, the next SetAnimatorSpeed call sees a different value and
			// restores normal animation, pitch and agent speed.
			if (GameManager.TimePassed(aniSpeedTime) > aniSpeedMaxTime) {
				bSlowdown = false;
				bParalysis = false;
			}
		}

		// change speed on walking zombies
		if (idAni == 1 || idAni == 2 || idAni == 4) {
			// Walk, injured walk and crawl (idAni 1, 2, 4) play at 1.2x. Run (3) and every other
			// state play at 1x.
			SetAnimatorSpeed(walkingMultiplierSpeed);
		} else {
			SetAnimatorSpeed(1);
		}

		// play step sounds while walking or runing animations
		// start at 2 seconds to ignore starting animation
		if  (GameManager.TimePassed(timeInit) > 2) {
			if (idAni >= 1 && idAni <= 4) {
				SFX_PlayFootSteps();
			} else {
				SFX_StopFootSteps();
			}
		}


		#region ANIMATION SPECIAL CASES

		// headings
		// use standard after death only for standard zombies
		if (zData.zBehaviour == ZombieData.eZBehaviour.Standard) {
			// Look for heading player while aggressing, but when zombie are moving instead of attacking only smooth look at heading player with some speed
			if (GetStatus() == eStatus.Waiting || GetStatus() == eStatus.Moving || GetStatus() == eStatus.GettingHit) {
				// Adjust shoulder to always look to heading the direction of player agressing
				animator.SetLookAtWeight(0.5f, 0.3f, 1f, 1f, 0.3f);
				if (IsDestClosePlayer(3f)) {
					newLookPoint = Camera.main.transform.position - Vector3.up * 0.15f;
				} else {
					CZombie z = GetNearestAliveZombie();
					// The zombie looks at the nearest alive zombie only if it is within 110° of
					// forward. Otherwise it looks straight ahead at head height.
					if (z == null || Vector3.Angle(GObj.transform.TransformDirection(Vector3.forward), z.GetPos() - GetPos()) > 110) {
						newLookPoint = GetPos() + GObj.transform.TransformDirection(Vector3.forward) + Vector3.up * 1.45f;
					} else {
						// watch for other closest zombie alive to avoid death homage looking at player
						newLookPoint = z.GetPos() + Vector3.up * 1.55f;
					}
				}
				// Lerping by deltaTime eases the look point toward its target rather than
				// snapping.
				lookPoint = Vector3.Lerp(lookPoint, newLookPoint, Time.deltaTime);
				animator.SetLookAtPosition(lookPoint);
			}
		}


		//! Attacking status: Damage player at specific time of attacking animation
		if (GetStatus() == eStatus.Attacking) {
			if (zData.zClass == ZombieData.eZClass.Witch) {
				LookAtPoint(Camera.main.transform.position, Time.deltaTime * 3.0f);		// x3 is slow rotating wich, because witch attack focus player heading mainling
			} else {
				LookAtPoint(Camera.main.transform.position, Time.deltaTime);
			}
			// do hit player by type and attack class: normal/special/custom and type attack: punch/bite/magicballs
			
			//! Witches 02 shot magic ball
			if (currentState.IsName("BL.Z07A05_MagicAttack") && PercentAniPassedLastFrame(0.60f)) {
				// decrease player health
				PlayerManager.GetStats().AddLife(-10 * zData.attackPower, true);

				// Blood spawns midway between zombie and player, 1.5 units up.
				Vector3 pos = GetPos() + (PlayerManager.GetPos() - GetPos()) / 2;
				pos.y += 1.5f;
				VFXManager.QueueVFX(VFXManager.eVFXtype.Blood, pos, Vector3.zero);
				CameraManager.bHit = true;
				SFXManager.PutPlayerTakesHitSound();

				// zombie sound effect
				SFXManager.PutSound(SFXManager.eSFX.Zombie_Hit, headAS);
			}
			//! Witches 01 shot magic ball
			if (currentState.IsName("BL.Z06A05_MagicAttack_High") || currentState.IsName("BL.Z06A06_MagicAttack_Low")) {
				if (PercentAniPassedLastFrame(0.33f)) {
					if (zData.zAttack == ZombieData.eZAttack.Magic_GreenFireBall) {
						Transform hand = GObj.transform.Find("Hips/Spine/Spine1/Spine2/RightShoulder/RightArm/RightForeArm/RightHand");
						VFXManager.QueueVFX(VFXManager.eVFXtype.GreenFireBall, hand.position, Camera.main.transform.position + Random.insideUnitSphere * 2);
					} else if (zData.zAttack == ZombieData.eZAttack.Magic_IceBall) {
						Transform hand = GObj.transform.Find("Hips/Spine/Spine1/Spine2/RightShoulder/RightArm/RightForeArm/RightHand");
						VFXManager.QueueVFX(VFXManager.eVFXtype.IceExplosion, hand.position, Vector3.zero);
						Vector3 rnd;
						rnd = Random.onUnitSphere * 0.2f;
						VFXManager.QueueVFX(VFXManager.eVFXtype.IceBall, hand.position + rnd, hand.position + rnd * 2);
						rnd = Random.onUnitSphere;
						VFXManager.QueueVFX(VFXManager.eVFXtype.IceBall, hand.position + rnd, hand.position + rnd * 2);
						rnd = Random.onUnitSphere;
						VFXManager.QueueVFX(VFXManager.eVFXtype.IceBall, hand.position + rnd, hand.position + rnd * 2);
					}
				}
			}
			if (currentState.IsName("BL.Z01A05_Attack") && PercentAniPassedLastFrame(0.38f)) {
				//! Monsters - Flesh punch
				// decrease player health
				PlayerManager.GetStats().AddLife(-10 * zData.attackPower, true);

				Transform trns = GObj.transform.Find("Hips/Spine/Spine1/Spine2/RightShoulder/RightArm/RightForeArm/RightHand");
				if (!trns) {
					trns = GObj.transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:RightShoulder/mixamorig:RightArm/mixamorig:RightForeArm/mixamorig:RightHand");
				}
				if (trns) {
					VFXManager.QueueVFX(VFXManager.eVFXtype.Blood, trns.position, Vector3.zero);
					CameraManager.bHit = true;

					SFXManager.PutPlayerTakesHitSound();

					// zombie sound effect
					SFXManager.PutSound(SFXManager.eSFX.Zombie_Hit, headAS);
				}
			}

			if (currentState.IsName("BL.Z01A06_Bite")) {
				if (PercentAniPassedLastFrame(0.00f)) {
					// zombie sound effect
					if (this.IsGenderFemale()) {
						SFXManager.PutSound(SFXManager.eSFX.Zombie_Female_Rage_1 + Random.Range(0, 3), headAS);
					} else {
						SFXManager.PutSound(SFXManager.eSFX.Zombie_Male_Rage_1 + Random.Range(0, 3), headAS);
					}
				}
				if (PercentAniPassedLastFrame(0.20f)) {
					SFXManager.PutSound(SFXManager.eSFX.Zombie_Bite, headAS);
				}
				// Four damage ticks per bite cycle, totalling 20 * attackPower.
				if (PercentAniPassedLastFrame(0.25f) || PercentAniPassedLastFrame(0.40f) || PercentAniPassedLastFrame(0.50f) || PercentAniPassedLastFrame(0.60f)) {
					// decrease player health
					PlayerManager.GetStats().AddLife(-5 * zData.attackPower, true);

					Transform trns = GObj.transform.Find("Hips/Spine/Spine1/Spine2/Neck/Neck1/Head/LipMidUpper");
					if (!trns) {
						trns = GObj.transform.Find("Hips/Spine/Spine1/Spine2/Neck/Head/Nostrils");
					}
					if (!trns) {
						trns = GObj.transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head");
					}
					if (trns) {
						VFXManager.QueueVFX(VFXManager.eVFXtype.Blood, trns.position, Vector3.zero);
						CameraManager.bWag = true;
						SFXManager.PutPlayerTakesHitSound();
					}
				}
			}

		//! GettingHit status
		} else if (GetStatus() == eStatus.GettingHit) {
			// Returns to the status held before the hit at 95% of the hit or stand-up animation.
			if (currentState.IsName("BL.Z01A10_Hit") && PercentAniPassedLastFrame(0.95f)) {
				ChangeStatus(GetOldStatus());
			}
			if (currentState.IsName("Death.Z01A11_Death") && PercentAniPassedLastFrame(0.60f)) {
				if (GameManager.sceneData.terrainType == SceneData.eTerrainType.Soil) {
					SFXManager.PutSound(SFXManager.eSFX.Zombie_BodyFall_Forest, footAS);
				} else {
					SFXManager.PutSound(SFXManager.eSFX.Zombie_BodyFall_Stone, footAS);
				}
			}
			if (currentState.IsName("Death.Z01A13_StandUp") && PercentAniPassedLastFrame(0.95f)) {
				ChangeStatus(GetOldStatus());
			}

		//! Eating status
		} else if (GetStatus() == eStatus.Eating) {
			if (currentState.IsName("Eat.Z01A08_Eat")) {
				if (PercentAniPassedLastFrame(0.10f)) {
					// zombie sound effect
					SFXManager.PutSound(SFXManager.eSFX.Zombie_Bite, headAS);
				}
				if (PercentAniPassedLastFrame(0.15f) || PercentAniPassedLastFrame(0.30f) || PercentAniPassedLastFrame(0.55f) || PercentAniPassedLastFrame(0.80f)) {
					Transform trns = GObj.transform.Find("Hips/Spine/Spine1/Spine2/Neck/Neck1/Head/LipMidUpper");
					if (!trns) {
						trns = GObj.transform.Find("Hips/Spine/Spine1/Spine2/Neck/Head/Nostrils");
					}
					if (!trns) {
						trns = GObj.transform.Find("mixamorig:Hips/mixamorig:Spine/mixamorig:Spine1/mixamorig:Spine2/mixamorig:Neck/mixamorig:Head");
					}
					if (trns) {
						VFXManager.QueueVFX(VFXManager.eVFXtype.Blood, trns.position, Vector3.zero);
						if (GameManager.settings.physicsQuality != GameManager.eQuality.Low) {
							// AddForce only affects dead zombies, so this pulses the eaten body
							// upward four times per eat loop.
							zombieEaten.AddForce(Vector3.up * 40);
						}
					}
				}
			}
			// end eating
			if (currentState.IsName("Eat.Z01A09_Eat_Outro") && PercentAniPassedLastFrame(0.95f)) {
				// The status is restored before the body is released. ReleaseZombieEaten expects
				// zombieEaten to be non-null.
				ChangeStatus(GetOldStatus());
				ReleaseZombieEaten();
			}
		}

		#endregion
	}

	/// <summary>
	/// Updates the behaviour of standard zombies (not witch or monster).
	/// </summary>
	private void UpdateBehaviourStandard() {
		switch (GetStatus()) {

			//! Waiting status (change to destination or attack if player in area)
			case eStatus.Waiting:
				// if point of destiny not changed after time, does it
				if (GameManager.sceneData.scene == SceneData.eScene.Sandbox) {
					if (GameManager.timeSecond && GameManager.TimePassed(timeLastPath) > 2 && Random.value < 0.25f) {
						SetRandomDest(6);
					}
				} else {
					if (GameManager.timeSecond && GameManager.TimePassed(timeLastPath) > 2 && Random.value < 0.25f) {
						SetRandomDest(15);
					}
					// go to player to killing because already dead zombies wave much more than allowed, to preventing game go forever
					if (ZombieManager.deadZombieWave >= ZombieManager.maxZombiesWave - 5 && !IsDestClosePlayer(1)) {
						SetDestTowardsPlayer();
					}
				}
				break;

			//! Moving status (get closest zombie to player)
			case eStatus.Moving:
				// arrived to final destination
				if (agent.hasPath && agent.remainingDistance < 0.5f) {
					ChangeStatus(eStatus.Waiting);
				}

				if (GameManager.sceneData.scene != SceneData.eScene.Sandbox) {
					// if player is 10 units distant, targets his position (needs recalculate dest path overtime manually because it only calculates when setted)
					if (DistancePlayer() < 10 && !IsDestClosePlayer(1)) {
						// A nav destination is only computed when set, so it is re-aimed each
						// frame while within 10 units of the player.
						SetDestTowardsPlayer();
						if (!headAS.isPlaying) {
							// zombie engine sound
							if (IsGenderFemale()) {
								SFXManager.PutSound(SFXManager.eSFX.Zombie_Female_Growl_1 + Random.Range(0, 4), headAS);
							} else {
								SFXManager.PutSound(SFXManager.eSFX.Zombie_Male_Growl_1 + Random.Range(0, 4), headAS);
							}
						}
					}
					// go to player to killing because already dead zombies wave much more than allowed, to preventing game go forever
					if (ZombieManager.deadZombieWave >= ZombieManager.maxZombiesWave - 5 && !IsDestClosePlayer(1)) {
						SetDestTowardsPlayer();
					}

					// go to player because taked too long to arrive at him, to preventing game go forever
					if (GameManager.TimePassed(timeInit) > 60 && !IsDestClosePlayer(1)) {
						SetDestTowardsPlayer();
						if (!headAS.isPlaying) {
							// zombie engine sound
							if (IsGenderFemale()) {
								SFXManager.PutSound(SFXManager.eSFX.Zombie_Female_Growl_1 + Random.Range(0, 4), headAS);
							} else {
								SFXManager.PutSound(SFXManager.eSFX.Zombie_Male_Growl_1 + Random.Range(0, 4), headAS);
							}
						}
					}
					// if player is close enough, then attack
					if (Distance(PlayerManager.GetPos()) < walkingMultiplierSpeed) {
						ChangeStatus(eStatus.Attacking);
					}
				}

				// check monsters near and can eat them
				if (zAniMovFinal != ZombieData.eZAniMov.Crawl) {
					foreach (CZombie z in ZombieManager.zombie) {
						// ignore self or invalid zombies or zombie being dragged or zombies near already eaten
						if (z != this && z.IsActive() 
							&& !z.IsAlive() && z.GetStatus() != eStatus.Dead_Fading && !bHaveEaten && InputManager.draggedZombie != z) {
							if (Distance(z.GetPos()) < walkingMultiplierSpeed) {
								// start eating if already died by some time and stopped
								if (z.GetTransform().rigidbody.velocity.magnitude < 0.3f && GameManager.TimePassed(z.timeStatus) > 1) {
									ChangeStatus(eStatus.Eating);
									zombieEaten = z;
									// While this flag is set, UpdateDead will not start fading the
									// body.
									z.bIsBeingEaten = true;		// disable destroy dead zombie

									bHaveEaten = true;

									PlayerManager.GetStats().AddNumZombiesEating(1);
									break;
								}
							}
						}
					}
				}

				// increase growling while stopped or slow motion to help to locate zombies
				if (GameManager.timeSecondQuarter && !headAS.isPlaying) {
					// A 2% chance on each timeSecondQuarter tick, only when the head source is
					// silent.
					if (Random.value < 0.02f) {
						// zombie engine sound
						if (IsGenderFemale()) {
							SFXManager.PutSound(SFXManager.eSFX.Zombie_Female_Moan_1 + Random.Range(0, 4), headAS);
						} else {
							SFXManager.PutSound(SFXManager.eSFX.Zombie_Male_Moan_1 + Random.Range(0, 4), headAS);
						}
					}
				}

				break;

			//! Attacking status
			case eStatus.Attacking:
				// if player moves away beyond attack distance, stops attacking
				float epsilon = 0.3f;
				if (zAniMovFinal == ZombieData.eZAniMov.Crawl) {
					epsilon = 0.7f;
				}
				// Hysteresis on attack range. Attacking starts under 1.2 and only stops beyond
				// 1.5, or 1.9 for crawlers, so the status does not flicker at the boundary.
				if (Distance(PlayerManager.GetPos()) > walkingMultiplierSpeed + epsilon) {
					ChangeStatus(eStatus.Moving);
				} else {
					// cylindric equidistance to player
					SetPos(GetPos().normalized * walkingMultiplierSpeed);
				}
				break;

			//! GettingHit status
			case eStatus.GettingHit:
				break;

			//! Eating status
			case eStatus.Eating:
				// While Eating, zombieEaten must be set. Kill and the outro both release it.
				LookAtPoint(zombieEaten.GetPos(), Time.deltaTime * 5.0f);
				break;
		}
	}

	private bool WitchNearPoint(Vector3 point, float dist) {
		foreach (CZombie z in ZombieManager.zombie) {
			// ignore self or invalid zombies
			if (z != this && z.IsActive() && z.IsAlive() && z.zData.zBehaviour == ZombieData.eZBehaviour.Witch) {
				if (z.Distance(point) < dist) {
					return true;
				}
			}
		}
		return false;
	}

	private void UpdateBehaviourWitch() {
		switch (GetStatus()) {
			//! Waiting status (change to destination or attack if player in area)
			case eStatus.Waiting:
				break;

			//! Moving status (get closest zombie to player)
			case eStatus.Moving:
				if (agent.hasPath) {
					// arrived to final destination
					if (agent.remainingDistance < 0.5f) {
						ChangeStatus(eStatus.Attacking);
					}

					// other witch near destination, so attack
					if (agent.remainingDistance < 2 && WitchNearPoint(agent.destination, 3)) {
						ChangeStatus(eStatus.Attacking);
					}
				}
				break;

			//! Attacking status
			case eStatus.Attacking:
				break;

			//! GettingHit status
			case eStatus.GettingHit:
				break;

			//! Eating status
			case eStatus.Eating:
				break;
		}
	}

	private void UpdateBehaviourMonster() {
		switch (GetStatus()) {
			//! Waiting status (change to destination or attack if player in area)
			case eStatus.Waiting:
				break;

			//! Moving status (get closest zombie to player)
			case eStatus.Moving:
				LookAtPoint(agent.steeringTarget, Time.deltaTime * 3.0f);

				// if player is close enough, then attack
				if (Distance(PlayerManager.GetPos()) < walkingMultiplierSpeed) {
					ChangeStatus(eStatus.Attacking);
					// monster rage sound, only once
					SFXManager.PutSound(SFXManager.eSFX.Monster_Rage, headAS);
				}

				if (GameManager.timeSecondQuarter && !headAS.isPlaying) {
					if (Random.value < 0.1f) {
						// zombie engine sound
						SFXManager.PutSound(SFXManager.eSFX.Monster_Growl, headAS);
					}
				}
				break;

			//! Attacking status
			case eStatus.Attacking:
				// Monsters stay in attack once they start. They are pinned at
				// walkingMultiplierSpeed from the world origin with no distance check to leave.
				SetPos(GetPos().normalized * walkingMultiplierSpeed);
				break;

			//! GettingHit status
			case eStatus.GettingHit:
				break;

			//! Eating status
			case eStatus.Eating:
				break;
		}
	}

	/// <summary>
	/// Updates the behaviour.
	/// </summary>
	private void UpdateBehaviour() {
		// stop the navigation agent while not moving, resume it while moving
		if (GetStatus() != eStatus.Moving) {
			if (agent.hasPath) {
				agent.Stop(true);
			}
		}
		else if (agent.hasPath) {
			agent.Resume();
		}

		switch (zData.zBehaviour) {
			case ZombieData.eZBehaviour.Standard:
				UpdateBehaviourStandard();
				break;

			case ZombieData.eZBehaviour.Witch:
				UpdateBehaviourWitch();
				break;

			case ZombieData.eZBehaviour.Monster:
				UpdateBehaviourMonster();
				break;
		}
	}

	/// <summary>
	/// Update dead zombie body: kill live zombies hit by it, sleep it, body fall sounds and fading
	/// </summary>
	private void UpdateDead() {
		if (GetStatus() == eStatus.Dead) {
			if (!rbody.IsSleeping()) {
				CollisionDetectionRigidbodiesWithLiveZombies(deadGObj.transform);

				// optimizing deadzombie body, analyze if zobmie body body falled in x seconds, so changes its manner
				float timeCheckForVelocit = 0;
				float velocityMag = 0;
				switch (GameManager.settings.physicsQuality) {
					case GameManager.eQuality.Low:
						timeCheckForVelocit = 1;
						velocityMag = 0.02f;
						break;
					case GameManager.eQuality.Medium:
						timeCheckForVelocit = 2;
						velocityMag = 0.01f;
						break;
					case GameManager.eQuality.High:
						timeCheckForVelocit = 4;
						velocityMag = 0.005f;
						break;
				}
				if (GameManager.TimePassed(timeStatus) > timeCheckForVelocit) {
					if (rbody.velocity.magnitude < velocityMag) {
						SleepRigidbodies(deadGObj.transform);
					}
				}

				// check if body stay on floor, if no stay it play body fall sound, and again
				// dont do that while being dragg the zombie
				if (InputManager.draggedZombie != this) {
					// The fall sound is re-armed only after 2 s and once the body has risen above
					// 0.4. A body resting on the ground plays it once.
					if (bBodyFallen && GameManager.TimePassed(timeBodyFallen) > 2) {
						if (rbody.position.y > 0.4f) {
							bBodyFallen = false;
							timeBodyFallen = 0;
						}
					}
					if (!bBodyFallen) {
						if (rbody.position.y < 0.4f) {
							bBodyFallen = true;
							timeBodyFallen = Time.time;

							if (GameManager.sceneData.terrainType == SceneData.eTerrainType.Soil) {
								SFXManager.PutSound(SFXManager.eSFX.Zombie_BodyFall_Forest, footAS);
							} else {
								SFXManager.PutSound(SFXManager.eSFX.Zombie_BodyFall_Stone, footAS);
							}
						}
					}
				}
			}

			// reset time case is being dragged
			if (InputManager.draggedZombie == this) {
				// While dragged, the dead timer is restarted every frame.
				timeStatus = Time.time;
			}

			// remove died alive zombies by disabling its collider so not detectable, fade will return it visibility
			if (GameManager.TimePassed(timeStatus) > ZombieManager.GetMaxTimeDeadToFading(this) && !bIsBeingEaten && InputManager.draggedZombie != this) {
				ChangeStatus(eStatus.Dead_Fading);
				DisableColliders(deadGObj.transform);

				// employ only in dynamic rigidbody scene 0
				if (InputManager.draggedZombie == this) {
					InputManager.draggerActive = false;
					InputManager.draggedZombie = null;
				}
			}
		} else if (GetStatus() == eStatus.Dead_Fading) {
			// destroy Zombie at end fading animation (dissatolve shader)
			if (GameManager.TimePassed(timeStatus) > 1) {
				// The fading state lasts 1 s before the slot is released.
				DestroyZombie();
			}
		}
	}

	private void UpdateShadow() {
		if (!active) {
			return;
		}
		// shadow stick to ground only
		Vector3 pos = GetPos();

		// zombie under terrain: deactivate shadow
		if (pos.y < 0) {
			shadowGObj.SetActive(false);
		// zombie in higt place where shadow projection dont works: deactivate shadow
		} else if (pos.y > 2) {
			shadowGObj.SetActive(false);
		// zombie walking over terrain: activate shadow
		} else {
			shadowGObj.SetActive(true);
			pos.y = 0.02f;
			shadowGObj.transform.position = pos;
		}
	}

	/// <summary>
	/// Update zombie animation and behaviour while alive, or dead body while dead
	/// </summary>
	public void Update() {
		if (!IsActive()) {
			return;
		}

		// An alive zombie runs animation before behaviour, so status changes from animation events
		// take effect in the same frame's behaviour pass.
		if (IsAlive()) {
			UpdateAnimation();
			UpdateBehaviour();
		} else {
			UpdateDead();
		}

		// to save time UpdateShadow only when active zombie
		UpdateShadow();
	}

	#endregion
}
