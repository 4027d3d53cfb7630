using UnityEngine;
using System.Runtime.InteropServices;
using AOT;

namespace Lorrotix.Platform
{
	public class GPSDK : MonoBehaviour
	{
		#region IOS_INTERFACE

		[DllImport ("__Internal")]
		private static extern void iosSetGameRootViewController();
	
		[DllImport ("__Internal")]
		private static extern void iosInitSDK(string gameKey, int serviceMode);
		
		[DllImport ("__Internal")]
		private static extern string iosGetServiceMode();

		[DllImport ("__Internal")]
		private static extern void iosSetServiceMode(int mode);

		[DllImport ("__Internal")]
		private static extern int iosLogin(int type);

		[DllImport ("__Internal")]
		private static extern int iosLoginForLink(int type, bool checkLinked);
		
		[DllImport ("__Internal")]
		private static extern void iosShowLoginPopup();
		
		[DllImport ("__Internal")]
		private static extern void iosRestoreLogin();

		[DllImport ("__Internal")]
		private static extern void iosShowLogoPopup(bool fixedRotation);

		[DllImport ("__Internal")]
		private static extern void iosLogout();
		
		[DllImport ("__Internal")]
		private static extern void iosShowLogViewer();
		
		[DllImport ("__Internal")]
		private static extern void iosShowAccountInfo();
		
		[DllImport ("__Internal")]
		private static extern void iosClearAllCaches();
		
		[DllImport ("__Internal")]
		private static extern void iosShowAlertDialog(string message);
		
		[DllImport ("__Internal")]
		private static extern void iosSetScreenOrientation(int orientation);

		[DllImport ("__Internal")]
		private static extern string iosGetUser ();
	
		[DllImport ("__Internal")]
		private static extern void iosSendLocalPushNotification(int interval, string message);

		[DllImport ("__Internal")]
		private static extern void iosSendLocalPushNotificationEx(int interval, string message, string soundName);
		
		[DllImport ("__Internal")]
		private static extern void iosPurchaseItem(string productID);

		[DllImport ("__Internal")]
		private static extern void iosShowAlertLinkConfirm();
		
		[DllImport ("__Internal")]
		private static extern void iosGetAccountLinkStatus();

		[DllImport ("__Internal")]
		private static extern void iosShowBanner(string name);

		[DllImport ("__Internal")]
		private static extern void iosShowBannerTestPopup ();
		
		[DllImport ("__Internal")]
		private static extern void iosPushLog(string log);
		
		#endregion // IOS_INTERFACE

		public void messageByNative(string msg){
			print("[messageByNative] message : " + msg);
		}
		
		#region ANDROID_INTERFACE
		public static bool isGooglePlayBuild;
		
		private static string mainActivity = "com.unity3d.player.UnityPlayer";
		
		public static void javaCall(string package, string method, params object[] args){
			using AndroidJavaClass jc = new AndroidJavaClass(package);
			if(args == null)
				jc.Call(method);
			else
				jc.Call(method, args);
			
			Debug.Log ("[javaCall] : " + package + " method : " + method + " args : " + args);
		}
		
		public static void javaCallStatic(string package, string method, params object[] args){
			using AndroidJavaClass jc = new AndroidJavaClass(package);
			if(args == null)
				jc.CallStatic(method);
			else
				jc.CallStatic(method, args);
			Debug.Log ("[javaCallStatic] : " + package + " method : " + method + " args : " + args);
		}
		
		public static string javaCallStaticRet(string package, string method, params object[] args){
			using AndroidJavaClass jc = new AndroidJavaClass(package);
			if(args == null)
				return jc.CallStatic<string>(method);
			else
			{
				Debug.Log ("[javaCallStatic] : " + package + " method : " + method + " args : " + args);
				return jc.CallStatic<string>(method, args);
			}
		}
		
		public static bool javaCallStaticRetBool(string package, string method, params object[] args){
			using AndroidJavaClass jc = new AndroidJavaClass(package);
			if(args == null)
				return jc.CallStatic<bool>(method);
			else{
				Debug.Log ("[javaCallStaticRetBool] : " + package + " method : " + method + " args : " + args);
				return jc.CallStatic<bool>(method, args);
			}
		}
		
