// Stand-in for Unity's platform and data classes: Application, Screen, Input, PlayerPrefs, Debug,
// Resources, the asset types, and the data components AudioSource, Rigidbody, ParticleSystem,
// Collider, Camera and RenderSettings. Nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android }

	public static class Application
	{
		public static string persistentDataPath { get; set; } = ".";
		/// <summary>
		/// Always LinuxPlayer in this stub, whatever machine runs it, unlike Unity, which reports
		/// the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1920 by 1080 in this stub, where Unity reports the current screen or window
		/// size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Input
	{
		// The keys the host holds.
		public static bool GetKey(string name) { return Engine.keys.Contains(name); }
	}

	// Kept as NAME=VALUE lines in a file under persistentDataPath.
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static Dictionary<string, int> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (loadedFrom != Application.persistentDataPath)
				{
					loadedFrom = Application.persistentDataPath;
					values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('='))
						.ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// Each SetInt rewrites the whole file here, while Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
		public static void LogError(object message) { Console.WriteLine("log: error " + message); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Prefabs/NAME is the prefab the host registered; any other path a blank placeholder.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!loaded.TryGetValue(path, out Object asset))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				if (path.StartsWith("Prefabs/"))
				{
					if (!Engine.prefabs.TryGetValue(name, out Func<GameObject> builder)) return null;
					GameObject prefab = new GameObject(name) { prefab = builder };
					Engine.objects.Remove(prefab);
					asset = prefab;
				}
				else
				{
					// Unity returns null when no asset is at the path.
					asset = (Object)Activator.CreateInstance(systemTypeInstance);
					asset.name = name;
				}
				loaded[path] = asset;
			}
			return asset;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Shader : Object
	{
		/// <summary>
		/// Never null here, unlike Unity, which returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float spatialBlend;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + gameObject.name + " " + (clip ? clip.name : "none"));
		}
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }

		// Plays the clip from a new object at the point, destroyed a second later, as a blank
		// placeholder clip lasts a second.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject player = new GameObject("One shot audio");
			player.transform.position = position;
			AudioSource source = player.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(player, 1f);
		}
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		// No physics runs: an impulse of unit inertia goes straight into the angular velocity.
		public void AddRelativeTorque(Vector3 torque, ForceMode mode)
		{
			angularVelocity = angularVelocity + transform.rotation * torque;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying, emitting;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public EmissionModule emission { get { return new EmissionModule { system = this }; } }

		public struct EmissionModule
		{
			internal ParticleSystem system;
			public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collider collider;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject cam = GameObject.FindGameObjectWithTag("MainCamera"); return cam ? cam.GetComponent<Camera>() : null; } }
	}

	public static class RenderSettings
	{
		public static Color fogColor;
	}
}
