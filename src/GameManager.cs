/*
 * Holds the game's global state as statics on one component: the settings, a status state machine,
 * the scene-name table, per-frame timing flags and the saved settings and player stats. Start
 * copies the inspector values into settings and applies the initial status. It runs the integrity
 * checks on the main menu outside desktop, builds the scene table, optionally loads saved data and
 * then applies the quality settings. Update raises the timing flags, applies status requests
 * queued by AskForNewStatus and moves the game from starting to playing to ending, saving before
 * the post-scene menu opens. Saved values are TripleDES-encrypted strings in PlayerPrefs under
 * MD5-hex key names, so LoadGameData and SaveGameData must keep the same key strings and formats.
 */
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class GameManager : MonoBehaviour
{
#region ENUMS_TYPES

	/// <summary>
	/// LoadGameData clamps saved quality numbers to 0..2, so adding a member here also means
	/// widening those clamps.
	/// </summary>
	public enum eQuality { Low, Medium, High };
    
	/// <summary>
	/// ChangeStatus gives each value its own timer length and Update switches on it, so a new
	/// status needs a case in both places.
	/// </summary>
	public enum eStatus { MainMenu, StartingScene, OnPlayScene, OnPauseScene, EndingSceneFailed, EndingSceneAlive };
    
	/// <summary>
	/// Only the static settings field below holds the live values; because this is a struct, code
	/// must write through GameManager.settings directly, since a copy taken into a local would not
	/// change the shared values.
	/// </summary>
	public struct sSettings
    {
        /// <summary>
        /// When false, Start skips LoadGameData and SaveGameData returns at once, so nothing is
        /// read from or written to PlayerPrefs.
        /// </summary>
        public bool loadGameData;

        /// <summary>
        /// A saved language is clamped to 0..4 on load; with no valid saved value it comes from the
        /// system language.
        /// </summary>
        public LanguageManager.eLanguageSupported language;
        
        public bool bZombieFont;
        
		/// <summary>
		/// Set through SetWideAngleView so that the camera's field of view changes along with the
		/// flag.
		/// </summary>
		public bool bWideAngleView;

        /// <summary>
        /// SetSettings turns this into a camera culling mask, effects switches and a
        /// QualitySettings level chosen together with system memory.
        /// </summary>
        public eQuality visualQuality;
        /// <summary>
        /// SetSettings uses this only to decide whether bodies on the Zombies_Dead layer collide
        /// with each other.
        /// </summary>
        public eQuality physicsQuality;
        
		/// <summary>
		/// Kept in 0..1 by Mathf.Clamp01 on load and copied into AudioListener.volume.
		/// </summary>
		public float soundVolume;
        
		public bool bAmbientSound;
        
		public bool bHeartAndBreathing;
        
		/// <summary>
		/// Start sets this false, but every LoadGameData call forces it back to true and it is
		/// never saved.
		/// </summary>
		public bool bNoAds;
        
		public bool bGemsDoubler;
        
		public bool bUnlockAll;

        /// <summary>
        /// Saved and loaded like the other basic settings; it defaults to false when missing.
        /// </summary>
        public bool bGameRated;

        /// <summary>
        /// These three flags are copied from the inspector in Start and are not saved.
        /// </summary>
        public bool HeyZap;
        public bool AdMob;
        public bool InAppBilling;

        /// <summary>
        /// Start gives the player this many gems; when loading is enabled LoadGameData then
        /// replaces them with the saved count.
        /// </summary>
        public int initialGems;
        
		/// <summary>
		/// These remaining flags are copied straight from the inspector in Start and are never
		/// saved.
		/// </summary>
		public bool renderGUI;
        
		public bool debugInfo;

        public bool allUnlockedTesting;
        public bool superPlayer;
        public bool createZombieWaves;
    }
    
#endregion
    
#region DATA_ATTRIBUTES
    
    //Screen Information
    public static bool isPC;
    /// <summary>
    /// Start reads this from SystemInfo and also uses it to derive sSecretKey, so the saved data
    /// can only be decrypted with a key derived from the same identifier.
    /// </summary>
    public static string deviceUniqueIdentifier;
    /// <summary>
    /// Screen diagonal in inches, or 0 when the reported dpi is outside 10..10000; it drives the
    /// default wide-angle choice and the screen-size tracking buckets.
    /// </summary>
    public static float screenInches;

    //Initial Settings
    public eStatus initialStatus;

    /// <summary>
    /// Underscored fields are inspector values that are copied into settings once in Start;
    /// changing them after Start has no effect.
    /// </summary>
    public bool _loadGameData;
    
	public LanguageManager.eLanguageSupported _language;
    
    public eQuality _visualQuality;
    public eQuality _physicsQuality;
    
	public float _soundVolume;

    public bool _HeyZap;
    public bool _AdMob;
    public bool _InAppBilling;

	public int _initialGems;

	public bool _renderGUI;
    
	public bool _debugInfo;
    
	public bool _allUnlockedTesting;
    public bool _superPlayer;
    public bool _createZombieWaves;

	//Initial Configuration
	public static sSettings settings;

	/// <summary>
	/// Awake sets these to 5 and 25, and both the load and save loops run over them, so they must
	/// match the saved key indices.
	/// </summary>
	public static int maxChapters;
	public static int maxScenes;
	
	/// <summary>
	/// Indexed by the SceneData.eScene value cast to int; InitSceneData allocates 28 entries.
	/// </summary>
	private static string[] sceneNames;
    
	/// <summary>
	/// Found in InitSceneData only when the game did not start on the main menu, so scene lookups
	/// and the OnPlayScene check need a play scene.
	/// </summary>
	public static SceneData sceneData;

	/// <summary>
	/// Derived from openingScenePlay rather than saved: with 25 scenes and 5 chapters, scene 12
	/// gives 12 / (25 / 5) = chapter 2.
	/// </summary>
	public static int openingChapterPlay;
	public static int openingScenePlay; //No Repetir una escena que ya hayamos jugado

    //Encrypting
	public static string sSecretKey;

    //Time Control
    private float timeLastSecond;
    /// <summary>
    /// True only during frames in which Update finds that another full second of scaled time has
    /// passed; the half and quarter flags below work the same way with their own periods.
    /// </summary>
    public static bool timeSecond;

    private float timeLastSecondHalf;
    public static bool timeSecondHalf;
    
    private float timeLastSecondQuarter;
    public static bool timeSecondQuarter;

	//Real Time
	private static float realtimeTime;
	/// <summary>
	/// Based on Time.realtimeSinceStartup, which ignores Time.timeScale, so it keeps advancing
	/// while PauseGame has set the scale to 0.
	/// </summary>
	private static float realtimeDeltaTime;
    
	//Change Status
	private static eStatus currentStatus;
	/// <summary>
	/// Pending request; Update calls ChangeStatus when it differs from currentStatus, and
	/// ChangeStatus copies the new status back here so the request does not fire again.
	/// </summary>
	private static eStatus newStatus;
	/// <summary>
	/// Status held just before the latest change; UnpauseGame asks for it again to resume.
	/// </summary>
	private static eStatus oldStatus;
	/// <summary>
	/// Time.time at the start of the current status, measured against maxtimeStatus by the timed
	/// states.
	/// </summary>
	private static float timeStatus;
	/// <summary>
	/// Seconds the current status waits before Update moves on: 5 for StartingScene, 11.5 for both
	/// ending states, 0 otherwise.
	/// </summary>
	private static float maxtimeStatus;
	/// <summary>
	/// Frame in which the last change happened; Update clears bStatusChangedLastFrame once the
	/// frame count differs.
	/// </summary>
	private static int frameStatus;
	/// <summary>
	/// Stays true from a status change until this component's Update runs in a later frame.
	/// </summary>
	private static bool bStatusChangedLastFrame;

	//First Time Launched
	public static bool bFirstTimeLaunched;
	/// <summary>
	/// Both first-launch flags are true when LoadGameData finds no valid saved language and false
	/// when it does.
	/// </summary>
	public static bool bLockMainMenuFirstTime;

	//Escape Key
	public static bool bInputEscapePressed;
    
#endregion
    
#region ACCESS_METHODS
    
    //Time Access
    public static float TimePassed(float t)
    {	return Time.time - t;	}

	//Real Time
	public static float RealtimePassed(float t)
	{	return (Time.realtimeSinceStartup - t);	}
	
	/// <summary>
	/// Holds the realtimeSinceStartup value sampled in the latest Update, not the current instant.
	/// </summary>
	public static float GetRealtimeTime()
	{	return realtimeTime;	}

	/// <summary>
	/// Unscaled seconds between the last two Updates of this component; it is 0 until the first
	/// Update.
	/// </summary>
	public static float GetRealtimeDeltaTime()
	{	return realtimeDeltaTime;	}

	//Change Status

	public static eStatus GetStatus()
	{	return currentStatus;	}
	
	/// <summary>
	/// Holds the status before the latest change and is overwritten by every ChangeStatus call.
	/// </summary>
	public static eStatus GetOldStatus()
	{	return oldStatus;	}
	
	/// <summary>
	/// Compare with TimePassed; because Time.time stops while timeScale is 0, paused time is not
	/// counted.
	/// </summary>
	public static float GetTimeStatus()
	{	return timeStatus;	}
	
	/// <summary>
	/// A value of 0 means the current status is not timed.
	/// </summary>
	public static float GetMaxTimeStatus()
	{	return maxtimeStatus;	}
	
	/// <summary>
	/// Lets other code react once to a status change without keeping its own copy of the previous
	/// status.
	/// </summary>
	public static bool IsStatusChangedLastFrame()
	{	return bStatusChangedLastFrame;	}
	
	/// <summary>
	/// Only queues the request; the change takes place in the next Update of this component, and
	/// when several calls happen in one frame the last one wins.
	/// </summary>
	public static void AskForNewStatus(eStatus newSt)
	{	newStatus = newSt;	}
	
	/// <summary>
	/// True only after Update has applied an OnPauseScene request, not in the same frame that
	/// PauseGame is called.
	/// </summary>
	public static bool GamePaused()
	{	return (currentStatus == eStatus.OnPauseScene);	}

	public static bool OnMainMenu()
	{	return (currentStatus == eStatus.MainMenu);	}
	
	/// <summary>
	/// Applies a status at once, recording the previous one, syncing the pending request and
	/// choosing the timer length for the new status.
	/// </summary>
	private void ChangeStatus(eStatus newSt)
	{
		// This must be saved before currentStatus is overwritten, because UnpauseGame restores the
		// status that was active before the pause.
		oldStatus = currentStatus;
		currentStatus = newSt;

		// Syncing the request stops Update from calling ChangeStatus again on the next frame.
		newStatus = currentStatus;

		// Only StartingScene and the two ending states are timed; the other states leave
		// maxtimeStatus at 0.
		switch (currentStatus)
		{
			case eStatus.MainMenu:
				maxtimeStatus = 0.0f;
			break;

			case eStatus.StartingScene:
				maxtimeStatus = 5.0f;
			break;
			
			case eStatus.OnPlayScene:
				maxtimeStatus = 0.0f;
			break;

			case eStatus.OnPauseScene:
				maxtimeStatus = 0.0f;
			break;

			case eStatus.EndingSceneFailed:
				maxtimeStatus = 11.5f;
			break;
			
			case eStatus.EndingSceneAlive:
				maxtimeStatus = 11.5f;
			break;
		}

		// The timer restarts only when neither the new nor the old status is the pause, so a pause
		// keeps the start time. For example, StartingScene entered at t=10 keeps timeStatus 10
		// after pausing and resuming, and since Time.time freezes while paused the 5-second wait
		// resumes where it stopped.
		if (!GameManager.GamePaused() && (oldStatus != eStatus.OnPauseScene))
			timeStatus = Time.time;

		// Records the frame so that Update knows when to clear the flag set below.
		frameStatus = Time.frameCount;
		bStatusChangedLastFrame = true;
	}
	
	//Scene Access
	public static string GetSceneLoadName(int nScene)
	{
		// nScene must be an eScene index inside the 28-entry table built by InitSceneData.
		return sceneNames[nScene];
	}
	
	public static string GetCurrentSceneLoadName()
	{
		// Requires sceneData, which is found only when the game starts outside the main menu.
		return sceneNames[(int)sceneData.scene];
	}

	/// <summary>
	/// Steps to the next scene id and wraps after Scene_XXV to id 0; any other scene gives its own
	/// id + 1.
	/// </summary>
	public static int GetNextSceneId()
	{
		if (sceneData.scene == SceneData.eScene.Scene_XXV)
			return 0;
		else
			return ((int)sceneData.scene + 1);
	}

	/// <summary>
	/// Uses the same wrap rule through GetNextSceneId.
	/// </summary>
	public static string GetNextSceneLoadName()
	{
		return sceneNames[GetNextSceneId()];
	}

#endregion

#region OTHER_METHODS
    
    /// <summary>
    /// Quits only when the platform can run a genuine check and reports failure; when no check is
    /// available the application continues.
    /// </summary>
    private void CheckApplicationGenuine()
    {
        if (settings.debugInfo)
        {	Debug.Log("Genuine Check Available: " + Application.genuineCheckAvailable + " / Application Genuine: " + Application.genuine);	}
        
        // If genuineCheckAvailable is false, the check is skipped and the OK branch runs.
        if (Application.genuineCheckAvailable && !Application.genuine)
        {
            //Invalid application
            if (settings.debugInfo)
            {	Debug.LogError("Security Check Error: Application Genuine Fails! - Quit Game");	}
            Application.Quit();
        }
        else
        {
            if (settings.debugInfo)
            {	Debug.Log("Security Check: Application Genuine OK!");	}
        }
    }
    
    /// <summary>
    /// Reads the signing certificates of the installed package through the Android Java bridge and
    /// compares them with stored values, quitting on a mismatch.
    /// </summary>
    private void CheckAPKSignature()
    {
        AndroidJavaClass class_JavaUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject object_CurrentActivity = class_JavaUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject object_PackageManager = object_CurrentActivity.Call<AndroidJavaObject>("getPackageManager");
        string packageName = object_CurrentActivity.Call<string>("getPackageName");
        // The value 64 is the PackageManager flag that makes getPackageInfo fill in the signatures
        // field.
        int GET_SIGNATURES = 64;
        AndroidJavaObject object_PackageInfo = object_PackageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, GET_SIGNATURES);
        AndroidJavaObject[] signatures = object_PackageInfo.Get<AndroidJavaObject[]>("signatures");
        string sSignatures = string.Empty;
        string sHashCodes = string.Empty;
        
        // Each pass overwrites both strings, so the comparison below sees only the last signature
        // in the array.
        for (int i = 0; i < signatures.Length; i++)
        {
            sSignatures = signatures[i].Call<string>("toCharsString");
            sHashCodes = signatures[i].Call<int>("hashCode").ToString("X");
        }
        
        // The stored certificate text and the uppercase hex hashCode must both match; a change of
        // signing key needs both constants updated.
        if ((sSignatures != "308203873082026fa0030201020204567baeaf300d06092a864886f70d01010b05003074310b3009060355040613025350310f300d060355040813064d6164726964310f300d060355040713064d6164726964311a3018060355040a1311426c61636b2053756e2053747564696f7331133011060355040b130a50726f64756374696f6e3112301006035504031309426c61636b2053756e301e170d3133303832383131353234375a170d3431303131333131353234375a3074310b3009060355040613025350310f300d060355040813064d6164726964310f300d060355040713064d6164726964311a3018060355040a1311426c61636b2053756e2053747564696f7331133011060355040b130a50726f64756374696f6e3112301006035504031309426c61636b2053756e30820122300d06092a864886f70d01010105000382010f003082010a02820101008263671c7fd315c4b25ccca6874f9f66acd20891b9dc74bb80319ec0b5a862f833e5703e86f2eb6275c8b190a69fdcbdaab030074cdc8e51921197b1f0b9735d541913fdf027ca603a7d5153c09381853233d1308fccdbf18aa6ccd4570a086a2e9786c3fd29cc478f453060bbe97c18aa0c19948b137c5103cda6cd681c1e46f94d572ca25aadaeb637b10afbe8986ed28a54f48155ba4c875f73b5cd28548ebc889a49fa438713139206881c1e6949e85fbfe4ea2856177253148dd0df7a8b24297f0f2d174f1f06ecb55a487f652ac17c0425c160daa6a7a2ab84869ee540bb315ddaf7ca0376e794bad8abff2986e69afcc8b762b9f620735ac05c2efc590203010001a321301f301d0603551d0e04160414061c1fde1ee704831fbca224f439f8fdd37141dc300d06092a864886f70d01010b050003820101006e02c4d89a1f4a7a2090ca62070f64f763a9f44cac8dfea93b9b71b78b49e9c4412d579505d6b5e0d7706ca180c3627be5c8f7e663d7babaffa6b7359db31343d82438f761706d9ae99848b594fddc69564b9794315a897235dcb89cd46cda3505bd1ea193d26db948edf60209034aea5ac16d6486f6d2b05cf239da570fa3edf69930cb4c0e4fa559b29cc551f49164222697c401a25706540d0ecfbcb89d1e3c284c5282163feb23e7cc36df1b84e717d602c3021141126ab477efd5262da73a1fae868f8ac4f049022475f465f492423769d9648ee196d0498eff1a38d1d909e0b30be91daa8dd09dcc47902038593111f393e023c8143c0110fa8792fe98") ||
           (sHashCodes != "E55B28B4"))
        {
            //Application was exported with an invalid signature file
            if (settings.debugInfo)
            {	Debug.LogError("Security Check Error: APK Signature Fails! - Quit Game");	}
            Application.Quit();
        }
        else
        {
            if (settings.debugInfo)
            {    Debug.Log("Security Check: APK Signature OK!");    }
        }
    }
    
    /// <summary>
    /// Coroutine that reads classes.dex out of the package and checks its MD5 and byte size; as an
    /// iterator it does nothing unless run with StartCoroutine.
    /// </summary>
    private IEnumerator CheckChangesClassesDex()
    {
        // On Android Application.dataPath is the package file, so a jar:file URL with the !/
        // separator points at one entry inside it.
        string urlScheme = @"jar:file://";
        string apkPath = Application.dataPath;
        string separator = @"!/";
        string entry = "classes.dex";
        string url = urlScheme + apkPath + separator + entry;
        WWW www = new WWW(url);
        yield return www;
        
        // The hash is formatted as lowercase two-digit hex per byte, giving 32 characters, to
        // match the stored constant.
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] hash = md5.ComputeHash(www.bytes);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {	sb.Append(hash[i].ToString("x2"));	}
        string sMD5Sum = sb.ToString();
        // Size and hash must both match; either one differing leads to Application.Quit.
        int fileSize = www.size;
        
        if (settings.debugInfo)
        {	Debug.Log("md5sum(classes.dex) = " + sMD5Sum + " / " + fileSize);	}
        
        if ((sMD5Sum != "6dca1de5c3c0de920a5bf90fc02cc84d") ||
            (fileSize != 968176))
        {
            //APK was modified
            if (settings.debugInfo)
            {	Debug.LogError("Security Check Error: Changes classes.dex Fails! - Quit Game");	}
            Application.Quit();
        }
        else
        {
            if (settings.debugInfo)
            {    Debug.Log("Security Check: Changes classes.dex OK!");    }
        }
    }
    
    /// <summary>
    /// Checks the SHA-1 of three native libraries in the app's native library folder against stored
    /// values, quitting on any mismatch; the three blocks repeat the same hash-and-compare steps.
    /// </summary>
    private void CheckNativeLibs()
    {
        AndroidJavaClass class_JavaUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject object_CurrentActivity = class_JavaUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject object_ApplicationInfo = object_CurrentActivity.Call<AndroidJavaObject>("getApplicationInfo");
        // The folder path comes from ApplicationInfo through the Java bridge, so this check is
        // only meaningful on Android.
        string nativeLibraryDir = object_ApplicationInfo.Get<string>("nativeLibraryDir");
        string sLibFilePath = null;
        FileStream libFile = null;
        SHA1 sha1 = new SHA1CryptoServiceProvider();
        byte[] hash = null;
        StringBuilder sb = null;
        string sSHA1Sum = null;
        
        // If a library file is absent, the FileStream constructor throws and the remaining checks
        // in this method do not run.
        sLibFilePath = Path.Combine(nativeLibraryDir, "libunity.so");
        libFile = new FileStream(sLibFilePath, FileMode.Open, FileAccess.Read);
        hash = sha1.ComputeHash(libFile);
        libFile.Close();
        sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {	sb.Append(hash[i].ToString("x2"));	}
        sSHA1Sum = sb.ToString();
        
        if (settings.debugInfo)
        {	Debug.Log("sha1sum(libunity.so) = " + sSHA1Sum);	}
        
        // Expected digests are lowercase hex, matching the x2 formatting above; updating the
        // engine libraries requires updating all three constants.
        if (sSHA1Sum != "0a67cd67028488224ee87ea783b18282a159f958")
        {
            //Native Library was modified
            if (settings.debugInfo)
            {	Debug.LogError("Security Check Error: Changes libunity.so Fails! - Quit Game");	}
            Application.Quit();
        }
        else
        {
            if (settings.debugInfo)
            {    Debug.Log("Security Check: Changes libunity.so OK!");    }
        }
        
        // The same SHA1 instance is reused for each file, since ComputeHash starts a fresh digest
        // on every call.
        sLibFilePath = Path.Combine(nativeLibraryDir, "libmono.so");
        libFile = new FileStream(sLibFilePath, FileMode.Open, FileAccess.Read);
        hash = sha1.ComputeHash(libFile);
        libFile.Close();
        sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {	sb.Append(hash[i].ToString("x2"));	}
        sSHA1Sum = sb.ToString();
        
        if (settings.debugInfo)
        {	Debug.Log("sha1sum(libmono.so) = " + sSHA1Sum);	}
        
        if (sSHA1Sum != "9cb0729e890cc424806dbe60d414c1f1b75af44a")
        {
            //Native Library was modified
            if (settings.debugInfo)
            {	Debug.LogError("Security Check Error: Changes libmono.so Fails! - Quit Game");	}
            Application.Quit();
        }
        else
        {
            if (settings.debugInfo)
            {    Debug.Log("Security Check: Changes libmono.so OK!");    }
        }
        
        // The last library follows the same pattern; a mismatch here also quits.
        sLibFilePath = Path.Combine(nativeLibraryDir, "libmain.so");
        libFile = new FileStream(sLibFilePath, FileMode.Open, FileAccess.Read);
        hash = sha1.ComputeHash(libFile);
        libFile.Close();
        sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {	sb.Append(hash[i].ToString("x2"));	}
        sSHA1Sum = sb.ToString();
        
        if (settings.debugInfo)
        {	Debug.Log("sha1sum(libmain.so) = " + sSHA1Sum);	}
        
        if (sSHA1Sum != "9f27d5965db0e567b24bdf901cbb4111faf6cea1")
        {
            //Native Library was modified
            if (settings.debugInfo)
            {	Debug.LogError("Security Check Error: Changes libmain.so Fails! - Quit Game");	}
            Application.Quit();
        }
        else
        {
            if (settings.debugInfo)
            {    Debug.Log("Security Check: Changes libmain.so OK!");    }
        }
    }
    
    /// <summary>
    /// Turns a plain key name into the 32-character lowercase hex MD5 of its UTF-8 bytes, which is
    /// used as the real PlayerPrefs key so that the saved names are not stored in plain text.
    /// </summary>
    private static string MD5Encrypt(string stringToEncrypt)
    {	
        byte[] data = Encoding.UTF8.GetBytes(stringToEncrypt);      
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] hashedBytes = md5.ComputeHash(data);

        string hex = string.Empty;
        for (int i = 0; i < hashedBytes.Length; i++)
        {
	        // Each byte becomes two hex digits after padding, so 16 bytes always give 32
	        // characters.
	        hex += System.Convert.ToString (hashedBytes[i], 16).PadLeft(2, '0');
        }

        // The result is already 32 characters long, so this padding changes nothing.
        return hex.PadLeft (32, '0');
    }

    /// <summary>
    /// Encrypts the UTF-8 bytes of the value with TripleDES in ECB mode, using the secret's UTF-8
    /// bytes as the key, and stores the result as Base64 under the MD5 form of sKey.
    /// </summary>
    private static void SetPlayerPrefsEncryptedString(string sKey, string sValue, string sSecret)
    {	
        byte[] data = Encoding.UTF8.GetBytes(sValue);
        byte[] secret = Encoding.UTF8.GetBytes(sSecret);
        // TripleDES accepts only 16- or 24-byte keys, which is why Start cuts sSecretKey to 24
        // characters.
        TripleDES tripleDES = new TripleDESCryptoServiceProvider();
        tripleDES.Key = secret;
        // Padding is left at the provider default, and GetPlayerPrefsEncryptedString has to use
        // the same mode and key to read the value back.
        tripleDES.Mode  = CipherMode.ECB;
        ICryptoTransform encryptor = tripleDES.CreateEncryptor();
        // TransformFinalBlock pads and encrypts the whole value in one call, so the output is a
        // whole number of 8-byte blocks.
        byte[] encryptedBytes = encryptor.TransformFinalBlock(data, 0, data.Length);
        string sEncrypted = System.Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length);		

        // PlayerPrefs.SetString only stages the value; SaveGameData calls PlayerPrefs.Save to
        // write it to disk.
        PlayerPrefs.SetString(MD5Encrypt(sKey), sEncrypted);
    }

    /// <summary>
    /// Reverses SetPlayerPrefsEncryptedString and returns false with an empty result when the
    /// stored text is not Base64 or does not decrypt. Callers also run TryParse on the result, so
    /// any failure falls back to that setting's default.
    /// </summary>
    private static bool GetPlayerPrefsEncryptedString(string sKey, string sSecret, out string sDecrypted)
    {	
        //Get PlayerPrefs encrypted value
        string sEncrypted = PlayerPrefs.GetString(MD5Encrypt(sKey));
        //CryptographicException: The input is not a valid Base-64 string as it contains a non-Base 64 character, more than two padding characters, or an illegal character among the padding characters.
        try {   System.Convert.FromBase64String(sEncrypted);    }
        catch (System.Exception ex) {
            if (settings.debugInfo)
            {    Debug.LogException(ex);    }
            sDecrypted = string.Empty;
            return false;
        }
        // The first FromBase64String call above only tests for an exception; the string is decoded
        // again here to get the bytes.
        byte[] encryptedBytes = System.Convert.FromBase64String(sEncrypted);

        //Decrypt value
        byte[] secret = Encoding.UTF8.GetBytes(sSecret);
        // The key and mode must match those used when saving, so data written under a key from
        // another device identifier does not decrypt to the same value.
        TripleDES tripleDES = new TripleDESCryptoServiceProvider();
        tripleDES.Key = secret;
        tripleDES.Mode = CipherMode.ECB;
        ICryptoTransform decryptor = tripleDES.CreateDecryptor();
        //CryptographicException: The input data is not a complete block.
        try {   decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);    }
        catch (System.Exception ex) {
            if (settings.debugInfo)
            {    Debug.LogException(ex);    }
            sDecrypted = string.Empty;
		    return false;
        }
        // The earlier TransformFinalBlock call inside the try only tests for a failure; decryption
        // is repeated here to get the bytes actually used.
        byte[] decryptedBytes = decryptor.TransformFinalBlock (encryptedBytes, 0, encryptedBytes.Length);
        sDecrypted = Encoding.UTF8.GetString (decryptedBytes);
        
        return true;
    }

    /// <summary>
    /// Stores the flag and sets the main camera's field of view to 59 degrees when wide or 45 when
    /// not, so a main camera must exist when this is called.
    /// </summary>
    public static void SetWideAngleView(bool flag)
    {
        settings.bWideAngleView = flag;

		// Both values are in degrees, and Camera.fieldOfView is the vertical angle.
		if (!settings.bWideAngleView)
            Camera.main.fieldOfView = 45.0f;
        else
            Camera.main.fieldOfView = 59.0f;

        // Called after every field-of-view change, with the angle 0.
        CameraManager.RotateCamera(0.0f);
    }

	//Load & Save Game Methods
	public static void LoadGameData()
	{
        // Each entry follows the same steps: check that the hashed key exists, decrypt it, parse
        // it, and otherwise use a default. Settings come first, then the player stats.
        string sKey;
		string sEncrypted;
		int nReadData;
		bool bReadData;
        float fReadData;

		#region BASIC SETTINGS	
		//Language
		sKey = "Language";
		// The && order matters: decryption runs only when the key exists, and parsing only when
		// decryption succeeded.
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
            // The value is clamped to 0..4, so an out-of-range saved number gives the nearest end
            // value instead of an undefined language.
            settings.language = (LanguageManager.eLanguageSupported)Mathf.Clamp(nReadData, 0, 4);
			
			// A valid saved language is what marks a run as not being the first launch; the else
			// branch sets both flags on a fresh install or when the value is unreadable.
			bFirstTimeLaunched = false;
			bLockMainMenuFirstTime = false;
		}
		else
		{
			// The default comes from the device's system language through
			// LanguageManager.GetLanguage.
			settings.language = LanguageManager.GetLanguage(Application.systemLanguage);
			
			bFirstTimeLaunched = true;
			bLockMainMenuFirstTime = true;
		}

		//Zombie Font
		sKey = "ZombieFont";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            bool.TryParse(sEncrypted, out bReadData))
		{
			settings.bZombieFont = bReadData;
		}
		else
		{
			settings.bZombieFont = true;
		}

		//Wide Angle View
		sKey = "WideAngleView";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            bool.TryParse(sEncrypted, out bReadData))
		{
			SetWideAngleView(bReadData);
		}
		else
		{
			// With no saved choice, wide angle is on for an unknown size (screenInches 0) or
			// screens over 4 inches. For example, a 5-inch phone is wide and a 3.5-inch one is
			// not.
			if ((screenInches < 1.0f) || (screenInches > 4.0f))
				SetWideAngleView(true);
			else
				SetWideAngleView(false);
		}

		//Visual Quality
		sKey = "VisualQuality";
		// Saved quality numbers are clamped to 0..2; the memory-based default applies only when
		// nothing valid is saved.
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
			settings.visualQuality = (eQuality)Mathf.Clamp(nReadData, 0, 2);
		}
		else
		{
			// systemMemorySize is in megabytes; anything under 800 gets Low (both branches) and,
			// for example, 1024 gets High.
			if (SystemInfo.systemMemorySize < 512)
				settings.visualQuality = eQuality.Low;
			else if (SystemInfo.systemMemorySize < 800)
				settings.visualQuality = eQuality.Low;
			else
				settings.visualQuality = eQuality.High;
		}
		
		//Physics Quality
		sKey = "PhysicsQuality";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
			settings.physicsQuality = (eQuality)Mathf.Clamp(nReadData, 0, 2);
		}
		else
		{
			settings.physicsQuality = eQuality.Low;
		}

		//Sound Volume
		sKey = "SoundVolume";
		// float.TryParse and float ToString in SaveGameData both use the current culture, so the
		// value round-trips as long as the culture does not change.
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            float.TryParse(sEncrypted, out fReadData))
		{
			settings.soundVolume = Mathf.Clamp01(fReadData);
		}
		else
		{
			settings.soundVolume = 1.0f;
		}
		// Applied whether the volume was loaded or defaulted.
		AudioListener.volume = settings.soundVolume;

		//Ambient Sound
		sKey = "AmbientSound";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            bool.TryParse(sEncrypted, out bReadData))
		{
			settings.bAmbientSound = bReadData;
		}
		else
		{
			settings.bAmbientSound = true;
		}

		//Heart And Breathing
		sKey = "HeartAndBreathing";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            bool.TryParse(sEncrypted, out bReadData))
		{
			settings.bHeartAndBreathing = bReadData;
		}
		else
		{
			settings.bHeartAndBreathing = true;
		}

		//Game Rated
		sKey = "GameRated";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            bool.TryParse(sEncrypted, out bReadData))
		{
			settings.bGameRated = bReadData;
		}
		else
		{
			settings.bGameRated = false;
		}
        #endregion
        
		#region PLAYER STATS
		// All stats loaded below are written into this object through its setters.
		PlayerManager.CStats stats = PlayerManager.GetStats();
		
		//Gems
		sKey = "Gems";
		// Gems must load before the rest of the stats only for readability; each key is
		// independent.
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
			stats.SetGems(nReadData);
			
		    // A saved count below 0 or above 1,000,000 is treated as invalid and reset to 0.
		    if ((stats.GetGems() < 0) || (stats.GetGems() > 1000000))
			    stats.SetGems(0);
		}
		else
		{
			stats.SetGems(0);
		}

		//High Score Chapter
		for (int nChapter = 0; nChapter < maxChapters; nChapter++)
		{ 
			sKey = "HighScoreChapter" + nChapter;
			// The key gets the index appended, for example "HighScoreChapter3", and SaveGameData
			// builds the same strings.
			if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
                int.TryParse(sEncrypted, out nReadData))
			{
				stats.SetHighScoreChapter(nChapter, nReadData);
			}
			else
			{
				stats.SetHighScoreChapter(nChapter, 0);
			}
			
			sKey = "StarsChapter" + nChapter;
			if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
                int.TryParse(sEncrypted, out nReadData))
			{
				stats.SetStarsChapter(nChapter, nReadData);
			}
			else
			{
				stats.SetStarsChapter(nChapter, 0);
			}
		}
		
		//High Score Scene
		for (int nScene = 0; nScene < maxScenes; nScene++)
		{ 
			sKey = "HighScoreScene" + nScene;
			if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
                int.TryParse(sEncrypted, out nReadData))
			{
				stats.SetHighScoreScene(nScene, nReadData);
			}
			else
			{
				stats.SetHighScoreScene(nScene, 0);
			}
			
			sKey = "StarsScene" + nScene;
			if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
                int.TryParse(sEncrypted, out nReadData))
			{
				stats.SetStarsScene(nScene, nReadData);
			}
			else
			{
				stats.SetStarsScene(nScene, 0);
			}
		}
		
		//Unlocked Scenes (except the first one)
		for (int nScene = 0; nScene < maxScenes; nScene++)
		{
			// The loop runs over every scene, including scene 0, before the override below.
			sKey = "UnlockedScene" + nScene;
			if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
                bool.TryParse(sEncrypted, out bReadData))
			{
				// The third argument is passed as false for all loaded values here and in the
				// spell and achievement loops.
				stats.SetUnlockedScene(nScene, bReadData, false);	
			}
			else
			{
				stats.SetUnlockedScene(nScene, false, false);
			}
		}
		// Scene 0 is always unlocked after loading, whatever was saved for it.
		stats.SetUnlockedScene(0, true, false);
		
		//Unlocked Spells
		for (int nSpell = 0; nSpell < (int)PlayerManager.eSpells.MaxSpells; nSpell++)
		{
			sKey = "UnlockedSpell" + nSpell;
			if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
                bool.TryParse(sEncrypted, out bReadData))
			{
				stats.SetUnlockedSpell(nSpell, bReadData, false);
			}
			else
			{
				stats.SetUnlockedSpell(nSpell, false, false);
			}
		}
        // Spells 0, 1 and 8 are always unlocked after loading, overriding any saved false.
        stats.SetUnlockedSpell(0, true, false);
		stats.SetUnlockedSpell(1, true, false);
		stats.SetUnlockedSpell(8, true, false);

		//Unlocked Achievement
		for (int nAchievement = 0; nAchievement < (int)PlayerManager.eAchievements.MaxAchievements; nAchievement++)
		{
			sKey = "UnlockedAchievement" + nAchievement;
			// Achievement keys work like the scene and spell keys, with the index appended and a
			// default of locked.
			if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
                bool.TryParse(sEncrypted, out bReadData))
			{
				stats.SetUnlockedAchievement(nAchievement, bReadData, false);	
			}
			else
			{
				stats.SetUnlockedAchievement(nAchievement, false, false);
			}
		}
		
		//Achievement Data
		sKey = "KilledZombiesAch";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
			stats.SetKilledZombiesAch(nReadData);
		}
		else
		{
			stats.SetKilledZombiesAch(0);
		}
		
		sKey = "KilledMonstersAch";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
			stats.SetKilledMonstersAch(nReadData);
		}
		else
		{
			stats.SetKilledMonstersAch(0);
		}
		
		sKey = "KilledWitchesAch";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
			stats.SetKilledWitchesAch(nReadData);
		}
		else
		{
			stats.SetKilledWitchesAch(0);
		}
		
		sKey = "GemsCollectedAch";
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
			stats.SetGemsCollectedAch(nReadData);
		}
		else
		{
			stats.SetGemsCollectedAch(0);
		}
		
		//No Repetir una escena que ya hayamos jugado
		sKey = "OpeningScenePlay";
		// A saved value is used as it stands; nothing here checks that it falls within
		// 0..maxScenes-1.
		if (PlayerPrefs.HasKey(MD5Encrypt(sKey)) && GetPlayerPrefsEncryptedString(sKey, sSecretKey, out sEncrypted) && 
            int.TryParse(sEncrypted, out nReadData))
		{
			openingScenePlay = nReadData;
		}
		else
		{
			openingScenePlay = 0;
		}
		// Integer division gives the chapter. For example, saved scene 17 with 25 / 5 = 5 scenes
		// per chapter gives chapter 3.
		openingChapterPlay = openingScenePlay / (maxScenes / maxChapters);

		//Remove Ads in this version
        settings.bNoAds = true;
		
		// Scene 15 is unlocked on every load regardless of the saved data.
		stats.SetUnlockedScene(15, true, false);
        #endregion
	}

	/// <summary>
	/// Writes the same keys LoadGameData reads, in the same string formats; the derived
	/// openingChapterPlay and the forced flags are not saved.
	/// </summary>
	public static void SaveGameData()
	{
		// When loading is disabled, saving is too, so test runs leave the stored data untouched.
		if (settings.loadGameData == false)
			return;

        string sKey;
        string sValue;

		#region BASIC SETTINGS
		//Language
		sKey = "Language";
		// Enums are saved as their int values so that LoadGameData can parse and clamp them.
		sValue = ((int)settings.language).ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		//Zombie Font
		sKey = "ZombieFont";
		// bool.ToString gives "True" or "False", which bool.TryParse reads back regardless of
		// case.
		sValue = settings.bZombieFont.ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);

		//Wide Angle View
		sKey = "WideAngleView";
        sValue = settings.bWideAngleView.ToString();
        SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);

		//Visual Quality
		sKey = "VisualQuality";
        sValue = ((int)settings.visualQuality).ToString();
        SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		//Physics Quality
		sKey = "PhysicsQuality";
		sValue = ((int)settings.physicsQuality).ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		//Sound Volume
		sKey = "SoundVolume";
		// This uses the current culture's number format, matching float.TryParse on load.
		sValue = settings.soundVolume.ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		//Ambient Sound
		sKey = "AmbientSound";
		sValue = settings.bAmbientSound.ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		//Heart And Breathing
		sKey = "HeartAndBreathing";
		sValue = settings.bHeartAndBreathing.ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		//Game Rated
		sKey = "GameRated";
		sValue = settings.bGameRated.ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
        #endregion
        
		#region PLAYER STATS
		// Stats are read from the same object LoadGameData fills, so saving before it has been
		// loaded writes whatever that object currently holds.
		PlayerManager.CStats stats = PlayerManager.GetStats();
		
		//Gems
		sKey = "Gems";
		sValue = stats.GetGems().ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		//High Score Chapter
		for (int nChapter = 0; nChapter < maxChapters; nChapter++)
		{ 
			// The loop bounds and key strings must stay identical to the load loops, or saved
			// entries become unreachable.
			sKey = "HighScoreChapter" + nChapter;
			sValue = stats.GetHighScoreChapter(nChapter).ToString();
			SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
			
			sKey = "StarsChapter" + nChapter;
			sValue = stats.GetStarsChapter(nChapter).ToString();
			SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		}
		
		//High Score Scene
		for (int nScene = 0; nScene < maxScenes; nScene++)
		{ 
			sKey = "HighScoreScene" + nScene;
			sValue = stats.GetHighScoreScene(nScene).ToString();
			SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
			
			sKey = "StarsScene" + nScene;
			sValue = stats.GetStarsScene(nScene).ToString();
			SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		}
		
		//Unlocked Scenes
		for (int nScene = 0; nScene < maxScenes; nScene++)
		{	
			sKey = "UnlockedScene" + nScene;
			sValue = stats.GetUnlockedScene(nScene).ToString();
			SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		}

		//Unlocked Spells
		for (int nSpell = 0; nSpell < (int)PlayerManager.eSpells.MaxSpells; nSpell++)
		{
			sKey = "UnlockedSpell" + nSpell;
			sValue = stats.GetUnlockedSpell(nSpell).ToString();
			SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		}

		//Unlocked Achievement
		for (int nAchievement = 0; nAchievement < (int)PlayerManager.eAchievements.MaxAchievements; nAchievement++)
		{
			sKey = "UnlockedAchievement" + nAchievement;
			sValue = stats.GetUnlockedAchievement(nAchievement).ToString();
			SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		}
		
		//Achievement Data
		sKey = "KilledZombiesAch";
		sValue = stats.GetKilledZombiesAch().ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		sKey = "KilledMonstersAch";
		sValue = stats.GetKilledMonstersAch().ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		sKey = "KilledWitchesAch";
		sValue = stats.GetKilledWitchesAch().ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		sKey = "GemsCollectedAch";
		sValue = stats.GetGemsCollectedAch().ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
		
		//No Repetir una escena que ya hayamos jugado
		sKey = "OpeningScenePlay";
		// Only the scene is saved; LoadGameData derives the chapter from it.
		sValue = openingScenePlay.ToString();
		SetPlayerPrefsEncryptedString(sKey, sValue, sSecretKey);
        #endregion

		//Save Game Preferences to disk
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Applies visualQuality and physicsQuality to the live scene, so it must run again after
	/// either setting changes; Start calls it after loading.
	/// </summary>
	public static void SetSettings()
	{
		//Adjust Quality Settings
		GameObject FlareEffect = GameObject.Find("/VFX/Lens Flare");
		// Either effect may be missing from the scene, so both are null-checked before use.
		FrostEffect frostView = Camera.main.GetComponent<FrostEffect>();
		
		switch (settings.visualQuality)
		{
			case eQuality.Low:
				if (FlareEffect)
					FlareEffect.GetComponent<LensFlare>().enabled = false;
				if (frostView)
					frostView.enabled = false;
				
				// Low hides both the High_Quality and Mid_Quality layers; adding the two distinct
				// bits equals OR-ing them.
				Camera.main.cullingMask = (1 << LayerMask.NameToLayer("High_Quality")) + (1 << LayerMask.NameToLayer("Mid_Quality"));
				// The QualitySettings level also depends on memory: under 512 MB gets 1, otherwise
				// 2.
				if (SystemInfo.systemMemorySize < 512)
					QualitySettings.SetQualityLevel(1, true);
				else if (SystemInfo.systemMemorySize < 800)
					QualitySettings.SetQualityLevel(2, true);
				else
					QualitySettings.SetQualityLevel(2, true);
			break;
			
			case eQuality.Medium:
				if (FlareEffect)
					FlareEffect.GetComponent<LensFlare>().enabled = false;
				if (frostView)
					frostView.enabled = false;
				
				// Medium hides only High_Quality and uses level 1, 2 or 3 for under 512, under 800
				// and at least 800 MB.
				Camera.main.cullingMask = (1 << LayerMask.NameToLayer("High_Quality"));
				if (SystemInfo.systemMemorySize < 512)
					QualitySettings.SetQualityLevel(1, true);
				else if (SystemInfo.systemMemorySize < 800)
					QualitySettings.SetQualityLevel(2, true);
				else
					QualitySettings.SetQualityLevel(3, true);
			break;
			
			case eQuality.High:
				if (FlareEffect)
					FlareEffect.GetComponent<LensFlare>().enabled = true;
				if (frostView)
					frostView.enabled = true;
				
				// High hides nothing, enables the flare and frost effects and uses level 2 under
				// 512 MB, otherwise 3.
				Camera.main.cullingMask = 0;
				if (SystemInfo.systemMemorySize < 512)
					QualitySettings.SetQualityLevel(2, true);
				else if (SystemInfo.systemMemorySize < 800)
					QualitySettings.SetQualityLevel(3, true);
				else
					QualitySettings.SetQualityLevel(3, true);
			break;
		}
		// Inverting turns the hidden set into the visible set. For High, 0 becomes all bits set,
		// so every layer is drawn.
		Camera.main.cullingMask = ~Camera.main.cullingMask;

		//Zombies_Dead
		int nLayer = LayerMask.NameToLayer("Zombies_Dead");
		// Only High lets dead zombies on the Zombies_Dead layer collide with each other; Low and
		// Medium turn that off.
		switch (settings.physicsQuality)
		{
			case eQuality.Low:
				Physics.IgnoreLayerCollision(nLayer, nLayer, true);
			break;
			case eQuality.Medium:
				Physics.IgnoreLayerCollision(nLayer, nLayer, true);
			break;
			case eQuality.High:
				Physics.IgnoreLayerCollision(nLayer, nLayer, false);
			break;
		}
	}

	/// <summary>
	/// The status change is only queued, but time stops and scene audio is muted at once.
	/// </summary>
	public static void PauseGame()
	{
		GameManager.AskForNewStatus(eStatus.OnPauseScene);
		// With timeScale 0, Time.time stops, so TimePassed-based timers and the tick flags freeze
		// until UnpauseGame.
		Time.timeScale = 0.0f;
		SFXManager.MuteSceneAudioSources(true);
	}
	
	/// <summary>
	/// Asks for the status recorded before the pause, which GetOldStatus holds only once Update has
	/// applied OnPauseScene.
	/// </summary>
	public static void UnpauseGame()
	{
		// Requesting rather than changing directly means GamePaused stays true until the next
		// Update.
		GameManager.AskForNewStatus(GameManager.GetOldStatus());
		Time.timeScale = 1.0f;
		SFXManager.MuteSceneAudioSources(false);
	}
	
