// The game scenes: "11_Village" ... "55_Dungeons", "61_Sandbox" and "62_Camp". The player stands at
// the origin looking along +z; zombies come from an arc of spawn points 15 to 20 m in front of him.
using System;
using System.Linq;
using UnityEngine;
using ZT = ZombieData.eZType;

public static partial class Scenes
{
	/// <summary>
	/// Both arrays are indexed by chapter number 0 to 4: the names become scene-name suffixes and
	/// the reverbs become each chapter's preset.
	/// </summary>
	static readonly string[] chapterNames = { "Village", "Cemetery", "Forest", "Cave", "Dungeons" };
	static readonly AudioReverbPreset[] chapterReverb = { AudioReverbPreset.Plain, AudioReverbPreset.Mountains, AudioReverbPreset.Forest, AudioReverbPreset.Cave, AudioReverbPreset.StoneCorridor };

	static void RegisterGameScenes()
	{
		// Five chapters by five scenes: c = 2 and n = 3 register "34_Forest" for eScene value 13.
		for (int c = 0; c < 5; c++)
			for (int n = 0; n < 5; n++)
			{
				// These locals are declared inside the loop body, so each lambda captures its own
				// chapter and scene rather than the final loop values.
				SceneData.eChapter chapter = (SceneData.eChapter)c;
				SceneData.eScene scene = (SceneData.eScene)(c * 5 + n);
				Engine.RegisterScene((c + 1) + "" + (n + 1) + "_" + chapterNames[c], () => GameScene(chapter, scene));
			}
		Engine.RegisterScene("61_Sandbox", () => GameScene(SceneData.eChapter.Special, SceneData.eScene.Sandbox));
		Engine.RegisterScene("62_Camp", () => GameScene(SceneData.eChapter.Special, SceneData.eScene.Camp));
	}

	static void GameScene(SceneData.eChapter chapter, SceneData.eScene scene)
	{
		// Chapters IV and V count as interiors, which selects stone terrain and turns on the frost
		// effect.
		bool interior = chapter == SceneData.eChapter.Chapter_IV_The_Cave || chapter == SceneData.eChapter.Chapter_V_The_Dungeons;
		Add<SceneData>(Obj("SceneData"), d => {
			d.chapter = chapter;
			d.scene = scene;
			d.interior = interior;
			d.terrainType = interior ? SceneData.eTerrainType.Stone : SceneData.eTerrainType.Soil;
			// Chapters from index 5 on, such as Special, have no entry in chapterReverb and use
			// Room.
			d.audioReverbPreset = (int)chapter < 5 ? chapterReverb[(int)chapter] : AudioReverbPreset.Room;
			// The clip is named after the scene's enum name, for example "Ambient_Sandbox".
			d.ambientAudioClip = new AudioClip("Ambient_" + scene);
		});

		// the ground, for the spells that aim at it
		Add<BoxCollider>(Obj("Terrain"), b => { b.center = new Vector3(0, -0.5f, 0); b.size = new Vector3(200, 1, 200); });

		GameObject checkpoints = Obj("Checkpoints");
		for (int i = 0; i < 10; i++)
		{
			// The ten angles run evenly from -60° to +60° in steps of 13.33°, and the radius
			// cycles through 15, 17.5 and 20. For i = 4: angle -6.67°, radius 17.5. Since x = sin
			// and z = cos, angle 0 is straight ahead along +z.
			float a = (-60f + i * 120f / 9) * Mathf.Deg2Rad, r = 15f + (i % 3) * 2.5f;
			Obj("ZSP" + i, checkpoints.transform).transform.position = new Vector3(Mathf.Sin(a) * r, 0, Mathf.Cos(a) * r);
		}

		GameObject sfx = Obj("Sound FX");
		foreach (string n in new[] { "Ambient", "PlayerBreath", "PlayerHeartBeat", "PlayerVoice", "PlayerForceHit", "Spell" })
			Add<AudioSource>(Obj("GObj_SFX_" + n, sfx.transform));

		GameObject vfx = Obj("VFX");
		Add<LensFlare>(Obj("Lens Flare", vfx.transform));

		GameObject cam = MainCamera();
		// A positive x angle tilts the camera 10° downward.
		cam.transform.rotation = Quaternion.Euler(10, 0, 0);
		Add<FrostEffect>(cam, f => f.enabled = interior);

		GameObject scripts = Obj("Scripts");
		Managers(scripts, GameManager.eStatus.StartingScene);
		Add<PlayerManager>(scripts);
		Add<LanguageManager>(scripts);
		Add<SFXManager>(scripts, Sounds);
		Add<GUIManager>(scripts, g => {
			// Enum.GetNames lists the names in value order, so each HUD master sits at its
			// element's position in the enum.
			g.masterGUIGObj = Enum.GetNames(typeof(GUIManager.eGUIelement)).Select(HudMaster).ToArray();
			g.master3DText = Asset("3D Text");
			Add<TextMesh>(g.master3DText);
			Add<Item3DText>(g.master3DText);
			// The 3D text master stays inactive.
			g.master3DText.SetActive(false);
		});
		// Only the Sandbox opens straight on the Game screen; every other scene opens on PreScene.
		Add<InGameMenuManager>(scripts, m => MenuFields(m, scene == SceneData.eScene.Sandbox ? MenuManager.eMenuScreen.Game : MenuManager.eMenuScreen.PreScene));
		Add<ZombieManager>(scripts, z => {
			// The living and dead arrays are built from the same filtered list of types, so index
			// i holds the same zombie type in both.
			z.masterCharacterGObj = Enum.GetValues(typeof(ZT)).Cast<ZT>().Where(t => t != ZT.None).Select(t => ZombieMaster(t, false)).ToArray();
			z.masterDeadCharacterGObj = Enum.GetValues(typeof(ZT)).Cast<ZT>().Where(t => t != ZT.None).Select(t => ZombieMaster(t, true)).ToArray();
			z.masterShadow = Asset("Shadow");
		});
		// One master per item type name, skipping "None", in enum order.
		Add<ItemManager>(scripts, m => m.masterItemGObj = Enum.GetNames(typeof(ItemManager.eItemType)).Where(n => n != "None").Select(ItemMaster).ToArray());
		Add<InputManager>(scripts);
		Add<VFXManager>(scripts, v => v.masterVFXGObj = Enum.GetNames(typeof(VFXManager.eVFXtype)).Where(n => n != "None").Select(VfxMaster).ToArray());
		Add<CameraManager>(scripts);
		Add<ChallengesManager>(scripts);
		Add<FrameRate>(scripts);
	}