		public static int javaCallStaticRetInt(string package, string method, params object[] args){
			using AndroidJavaClass jc = new AndroidJavaClass(package);
			if(args == null)
				return jc.CallStatic<int>(method);
			else{
				Debug.Log ("[javaCallStaticRetInt] : " + package + " method : " + method + " args : " + args);
				return jc.CallStatic<int>(method, args);
			}
		}
		#endregion
		
		#region UNITY_Interface
		public static void initRootViewController() {
			#if UNITY_IPHONE
			iosSetGameRootViewController();
			#endif
		}
		//plugin들의 초기화 
		public static void InitSDK(){
		#if UNITY_IPHONE
		// ios 처리 
		string gameKey = GPSDKSettings.GameKey;
		int serviceMode = GPSDKSettings.ServiceMode.GetHashCode();
		Debug.Log("[GPSDK] InitSDK serviceMode : " + serviceMode);
		
		iosInitSDK(gameKey, serviceMode);

		#elif UNITY_ANDROID
		using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		using AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
		javaInitSDK(GPSDKSettings.GameKey, GPSDKSettings.ServiceMode.GetHashCode(), GPSDKSettings.IsGooglePlayBuild, obj);
		#endif 
		}
		
		public static string getServiceMode()
		{
			string mode = "alpha";
			
			#if UNITY_IPHONE
			// ios 처리 
			mode = iosGetServiceMode();
			#elif UNITY_ANDROID
			mode = javaGetServiceMode();
			#else
			return "";
			#endif 
			
			return mode;
		
		}
		
		public static void setServiceMode(int mode) {
		#if UNITY_IPHONE
		// ios 처리 
		iosSetServiceMode(mode);
		#elif UNITY_ANDROID
		javaSetServiceMode(mode);
		#endif // UNITY_IPHONE
		}
		
		public static GPUser getUser(){
			#if UNITY_IPHONE || UNITY_ANDROID
			#if UNITY_IPHONE
			string u_Info = iosGetUser();
			#else
			string u_Info = javaGetUser();
			#endif

			if(u_Info != "undefined user" && u_Info != null && u_Info.Length > 0 && u_Info != "undefined key")
			{
				string[] token = u_Info.Split(new char[]{'|'});
				GPUser user = new GPUser();
				user.isDormant = System.Convert.ToBoolean(token[0]);
				user.statLevel = token[1];
				user.country = token[2];
				user.serviceCode = token[3];
				user.pid = token[4];
				user.accountCode = token[5];
				user.platformCode = token[6];
				user.memberNo = token[7];
				user.nameSpace = token[8];
				user.gameID = token[9];
				user.password = token[10];
				user.accessToken = token[11];
				user.nickname = token[12];
				user.birthday = token[13];
				user.usernick = token[14];
				user.email = token[15];
				user.phone = token[16];
				user.isPush = System.Convert.ToBoolean(token[17]);
				user.emailopt = System.Convert.ToBoolean(token[18]);
				user.smsOpt = System.Convert.ToBoolean(token[19]);
				user.privateOpt = System.Convert.ToBoolean(token[20]);
				user.pushNightOpt = System.Convert.ToBoolean(token[21]);
				user.state = token[22];
				user.emailConf = System.Convert.ToBoolean(token[23]);
				user.banned = System.Convert.ToBoolean(token[24]);
				user.profileImageUrl = token[25];
				user.profileImagePath = token[26];
				user.channelUserID = token[27];

				return user;
			}
			#endif
			return null;
		}
		
		public static int Login(int type){
			#if UNITY_IPHONE
			return iosLogin(type);
			#elif UNITY_ANDROID
			return javaLogin(type);
			#endif 

			return -1;
		}
		
		public static int LoginForLink(int type, bool checkLinked)
		{
			PushLog ("[GPSDK] LoginForLink : " + type + " checkLinked : " + checkLinked);
			
			#if UNITY_IPHONE
			return iosLoginForLink (type, checkLinked);
			#else

			#if UNITY_ANDROID
			return javaLoginForLink (type, checkLinked);
			#else
			return -1;
			#endif

			#endif // UNITY_IPHONE
		
			return -1;
		}
		
