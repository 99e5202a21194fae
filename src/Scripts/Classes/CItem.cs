/*
 * One reusable item slot that ItemManager keeps in a fixed pool. Init clones a master prefab at a
 * position, works out the item's class from where its type falls in eItemType, and plays an appear
 * sound. Take applies the effect to the player's stats, turns a potion the player can't use into
 * score outside the Sandbox, hides the pickup's visuals and frees the slot. Update frees the slot
 * if its object has been destroyed elsewhere.
 */
using UnityEngine;

public class CItem {

	/// <summary>
	/// In use from Init until Take runs or Update finds GObj gone; ItemManager only reuses slots
	/// where this is false.
	/// </summary>
	private bool						active;		
	
	private ItemManager.eItemClass		iClass;
	private ItemManager.eItemType		type;
	
	private GameObject					masterGObj;
	private GameObject					GObj;
	
	private AudioSource					audioSource;
	

	#region CONSTRUCTORS | INIT | DESTROY
	
	public CItem() {
		active = false;
	}
	
	public bool Init(GameObject master, ItemManager.eItemType itype, Vector3 ipos) {
		// A slot already in use is left untouched and reported as failed.
		if (active)
			return false;

		active = true;
		
		type = itype;
		
		// Each class is taken from a contiguous range of eItemType, so the enum's order must be
		// kept. None, or any type outside the three ranges, stays class None.
		iClass = ItemManager.eItemClass.None;
		if (itype >= ItemManager.eItemType.Life10 && itype <= ItemManager.eItemType.Life100) {
			iClass = ItemManager.eItemClass.Life;
		}
		else if (itype >= ItemManager.eItemType.Force10 && itype <= ItemManager.eItemType.Force100) {
			iClass = ItemManager.eItemClass.Force;
		}
		else if (itype >= ItemManager.eItemType.Gem_Copper && itype <= ItemManager.eItemType.Gem_Gold) {
			iClass = ItemManager.eItemClass.Gems;
		}
		
		masterGObj = master;
		// The master itself is moved so that its clone spawns at ipos; the master keeps that
		// position afterward.
		masterGObj.transform.position = ipos;

		GObj = (GameObject)GameObject.Instantiate(masterGObj);
		if (iClass == ItemManager.eItemClass.Gems) {
			SFXManager.PutSound(SFXManager.eSFX.Item_AppearsGem, GObj.audio);
		}
		else {
			SFXManager.PutSound(SFXManager.eSFX.Item_AppearsPotion, GObj.audio);
		}
		
		return true;
	}
	
	#endregion
	
	#region GETTERS | SETTERS
	
	public bool IsActive() {
		return active;
	}
	
	public void SetPos(Vector3 pos) {
		GObj.transform.position = pos;
	}
	
	public Vector3 GetPos() {
		return GObj.transform.position;
	}
	
	public Transform GetTransform() {
		return GObj.transform;
	}

	public float Distance(Vector3 pos) {
		return (pos - GetPos()).magnitude;
	}
	
	#endregion
	
	#region GAME LOGIC
	
