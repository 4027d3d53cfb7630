/*
 * Gives each test a new temporary project as the current folder, deleting the previous one, and
 * clears the static GPSDKSettings instance so the settings come from the new project's asset.
 * Tests run one at a time because the current folder and these statics are shared by the whole
 * process.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorrotix.Platform.Tests
{
	// A new temporary Unity project made the current folder, with GPListener in its scene.
	static class Project
	{
		static string folder;

		public static void Open(string settings = null)
		{
			if (folder != null)
				Directory.Delete(folder, true);
			folder = Directory.CreateTempSubdirectory().FullName;
			Directory.SetCurrentDirectory(folder);
			typeof(GPSDKSettings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			if (settings != null)
				Write("Assets/Resources/GPSDK_Settings.asset", "{\"m_Script\": \"Lorrotix.Platform.GPSDKSettings\", " + settings + "}");
			if (GameObject.Find("GPListener") == null)
				new GameObject("GPListener").AddComponent<GPListener>();
			GPListener.initListener();
		}

		public static void Write(string path, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
		}
	}
}
