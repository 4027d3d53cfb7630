// Stand-in for the Unity engine (UnityEngine), which this machine lacks: only the members that the
// plug-in, the other stand-ins and the example call. Assets are the plain JSON files that the
// editor stand-in writes; Android classes are the stand-ins of the device, found by their Java name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}

	public class Component : Object
	{
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			return new T();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		// The editor runs in the project's folder, and its assets are in Assets.
		public static string dataPath
		{
			get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets"); }
		}
	}

	public static class Resources
	{
		// Reads NAME.asset from any Resources folder under Assets; "m_Script" names the asset's class.
		public static Object Load(string path)
		{
			if (!Directory.Exists(Application.dataPath))
				return null;
			foreach (string file in Directory.GetFiles(Application.dataPath, path + ".asset", SearchOption.AllDirectories))
			{
				if (Path.GetFileName(Path.GetDirectoryName(file)) != "Resources")
					continue;
				JsonNode json = JsonNode.Parse(File.ReadAllText(file));
				Type type = FindType((string)json["m_Script"]);
				Object asset = (Object)Activator.CreateInstance(type);
				foreach (FieldInfo field in SerializedFields(type))
				{
					if (json[field.Name] != null)
						field.SetValue(asset, json[field.Name].Deserialize(field.FieldType));
				}
				return asset;
			}
			return null;
		}

		internal static Type FindType(string fullName)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(fullName);
				if (type != null)
					return type;
			}
			return null;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.IsDefined(typeof(SerializeField)))
					yield return field;
			}
		}
	}

	public class GameObject : Object
	{
		private static readonly List<GameObject> scene = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(obj => obj.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			components.Add(component);
			return component;
		}

		public Component GetComponent(string type)
		{
			return components.Find(component => component.GetType().Name == type);
		}

		// Calls the method on each component that has it, with the value or, if it takes none, without.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName);
				if (method == null)
					continue;
				object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	// A Java object or class on the device: here a stand-in class of stubs, called by reflection.
	public class AndroidJavaObject : IDisposable
	{
		private readonly Type type;

		internal AndroidJavaObject(Type type)
		{
			this.type = type;
		}

		// No JNI reference is held here, so there is nothing to release.
		public void Dispose()
		{
		}

		// The stand-in classes are static, so an object's calls go to its class.
		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)type.GetField(fieldName).GetValue(null);
		}

		// Java overloads are told apart by the number of arguments.
		private object Invoke(string methodName, object[] args)
		{
			foreach (MethodInfo method in type.GetMethods())
			{
				if (method.Name == methodName && method.GetParameters().Length == args.Length)
					return method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			throw new MissingMethodException(type.FullName, methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(typeof(AndroidJavaClass).Assembly.GetType(className, true))
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		private static Scene active;

		public static void LoadScene(string sceneName)
		{
			active.name = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return active;
		}
	}
}