	// zombies: what each type is, and its body (the ragdoll has the same skeleton with rigidbodies)
	static void ZombieKind(ZT t, out ZombieData.eZClass c, out ZombieData.eZAniMov m, out ZombieData.eZAttack a, out ZombieData.eZBehaviour b, out float power)
	{
		// Defaults: a walking, punching HumanMale with standard behaviour and power 1. Types that
		// the switch does not name keep all of these.
		c = ZombieData.eZClass.HumanMale; m = ZombieData.eZAniMov.Walk; a = ZombieData.eZAttack.Punch; b = ZombieData.eZBehaviour.Standard; power = 1f;
		switch (t)
		{
			case ZT.Zombie10: case ZT.Zombie24: c = ZombieData.eZClass.Monster; b = ZombieData.eZBehaviour.Monster; power = 2f; break;
			case ZT.Zombie11: case ZT.Zombie28: c = ZombieData.eZClass.Witch; b = ZombieData.eZBehaviour.Witch; a = ZombieData.eZAttack.Magic_GreenFireBall; power = 1.5f; break;
			case ZT.Zombie12: c = ZombieData.eZClass.Witch; b = ZombieData.eZBehaviour.Witch; a = ZombieData.eZAttack.Magic_IceBall; power = 1.5f; break;
			case ZT.Zombie01: case ZT.Zombie15: case ZT.Zombie25: c = ZombieData.eZClass.HumanFemale; a = ZombieData.eZAttack.Bite; m = ZombieData.eZAniMov.WalkInjured; break;
			case ZT.Zombie01b: case ZT.Zombie17: case ZT.Zombie20: c = ZombieData.eZClass.HumanFemale; a = ZombieData.eZAttack.RandomPunchBite; m = ZombieData.eZAniMov.RandomWalk; break;
			case ZT.Zombie02b: case ZT.Zombie18: case ZT.Zombie27: a = ZombieData.eZAttack.Bite; m = ZombieData.eZAniMov.Crawl; break;
			case ZT.Zombie08: case ZT.Zombie09: case ZT.Zombie21: case ZT.Zombie22: m = ZombieData.eZAniMov.Run; a = ZombieData.eZAttack.RandomPunchBite; power = 1.5f; break;
			case ZT.Zombie02: case ZT.Zombie19: m = ZombieData.eZAniMov.RandomWalk; a = ZombieData.eZAttack.Bite; break;
		}
		// Zombie24 takes the Monster case in the switch, which leaves Walk, and is then given Run
		// here.
		if (t == ZT.Zombie24) m = ZombieData.eZAniMov.Run;
	}

