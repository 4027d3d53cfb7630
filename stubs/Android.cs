// Stand-in for the Android device: Unity's player activity and the SDK's native plug-in
// (com.gpsdk.JavaPlugin), which this machine lacks. Each call prints one line; answers go back as
// Unity messages to the GameObject "GPListener". The device's account is the record in the
// environment variable GPSDK_ACCOUNT (28 fields joined by '|'); billing answers unpaid.
using System;
using UnityEngine;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject(typeof(UnityPlayer));

		/// <summary>
		/// Here the message reaches the object's components at once, inside this call, while
		/// Unity's UnitySendMessage queues it for the Unity main thread; so in this stub a handler
		/// has already run when the plug-in call returns.
		/// </summary>
		public static void UnitySendMessage(string gameObject, string methodName, string message)
		{
			GameObject obj = GameObject.Find(gameObject);
			if (obj != null)
				obj.SendMessage(methodName, message);
		}
	}
}

namespace com.gpsdk
{
	using com.unity3d.player;

	public static class JavaPlugin
	{
		private static int serviceMode = -1;
		private static bool signedIn;

		private static void Print(string method, params object[] args)
		{
			Console.WriteLine("[JavaPlugin] " + method + "(" + string.Join(", ", args) + ")");
		}

		private static void Answer(string method, string message = "")
		{
			UnityPlayer.UnitySendMessage("GPListener", method, message);
		}

		private static string Account()
		{
			return Environment.GetEnvironmentVariable("GPSDK_ACCOUNT");
		}

		private static int SignIn(string answer)
		{
			signedIn = !string.IsNullOrEmpty(Account());
			if (!signedIn)
			{
				Answer("didFailedLogin", "-1");
				return -1;
			}
			Answer(answer);
			return 0;
		}

		public static void javaInitSDK(string gameKey, int serviceMode, bool isGoogleStore, AndroidJavaObject activity)
		{
			Print("javaInitSDK", gameKey, serviceMode, isGoogleStore);
			JavaPlugin.serviceMode = serviceMode;
		}

		public static void javaInitPush(string appId, string apiKey, AndroidJavaObject activity)
		{
			Print("javaInitPush", appId, apiKey);
		}

		public static string javaGetServiceMode()
		{
			Print("javaGetServiceMode");
			return serviceMode < 0 ? "alpha" : serviceMode == 0 ? "beta" : "real";
		}

		public static void javaSetServiceMode(int mode)
		{
			Print("javaSetServiceMode", mode);
			serviceMode = mode;
		}

		public static int javaLogin(int type)
		{
			Print("javaLogin", type);
			return SignIn("didFinishedLogin");
		}

		public static int javaLoginForLink(int type, bool checkLinked)
		{
			Print("javaLoginForLink", type, checkLinked);
			return SignIn("didFinishedLoginForLink");
		}

		public static void javaShowLoginPopup()
		{
			Print("javaShowLoginPopup");
		}

		public static void javaRestoreLogin()
		{
			Print("javaRestoreLogin");
			SignIn("didFinishedLogin");
		}

		public static void javaShowLogoPopup(AndroidJavaObject activity)
		{
			Print("javaShowLogoPopup");
			Answer("didFinishedShowLogo");
		}

		public static void javaLogout()
		{
			Print("javaLogout");
			bool wasSignedIn = signedIn;
			signedIn = false;
			Answer(wasSignedIn ? "didFinishedLogout" : "didFailedLogout");
		}

		public static void javaShowLogViewer()
		{
			Print("javaShowLogViewer");
		}

		public static void javaShowAccountInfo()
		{
			Print("javaShowAccountInfo");
		}

		public static void javaClearAllCaches()
		{
			Print("javaClearAllCaches");
		}

		public static string javaGetUser()
		{
			Print("javaGetUser");
			return signedIn ? Account() : "undefined user";
		}

		public static void javaShowAlert(string message)
		{
			Print("javaShowAlert", message);
		}

		public static void javaShowToastMessage(string message)
		{
			Print("javaShowToastMessage", message);
		}

		public static void javaSendLocalPushNotification(int interval, string message)
		{
			Print("javaSendLocalPushNotification", interval, message);
		}

		public static void javaSendLocalPushNotification(int interval, string message, string soundName)
		{
			Print("javaSendLocalPushNotification", interval, message, soundName);
		}

		public static void javaPurchaseItem(string productID, bool isGooglePlay)
		{
			Print("javaPurchaseItem", productID, isGooglePlay);
			// Billing is not rebuilt: every purchase ends as EBILLING_FAILED.
			Answer("didFinishedBilling", "-1");
		}

		public static void javaShowAlertLinkConfirm()
		{
			Print("javaShowAlertLinkConfirm");
		}

		public static void javaGetAccountLinkStatus()
		{
			Print("javaGetAccountLinkStatus");
			Answer("didFinishedGetAccountLinkStatus");
		}

		public static void javaShowAlertAccountInfo(string message)
		{
			Print("javaShowAlertAccountInfo", message);
		}

		public static void javaShowBanner(string name)
		{
			Print("javaShowBanner", name);
			Answer("didFinishedBanner", name);
		}

		public static void javaShowBannerTestPopup()
		{
			Print("javaShowBannerTestPopup");
		}

		public static void javaPushLog(string log)
		{
			Print("javaPushLog", log);
		}
	}
}
