/*
 * Keeps the Android build files in line with the SDK settings asset. UpdateAndroidSettings first
 * edits the Android manifest and then a google-services XML resource file. The manifest gets
 * meta-data entries under its application node, built from GPSDKSettings. The resource file gets
 * string entries built from google-services.json plus the Google game ID. Both edits go through
 * SetOrReplaceXmlElement, which swaps in an existing child with the same element name and name
 * attribute or appends a new one. Each file is then written back in place with two-space
 * indentation and CRLF line breaks.
 */
using UnityEngine;
using UnityEditor;

using System;
using System.IO;
using System.Xml;

namespace Lorrotix.Platform
{ 
	public class GPSDKAndroidSettings
	{
		/// <summary>
		/// Every path here is joined onto Application.dataPath, the project's Assets folder, before
		/// use.
		/// </summary>
		public const string AndroidManifestFile = "Plugins/Android/AndroidManifest.xml";
		
		public const string GoogleServicesXmlFile = "Plugins/Android/Firebase/res/values/google-services.xml";
		public const string GoogleServicesJsonFile = "Plugins/Android/google-services.json";

		public const string GoogleGameIDMetaDataName = "com.google.android.gms.games.APP_ID";
		public const string GoogleAppGameIDMetaDataName = "com.google.android.gms.appstate.APP_ID";
		public const string FacebookIDMetaDataName = "com.facebook.sdk.ApplicationId";
		public const string OnestoreIDMetaDataName = "ONESTORE_ID";
		public const string UnityBuildMetaDataName = "BUILD_TYPE";

		/// <summary>
		/// The manifest is updated first and the resource file second; the two edits share nothing
		/// but the settings asset.
		/// </summary>
		public static void UpdateAndroidSettings()
		{
			// Manifest file
			string fullPath = Path.Combine(Application.dataPath, AndroidManifestFile);
			// This only makes sure the manifest's folder exists. XmlDocument.Load still needs the
			// manifest file itself to be there.
			Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
			UpdateManifest(fullPath);
			
			string fullXmlPath = Path.Combine(Application.dataPath, GoogleServicesXmlFile);
			UpdateGoogleServices(fullXmlPath);
		}
		
