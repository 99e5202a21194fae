/*
 * Builds a pre-rolled spawn schedule for the current scene: for each wave, which zombie type
 * appears, at which spawn point, at what time, and which item it carries. Init reads the scene,
 * InitSceneZombieData loads that scene's weight tables and timing into srd, and then
 * GenerateSceneRandomData fills zScene wave by wave. Types and items are picked by walking
 * cumulative weights against Random.value. GenerateItemsRandomData is a separate pass that runs
 * once per Init, guarded by bItemsGenerated, and writes itemType into every scheduled zombie.
 * Results are read through GetMaxZombieWave and GetZombieData, and the generator also writes the
 * totals ZombieManager.maxWaves and ZombieManager.maxZombiesScene.
 */
using UnityEngine;

public class CZombieWaves
{
	/// <summary>
	/// Default wave and per-wave zombie counts, used for every scene except Scene_I and Scene_II,
	/// which override them in InitSceneZombieData.
	/// </summary>
	public const int constMaxWaves = 20;
	public const int constMaxZombiesWave = 30;
	
	/// <summary>
	/// Rule for choosing a spawn point index in [0, ZombieManager.nZombieSpawnPoints): any index,
	/// only zsp1 or zsp2, or any index except zsp1 and zsp2.
	/// </summary>
	public enum eAllowedZSP {
		AllAllowedZSP = 0,
		AllowedZSP,
		DisallowedZSP,
	}
	
	 /// <summary>
	 /// One scheduled spawn. time is relative to the start of its wave's timeline, and itemType
	 /// stays None until GenerateItemsRandomData runs.
	 /// </summary>
	 public struct ZombieGen {
		public ZombieData.eZType    type;
		public float             	time;
		public int              	idZombieSpawnPoint;
		public ItemManager.eItemType    		itemType;
		
		public void Init(ZombieData.eZType _type, float _time, int _idZombieSpawnPoint, ItemManager.eItemType _itemType) {
			type                = _type;
			time                = _time;				
			idZombieSpawnPoint = _idZombieSpawnPoint;
			itemType           = _itemType;
		}
	}
	
	/// <summary>
	/// zGen length always equals maxZombiesWave, and the read loops rely on this.
	/// </summary>
	private struct ZombiesOnWave {
		public int 			maxZombiesWave;
		public ZombieGen[] 	zGen;
	}
	 
	private struct ZombiesOnScene {
		public int				maxWaves;
		public ZombiesOnWave[]	zWave;
	}
	
	/// <summary>
	/// One entry of a scene's weighted zombie table. freq is added cumulatively in table order, and
	/// the tables below each sum to 1.0. minWave is the lowest zero-based wave index in which the
	/// entry can be picked. zsp1 and zsp2 are only read when aZSP is AllowedZSP or DisallowedZSP,
	/// and a repeated value names a single point.
	/// </summary>
	public struct ZombieTypesAllowed {
		public ZombieData.eZType    type;
		public int                  minWave;
		public float                freq;
		public eAllowedZSP			aZSP;
		public int					zsp1;
		public int					zsp2;
		
		public void Init(ZombieData.eZType _type,
						int _minWave,
						float _freq,
						eAllowedZSP _aZSP,
						int _zsp1,
						int _zsp2) {
			type			= _type;
			minWave			= _minWave;
			freq			= _freq;
			aZSP			= _aZSP;
			zsp1			= _zsp1;
			zsp2			= _zsp2;
		}
	}
	
	/// <summary>
	/// Weighted item entry, added cumulatively like ZombieTypesAllowed. The default table sums to
	/// 1.0: life 0.40, force 0.40 and gems 0.20.
	/// </summary>
	public struct ItemTypesAllowed {
		public ItemManager.eItemType	type;
		public int					minWave;
		public float				freq;
		
		public void Init(ItemManager.eItemType _type, 
						int _minWave,
						float _freq) {
			type			= _type;
			minWave			= _minWave;
			freq			= _freq;
		}
	}
	
