// Stand-in for the Unity engine (UnityEngine): a plain object tree with components, saved
// preferences and a frame loop that calls Start and Update. No rendering, physics or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			// The component keeps a copy of the object's name taken here. In Unity a component's
			// name is its object's name, so renaming one renames both.
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				// The local position is kept when the parent changes, whereas Unity's parent
				// setter keeps the world position.
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		/// <summary>min included, max left out, as in Unity's int overload.</summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>
	/// Values by key, kept in PlayerPrefs.txt in the working directory: Save writes the file and
	/// the first use reads it back.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FileName)) return values;
				foreach (string line in File.ReadAllLines(FileName))
				{
					string[] part = line.Split(new[] { '\t' }, 3);
					if (part[1] == "i") values[part[0]] = int.Parse(part[2], CultureInfo.InvariantCulture);
					else if (part[1] == "f") values[part[0]] = float.Parse(part[2], CultureInfo.InvariantCulture);
					else values[part[0]] = part[2];
				}
				return values;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "\t" + (pair.Value is int ? "i\t" + pair.Value
				: pair.Value is float ? "f\t" + ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : "s\t" + pair.Value)));
		}
	}

	/// <summary>
	/// The engine's loop. RunFrame is one frame: Start once, then Update, on each MonoBehaviour of
	/// an active object; a level asked for by LoadLevel is built at the end of the frame.
	/// </summary>
	public static class Application
	{
		/// <summary>Builds the objects of level n; the start registers it.</summary>
		public static Action<int> levelBuilder;
		public static int loadedLevel = -1;
		static int levelToLoad = -1;

		public static void LoadLevel(int level)
		{
			levelToLoad = level;
		}

		/// <summary>Drops the scene's objects and builds the level at once.</summary>
		public static void LoadLevelNow(int level)
		{
			levelToLoad = -1;
			GameObject.scene.Clear();
			loadedLevel = level;
			levelBuilder(level);
		}

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			// Only Start and Update are sent here, with no enabled flag checked. Unity also sends
			// Awake, OnEnable and other messages, and skips disabled behaviours.
			List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started || !behaviour.gameObject.activeInHierarchy) continue;
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
			}
			if (levelToLoad >= 0) LoadLevelNow(levelToLoad);
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return;
			// An exception from Start or Update is rethrown and ends the frame, where Unity logs
			// it and goes on with the other behaviours.
			try
			{
				info.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