   		static void UpdateManifest(string fullPath)
		{
			string googleGameID = GPSDKSettings.GoogleGameID;
			string facebookID = GPSDKSettings.FacebookID;
			string onestoreID = GPSDKSettings.OnestoreID;
			
			XmlDocument doc = new XmlDocument();
			// With no resolver, no external resources are fetched while the document loads.
			doc.XmlResolver = null;
			doc.Load(fullPath);
			
			if (doc == null)
			{
				Debug.LogError("Couldn't load " + fullPath);
				return;
			}
			
			// The document's direct children can include the XML declaration as well as the root,
			// so the search matches by name to get the manifest element.
			XmlNode manifestNode = FindChildNode(doc, "manifest");

			XmlNode applicationNode = FindChildNode(manifestNode, "application");

			if (applicationNode == null)
			{
				Debug.LogError("Error parsing " + fullPath);
				return;
			}
		
			// This is the namespace URI bound to the android prefix. It is used below for both the
			// name and the value attribute of every meta-data element.
			string ns = applicationNode.GetNamespaceOfPrefix("android");
		
			if (googleGameID.Length > 0)
			{
				XmlElement googleGameIDElem = doc.CreateElement("meta-data");
				googleGameIDElem.SetAttribute("name", ns, GoogleGameIDMetaDataName);
				// The stored value is the ID after a literal backslash and a space.
				googleGameIDElem.SetAttribute("value", ns, string.Format(@"\ "+googleGameID));
				SetOrReplaceXmlElement(applicationNode, googleGameIDElem);
			}

			// The same Google game ID is written a second time, under the appstate meta-data name.
			if (googleGameID.Length > 0)
			{
				XmlElement googleGameIDElem = doc.CreateElement("meta-data");
				googleGameIDElem.SetAttribute("name", ns, GoogleAppGameIDMetaDataName);
				googleGameIDElem.SetAttribute("value", ns, string.Format(@"\ "+googleGameID));
				SetOrReplaceXmlElement(applicationNode, googleGameIDElem);
			}

			if (facebookID.Length > 0)
			{
				XmlElement facebookIDElem = doc.CreateElement("meta-data");
				facebookIDElem.SetAttribute("name", ns, FacebookIDMetaDataName);
				// The value is a backslash, a space, "fb" and then the ID, so an ID of 123 is
				// stored as "\ fb123".
				facebookIDElem.SetAttribute("value", ns, string.Format(@"\ fb"+facebookID));
				SetOrReplaceXmlElement(applicationNode, facebookIDElem);
			}

			// This element is written on every run. A Google Play build gets an empty value. Any
			// other build gets the OneStore ID, or no value attribute at all when that ID is
			// empty.
			XmlElement onestoreIDElem = doc.CreateElement("meta-data");
			onestoreIDElem.SetAttribute("name", ns, OnestoreIDMetaDataName);
			if (!GPSDKSettings.IsGooglePlayBuild)
			{
				if (onestoreID.Length > 0)
				{
					onestoreIDElem.SetAttribute("value", ns, onestoreID);
				}
			}
			else
			{
				onestoreIDElem.SetAttribute("value", ns, "");
			}
			SetOrReplaceXmlElement(applicationNode, onestoreIDElem);
			
			XmlElement buildtypeIDElem = doc.CreateElement("meta-data");
			buildtypeIDElem.SetAttribute("name", ns, UnityBuildMetaDataName);
			// The build type value is fixed and does not depend on any setting.
			buildtypeIDElem.SetAttribute("value", ns, "UNITY_BUILD");
			SetOrReplaceXmlElement(applicationNode, buildtypeIDElem);

			
			// Save the modified file
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "  ";
			// NewLineHandling.Replace also turns the line breaks inside text content into CRLF.
			settings.NewLineChars = "\r\n";
			settings.NewLineHandling = NewLineHandling.Replace;
		
			// The manifest is overwritten at the same path it was loaded from.
			using (XmlWriter writer = XmlWriter.Create(fullPath, settings))
			{
				doc.Save(writer);
			}
		}
		
		
		static void UpdateGoogleServices(string fullPath)
		{
			// 우선 로드 먼저 한번만
			string fullJsonPath = Path.Combine(Application.dataPath, GoogleServicesJsonFile);
			string jsonString;
			using (StreamReader sr = new StreamReader(fullJsonPath))
			{
				jsonString = sr.ReadToEnd();
			}
			if (jsonString == null || jsonString.Length <= 0) {
				GPSDK.PushLog("[UpdateGoogleServices] jsonString error : " + jsonString);
				return;
			}
			
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(fullPath);
			
			if (doc == null)
			{
				GPSDK.PushLog("[UpdateGoogleServices] Couldn't load " + fullPath);
				return;
			}
			
			XmlNode resourcesNode = FindChildNode(doc, "resources");
			
			if (resourcesNode == null)
			{
				GPSDK.PushLog("[UpdateGoogleServices] Error parsing " + fullPath);
				return;
			}

			string googleGameID = GPSDKSettings.GoogleGameID;
			
			string projectID = "";
			string googleApiKey = "";
			string googleAppID = "";
			
			JSONObject json = new JSONObject(jsonString);
			// Only the first client entry and its first API key are read.
			projectID = json["project_info"]["project_id"].str;
			googleApiKey = json["client"][0]["api_key"][0]["current_key"].str;
			googleAppID = json["client"][0]["client_info"]["mobilesdk_app_id"].str;
			
			if (googleGameID.Length > 0)
			{
				GPSDK.PushLog("[UpdateGoogleServices] googleID : "+googleGameID);
				XmlElement googlesrvElem = doc.CreateElement("string");
				// The sender ID string comes from the Google game ID setting, not from the JSON.
				googlesrvElem.SetAttribute("name", "", "gcm_defaultSenderId");
				googlesrvElem.SetAttribute("translatable", "", "false");
				googlesrvElem.InnerText = googleGameID;
				SetOrReplaceXmlElement(resourcesNode, googlesrvElem);
			}

			if (projectID.Length > 0)
			{
				GPSDK.PushLog("[UpdateGoogleServices] projectID : "+projectID);
				XmlElement googlesrvElem = doc.CreateElement("string");
				googlesrvElem.SetAttribute("name", "", "project_id");
				googlesrvElem.SetAttribute("translatable", "", "false");
				googlesrvElem.InnerText = projectID;
				SetOrReplaceXmlElement(resourcesNode, googlesrvElem);
			}
			
			if (googleApiKey.Length > 0)
			{
				// Only the fact of the update is logged, not the key itself.
				GPSDK.PushLog("[UpdateGoogleServices] googleApiKey updated");
				XmlElement googlesrvElem = doc.CreateElement("string");
				googlesrvElem.SetAttribute("name", "", "google_api_key");
				googlesrvElem.SetAttribute("translatable", "", "false");
				googlesrvElem.InnerText = googleApiKey;
				SetOrReplaceXmlElement(resourcesNode, googlesrvElem);
			}
			
			if (googleAppID.Length > 0)
			{
				GPSDK.PushLog("[UpdateGoogleServices] googleAppID : "+googleAppID);
				XmlElement googlesrvElem = doc.CreateElement("string");
				googlesrvElem.SetAttribute("name", "", "google_app_id");
				googlesrvElem.SetAttribute("translatable", "", "false");
				googlesrvElem.InnerText = googleAppID;
				SetOrReplaceXmlElement(resourcesNode, googlesrvElem);
			}
			
			// Save the modified file
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "  ";
			settings.NewLineChars = "\r\n";
			settings.NewLineHandling = NewLineHandling.Replace;
		
			using (XmlWriter writer = XmlWriter.Create(fullPath, settings))
			{
				doc.Save(writer);
			}
		}
		
