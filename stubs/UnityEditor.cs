// Stand-in for the Unity editor (UnityEditor), which this machine lacks: only the members that the
// plug-in and the example call. An asset is written as plain JSON of its [SerializeField] fields,
// which a user edits as in the Inspector; "m_Script" names its class, as a Unity asset names its script.
using System;
using System.Reflection;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace UnityEditor
{
	[AttributeUsage(AttributeTargets.Class)]
	public class InitializeOnLoadAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class MenuItem : Attribute
	{
		public string menuItem;

		public MenuItem(string itemName)
		{
			menuItem = itemName;
		}
	}

	public static class Selection
	{
		public static UnityEngine.Object activeObject { get; set; }
	}

	public static class AssetDatabase
	{
		public static void CreateAsset(UnityEngine.Object asset, string path)
		{
			JsonObject json = new JsonObject();
			json["m_Script"] = asset.GetType().FullName;
			foreach (FieldInfo field in Resources.SerializedFields(asset.GetType()))
				json[field.Name] = JsonSerializer.SerializeToNode(field.GetValue(asset), field.FieldType);
			File.WriteAllText(path, json.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
		}
	}

	public static class EditorApplication
	{
		// Runs the [MenuItem] method of that path, as the editor's menu does.
		public static bool ExecuteMenuItem(string menuItemPath)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (Array.Find(assembly.GetReferencedAssemblies(), name => name.Name == typeof(MenuItem).Assembly.GetName().Name) == null)
					continue;
				foreach (Type type in assembly.GetTypes())
				{
					foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					{
						MenuItem item = method.GetCustomAttribute<MenuItem>();
						if (item != null && item.menuItem == menuItemPath)
						{
							method.Invoke(null, null);
							return true;
						}
					}
				}
			}
			return false;
		}
	}
}