	public void Take() {
		if (!active)
			return;

		PlayerManager.CStats playerStats = PlayerManager.GetStats();
		
		float value = 0f;
		
		// Potions scale with the current maximum: Life25 with max life 200 gives 50. Gem values
		// are flat and doubled by bGemsDoubler: Gem_Silver with the doubler gives 50.
		switch (type) {
			case ItemManager.eItemType.Life10:			value = playerStats.GetMaxLife() * 0.1f;			break;
			case ItemManager.eItemType.Life25:			value = playerStats.GetMaxLife() * 0.25f;			break;
			case ItemManager.eItemType.Life50:			value = playerStats.GetMaxLife() * 0.50f;			break;
			case ItemManager.eItemType.Life100:			value = playerStats.GetMaxLife();					break;

			case ItemManager.eItemType.Force10:			value = playerStats.GetMaxForce() * 0.10f;			break;
			case ItemManager.eItemType.Force25:			value = playerStats.GetMaxForce() * 0.25f;			break;
			case ItemManager.eItemType.Force50:			value = playerStats.GetMaxForce() * 0.50f;			break;
			case ItemManager.eItemType.Force100:		value = playerStats.GetMaxForce();					break;
			
			case ItemManager.eItemType.Gem_Copper:		
				value = 10f;
				if (GameManager.settings.bGemsDoubler) {
					value *= 2;
				}
			break;
			case ItemManager.eItemType.Gem_Silver:		
				value = 25f;
				if (GameManager.settings.bGemsDoubler) {
					value *= 2;
				}
			break;
			case ItemManager.eItemType.Gem_Gold:			
				value = 100f;	
				if (GameManager.settings.bGemsDoubler) {
					value *= 2;
				}
			break;
		}

		switch (iClass) {
			case ItemManager.eItemClass.Life:	
				// A life potion taken at full life gives no healing. Outside the Sandbox it
				// becomes 20 times its value as score, so Life25 at max 200 gives 1000 points,
				// shown as a floating "+" text with N0 formatting. Value is then zeroed so the
				// item's own text is hidden further down. In the Sandbox nothing is added, but
				// value stays nonzero.
				if (playerStats.GetLife() < playerStats.GetMaxLife()) {
					playerStats.AddLife(value, false);
					playerStats.AddLifeCollected(value);
				}
				else if (GameManager.sceneData.scene != SceneData.eScene.Sandbox) {
					value *= 20f;
					playerStats.AddScore((int)value, false, Vector3.zero);
					GUIManager.Put3DText(GetPos() + new Vector3(0f, 1f, 0f), "+" + value.ToString("N0", LanguageManager.GetCurrentCultureInfo()), Color.white);
					value = 0f;
				}
			break;
			
			case ItemManager.eItemClass.Force:	
				// Same rule as life: force at maximum turns into 20 times the value as score,
				// except in the Sandbox.
				if (playerStats.GetForce() < playerStats.GetMaxForce()) {
					playerStats.AddForce(value, false);
					playerStats.AddForceCollected(value);
				}
				else if (GameManager.sceneData.scene != SceneData.eScene.Sandbox) {
					value *= 20f;
					playerStats.AddScore((int)value, false, Vector3.zero);
					GUIManager.Put3DText(GetPos() + new Vector3(0f, 1f, 0f), "+" + value.ToString("N0", LanguageManager.GetCurrentCultureInfo()), Color.white);
					value = 0f;
				}
			break;
			
			case ItemManager.eItemClass.Gems:	
				// Gem values are whole numbers, so the int cast loses nothing.
				playerStats.AddGems((int)value);
				playerStats.AddGemsCollected((int)value);
			break;
		}
		
		// This single range covers both potion classes, so any Life or Force item counts as one
		// potion whether or not it healed.
		if (type >= ItemManager.eItemType.Life10 && type <= ItemManager.eItemType.Force100) {
			PlayerManager.GetStats().AddPotionsCollected(1);
		}
		
		SFXManager.PutSound(SFXManager.eSFX.Item_Take, GObj.audio);
		if (iClass == ItemManager.eItemClass.Gems) {
			SFXManager.PutSound(SFXManager.eSFX.Item_TakeGem, GObj.audio);
		}
		else {
			SFXManager.PutSound(SFXManager.eSFX.Item_DrinkPotion, GObj.audio);
		}
		
		VFXManager.QueueVFX(VFXManager.eVFXtype.ManaExplode, GetPos() + Vector3.up * 0.5f, Vector3.zero);

		// The object lives two more seconds so its sounds and text can play out. The collider is
		// disabled at once so it can't be picked up again.
		GameObject.Destroy(GObj, 2);
		GObj.collider.enabled = false;

		// The pickup's children are found by name. "3D Text" shows the amount gained, and the
		// model, glow and effect children are hidden.
		Transform tr2 = GObj.transform.Find("3D Text");
		if (tr2) {
			if (value == 0) {
				tr2.gameObject.SetActive(false);
			}
			else {
				tr2.gameObject.SetActive(true);
				TextMesh tm = tr2.GetComponent<TextMesh>();
				if (tm != null) {
					tm.text = "+" + value.ToString("N0", LanguageManager.GetCurrentCultureInfo());
				}
			}
		}
		
		tr2 = GObj.transform.Find("Object");
		if (tr2) {
			tr2.gameObject.SetActive(false);
		}
		
		tr2 = GObj.transform.Find("Glow");
		if (tr2) {
			tr2.gameObject.SetActive(false);
		}

		tr2 = GObj.transform.Find("VFX_While");
		if (tr2) {
			tr2.gameObject.SetActive(false);
		}

		// The slot is freed while GObj still exists. A later Init only replaces the reference, and
		// the pending Destroy still removes the old object.
		active = false;
		
		// At tutorial tip 5 in the Sandbox, picking up any item moves the tip on and logs an
		// analytics event.
		if (GameManager.sceneData.scene == SceneData.eScene.Sandbox && MenuManager.nTutorialTip == 5) {
			MenuManager.nTutorialTip++;
			GA.API.Design.NewEvent("Tutorial:Pass6");
		}
	}

	public void Update() {
		if (!IsActive())
			return;
		
		// Unity's bool conversion is false for a destroyed object, so an item removed by other
		// code frees its slot here.
		if (!GObj)
			active = false;
	}
	
	#endregion

}