		/// <summary>
		/// Looks only at direct children and returns the first one whose Name equals the given
		/// name, or null if there is none.
		/// </summary>
		static XmlNode FindChildNode(XmlNode parent, string name)
		{
    		XmlNode curr = parent.FirstChild;
			
			while(curr != null)
			{
				if (curr.Name.Equals(name))
				{
					return curr;
				}
				curr = curr.NextSibling;
			}
			return null;
		}
		
		/// <summary>
		/// The match uses the new element's own tag name and name attribute. A matching child is
		/// replaced in place and keeps its position; otherwise the new element is appended at the
		/// end.
		/// </summary>
		static void SetOrReplaceXmlElement(XmlNode parent, XmlElement newElement)
		{
			string nameValue = newElement.GetAttribute("name");
			string elementType = newElement.Name;
			
			XmlElement currentElement;
			// Look for an existing element
			if (TryFindElementWithAndroidName(parent, nameValue, out currentElement, elementType))
			{
				// Replace existing element
				parent.ReplaceChild(newElement, currentElement);
			}
			else
			{
				// Add new element
				parent.AppendChild(newElement);
			}
		}
		
		/// <summary>
		/// Walks the direct element children and returns the first one whose tag equals elementType
		/// and whose name attribute, in the parent's android namespace, equals attrNameValue. If
		/// nothing matches, element is set to null and the method returns false.
		/// </summary>
		static bool TryFindElementWithAndroidName(XmlNode parent, string attrNameValue, out XmlElement element, string elementType = "activity")
		{
			string ns = parent.GetNamespaceOfPrefix("android");

			XmlNode curr = parent.FirstChild;

			while(curr != null)
			{
				XmlElement elem = curr as XmlElement;
				if (elem != null 
				&& elem.Name == elementType )
				{
				    if (elem.GetAttribute("name", ns) == attrNameValue)
					{
						element = elem;
						return true;
					}
				}
				curr = curr.NextSibling;
			}
			element = null;
			return false;
		}
	}
}
