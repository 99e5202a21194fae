/*
 * Runs a fixed pool of 40 CItem slots and a 40-entry spawn queue, both created in Start, which
 * must run before QueueItem is called. Other code queues requests through the static QueueItem.
 * Each frame Update turns queued requests into items in free slots; a request that finds no free
 * slot stays queued for the next frame. Update then advances every active item.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
	
	public enum eItemClass {
		None = -1,
		
		Life = 0,
		Force,
		Gems
	}
	
	public enum eItemType {
		None = -1,
		
		Life10 = 0,
		Life25,
		Life50,
		Life100,
		
		Force10,
		Force25,
		Force50,
		Force100,
		
		Gem_Copper,
		Gem_Silver,
		Gem_Gold
	}
	
	public GameObject[] masterItemGObj;
	
	public static sqItem[] qItem;
	public static int nqItem;
	public static int maxItem;
	public static CItem[] aItem;
		
	private float timer;

	public struct sqItem {
		public eItemType type;
		public Vector3 pos;
	}
	
	/// <summary>
	/// Fills the first empty queue entry, so the queue holds no arrival order. Returns false when
	/// all 40 entries are taken.
	/// </summary>
	public static bool QueueItem(eItemType type, Vector3 pos) {
		if (nqItem >= maxItem)
			return false;
		
		for (int i=0; i<maxItem; i++) {
			if (qItem[i].type == eItemType.None) {
				qItem[i].type = type;
				qItem[i].pos = pos;
				nqItem++;
				return true;
			}
		}
		
		return false;
	}
	
	public bool CreateItem(eItemType type, Vector3 pos) {
		foreach (CItem item in aItem) {
			if (!item.IsActive()) {
				// masterItemGObj is indexed by the enum's value, so its order must match
				// eItemType. None would give index -1.
				item.Init(masterItemGObj[(int)type], type, pos);
				return true;
			}
		}

		return false;
	}

	void Start () {
		maxItem = 40;
		qItem = new sqItem[maxItem];
		nqItem = 0;
		
		aItem = new CItem[maxItem];
		for (int i=0; i<maxItem; i++) {
			aItem[i] = new CItem();
			qItem[i] = new sqItem();
			qItem[i].type = ItemManager.eItemType.None;
		}
    }
	
	void Update () {
		if (nqItem > 0) {
			for (int i=0; i<maxItem; i++) {
				if (qItem[i].type != eItemType.None) {
					// Only requests that found a slot are cleared. The others are retried next
					// frame.
					if (CreateItem(qItem[i].type, qItem[i].pos)) {
						qItem[i].type = eItemType.None;
						nqItem--;
					}
				}
			}
		}
		
		foreach (CItem item in aItem) {
			if (item.IsActive()) {
				item.Update();
			}
		}
	}

}
