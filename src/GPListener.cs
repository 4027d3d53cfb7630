/*
 * Relays events to game code through static delegate slots, one per event. Each public did...
 * method logs a tagged line with print, then calls its matching slot only when that slot is not
 * null, passing any string argument on unchanged. Every such method takes either no argument or
 * one string, the shape Unity's SendMessage can call by name on this component. Because the slots
 * are static, handlers outlive any single GPListener instance, and initListener clears them all at
 * once.
 */
using UnityEngine;

namespace Lorrotix.Platform
{
	// for Unity.
	public class GPListener : MonoBehaviour {
		public delegate void FinishedShowLogo();
		public delegate void FinishedLogin();
		public delegate void FinishedLoginForLink(); 
		public delegate void FailedLogin(string code);
		public delegate void FinishedLogout();
		public delegate void FailedLogout();
		public delegate void NotConnectedNetwork();
		public delegate void AgreedTerms();
		public delegate void ReceivedResponseCode(string code);
		public delegate void AllowedPermissions();
		public delegate void ReceivePushUrl(string url);
		public delegate void FinishedBilling(string state);
		public delegate void FinishedGetAccountLinkStatus();
		public delegate void TerminateApp();
		public delegate void ReceivedBannerLink(string url);
		public delegate void FinishedBanner(string name);
		
		/// <summary>
		/// Each slot holds whatever was last assigned to it: plain assignment replaces an earlier
		/// handler, while += chains several. All slots are null until set.
		/// </summary>
		public static FinishedShowLogo onFinishedShowLogo = null;
		public static FinishedLogin onFinishedLogin = null;
		public static FinishedLoginForLink onFinishedLoginForLink = null;
		public static FailedLogin onFailedLogin = null;
		public static FinishedLogout onFinishedLogout = null;
		public static FailedLogout onFailedLogout = null;
		public static NotConnectedNetwork onNotConnectedNetwork = null;
		public static AgreedTerms onAgreedTerms = null;
		public static ReceivedResponseCode onReceivedResponseCode = null;
		public static AllowedPermissions onAllowedPermissions = null;
		public static ReceivePushUrl onReceivePushUrl = null;
		public static FinishedBilling onFinishedBilling = null;
		public static FinishedGetAccountLinkStatus onFinishedGetAccountLinkStatus = null;
		public static TerminateApp onTerminateApp = null;
		public static ReceivedBannerLink onReceivedBannerLink = null;
		public static FinishedBanner onFinishedBanner = null;


		bool isSetDeviceToken = false;
		
		/// <summary>
		/// Sets all sixteen slots back to null, so call it before registering handlers; calling it
		/// afterwards silently drops every handler already assigned.
		/// </summary>
		public static void initListener() {
			print ("[GPListener] initListener");
			
			onFinishedShowLogo = null;
			onFinishedLogin = null;
			onFinishedLoginForLink = null;
			onFailedLogin = null;
			onFinishedLogout = null;
			onFailedLogout = null;
			onNotConnectedNetwork = null;
			onAgreedTerms = null;

			onReceivedResponseCode = null;
			onAllowedPermissions = null;
			onReceivePushUrl = null;
			onFinishedBilling = null;
			onFinishedGetAccountLinkStatus = null;
			onTerminateApp = null;
			onReceivedBannerLink = null;
			onFinishedBanner = null;
		}

		void Update () {
		}
		
		public void didFinishedShowLogo(){
			print("[GPListener] didFinishedShowLogo");
			// Looks up the scene object by the exact name LogoScene; when it is absent, the method
			// warns and returns without calling onFinishedShowLogo.
			GameObject obj = GameObject.Find("LogoScene");
			if (obj == null) {
				Debug.LogWarning("LogoScene object is not found. Put in LogoScene object in your scene.");
				return;
			}
			// The component is fetched by its type name as a string; if the object lacks it,
			// nothing happens and no callback runs.
			LogoScene logoScene = (LogoScene)obj.GetComponent("LogoScene");
			if (logoScene != null) {
				// The scene switch is requested first, so the handler runs only after goNextScene
				// has been called.
				logoScene.goNextScene();
				if (onFinishedShowLogo != null)
					onFinishedShowLogo();
			}
		}
		
		public void didFinishedLogin() { 
			print("[GPListener] didFinishedLogin");
			if (onFinishedLogin != null)
				onFinishedLogin();
		}

		public void didFinishedLoginForLink() { 
			print("[GPListener] didFinishedLoginForLink");
			if (onFinishedLoginForLink != null)
				onFinishedLoginForLink ();
		}
		
		public void didFailedLogin(string code) { 			
			// int.Parse throws on null or non-numeric text, which stops the method before the
			// callback. The parsed number only feeds the log, and the handler receives the
			// original string, so "-1" is logged as -1 and passed on as "-1".
			int errorCode = int.Parse(code);
			print("[GPListener] didFailedLogin : " +errorCode);
			if (onFailedLogin != null)
				onFailedLogin(code);
		}
		
		public void didFinishedLogout() { 
			print("[GPListener] didFinishedLogout");
			if (onFinishedLogout != null)
				onFinishedLogout();
		}
		
		public void didFailedLogout() { 
			print("[GPListener] didFailedLogout");
			if (onFailedLogout != null)
				onFailedLogout();
		}
		
		public void didNotConnectedNetwork() {
			print("[GPListener] didNotConnectedNetwork");
			if (onNotConnectedNetwork != null)
				onNotConnectedNetwork();
		}
		
		public void didAgreedTerms() {
			print("[GPListener] didAgreedTerms");
			if (onAgreedTerms != null)
				onAgreedTerms();
		}

		public void didReceivedResponseCode(string code) {
			// Follows the same parse rule as didFailedLogin: a code such as "abc" throws here, and
			// onReceivedResponseCode is never reached.
			int responseCode = int.Parse(code);
			print("[GPListener] didReceivedResponseCode : " +responseCode);
			if (onReceivedResponseCode != null)
				onReceivedResponseCode(code);
		}
		
		public void didAllowedPermissions() {
			print("[GPListener] didAllowedPermissions");
			if (onAllowedPermissions != null)
				onAllowedPermissions();
		}
		
		public void didReceivePushUrl(string url) {
			print("[GPListener] didReceivePushUrl : " +url);
			if (onReceivePushUrl != null)
				onReceivePushUrl(url);
		}
		
		/// <summary>
		/// The billing state arrives and leaves as text with no parsing, so any conversion to a
		/// number is left to the handler.
		/// </summary>
		public void didFinishedBilling(string state) {
			print("[GPListener] didFinishedBilling : " +state);
			if (onFinishedBilling != null)
				onFinishedBilling(state);
		}

		public void didFinishedGetAccountLinkStatus() {
			print("[GPListener] didFinishedGetAccountLinkStatus");
			if (onFinishedGetAccountLinkStatus != null)
				onFinishedGetAccountLinkStatus();
		}

		public void didTerminateApp() {
			print("[GPListener] didTerminateApp");
			if (onTerminateApp != null)
				onTerminateApp();
		}

		public void didReceivedBannerLink(string url) {
			print("[GPListener] didReceivedBannerLink : " +url);
			if (onReceivedBannerLink != null)
				onReceivedBannerLink(url);
		}

		public void didFinishedBanner(string name) {
			print("[GPListener] didFinishedBanner - name : " +name);
			if (onFinishedBanner != null)
				onFinishedBanner (name);
		}
	}
}