#endregion
	
#region UNITY
	
	/// <summary>
	/// Runs before any Start, so maxChapters and maxScenes are set before Start loads data with
	/// them.
	/// </summary>
	void Awake()
	{
		//Time Control
		timeSecond = false;
		timeSecondHalf = false;
		timeSecondQuarter = false;
		
		//Maximum
		maxChapters = 5;
		// The load/save loops and the chapter calculation depend on these counts.
		maxScenes = 25;
    }
	
	/// <summary>
	/// Initialises everything in order: device data and key, screen size, settings, status,
	/// integrity checks, scene table, saved data, quality settings, timers and tracking.
	/// InitSceneData needs the status set first, and SetSettings needs the loaded settings.
	/// </summary>
	private void Start()
	{
        //Test if it's a PC
        if (SystemInfo.deviceType == DeviceType.Desktop)
        {   isPC = true;    }
        else
        {   isPC = false;    }
        
        //Device Info
        deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        // The key is derived from the device identifier and forced to 24 characters as TripleDES
        // requires.
        sSecretKey = deviceUniqueIdentifier;
        // A shorter identifier gets sAdd appended and is cut to 24 characters; a longer one keeps
        // its last 24 characters.
        if (sSecretKey.Length != 24)
        {    //PlayerPrefs.TripleDESEncrypt requires the key to exactly 24 characters
            if (sSecretKey.Length < 24)
            {
                string sAdd = "PLACEHOLDER_KEY_PADDING_";
                sSecretKey = sSecretKey + sAdd;
                sSecretKey = sSecretKey.Remove(24);    //Just to make sure
            }
            else
            {
                // For example, a 40-character identifier has its first 16 characters removed.
                sSecretKey = sSecretKey.Remove(0, sSecretKey.Length - 24);
            }
        }

		//Screen in Inches
		//51 cm per diagonal
		//51 cm x 0.393700787 = 20 in
		//3 in per diagonal = 7.62 cm
		//which is several times larger than the size of a typical human thumb (about .75 in, or 19 mm),
		// and just over .25 of the size of a man's hand 
		//https://en.wikipedia.org/wiki/Touchscreen
		//http://docs.unity3d.com/ScriptReference/Screen-dpi.html
		//https://en.wikipedia.org/wiki/Nexus_7_%282012_%26_2013%29
		//http://es.kioskea.net/forum/affich-2272427++tamano-real-de-los-puntos-en-pantallas-screen-dpi
		float fDiagonalPixels = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height);
		// A dpi outside 10..10000, including 0 when the device cannot report it, gives
		// screenInches 0. For example, 1280x800 at 213 dpi gives sqrt(1280² + 800²) ≈ 1509.4
		// pixels, and 1509.4 / 213 ≈ 7.09 inches.
		if ((Screen.dpi < 10.0f) || (Screen.dpi > 10000.0f))
			screenInches = 0.0f;
		else
			screenInches = fDiagonalPixels / Screen.dpi;

		//Settings Initialization
		settings.loadGameData = _loadGameData;
        
		// Settings start from inspector values or fixed defaults here and may be replaced by
		// LoadGameData further down.
		settings.language = _language;
        settings.bZombieFont = true;

        settings.bWideAngleView = true;

        settings.visualQuality = _visualQuality;
        settings.physicsQuality = _physicsQuality;
        
		settings.soundVolume = _soundVolume;
        settings.bAmbientSound = true;
        settings.bHeartAndBreathing = true;
        
		settings.bNoAds = false;
        settings.bGemsDoubler = false;
        settings.bUnlockAll = false;

        settings.bGameRated = false;

        settings.HeyZap = _HeyZap;
        settings.AdMob = _AdMob;
        settings.InAppBilling = _InAppBilling;

        settings.initialGems = _initialGems;
		// This gem count holds only when loading is disabled; LoadGameData otherwise sets gems
		// from the save or to 0.
		PlayerManager.GetStats().SetGems(settings.initialGems);

        settings.renderGUI = _renderGUI;
        
		settings.debugInfo = _debugInfo;

        settings.allUnlockedTesting = _allUnlockedTesting;
        settings.superPlayer = _superPlayer;
        settings.createZombieWaves = _createZombieWaves;
		
		//Change Game Status
		currentStatus = initialStatus;
		// All status fields are reset before ChangeStatus so that oldStatus and newStatus both
		// start equal to the initial status.
		newStatus = currentStatus;
		oldStatus = currentStatus;
        timeStatus = 0.0f;
        maxtimeStatus = 0.0f;
        frameStatus = 0;
		bStatusChangedLastFrame = false;
		// This sets the timer for the initial status and marks bStatusChangedLastFrame.
		ChangeStatus(initialStatus);
		
        // The package integrity checks run only on non-desktop devices and only when starting on
        // the main menu; a failed check calls Application.Quit.
        if (isPC == false)
        {
            if (OnMainMenu())
            {
                CheckAPKSignature();
                CheckNativeLibs();
            }
        }
		
		//Scene Initialization
		InitSceneData();
		// Reset before loading so that an absent or unreadable save starts from scene 0.
		openingChapterPlay = 0;
		openingScenePlay = 0;
		
		//Load previus or Init Data
		if (settings.loadGameData)
			LoadGameData();
		
		//Set Current Settings
		SetSettings();
		
		//Misc
		Application.targetFrameRate = -1;
		// Clears any pause left in timeScale, and the audio pause below, so each scene starts
		// running.
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		
		//Time Control
		timeLastSecond = Time.time;
		timeSecond = false;
		
		timeLastSecondHalf = Time.time;
		timeSecondHalf = false;
		
		timeLastSecondQuarter = Time.time;
		timeSecondQuarter = false;

		//Time Control
		realtimeTime = Time.realtimeSinceStartup;
		realtimeDeltaTime = 0.0f;

		//Escape Key Control
		bInputEscapePressed = false;

        //Tracking
        if (GameManager.OnMainMenu())
        {
            //Screen
            GA.API.Design.NewEvent("Screen:Inches", screenInches);
            // Bucket thresholds are in inches. For example, 7.09 inches falls in "Screen:Size:7"
            // because it is above 6, and 0 falls in Unknown.
            if (screenInches > 10.5f)
                GA.API.Design.NewEvent("Screen:Size:>10");
            else if (screenInches > 9.5f)
                GA.API.Design.NewEvent("Screen:Size:10");
            else if (screenInches > 8.0f)
                GA.API.Design.NewEvent("Screen:Size:9");
            else if (screenInches > 6.0f)
                GA.API.Design.NewEvent("Screen:Size:7");
            else if (screenInches > 4.75f)
                GA.API.Design.NewEvent("Screen:Size:5");
            else if (screenInches > 4.25f)
                GA.API.Design.NewEvent("Screen:Size:4.5");
            else if (screenInches > 3.75f)
                GA.API.Design.NewEvent("Screen:Size:4");
            else if (screenInches > 3.25f)
                GA.API.Design.NewEvent("Screen:Size:3.5");
            else if (screenInches > 1.0f)
                GA.API.Design.NewEvent("Screen:Size:<3.5");
            else
                GA.API.Design.NewEvent("Screen:Size:Unknown");
        
            GA.API.Design.NewEvent("Screen:Width", Screen.width);
            GA.API.Design.NewEvent("Screen:Height", Screen.height);
            // The larger of width and height is bucketed, so orientation does not matter. For
            // example, 800x1280 gives 1280, which lands in the 1280x800 bucket since it is above
            // 1150.
            int nBigScreenSize = Screen.width;
            if (Screen.height > nBigScreenSize)
                nBigScreenSize = Screen.height;
            // Values of 100 or less are reported as Unknown.
            if (nBigScreenSize > 1500)
                GA.API.Design.NewEvent("Screen:Resolution:>1280x800");
            else if (nBigScreenSize > 1150)
                GA.API.Design.NewEvent("Screen:Resolution:1280x800");
            else if (nBigScreenSize > 950)
                GA.API.Design.NewEvent("Screen:Resolution:1024x600");
            else if (nBigScreenSize > 830)
                GA.API.Design.NewEvent("Screen:Resolution:854x480");
            else if (nBigScreenSize > 650)
                GA.API.Design.NewEvent("Screen:Resolution:800x480");
            else if (nBigScreenSize > 400)
                GA.API.Design.NewEvent("Screen:Resolution:480x320");
            else if (nBigScreenSize > 100)
                GA.API.Design.NewEvent("Screen:Resolution:<480x320");
            else
                GA.API.Design.NewEvent("Screen:Resolution:Unknown");
        }

        //Scene
        if (GameManager.OnMainMenu())
			GA.API.Design.NewEvent("Scene:Start:" + sceneNames[(int)SceneData.eScene.MainMenu]);
		else
			GA.API.Design.NewEvent("Scene:Start:" + GetCurrentSceneLoadName());

        //Internet
        if (Application.internetReachability == NetworkReachability.NotReachable)
            GA.API.Design.NewEvent("Game:NoInternet");
    }
    
	/// <summary>
	/// Fills the name table used by the scene lookups and, outside the main menu, finds the scene's
	/// SceneData component.
	/// </summary>
	private void InitSceneData()
	{
		// 28 entries: 25 play scenes plus Sandbox, Camp and MainMenu; every eScene value used here
		// must be below 28.
		sceneNames = new string[27 + 1];
		sceneNames[(int)SceneData.eScene.Scene_I] = "11_Village";
		sceneNames[(int)SceneData.eScene.Scene_II] = "12_Village";
		sceneNames[(int)SceneData.eScene.Scene_III] = "13_Village";
		sceneNames[(int)SceneData.eScene.Scene_IV] = "14_Village";
		sceneNames[(int)SceneData.eScene.Scene_V] = "15_Village";
		sceneNames[(int)SceneData.eScene.Scene_VI] = "21_Cemetery";
		sceneNames[(int)SceneData.eScene.Scene_VII] = "22_Cemetery";
		sceneNames[(int)SceneData.eScene.Scene_VIII] = "23_Cemetery";
		sceneNames[(int)SceneData.eScene.Scene_IX] = "24_Cemetery";
		sceneNames[(int)SceneData.eScene.Scene_X] = "25_Cemetery";
		sceneNames[(int)SceneData.eScene.Scene_XI] = "31_Forest";
		sceneNames[(int)SceneData.eScene.Scene_XII] = "32_Forest";
		sceneNames[(int)SceneData.eScene.Scene_XIII] = "33_Forest";
		sceneNames[(int)SceneData.eScene.Scene_XIV] = "34_Forest";
		sceneNames[(int)SceneData.eScene.Scene_XV] = "35_Forest";
		sceneNames[(int)SceneData.eScene.Scene_XVI] = "41_Cave";
		sceneNames[(int)SceneData.eScene.Scene_XVII] = "42_Cave";
		sceneNames[(int)SceneData.eScene.Scene_XVIII] = "43_Cave";
		sceneNames[(int)SceneData.eScene.Scene_XIX] = "44_Cave";
		sceneNames[(int)SceneData.eScene.Scene_XX] = "45_Cave";
		sceneNames[(int)SceneData.eScene.Scene_XXI] = "51_Dungeons";
		sceneNames[(int)SceneData.eScene.Scene_XXII] = "52_Dungeons";
		sceneNames[(int)SceneData.eScene.Scene_XXIII] = "53_Dungeons";
		sceneNames[(int)SceneData.eScene.Scene_XXIV] = "54_Dungeons";
		sceneNames[(int)SceneData.eScene.Scene_XXV] = "55_Dungeons";
		sceneNames[(int)SceneData.eScene.Sandbox] = "61_Sandbox";
		sceneNames[(int)SceneData.eScene.Camp] = "62_Camp";
		sceneNames[(int)SceneData.eScene.MainMenu] = "00_MainMenu";
		
		// Outside the main menu the scene must have a root object named SceneData, or GetComponent
		// is called on a null reference.
		if (GameManager.OnMainMenu() == false)
		{
			GameObject pSceneData = GameObject.Find("/SceneData");
			sceneData = pSceneData.GetComponent<SceneData>();
		}
	}

	/// <summary>
	/// Runs every frame: timing flags, real-time delta, the Escape flag, any queued status change,
	/// and the per-status rules.
	/// </summary>
	private void Update()
	{
        //////////////////////////////////////////////////////////////////////////////////////
        // Time Control
        //
        timeSecond = false;
        // The tick flags use scaled Time.time, so they stop while the game is paused.
        float fTimePassed = GameManager.TimePassed(timeLastSecond);
        if (fTimePassed > 1.0f)
        {    //Each fixed second
            // Moving the start forward by exactly one period keeps the overshoot and prevents
            // drift. For example, last = 10.0 and now = 11.03 give last = 11.0. A larger gap
            // raises one tick per frame until it is used up.
            timeLastSecond = Time.time - (fTimePassed - 1.0f);
            timeSecond = true;
        }
        
        timeSecondHalf = false;
        fTimePassed = GameManager.TimePassed(timeLastSecondHalf);
        if (fTimePassed > 0.5f)
        {    //Each fixed half second
            timeLastSecondHalf = Time.time - (fTimePassed - 0.5f);
            timeSecondHalf = true;
        }
        
        timeSecondQuarter = false;
        fTimePassed = GameManager.TimePassed(timeLastSecondQuarter);
        if (fTimePassed > 0.25f)
        {    //Each fixed quarter second
            timeLastSecondQuarter = Time.time - (fTimePassed - 0.25f);
            timeSecondQuarter = true;
        }

        //////////////////////////////////////////////////////////////////////////////////////
        // Real Time Control
        //
		float currentRealTime = Time.realtimeSinceStartup;
		// Unscaled delta; it still grows while timeScale is 0.
		realtimeDeltaTime = currentRealTime - realtimeTime;
		realtimeTime = currentRealTime;
		
        //////////////////////////////////////////////////////////////////////////////////////
        // Escape Key Control
        //
		bInputEscapePressed = Input.GetKeyUp(KeyCode.Escape);

		
        //////////////////////////////////////////////////////////////////////////////////////
        // Change Game Status
        //
		if (currentStatus != newStatus)
		{
			// A queued request is applied here before the status switch below, so the new status's
			// rules run in the same frame.
			ChangeStatus(newStatus);
		}

		// The flag stays true for the frame of the change and is cleared in this component's next
		// Update.
		if (frameStatus != Time.frameCount)
		{
			bStatusChangedLastFrame = false;
		}

		// Only StartingScene, OnPlayScene and the two ending states do work; MainMenu and
		// OnPauseScene wait for requests.
		switch (currentStatus)
		{
            case eStatus.MainMenu:
            break;
                
            //////////////////////////////////////////////////////////////////////////////////
            // Waits until loading textures, etc and warming up the graphics engine
            //
		    case eStatus.StartingScene:
			    // After 5 seconds of scaled time the scene goes straight to OnPlayScene without
			    // going through the request queue.
			    if (GameManager.TimePassed(timeStatus) > maxtimeStatus)
			    {	ChangeStatus(eStatus.OnPlayScene);	}
		    break;
            
		    case eStatus.OnPlayScene:
                // Sandbox never ends, so the death and last-wave checks are skipped there.
                if (sceneData.scene != SceneData.eScene.Sandbox)
                {
			        // Death is checked before the wave count, so dying on the last wave ends as
			        // failed.
			        if (PlayerManager.IsDead())
			        {
				        //Change to End Scene
                        ChangeStatus(eStatus.EndingSceneFailed);
                        GUIManager.HideGUI();

						//Extra Disturbing Movement ;-)
						Camera.main.rigidbody.useGravity = true;
						// The main camera must have a Rigidbody, because gravity, a push and a
						// roll are applied to it directly.
						float fPlus = 1.0f;
						// Yaw above 180 degrees flips the sign. For example, yaw 270 gives force
						// (-400, 200, 0) and torque +7 about z, while yaw 90 gives (400, 200, 0)
						// and -7.
						if (Camera.main.transform.eulerAngles.y > 180.0f)				
							fPlus = -1.0f;
						// Uses the default force mode of AddForce, applied once at the moment of
						// death.
						Camera.main.rigidbody.AddForce(400.0f * fPlus, 200.0f, 0.0f);
						Camera.main.rigidbody.AddTorque(0.0f, 0.0f, -7.0f * fPlus);
                        
                        //Sound
                        SFXManager.PutPlayerDeadSound();
			        }
			        else if (ZombieManager.nWave == ZombieManager.maxWaves)
			        {
				        //Change to End Scene
                        ChangeStatus(eStatus.EndingSceneAlive);
			        }
                }
		    break;
            
		    case eStatus.OnPauseScene:
		    break;
            
            //////////////////////////////////////////////////////////////////////////////////
            // Waits until Post Scene Menu is activated
            //
		    case eStatus.EndingSceneFailed:
			    // Waits 11.5 seconds of scaled time, with the game unpaused and the menu still on
			    // the Game screen, and skips when the menu is already headed to PostScene.
			    if ((GameManager.TimePassed(timeStatus) > maxtimeStatus) && !GameManager.GamePaused() &&
                    (MenuManager.currentScreen == MenuManager.eMenuScreen.Game) &&
                    (MenuManager.nextScreen != MenuManager.eMenuScreen.PostScene))
                {
					// Progress is saved before the post-scene menu opens, and is skipped when
					// loadGameData is false.
					SaveGameData();

					MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.PostScene, false, false);
                    GA.API.Design.NewEvent("Scene:Dead:" + GetCurrentSceneLoadName());
                    if (!PlayerManager.GetStats().EnoughBaseForce())
                        GA.API.Design.NewEvent("Scene:DeadNoForce:" + GetCurrentSceneLoadName());
                    GA.API.Design.NewEvent("Scene:nWave:" + GetCurrentSceneLoadName(), ZombieManager.nWave);
                    GA.API.Design.NewEvent("Scene:CollectedGems:" + GetCurrentSceneLoadName(), PlayerManager.GetStats().GetGemsCollected());
                }
		    break;
            
            //////////////////////////////////////////////////////////////////////////////////
            // Waits until Post Scene Menu is activated
            //
		    case eStatus.EndingSceneAlive:
                // Uses the same wait and menu conditions as the failed ending, after the last wave
                // is reached.
                if ((GameManager.TimePassed(timeStatus) > maxtimeStatus) && !GameManager.GamePaused() &&
                    (MenuManager.currentScreen == MenuManager.eMenuScreen.Game) &&
                    (MenuManager.nextScreen != MenuManager.eMenuScreen.PostScene))
                {
					// Saves first, then opens the post-scene menu and calls GA.API.Design.NewEvent
					// with the wave count and collected gems.
					SaveGameData();

					MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.PostScene, false, false);
                    GA.API.Design.NewEvent("Scene:EndWaves:" + GetCurrentSceneLoadName());
                    GA.API.Design.NewEvent("Scene:nWave:" + GetCurrentSceneLoadName(), ZombieManager.nWave);
                    GA.API.Design.NewEvent("Scene:CollectedGems:" + GetCurrentSceneLoadName(), PlayerManager.GetStats().GetGemsCollected());
                }
		    break;
        }
	}
	
#endregion
}