	/// <summary>
	/// itemFreq is the chance that a scheduled zombie carries any item. The spawn-time fields set
	/// the gap between spawns. It starts at maxSpawnTime, shrinks by varSpawnTimeWave per wave and
	/// by varSpawnTimeZombie per zombie, never drops below minSpawnTime, and is jittered by up to
	/// ±rndSpawnTime of itself.
	/// </summary>
	public struct SceneRandomData {
		public int						maxWaves;
		public int						maxZombiesWave;
		public int						maxZombieTypesAllowed;
		public ZombieTypesAllowed[]		zTA;
		public float					itemFreq;
		public int						maxItemTypesAllowed;
		public ItemTypesAllowed[]		iTA;
		public float					maxSpawnTime;
		public float					minSpawnTime;
		public float					varSpawnTimeWave;
		public float					varSpawnTimeZombie;
		public float					rndSpawnTime;
	}
	
	/// <summary>
	/// Rebuilt from scratch on each Init. It stays null until then, so the getters need Init called
	/// first.
	/// </summary>
	ZombiesOnScene			zScene;
	/// <summary>
	/// GenerateItemsRandomData changes itemFreq and the iTA weights in place.
	/// </summary>
	public SceneRandomData		srd;
	/// <summary>
	/// Blocks a second item pass over the same schedule. Init clears it.
	/// </summary>
	public bool 			bItemsGenerated;

	public CZombieWaves(){	}
	
	
	/// <summary>
	/// No bounds check is made, so nWave must be in [0, maxWaves).
	/// </summary>
	public int GetMaxZombieWave(int nWave) {
		return zScene.zWave[nWave].maxZombiesWave;
	}
	
	/// <summary>
	/// nZombie must be below GetMaxZombieWave(nWave). The struct is returned by value, so changing
	/// it does not change the schedule.
	/// </summary>
	public ZombieGen GetZombieData(int nWave, int nZombie) {
		return zScene.zWave[nWave].zGen[nZombie];
	}
	
	/// <summary>
	/// Assigns an item to every scheduled zombie and returns true. If the pass already ran since
	/// the last Init, it returns false and leaves everything untouched.
	/// </summary>
	public bool GenerateItemsRandomData() {
		if(bItemsGenerated)
			return false;
		
		// With the MorePotions advantage, iValue is a percentage that raises itemFreq and shifts
		// weight from gems to the other items. Example: iValue 20 gives p = 0.2, and itemFreq 0.35
		// becomes 0.42. Gems total 0.20 and the rest total 0.80, so gem weights scale by 1 −
		// 0.2×0.80 = 0.84 and the others by 1 + 0.2×0.20 = 1.04. The new total is 0.80×1.04 +
		// 0.20×0.84 = 1.0, so the weights still sum to their old total.
		if(PlayerManager.advData[(int)PlayerManager.eAdvTypes.MorePotions].bActive) {
			float p = PlayerManager.advData[(int)PlayerManager.eAdvTypes.MorePotions].iValue/100.0f;
			
			srd.itemFreq *= 1.0f + p;
			
			float fPositive = 0.0f, fNegative = 0.0f;
			for(int i=0; i<srd.maxItemTypesAllowed; i++) {
				// Gems are detected by enum ordinal range, which assumes Gem_Copper through
				// Gem_Gold are contiguous in ItemManager.eItemType.
				if((int)srd.iTA[i].type >= (int)ItemManager.eItemType.Gem_Copper &&
					(int)srd.iTA[i].type <= (int)ItemManager.eItemType.Gem_Gold) {
						fNegative += srd.iTA[i].freq;
					} else {
						fPositive += srd.iTA[i].freq;
					}
			}
			float freq;
			// Each weight is scaled by the sums taken in the first loop, and those sums must come
			// from the unscaled weights. That is why the summing loop finishes before any weight
			// changes.
			for(int i=0; i<srd.maxItemTypesAllowed; i++) {
				freq = srd.iTA[i].freq;
				
				if((int)srd.iTA[i].type >= (int)ItemManager.eItemType.Gem_Copper &&
					(int)srd.iTA[i].type <= (int)ItemManager.eItemType.Gem_Gold) {
						freq *= (1.0f - p * fPositive);
					} else {
						freq *= (1.0f +  p * fNegative);
					}
				srd.iTA[i].freq = freq;
			}
		}
		
		
		
		// Walks the same wave and zombie bounds that GenerateSceneRandomData built.
		for(int i=0; i<zScene.maxWaves; i++) {
			for(int j=0; j<zScene.zWave[i].maxZombiesWave; j++) {
				ItemManager.eItemType  type = ItemManager.eItemType.None;
				
				// First roll decides whether this zombie drops anything at all. If itemFreq
				// reaches 1.0 or more, every zombie gets a second roll.
				if(Random.value < srd.itemFreq) {
					float fR = Random.value;
					float f = 0.0f;

					// Second roll picks the entry whose cumulative range contains fR. If float
					// rounding leaves fR above the final sum, no entry matches and the type stays
					// None.
					for(int n=0; n<srd.maxItemTypesAllowed; n++) {
						f += srd.iTA[n].freq;
						if(fR <= f) {
							// Unlike the zombie roll, an item not yet allowed in this wave is
							// swapped for entry 0 instead of being re-rolled.
							if(i >= srd.iTA[n].minWave) {
								type 	= srd.iTA[n].type;
							} else {
								type 	= srd.iTA[0].type;									
							}
							break;
						}
					}
				}
				// Written for every slot, including None, so each slot ends the pass with this
				// pass's result.
				zScene.zWave[i].zGen[j].itemType = type;
			}
		}
		
		bItemsGenerated = true;
		
		return true;
	}
	