		public static void ShowLoginPopup(){
			#if UNITY_IPHONE
			//ios 처리 
			iosShowLoginPopup();
			#elif UNITY_ANDROID
			javaShowLoginPopup();
			#endif 
		}
		
		public static void RestoreLogin(){
			#if UNITY_IPHONE
			//ios 처리 
			iosRestoreLogin();
			#elif UNITY_ANDROID
			javaRestoreLogin();
			#endif 
		}

		public static void ShowLogoPopup(bool fixedRotation){
			PushLog ("[GPSDK] ShowLogoPopup : " + fixedRotation);
			#if UNITY_IPHONE
			//ios 처리 
			iosShowLogoPopup(fixedRotation);
			#elif UNITY_ANDROID
			using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			using AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
			javaShowLogoPopup(obj);
			#endif 
		}
		
		public static void Logout(){
			#if UNITY_IPHONE
			//ios 처리 
			iosLogout();
			#elif UNITY_ANDROID
			javaLogout();
			#endif 
		}
		public static void SendLocalPushNotification(int interval, string message)
		{
			PushLog ("[GPSDK] SendLocalPushNotification - interval : " + interval + " message : " + message);
			#if UNITY_IPHONE
			//ios 처리 
			iosSendLocalPushNotification (interval, message);
			#elif UNITY_ANDROID
			javaSendLocalPushNotification (interval, message);
			#endif
		}
		
		public static void SendLocalPushNotificationEx(int interval, string message, string soundName)
		{
			PushLog ("[GPSDK] SendLocalPushNotificationEx - interval : " + interval + " message : " + message + " soundName : " + soundName);
			#if UNITY_IPHONE
			//ios 처리 
			iosSendLocalPushNotificationEx (interval, message, soundName);
			#elif UNITY_ANDROID
			javaSendLocalPushNotification(interval, message, soundName);
			#endif
		}

		public static void PurchaseItem(string productID)
		{
			#if UNITY_IPHONE
			//ios 처리
			
			iosPurchaseItem (productID);
			
			#elif UNITY_ANDROID
			javaPurchaseItem (productID, GPSDKSettings.IsGooglePlayBuild);
			
			#endif
		}
		
		public static void SetScreenOrientation(int orientation)
		{
			PushLog ("[GPSDK] SetScreenOrientation - orientation : " + orientation);
			#if UNITY_IPHONE
			iosSetScreenOrientation(orientation);
			#endif
		}

		public static void ShowLogViewer()
		{
			PushLog ("[GPSDK] ShowLogViewer");
			#if UNITY_IPHONE
			//ios 처리 
			iosShowLogViewer();
			#elif UNITY_ANDROID
			javaShowLogViewer();
			#endif
		}
		
		public static void showAccountInfoPopup()
		{
			#if UNITY_IPHONE
			//ios 처리 
			iosShowAccountInfo();
			#elif UNITY_ANDROID
			javaShowAccountInfo();
			#endif
		}
		
		public static void ClearAllCaches()
		{
			PushLog ("[GPSDK] ClearAllCaches");
			#if UNITY_IPHONE
			//ios 처리 
			iosClearAllCaches();
			#elif UNITY_ANDROID
			javaClearAllCaches();
			#endif
		}
		
		public static void ShowAlertDialog(string message)
		{
			#if UNITY_IPHONE
			//ios 처리 
			iosShowAlertDialog(message);
			#elif UNITY_ANDROID
			javaShowAlert(message);
			#endif
		}
		
		public static void ShowToastMessage(string message)
		{
		#if UNITY_IPHONE
		//ios 처리 
		
		#elif UNITY_ANDROID
		javaShowToastMessage(message);
		#endif
		}
		
		public static void ShowAlertLinkConfirm()
		{
			PushLog ("[GPSDK] ShowAlertLinkConfirm");
			#if UNITY_IPHONE
			iosShowAlertLinkConfirm();
			
			#elif UNITY_ANDROID
			javaShowAlertLinkConfirm();
			
			#endif
		}
		
