/*
 * Holds per-scene settings set in the inspector; SFXManager reads its reverb preset and ambient
 * clip through GameManager.sceneData for gameplay scenes.
 */
using UnityEngine;

public class SceneData : MonoBehaviour {
	public enum eChapter
	{
		Chapter_I_The_Village,
		Chapter_II_The_Cemetery,
		Chapter_III_The_Forest,
		Chapter_IV_The_Cave,
		Chapter_V_The_Dungeons,
		Special,
		MainMenu
	}
	
	public enum eScene
	{
		Scene_I,
		Scene_II,
		Scene_III,
		Scene_IV,
		Scene_V,
		Scene_VI,
		Scene_VII,
		Scene_VIII,
		Scene_IX,
		Scene_X,
		Scene_XI,
		Scene_XII,
		Scene_XIII,
		Scene_XIV,
		Scene_XV,
		Scene_XVI,
		Scene_XVII,
		Scene_XVIII,
		Scene_XIX,
		Scene_XX,
		Scene_XXI,
		Scene_XXII,
		Scene_XXIII,
		Scene_XXIV,
		Scene_XXV,
		Sandbox,
		Camp,
		MainMenu,
		/// <summary>
		/// Follows the last real value, so its number equals the count of values before it.
		/// </summary>
		MaxScenes
	}
	
	public enum eTerrainType
	{
		Soil,
		Stone,
		Wood
	}
	
	public eChapter chapter;
	public eScene scene;
	
	public bool interior;
	public eTerrainType terrainType;
	
	public Color cameraBackgroundColor;
	
	public AudioReverbPreset audioReverbPreset;
	
	public AudioClip ambientAudioClip;
}