	/// <summary>
	/// Fills zScene from srd. For each wave it sets the zombie count, then for each zombie it rolls
	/// a type, then a spawn point, then records the current time and advances it. Waves share
	/// nothing except the running totals in ZombieManager.
	/// </summary>
	private void GenerateSceneRandomData() {
		float time = 0.0f;
		float spawnTime = srd.maxSpawnTime;
		
		// Reset first because the loop below adds each wave's count into this total.
		ZombieManager.maxZombiesScene = 0;
		
		zScene.maxWaves = srd.maxWaves;
		ZombieManager.maxWaves = zScene.maxWaves;
		zScene.zWave = new ZombiesOnWave[zScene.maxWaves];
		// Burst counter. At 1, time advances after the current zombie. A value N set here makes
		// the next N zombies share one spawn time.
		int randomValue = 1;
		for(int nWave=0; nWave<zScene.maxWaves; nWave++) {
			zScene.zWave[nWave].maxZombiesWave = srd.maxZombiesWave;
			ZombieManager.maxZombiesScene += zScene.zWave[nWave].maxZombiesWave;
			
			zScene.zWave[nWave].zGen    = new ZombieGen[zScene.zWave[nWave].maxZombiesWave];
			
			// Base gap for the wave. With Scene_I values (4.0, step 0.5), wave 0 gets 4.0, wave 3
			// gets 2.5, and wave 6 onward is held at minSpawnTime 1.0.
			spawnTime = srd.maxSpawnTime - (srd.varSpawnTimeWave*nWave);
			if(spawnTime < srd.minSpawnTime)
				spawnTime = srd.minSpawnTime;
			
			randomValue = 1;
			for(int nZombie=0; nZombie<zScene.zWave[nWave].maxZombiesWave; nZombie++) {
				int nZombieType = -1;
				// Re-rolls until an entry is accepted. An entry below its minWave passes the roll
				// on to the next eligible entry whose cumulative sum still covers rr. Only a roll
				// that runs past the end is re-drawn. Example, Scene_XVI wave 0: rr in (0.80, 1.0]
				// hits Zombie10 and then Zombie11, both blocked, so it re-rolls. The loop can only
				// end if some eligible entry's range covers the roll.
				do {
					float rr = Random.value;
					float f = 0.0f;
				
					for(int i=0; i<srd.maxZombieTypesAllowed; i++) {
						f += srd.zTA[i].freq;
					
						if((rr <= f) && (nWave >= srd.zTA[i].minWave)) {
							nZombieType = i;
							break;
						}
					}
				} while(nZombieType == -1);
				
				int idZSP = -1;
				int idAux = -1;
				// Random.Range with int bounds excludes the upper bound, so indices run from 0 to
				// nZombieSpawnPoints − 1. The AllowedZSP loop ends only when zsp1 or zsp2 is below
				// that count. The DisallowedZSP loop needs at least one index other than them.
				switch(srd.zTA[nZombieType].aZSP) {
					case eAllowedZSP.AllAllowedZSP:
						idZSP = Random.Range(0, ZombieManager.nZombieSpawnPoints);
						break;
					
					case eAllowedZSP.AllowedZSP:
						do {
							idAux = Random.Range(0, ZombieManager.nZombieSpawnPoints);
							
							if(idAux == srd.zTA[nZombieType].zsp1 || idAux == srd.zTA[nZombieType].zsp2)
								idZSP = idAux;
						} while(idZSP == -1);
						break;
					
					case eAllowedZSP.DisallowedZSP:
						do {
							idAux = Random.Range(0, ZombieManager.nZombieSpawnPoints);
							
							if(idAux != srd.zTA[nZombieType].zsp1 && idAux != srd.zTA[nZombieType].zsp2)
								idZSP = idAux;
						} while(idZSP == -1);
						break;
				}
				
				
				
				// Left as None here, and GenerateItemsRandomData fills it in later.
				ItemManager.eItemType type = ItemManager.eItemType.None;
				
				// The time is recorded before it advances. So the first zombie of wave 0 gets 0,
				// and the first zombie of every later wave gets 4.0.
				zScene.zWave[nWave].zGen[nZombie].Init(	srd.zTA[nZombieType].type, 
												  	time, 
												  	idZSP, 
												  	type);
				if(randomValue==1) {
					// Jitter scales the gap by a factor in [0.5, 1.5] when rndSpawnTime is 0.5. A
					// 4.0 gap becomes something between 2.0 and 6.0.
					time += spawnTime * (1.0f + (Random.Range(-srd.rndSpawnTime, srd.rndSpawnTime)));
				
					// With 20% chance a burst starts. The int Range gives values from 2 to
					// nWave+1, capped at 10. Trace with 3: the next zombie is recorded at time T
					// and the counter drops to 2, the one after is at T and drops to 1, and the
					// third is at T and advances time. So three zombies spawn together.
					if(Random.value < 0.2f) {
						randomValue = Random.Range(2, nWave+2);	
						if(randomValue > 10) randomValue = 10;
					}
				} else {
					randomValue --;	
				}
				
				// The gap tightens after every zombie, with or without a burst, and is clamped to
				// minSpawnTime. Scene_I wave 0 goes from 4.0 down to 1.9 by the fifteenth zombie.
				spawnTime -= srd.varSpawnTimeZombie;
				if(spawnTime < srd.minSpawnTime)
					spawnTime = srd.minSpawnTime;

			}
			// Each wave's timeline restarts at 4.0, while spawnTime is recomputed from
			// maxSpawnTime at the top of the next wave.
			time = 4.0f;
		}
	}
		
