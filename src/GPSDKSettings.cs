/*
 * Holds the SDK's editor-side configuration in a single ScriptableObject asset. The static
 * properties all read through Settings, which loads the asset lazily from Resources and creates it
 * on first use. GPSDK and GPSDKAndroidSettings read their keys, IDs, service mode and store choice
 * from here.
 */
using UnityEngine;
using UnityEditor;
using System.IO;

namespace Lorrotix.Platform {
	[InitializeOnLoadAttribute]
	public class GPSDKSettings : ScriptableObject
	{
		private const string settingsPath = "Resources";
		private const string settingsAssetName = "GPSDK_Settings";
		private const string settingsAssetExtension = ".asset";

		/// <summary>
		/// Caches the loaded asset, so Resources.Load runs only while the cache is still null.
		/// </summary>
		private static GPSDKSettings instance;
		
		[SerializeField]
		private string gameKey = "";
		
		[SerializeField]
		private string googleGameID = "";
		[SerializeField]
		private string googleClientID = "";
		[SerializeField]
		private string googleURLTypes = "";
		
		[SerializeField]
		private string facebookID = "";
		[SerializeField]
		private string facebookDisplayName = "";
		
		[SerializeField]
		private string onestoreID = "";

		[SerializeField]
		private GPConstants.EServiceMode serviceMode = GPConstants.EServiceMode.EServiceModeAlpha;

		[SerializeField]
		private bool landscapeMode = true;
		
		[SerializeField]
		private bool isGooglePlayBuild = true;

		
		public static string GameKey
		{
			get {
				return Settings.gameKey;
			}
		}
		
		public static string GoogleGameID
		{
			get {
				return Settings.googleGameID;
			}
		}

		public static string GoogleClientID
		{
			get {
				return Settings.googleClientID;
			}
		}

		public static string GoogleURLTypes
		{
			get {
				return Settings.googleURLTypes;
			}
		}

		public static string FacebookID
		{
			get {
				return Settings.facebookID;
			}
		}

		public static string FacebookDisplayName
		{
			get {
				return Settings.facebookDisplayName;
			}
		}

		public static string OnestoreID
		{
			get {
				return Settings.onestoreID;
			}
		}
		
		public static GPConstants.EServiceMode ServiceMode
		{
			get {
				return Settings.serviceMode;
			}
		}
		
		public static bool LandscapeMode
		{
			get {
				return Settings.landscapeMode;
			}
		}
		
		public static bool IsGooglePlayBuild
		{
			get {
				return Settings.isGooglePlayBuild;
			}
		}

		private static GPSDKSettings Settings
		{
			get {
				if (instance == null)
				{
					// Resources.Load finds the asset by name in any Resources folder of the
					// project.
					instance = Resources.Load(settingsAssetName) as GPSDKSettings;
					
					if (instance == null)
					{
						// If not found, autocreate the asset object.
						instance = ScriptableObject.CreateInstance<GPSDKSettings>();
						// The folder is created on disk first so that AssetDatabase.CreateAsset
						// has somewhere to write.
						string properPath = Path.Combine(Application.dataPath, settingsPath);
						if (!Directory.Exists(properPath)) {
							Directory.CreateDirectory(properPath);
						}

						// The path resolves to Assets/Resources/GPSDK_Settings.asset, which
						// matches the name used by Resources.Load above.
						string fullPath = Path.Combine(Path.Combine("Assets", settingsPath), settingsAssetName + settingsAssetExtension);
						AssetDatabase.CreateAsset(instance, fullPath);
					}
				}
				return GPSDKSettings.instance;
			}
		}

		/// <summary>
		/// Selecting the asset opens it in the Inspector and creates it first if it does not exist
		/// yet.
		/// </summary>
		[MenuItem("GPSDK/Settings")]
		private static void SetSettings()
		{
			Selection.activeObject = GPSDKSettings.Settings;
		}
 
	}
}
