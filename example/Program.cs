// Does Unity's part for a try of the plug-in: the editor's menu and Android settings in a Unity
// project folder (the argument, else the sample Project), then a scene whose game script calls GPSDK.
using System;
using System.IO;
using UnityEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrotix.Platform;

class Program
{
	static void Main(string[] args)
	{
		// Application.dataPath and the asset lookups follow the current folder, so the project
		// folder is made current before any editor or player call.
		Directory.SetCurrentDirectory(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "../../../Project"));

		// Editor
		EditorApplication.ExecuteMenuItem("GPSDK/Settings");
		// The menu item creates Assets/Resources/GPSDK_Settings.asset and selects it, as the
		// editor tests check, so activeObject here is the settings object.
		Debug.Log("[Editor] selected " + Selection.activeObject + ": game key " + GPSDKSettings.GameKey + ", service mode " + GPSDKSettings.ServiceMode);
		GPSDKAndroidSettings.UpdateAndroidSettings();
		Debug.Log("[Editor] " + File.ReadAllText(Path.Combine(Application.dataPath, GPSDKAndroidSettings.AndroidManifestFile)));
		Debug.Log("[Editor] " + File.ReadAllText(Path.Combine(Application.dataPath, GPSDKAndroidSettings.GoogleServicesXmlFile)));

		// Player
		GameObject listener = new GameObject("GPListener");
		// The object must be named GPListener: the device answers by message to that name, and an
		// answer finds nothing to reach without such an object.
		listener.AddComponent<GPListener>();
		listener.AddComponent<GPSDK>();
		new GameObject("LogoScene").AddComponent<LogoScene>().nextScene = "Main";
		// initListener clears all handlers, so it must run before they are set, not after.
		GPListener.initListener();
		GPListener.onFinishedShowLogo = () => Debug.Log("[Game] logo shown, scene " + SceneManager.GetActiveScene().name);
		GPListener.onFinishedLogin = () => Debug.Log("[Game] logged in");
		GPListener.onFailedLogin = code => Debug.Log("[Game] login failed: " + code);
		GPListener.onFinishedBilling = state => Debug.Log("[Game] billing state: " + state);
		GPListener.onFinishedBanner = name => Debug.Log("[Game] banner shown: " + name);
		GPListener.onFinishedLogout = () => Debug.Log("[Game] logged out");
		GPListener.onFailedLogout = () => Debug.Log("[Game] logout failed");

		GPSDK.InitSDK();
		GPSDK.ShowLogoPopup(false);
		// Login succeeds only when GPSDK_ACCOUNT holds a record; without it onFailedLogin gets
		// "-1", getUser gives null and Logout below reports onFailedLogout.
		GPSDK.Login((int)GPConstants.EPlatformType.EPlatformTypeGuest);
		GPUser user = GPSDK.getUser();
		Debug.Log(user == null ? "[Game] no user" : "[Game] user " + user.nickname + ", " + user.email + ", " + user.country + ", push " + user.isPush);
		// The device answers each purchase with billing state -1.
		GPSDK.PurchaseItem("gem_100");
		GPSDK.ShowBanner("main");
		GPSDK.Logout();
	}
}