	static GameObject ZombieMaster(ZT type, bool ragdoll)
	{
		ZombieData.eZClass c; ZombieData.eZAniMov m; ZombieData.eZAttack a; ZombieData.eZBehaviour b; float power;
		ZombieKind(type, out c, out m, out a, out b, out power);
		GameObject root = Asset(type + (ragdoll ? "_Ragdoll" : ""));
		root.layer = LayerMask.NameToLayer(ragdoll ? "Zombies_Dead" : "Zombies");
		Add<AudioSource>(root);
		// Monsters have no Neck1 bone, and their face bone is named Nostrils instead of
		// LipMidUpper.
		bool neck1 = c != ZombieData.eZClass.Monster;
		// Offsets are local heights: hips at 1.0, the three spine bones at 1.15, 1.3 and 1.45,
		// neck at 1.6, so the head ends at 1.75 with Neck1 or 1.7 without it.
		Transform hips = Bone("Hips", root.transform, 0, 1.0f, 0);
		Transform spine2 = Bone("Spine2", Bone("Spine1", Bone("Spine", hips, 0, 0.15f, 0), 0, 0.15f, 0), 0, 0.15f, 0);
		Transform neck = Bone("Neck", spine2, 0, 0.15f, 0);
		Transform head = Bone("Head", neck1 ? Bone("Neck1", neck, 0, 0.05f, 0) : neck, 0, 0.1f, 0);
		Add<AudioSource>(head.gameObject);
		Bone(neck1 ? "LipMidUpper" : "Nostrils", head, 0, 0.02f, 0.1f);
		// The right arm runs out along +x from Spine2: 0.1 + 0.1 + 0.25 + 0.25 puts the hand 0.7
		// to the side.
		Bone("RightHand", Bone("RightForeArm", Bone("RightArm", Bone("RightShoulder", spine2, 0.1f, 0, 0), 0.1f, 0, 0), 0.25f, 0, 0), 0.25f, 0, 0);
		// A ragdoll gets only physics: bodies and colliders on the hips and head, with the head
		// jointed to the hips. It returns before the data, animator and agent that living zombies
		// get.
		if (ragdoll)
		{
			Rigidbody body = Add<Rigidbody>(hips.gameObject, r => r.mass = 80f);
			Add<BoxCollider>(hips.gameObject, x => { x.center = new Vector3(0, -0.1f, 0); x.size = new Vector3(0.5f, 1.4f, 0.35f); });
			Add<Rigidbody>(head.gameObject, r => r.mass = 5f);
			Add<SphereCollider>(head.gameObject, x => x.radius = 0.15f);
			Add<CharacterJoint>(head.gameObject, j => j.connectedBody = body);
			return root;
		}
		Add<ZombieData>(root, d => { d.zType = type; d.zClass = c; d.zAniMov = m; d.zAttack = a; d.zBehaviour = b; d.attackPower = power; });
		// Witches use the witch controller, Z07 clips for Zombie28 and Z06 for the others; every
		// other type uses the shared zombie controller.
		Add<Animator>(root, an => an.runtimeAnimatorController = b == ZombieData.eZBehaviour.Witch ? WitchController(type == ZT.Zombie28 ? "Z07" : "Z06") : ZombieController());
		// Agent speed by movement: Run 2.2, Crawl 0.5, WalkInjured 0.8, and 1 for Walk and
		// RandomWalk.
		float speed = m == ZombieData.eZAniMov.Run ? 2.2f : (m == ZombieData.eZAniMov.Crawl ? 0.5f : (m == ZombieData.eZAniMov.WalkInjured ? 0.8f : 1f));
		Add<NavMeshAgent>(root, n => n.speed = speed);
		// A 1.8 tall box centred at 0.9 spans from the ground to 1.8.
		Add<BoxCollider>(root, x => { x.center = new Vector3(0, 0.9f, 0); x.size = new Vector3(0.6f, 1.8f, 0.6f); });
		return root;
	}