	/// <summary>
	/// Loads the tables and timing for one scene and then generates its schedule. srd is replaced
	/// with a fresh struct each time, so the MorePotions rescaling from an earlier item pass does
	/// not build up across Inits.
	/// </summary>
	private void InitSceneZombieData(int nScene) {
		srd					 = new SceneRandomData();
		
		srd.itemFreq 			= 0.2f;
		// Item table shared by all scenes. Only itemFreq changes per scene.
		srd.maxItemTypesAllowed = 11;
		srd.iTA					= new ItemTypesAllowed[srd.maxItemTypesAllowed];
		srd.iTA[0].Init(ItemManager.eItemType.Life10,		0,		0.22f);
		srd.iTA[1].Init(ItemManager.eItemType.Life25,		0,		0.11f);	
		srd.iTA[2].Init(ItemManager.eItemType.Life50,		0,		0.05f);	
		srd.iTA[3].Init(ItemManager.eItemType.Life100,		0,		0.02f);
		srd.iTA[4].Init(ItemManager.eItemType.Force10,		0,		0.22f);
		srd.iTA[5].Init(ItemManager.eItemType.Force25,		0,		0.11f);
		srd.iTA[6].Init(ItemManager.eItemType.Force50,		0,		0.05f);
		srd.iTA[7].Init(ItemManager.eItemType.Force100,		0,		0.02f);
		srd.iTA[8].Init(ItemManager.eItemType.Gem_Copper,	0,		0.12f);
		srd.iTA[9].Init(ItemManager.eItemType.Gem_Silver,	0,		0.06f);
		srd.iTA[10].Init(ItemManager.eItemType.Gem_Gold,	0,		0.02f);

		// Scene_I and Scene_II schedule fewer waves: 10×15 and 15×15 spawns instead of 20×30.
		srd.maxWaves				= constMaxWaves;
		srd.maxZombiesWave			= constMaxZombiesWave;
		
		if(nScene == (int)SceneData.eScene.Scene_I) {
			srd.maxWaves			= 10;
			srd.maxZombiesWave		= 15;
		} else if(nScene == (int)SceneData.eScene.Scene_II) {
			srd.maxWaves			= 15;
			srd.maxZombiesWave		= 15;	
		}
		
		// Defaults for scenes whose case below sets no timing, such as Scene_III and Scene_IV.
		srd.maxSpawnTime			= 3.0f;
		srd.minSpawnTime			= 1.0f;
		srd.varSpawnTimeWave		= 0.4f;
		srd.varSpawnTimeZombie		= 0.07f;
		srd.rndSpawnTime			= 0.5f;

		// Each scene fills up to five entries. Unfilled entries keep freq 0 and sit after the full
		// 1.0 sum, so the roll never settles on them.
		srd.maxZombieTypesAllowed	= 5;
		srd.zTA						= new ZombieTypesAllowed[srd.maxZombieTypesAllowed];
		
		
		switch((SceneData.eScene)nScene)
		{
		case SceneData.eScene.Scene_I:
			srd.itemFreq 			= 0.35f;
			srd.maxSpawnTime		= 4.0f;
			srd.minSpawnTime		= 1.0f;
			srd.varSpawnTimeWave	= 0.5f;
			srd.varSpawnTimeZombie	= 0.15f;
			srd.rndSpawnTime		= 0.5f;
		
			// Zombie27 has minWave 1 and is last, so in wave 0 a roll above 0.80 is re-drawn. The
			// other four types then split that wave evenly.
			srd.zTA[0].Init(ZombieData.eZType.Zombie00,			0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie01,			0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie02,			0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie20,			0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie27,			1,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);		
			break;
		
		case SceneData.eScene.Scene_II:
			srd.itemFreq 			= 0.35f;
		
			srd.maxSpawnTime		= 4.0f;
			srd.minSpawnTime		= 1.0f;
			srd.varSpawnTimeWave	= 0.5f;
			srd.varSpawnTimeZombie	= 0.15f;
			srd.rndSpawnTime		= 0.5f;
			// Four of the five types avoid spawn points 2 and 5. Only Zombie01b can use every
			// point.
			srd.zTA[0].Init(ZombieData.eZType.Zombie00,	0,	0.15f, eAllowedZSP.DisallowedZSP, 2, 5);
			srd.zTA[1].Init(ZombieData.eZType.Zombie01b,	0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie02,	0,	0.20f, eAllowedZSP.DisallowedZSP, 2, 5);
			srd.zTA[3].Init(ZombieData.eZType.Zombie19,	0,	0.20f, eAllowedZSP.DisallowedZSP, 2, 5);
			srd.zTA[4].Init(ZombieData.eZType.Zombie20,	0,	0.15f, eAllowedZSP.DisallowedZSP, 2, 5);
			break;
		
		case SceneData.eScene.Scene_III:
			srd.itemFreq 			= 0.25f;
		
			srd.zTA[0].Init(ZombieData.eZType.Zombie02,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie03,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie19,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie23,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie26,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_IV:
			srd.itemFreq 			= 0.25f;
		
			srd.zTA[0].Init(ZombieData.eZType.Zombie03,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie20,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie23,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie25,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie26,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_V:
			srd.maxSpawnTime		= 2.5f;
			srd.minSpawnTime		= 1.0f;
			srd.varSpawnTimeWave	= 0.5f;
			srd.varSpawnTimeZombie	= 0.07f;
			srd.rndSpawnTime		= 0.5f;
			// A repeated 7 names a single point. Zombie10 spawns only at point 7, and the
			// Disallowed types never use it, which needs at least eight spawn points.
			srd.zTA[0].Init(ZombieData.eZType.Zombie03,		0,	0.20f, eAllowedZSP.DisallowedZSP, 7, 7);
			srd.zTA[1].Init(ZombieData.eZType.Zombie08,		0,	0.30f, eAllowedZSP.AllowedZSP, 4, 5);
			srd.zTA[2].Init(ZombieData.eZType.Zombie10,		0,	0.05f, eAllowedZSP.AllowedZSP, 7, 7);
			srd.zTA[3].Init(ZombieData.eZType.Zombie25,		0,	0.25f, eAllowedZSP.DisallowedZSP, 7, 7);
			srd.zTA[4].Init(ZombieData.eZType.Zombie26,		0,	0.20f, eAllowedZSP.DisallowedZSP, 7, 7);
			break;
		
		case SceneData.eScene.Scene_VI:
			srd.zTA[0].Init(ZombieData.eZType.Zombie00,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie08,		0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie17,		0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie18,		0,	0.10f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie25,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_VII:
			srd.zTA[0].Init(ZombieData.eZType.Zombie08,		0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie09,		0,	0.15f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie16,		0,	0.15f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie17,		0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie18,		0,	0.15f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_VIII:
			srd.zTA[0].Init(ZombieData.eZType.Zombie08,		0,	0.25f, eAllowedZSP.DisallowedZSP, 3, 3);
			// Zombie12 and Zombie24 are tied to point 3, which the other three types avoid.
			srd.zTA[1].Init(ZombieData.eZType.Zombie12,		0,	0.10f, eAllowedZSP.AllowedZSP, 3, 3);
			srd.zTA[2].Init(ZombieData.eZType.Zombie17,		0,	0.25f, eAllowedZSP.DisallowedZSP, 3, 3);
			srd.zTA[3].Init(ZombieData.eZType.Zombie18,		0,	0.30f, eAllowedZSP.DisallowedZSP, 3, 3);
			srd.zTA[4].Init(ZombieData.eZType.Zombie24,		0,	0.10f, eAllowedZSP.AllowedZSP, 3, 3);
			break;
		
		case SceneData.eScene.Scene_IX:
			srd.zTA[0].Init(ZombieData.eZType.Zombie02b,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie08,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie17,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie18,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie25,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_X:
			srd.maxSpawnTime		= 2.5f;
			srd.minSpawnTime		= 1.0f;
			srd.varSpawnTimeWave	= 0.5f;
			srd.varSpawnTimeZombie	= 0.07f;
			srd.rndSpawnTime		= 0.5f;
			srd.zTA[0].Init(ZombieData.eZType.Zombie01b,	0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie02b,	0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie08,		0,	0.15f, eAllowedZSP.AllowedZSP, 1, 5);
			srd.zTA[3].Init(ZombieData.eZType.Zombie17,		0,	0.15f, eAllowedZSP.AllowedZSP, 2, 5);
			srd.zTA[4].Init(ZombieData.eZType.Zombie18,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_XI:
			srd.zTA[0].Init(ZombieData.eZType.Zombie01b,	0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie02b,	0,	0.15f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie09,		0,	0.15f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie15,		0,	0.10f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie19,		0,	0.35f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_XII:
			srd.zTA[0].Init(ZombieData.eZType.Zombie01,		0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			// DisallowedZSP with 0, 0 keeps Zombie10 off point 0 only.
			srd.zTA[1].Init(ZombieData.eZType.Zombie10,		0,	0.15f, eAllowedZSP.DisallowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie15,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie16,		0,	0.15f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie26,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_XIII:
			srd.zTA[0].Init(ZombieData.eZType.Zombie09,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie20,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie22,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie23,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie27,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_XIV:
			srd.zTA[0].Init(ZombieData.eZType.Zombie12,		0,	0.10f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie15,		0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie22,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie24,		0,	0.10f, eAllowedZSP.AllowedZSP, 2, 4);
			srd.zTA[4].Init(ZombieData.eZType.Zombie27,		0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_XV:
			srd.zTA[0].Init(ZombieData.eZType.Zombie04,		0,	0.40f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie10,		0,	0.10f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie15,		0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie24,		0,	0.10f, eAllowedZSP.AllowedZSP, 2, 4);
			srd.zTA[4].Init(ZombieData.eZType.Zombie28,		0,	0.10f, eAllowedZSP.AllowedZSP, 2, 4);
			break;
		
		case SceneData.eScene.Scene_XVI:
			srd.itemFreq 			= 0.35f;
		
			srd.maxSpawnTime		= 5.0f;
			srd.minSpawnTime		= 1.0f;
			srd.varSpawnTimeWave	= 0.4f;
			srd.varSpawnTimeZombie	= 0.07f;
			srd.rndSpawnTime		= 0.5f;
			srd.zTA[0].Init(ZombieData.eZType.Zombie01b,	0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie02b,	0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie09,		0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			// Zombie10 waits until wave 1 and Zombie11 until wave 2. Their weight is re-rolled,
			// not given to others, while both are blocked.
			srd.zTA[3].Init(ZombieData.eZType.Zombie10,		1,	0.10f, eAllowedZSP.AllowedZSP, 3, 4);
			srd.zTA[4].Init(ZombieData.eZType.Zombie11,		2,	0.10f, eAllowedZSP.AllowedZSP, 3, 4);
			break;
		
		case SceneData.eScene.Scene_XVII:
			srd.maxSpawnTime		= 5.0f;
			srd.minSpawnTime		= 1.0f;
			srd.varSpawnTimeWave	= 0.4f;
			srd.varSpawnTimeZombie	= 0.07f;
			srd.rndSpawnTime		= 0.5f;
			srd.zTA[0].Init(ZombieData.eZType.Zombie01b,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie02b,	0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie04,	0,	0.40f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie10,		0,	0.10f, eAllowedZSP.AllowedZSP, 2, 3);
			srd.zTA[4].Init(ZombieData.eZType.Zombie12,		0,	0.10f, eAllowedZSP.AllowedZSP, 2, 3);
			break;
		
		case SceneData.eScene.Scene_XVIII:
			srd.zTA[0].Init(ZombieData.eZType.Zombie04,		0,	0.40f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie11,		0,	0.10f, eAllowedZSP.DisallowedZSP, 0, 2);
			srd.zTA[2].Init(ZombieData.eZType.Zombie12,		0,	0.10f, eAllowedZSP.DisallowedZSP, 0, 2);
			srd.zTA[3].Init(ZombieData.eZType.Zombie15,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie16,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_XIX:
			srd.zTA[0].Init(ZombieData.eZType.Zombie04,		0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie11,		0,	0.10f, eAllowedZSP.DisallowedZSP, 0, 1);
			srd.zTA[2].Init(ZombieData.eZType.Zombie12,		0,	0.10f, eAllowedZSP.DisallowedZSP, 0, 1);
			srd.zTA[3].Init(ZombieData.eZType.Zombie16,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie24,		0,	0.30f, eAllowedZSP.AllowedZSP, 2, 3);
			break;
		
		case SceneData.eScene.Scene_XX:
			srd.zTA[0].Init(ZombieData.eZType.Zombie01b,	0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie02b,	0,	0.25f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie11,		0,	0.10f, eAllowedZSP.AllowedZSP, 1, 2);
			srd.zTA[3].Init(ZombieData.eZType.Zombie12,		0,	0.10f, eAllowedZSP.AllowedZSP, 1, 2);
			srd.zTA[4].Init(ZombieData.eZType.Zombie28,		0,	0.30f, eAllowedZSP.AllowedZSP, 1, 2);
			break;

		case SceneData.eScene.Scene_XXI:
			srd.zTA[0].Init(ZombieData.eZType.Zombie09,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie18,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie25,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie26,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie27,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_XXII:
			srd.zTA[0].Init(ZombieData.eZType.Zombie15,		0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie19,		0,	0.10f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie20,		0,	0.15f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie21,		0,	0.30f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie22,		0,	0.15f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Scene_XXIII:
			srd.zTA[0].Init(ZombieData.eZType.Zombie19,		0,	0.20f, eAllowedZSP.DisallowedZSP, 6, 6);
			srd.zTA[1].Init(ZombieData.eZType.Zombie24,		0,	0.20f, eAllowedZSP.AllowedZSP, 6, 6);
			srd.zTA[2].Init(ZombieData.eZType.Zombie25,		0,	0.20f, eAllowedZSP.DisallowedZSP, 6, 6);
			srd.zTA[3].Init(ZombieData.eZType.Zombie26,		0,	0.20f, eAllowedZSP.DisallowedZSP, 6, 6);
			srd.zTA[4].Init(ZombieData.eZType.Zombie27,		0,	0.20f, eAllowedZSP.DisallowedZSP, 6, 6);
			break;
		
		case SceneData.eScene.Scene_XXIV:
			srd.zTA[0].Init(ZombieData.eZType.Zombie01b,	0,	0.30f, eAllowedZSP.DisallowedZSP, 3, 3);
			srd.zTA[1].Init(ZombieData.eZType.Zombie02b,	0,	0.30f, eAllowedZSP.DisallowedZSP, 3, 3);
			srd.zTA[2].Init(ZombieData.eZType.Zombie11,		0,	0.10f, eAllowedZSP.DisallowedZSP, 3, 3);
			srd.zTA[3].Init(ZombieData.eZType.Zombie15,		0,	0.20f, eAllowedZSP.DisallowedZSP, 3, 3);
			srd.zTA[4].Init(ZombieData.eZType.Zombie28,		0,	0.10f, eAllowedZSP.AllowedZSP, 3, 3);
			break;
		
		case SceneData.eScene.Scene_XXV:
			srd.zTA[0].Init(ZombieData.eZType.Zombie10,		0,	0.10f, eAllowedZSP.DisallowedZSP, 3, 4);
			srd.zTA[1].Init(ZombieData.eZType.Zombie11,		0,	0.10f, eAllowedZSP.DisallowedZSP, 3, 4);
			srd.zTA[2].Init(ZombieData.eZType.Zombie21,		0,	0.40f, eAllowedZSP.DisallowedZSP, 3, 4);
			srd.zTA[3].Init(ZombieData.eZType.Zombie24,		0,	0.20f, eAllowedZSP.AllowedZSP, 3, 4);
			srd.zTA[4].Init(ZombieData.eZType.Zombie28,		0,	0.20f, eAllowedZSP.AllowedZSP, 3, 4);
			break;
		
		case SceneData.eScene.Sandbox:
			srd.zTA[0].Init(ZombieData.eZType.Zombie00,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[1].Init(ZombieData.eZType.Zombie01,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[2].Init(ZombieData.eZType.Zombie02,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[3].Init(ZombieData.eZType.Zombie03,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			srd.zTA[4].Init(ZombieData.eZType.Zombie23,		0,	0.20f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		
		case SceneData.eScene.Camp:
			// Single entry with weight 1.0, so every Camp spawn is Zombie04 at any point.
			srd.zTA[0].Init(ZombieData.eZType.Zombie04,		0,	1.00f, eAllowedZSP.AllAllowedZSP, 0, 0);
			break;
		}
		
		// Runs right after srd is filled, so the schedule always reflects this scene's tables.
		GenerateSceneRandomData();
	}
	
	/// <summary>
	/// Clears the flag before rebuilding, so GenerateItemsRandomData can run once against the new
	/// schedule.
	/// </summary>
	public void Init() {
		bItemsGenerated	= false;
		
		InitSceneZombieData((int)GameManager.sceneData.scene);

	}
	
}
