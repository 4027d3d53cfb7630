/*
 * Checks the editor side of the plug-in inside a fresh temporary project. Each test opens the
 * project with settings given as JSON members, may add a manifest, a google-services.json and an
 * empty strings file, runs the menu item or UpdateAndroidSettings, then reads the written files
 * back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEditor;
using Xunit;

namespace Lorrotix.Platform.Tests
{
	public class EditorTests
	{
		const string Android = "http://schemas.android.com/apk/res/android";
		const string Xml = "Assets/Plugins/Android/Firebase/res/values/google-services.xml";

		/// <summary>
		/// settings holds JSON members without braces, which Project.Open splices into the asset;
		/// json is written as given, so "" leaves google-services.json empty.
		/// </summary>
		static void AndroidProject(string settings, string json)
		{
			Project.Open(settings);
			Project.Write("Assets/Plugins/Android/AndroidManifest.xml", "<manifest xmlns:android=\"" + Android + "\"><application/></manifest>");
			Project.Write("Assets/Plugins/Android/google-services.json", json);
			Project.Write(Xml, "<resources/>");
		}

		static Dictionary<string, string> MetaData()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load("Assets/Plugins/Android/AndroidManifest.xml");
			// ToDictionary throws on a repeated name, so a meta-data entry written twice fails the
			// test instead of passing unnoticed.
			return doc.GetElementsByTagName("meta-data").Cast<XmlElement>().ToDictionary(e => e.GetAttribute("name", Android), e => e.GetAttribute("value", Android));
		}

		[Fact]
		public void SettingsMenuCreatesAndSelectsTheAsset()
		{
			Project.Open();
			Assert.True(EditorApplication.ExecuteMenuItem("GPSDK/Settings"));
			Assert.True(File.Exists("Assets/Resources/GPSDK_Settings.asset"));
			Assert.IsType<GPSDKSettings>(Selection.activeObject);
		}

		[Fact]
		public void SettingsAreReadFromTheAsset()
		{
			Project.Open("\"gameKey\": \"key1\", \"facebookID\": \"456\", \"landscapeMode\": false");
			Assert.Equal("key1", GPSDKSettings.GameKey);
			Assert.Equal("456", GPSDKSettings.FacebookID);
			Assert.False(GPSDKSettings.LandscapeMode);
		}

		[Fact]
		public void UpdateAndroidSettingsWritesManifestAndStringsOnce()
		{
			AndroidProject("\"googleGameID\": \"123\", \"facebookID\": \"456\", \"onestoreID\": \"789\", \"isGooglePlayBuild\": false",
				"{\"project_info\": {\"project_id\": \"sample\"}, \"client\": [{\"client_info\": {\"mobilesdk_app_id\": \"1:2:android:3\"}, \"api_key\": [{\"current_key\": \"AIza\"}]}]}");
			GPSDKAndroidSettings.UpdateAndroidSettings();
			GPSDKAndroidSettings.UpdateAndroidSettings();

			// From googleGameID 123, the games and appstate IDs are expected as backslash, space,
			// 123, and facebookID 456 as backslash, space, fb456; with isGooglePlayBuild false,
			// ONESTORE_ID keeps 789.
			Assert.Equal(new Dictionary<string, string> {
				{ "com.google.android.gms.games.APP_ID", "\\ 123" },
				{ "com.google.android.gms.appstate.APP_ID", "\\ 123" },
				{ "com.facebook.sdk.ApplicationId", "\\ fb456" },
				{ "ONESTORE_ID", "789" },
				{ "BUILD_TYPE", "UNITY_BUILD" },
			}, MetaData());
			XmlDocument doc = new XmlDocument();
			doc.Load(Xml);
			// project_id comes from project_info, google_app_id from the first client's
			// mobilesdk_app_id, google_api_key from its first current_key, and gcm_defaultSenderId
			// from googleGameID.
			Assert.Equal(new Dictionary<string, string> {
				{ "gcm_defaultSenderId", "123" },
				{ "project_id", "sample" },
				{ "google_api_key", "AIza" },
				{ "google_app_id", "1:2:android:3" },
			}, doc.GetElementsByTagName("string").Cast<XmlElement>().ToDictionary(e => e.GetAttribute("name"), e => e.InnerText));
		}

		[Fact]
		public void GooglePlayBuildGetsAnEmptyOnestoreID()
		{
			// With isGooglePlayBuild absent from the settings, ONESTORE_ID is expected empty even
			// though onestoreID is 789.
			AndroidProject("\"onestoreID\": \"789\"", "");
			GPSDKAndroidSettings.UpdateAndroidSettings();
			Assert.Equal("", MetaData()["ONESTORE_ID"]);
		}

		[Fact]
		public void EmptyGoogleServicesJsonLeavesTheXmlUntouched()
		{
			AndroidProject("\"googleGameID\": \"123\"", "");
			GPSDKAndroidSettings.UpdateAndroidSettings();
			Assert.Equal("<resources/>", File.ReadAllText(Xml));
			Assert.Equal("\\ 123", MetaData()["com.google.android.gms.games.APP_ID"]);
		}
	}
}