	static Transform Bone(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		// Each bone copies its parent's layer, and the root's layer is set before any bone is
		// made, so a ragdoll's bones are all on Zombies_Dead.
		go.layer = parent.gameObject.layer;
		go.transform.parent = parent;
		// The offset is set after parenting, so it is relative to the parent bone.
		go.transform.localPosition = new Vector3(x, y, z);
		return go.transform;
	}

	// the animator controllers: states with their lengths, chosen from the parameters CZombie sets
	static AnimatorState State(RuntimeAnimatorController ctl, string name, float length, Func<Animator, string> next)
	{
		// Each state holds its length and a function of the Animator that names the next state.
		// The controllers here return null from it while a state has to play to its end.
		AnimatorState s = new AnimatorState { fullName = name, length = length, next = next };
		ctl.states.Add(s);
		return s;
	}
	/// <summary>
	/// normalizedTime reaches 1 once the state has played through one time.
	/// </summary>
	static bool Done(Animator a) { return a.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f; }

	static RuntimeAnimatorController ZombieController()
	{
		RuntimeAnimatorController ctl = new RuntimeAnimatorController();
		string[] walks = { "BL.Z01A01_Walk", "BL.Z01A02_Walk_Injured", "BL.Z01A04_Crawl", "BL.Z01A03_Run" };
		// Priority is hit, then eating, then attacking, then moving, then idle. A strong hit leads
		// to death instead of the hit clip.
		Func<Animator, string> pick = a => {
			if (a.GetBool("Getting Hit Status")) return a.GetBool("Strong Hit") ? "Death.Z01A11_Death" : "BL.Z01A10_Hit";
			if (a.GetBool("Eating Status")) return "Eat.Z01A07_Eat_Intro";
			if (a.GetBool("Attacking Status")) return a.GetInteger("Attack Type") == (int)ZombieData.eZAttack.Bite ? "BL.Z01A06_Bite" : "BL.Z01A05_Attack";
			// Mov Type is clamped to the four walk clips, so out-of-range values pick the first or
			// last clip.
			if (a.GetFloat("Speed") > 0.1f) return walks[Mathf.Clamp(a.GetInteger("Mov Type"), 0, 3)];
			return "BL.Z00_Idle";
		};
		// Idle, walk and attack states re-pick on every check, so they switch as soon as a
		// parameter changes. The hit, death, stand-up and eat states wait for Done.
		State(ctl, "BL.Z00_Idle", 2f, pick);
		State(ctl, walks[0], 1.2f, pick);
		State(ctl, walks[1], 1.5f, pick);
		State(ctl, walks[2], 2f, pick);
		State(ctl, walks[3], 0.8f, pick);
		State(ctl, "BL.Z01A05_Attack", 1.5f, pick);
		State(ctl, "BL.Z01A06_Bite", 2f, pick);
		State(ctl, "BL.Z01A10_Hit", 1f, a => Done(a) ? pick(a) : null);
		// A strong hit plays Death, then StandUp, and only then picks again.
		State(ctl, "Death.Z01A11_Death", 2f, a => Done(a) ? "Death.Z01A13_StandUp" : null);
		State(ctl, "Death.Z01A13_StandUp", 2f, a => Done(a) ? pick(a) : null);
		State(ctl, "Eat.Z01A07_Eat_Intro", 1f, a => Done(a) ? "Eat.Z01A08_Eat" : null);
		State(ctl, "Eat.Z01A08_Eat", 3f, a => Done(a) ? "Eat.Z01A09_Eat_Outro" : null);
		State(ctl, "Eat.Z01A09_Eat_Outro", 1f, a => Done(a) ? pick(a) : null);
		return ctl;
	}