		public static void GetAccountLinkStatus()
		{
			#if UNITY_IPHONE
			iosGetAccountLinkStatus();
		
			#elif UNITY_ANDROID
			javaGetAccountLinkStatus();
			
			#endif
		}
		
		public static void ShowAlertAccountInfo(string message)
		{
			PushLog ("[GPSDK] ShowAlertAccountInfo : " + message);
			
			#if UNITY_IPHONE
			// ios 처리 
			
			#elif UNITY_ANDROID
			javaShowAlertAccountInfo(message);
			
			#endif
		}

		public static void ShowBanner(string name)
		{
			#if UNITY_IPHONE
			iosShowBanner(name);
			
			#elif UNITY_ANDROID
			javaShowBanner(name);
			
			#endif
		}

		public static void ShowBannerTestPopup ()
		{
			PushLog ("[GPSDK] ShowBannerTestPopup");
			#if UNITY_IPHONE
			iosShowBannerTestPopup ();
			#elif UNITY_ANDROID
			javaShowBannerTestPopup ();
			#endif
		}
		
		public static void PushLog(string log)
		{
			#if UNITY_ANDROID
			javaPushLog(log);
			#endif
		}
		#endregion // UNITY_Interface
		
		#region JAVA_INTERFACE
		public static void javaInitSDK(string gameKey, int serviceMode, bool isGoogleStore, AndroidJavaObject obj)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaInitSDK", gameKey, serviceMode, isGoogleStore, obj);
		}
		
		public static void javaInitPush(string appId, string apiKey, AndroidJavaObject obj)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaInitPush", appId, apiKey, obj);
		}
		
		public static string javaGetServiceMode()
		{
			return javaCallStaticRet("com.gpsdk.JavaPlugin", "javaGetServiceMode", null);
		}
		
		public static void javaSetServiceMode(int mode)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaSetServiceMode", mode);
		}
		
		public static int javaLogin(int type)
		{
			return javaCallStaticRetInt("com.gpsdk.JavaPlugin", "javaLogin", type);
		}

		public static int javaLoginForLink(int type, bool checkLinked)
		{
			return javaCallStaticRetInt("com.gpsdk.JavaPlugin", "javaLoginForLink", type, checkLinked);
		}
		
		public static void javaShowLoginPopup()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowLoginPopup", null);
		}
		
		public static void javaRestoreLogin()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaRestoreLogin", null);
		}

		public static void javaShowLogoPopup(AndroidJavaObject obj)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowLogoPopup", obj);
		}
		
		public static void javaLogout()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaLogout", null);
		}
		
		public static void javaShowLogViewer()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowLogViewer", null);
		}
		
		public static void javaShowAccountInfo()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowAccountInfo", null);
		}
		
		public static void javaClearAllCaches()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaClearAllCaches", null);
		}
		
		public static string javaGetUser()
		{
			return javaCallStaticRet("com.gpsdk.JavaPlugin", "javaGetUser", null);
		}
		
		public static void javaShowAlert(string message)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowAlert", message);
		}
		
		public static void javaShowToastMessage(string message)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowToastMessage", message);
		}
		
		public static void javaSendLocalPushNotification(int interval, string message)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaSendLocalPushNotification", interval, message);
		}
		
		public static void javaSendLocalPushNotification(int interval, string message, string soundName)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaSendLocalPushNotification", interval, message, soundName);
		}
		
		public static void javaPurchaseItem(string productID, bool isGooglePlay)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaPurchaseItem", productID, isGooglePlay);
		}
		
		public static void javaShowAlertLinkConfirm()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowAlertLinkConfirm", null);
		}
		
		public static void javaGetAccountLinkStatus()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaGetAccountLinkStatus", null);
		}
		
		public static void javaShowAlertAccountInfo(string message)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowAlertAccountInfo", message);
		}
		
		public static void javaShowBanner(string name)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowBanner", name);
		}

		public static void javaShowBannerTestPopup()
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaShowBannerTestPopup", null);
		}

		public static void javaPushLog(string log)
		{
			javaCallStatic("com.gpsdk.JavaPlugin", "javaPushLog", log);
		}
		#endregion
	}
}