	static RuntimeAnimatorController WitchController(string z)
	{
		RuntimeAnimatorController ctl = new RuntimeAnimatorController();
		Func<Animator, string> pick = a => {
			if (a.GetBool("Attacking Status"))
				return z == "Z07" ? "BL.Z07A05_MagicAttack" : (a.GetInteger("Attack Type") == (int)ZombieData.eZAttack.Magic_IceBall ? "BL.Z06A06_MagicAttack_Low" : "BL.Z06A05_MagicAttack_High");
			return a.GetFloat("Speed") > 0.1f ? "BL." + z + "A01_Walk" : "BL." + z + "A00_Idle";
		};
		State(ctl, "BL." + z + "A00_Idle", 2f, pick);
		State(ctl, "BL." + z + "A01_Walk", 1.2f, pick);
		// Only the attack states that pick can return get registered for each variant.
		if (z == "Z07") State(ctl, "BL.Z07A05_MagicAttack", 2.5f, pick);
		else
		{
			State(ctl, "BL.Z06A05_MagicAttack_High", 2.5f, pick);
			State(ctl, "BL.Z06A06_MagicAttack_Low", 2.5f, pick);
		}
		return ctl;
	}

	static GameObject ItemMaster(string type)
	{
		GameObject item = Asset(type);
		item.layer = LayerMask.NameToLayer("Items");
		Add<BoxCollider>(item, b => { b.center = new Vector3(0, 0.25f, 0); b.size = new Vector3(0.5f, 0.5f, 0.5f); });
		Add<AudioSource>(item);
		GameObject text = Obj("3D Text", item.transform);
		Add<TextMesh>(text);
		Add<Item3DText>(text);
		text.SetActive(false);
		// Empty children named "Object", "Glow" and "VFX_While" are added under each item.
		foreach (string child in new[] { "Object", "Glow", "VFX_While" }) Obj(child, item.transform);
		return item;
	}

	// the effects: the witches' balls can be tapped
	static GameObject VfxMaster(string type)
	{
		GameObject vfx = Asset(type);
		// Only the two witch balls get a layer and a collider; other effects have neither.
		if (type == "GreenFireBall" || type == "IceBall")
		{
			vfx.layer = LayerMask.NameToLayer("Zombie_Projectile");
			Add<SphereCollider>(vfx, c => c.radius = 0.3f);
		}
		return vfx;
	}

	// the HUD: a GUITexture at its place on the screen (viewport position, size as scale)
	static GameObject HudMaster(string element)
	{
		// The name is parsed back to its enum value to pick a placement.
		GUIManager.eGUIelement e = (GUIManager.eGUIelement)Enum.Parse(typeof(GUIManager.eGUIelement), element);
		// Elements the switch does not name keep the top-right position (0.96, 0.935) and a size
		// of 0.06 by 0.1.
		Vector2 pos = new Vector2(0.96f, 0.935f), size = new Vector2(0.06f, 0.1f);
		switch (e)
		{
			case GUIManager.eGUIelement.ButtonPause: pos = new Vector2(0.04f, 0.93f); break;
			case GUIManager.eGUIelement.ButtonHelp: pos = new Vector2(0.04f, 0.78f); break;
			case GUIManager.eGUIelement.BarLife: pos = new Vector2(0.33f, 0.06f); size = new Vector2(0.25f, 0.05f); break;
			case GUIManager.eGUIelement.BarForce: pos = new Vector2(0.67f, 0.06f); size = new Vector2(0.25f, 0.05f); break;
			case GUIManager.eGUIelement.CrystalBall: case GUIManager.eGUIelement.CrystalBallZombie: pos = new Vector2(0.5f, 0.08f); size = new Vector2(0.08f, 0.14f); break;
			case GUIManager.eGUIelement.IconZombies: pos = new Vector2(0.35f, 0.935f); break;
		}
		GameObject go = Asset("GUI_" + element);
		go.transform.position = new Vector3(pos.x, pos.y, 0);
		go.transform.localScale = new Vector3(size.x, size.y, 1);
		Add<GUITexture>(go, t => t.texture = Tex(element));
		// The glow child sits at the same place and uses the element's "_Glow" texture.
		GameObject glow = Obj("Glow", go.transform);
		glow.transform.localPosition = Vector3.zero;
		Add<GUITexture>(glow, t => t.texture = Tex(element + "_Glow"));
		return go;
	}
}
