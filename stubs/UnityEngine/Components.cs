// Stand-in for the Unity engine (not the engine itself): the built-in components and assets that
// the game's scripts call. The art is missing: textures, meshes and clips are blank placeholders
// named by their ids. What a player would see or hear is printed as it happens.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture2D : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public static class Resources
	{
		/// <summary>
		/// A blank texture named by the path.
		/// </summary>
		public static Object Load(string iPath)
		{
			return new Texture2D { name = iPath };
		}
	}

	public class Material
	{
		public Color color;
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		private Material m_mMaterial;

		/// <summary>
		/// This renderer's own material, made on first use.
		/// </summary>
		public Material material
		{
			get { return m_mMaterial ?? (m_mMaterial = new Material()); }
		}

		internal override Component CopyFor(GameObject iOwner)
		{
			Renderer rCopy = (Renderer)base.CopyFor(iOwner);
			rCopy.m_mMaterial = null;
			return rCopy;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active, enabled camera of the scene.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Behaviour bBehaviour in Host.m_aBehaviours)
				{
					if (bBehaviour is Camera cCamera && cCamera.isActiveAndEnabled)
					{
						return cCamera;
					}
				}
				return null;
			}
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("sound: " + gameObject.name + " plays " + ClipName);
		}

		public void Stop()
		{
			Console.WriteLine("sound: " + gameObject.name + " stops " + ClipName);
		}

		private string ClipName
		{
			get { return clip != null ? clip.name : "nothing"; }
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Console.WriteLine("particle: " + gameObject.name + " plays");
		}
	}

	/// <summary>
	/// A placeholder clip's state: one second long.
	/// </summary>
	public class AnimationState
	{
		public float speed = 1.0f;
		public float time;
		public float length = 1.0f;
	}

	/// <summary>
	/// Legacy animation: a state per clip name, made on first use; CrossFade sets the clip playing.
	/// </summary>
	public class Animation : Component
	{
		private Dictionary<string, AnimationState> m_dStates = new Dictionary<string, AnimationState>();

		/// <summary>
		/// The clip last set playing, for the host to show.
		/// </summary>
		public string PlayingClip { get; private set; }

		public AnimationState this[string iClipName]
		{
			get
			{
				if (!m_dStates.TryGetValue(iClipName, out AnimationState asState))
				{
					asState = new AnimationState();
					m_dStates[iClipName] = asState;
				}
				return asState;
			}
		}

		public void CrossFade(string iClipName)
		{
			PlayingClip = iClipName;
		}

		public void CrossFade(string iClipName, float iFadeLength)
		{
			PlayingClip = iClipName;
		}

		internal override Component CopyFor(GameObject iOwner)
		{
			Animation aCopy = (Animation)base.CopyFor(iOwner);
			aCopy.m_dStates = new Dictionary<string, AnimationState>();
			return aCopy;
		}
	}

	public class GUIStyle
	{
	}

	public class GUISkin
	{
	}

	/// <summary>
	/// Immediate-mode labels: remembers what was drawn this frame.
	/// </summary>
	public static class GUI
	{
		private static readonly List<string> m_aDrawn = new List<string>();

		/// <summary>
		/// The labels drawn in this frame's (or the last frame's) OnGUI, in drawing order.
		/// </summary>
		public static IList<string> Drawn
		{
			get { return m_aDrawn; }
		}

		public static void Label(Rect iPosition, string iText)
		{
			m_aDrawn.Add(iText);
		}

		internal static void BeginFrame()
		{
			m_aDrawn.Clear();
		}
	}

	/// <summary>
	/// Saved settings in a key=value text file, written on every set: the path comes from the
	/// environment variable PLAYERPREFS, by default playerprefs.txt in the working directory.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> m_dValues;

		private static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (m_dValues == null)
				{
					m_dValues = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string sLine in File.ReadAllLines(FilePath))
						{
							int iEquals = sLine.IndexOf('=');
							if (iEquals > 0)
							{
								m_dValues[sLine.Substring(0, iEquals)] = sLine.Substring(iEquals + 1);
							}
						}
					}
				}
				return m_dValues;
			}
		}

		public static bool HasKey(string iKey)
		{
			return Values.ContainsKey(iKey);
		}

		/// <summary>
		/// 0 for a missing key or one that holds no number.
		/// </summary>
		public static int GetInt(string iKey)
		{
			return Values.TryGetValue(iKey, out string sValue) && int.TryParse(sValue, out int iValue) ? iValue : 0;
		}

		public static string GetString(string iKey)
		{
			return Values.TryGetValue(iKey, out string sValue) ? sValue : string.Empty;
		}

		public static void SetInt(string iKey, int iValue)
		{
			SetString(iKey, iValue.ToString());
		}

		public static void SetString(string iKey, string iValue)
		{
			Values[iKey] = iValue;
			List<string> aLines = new List<string>();
			foreach (KeyValuePair<string, string> kvEntry in Values)
			{
				aLines.Add(kvEntry.Key + "=" + kvEntry.Value);
			}
			File.WriteAllLines(FilePath, aLines);
		}

		/// <summary>
		/// The file is read again on next use.
		/// </summary>
		internal static void Forget()
		{
			m_dValues = null;
		}
	}

	/// <summary>
	/// The device's Java classes: only android.os.Build$VERSION's SDK_INT, taken from the
	/// environment variable ANDROID_SDK_INT, by default 19.
	/// </summary>
	public class AndroidJavaClass : IDisposable
	{
		private readonly string m_sClassName;

		public AndroidJavaClass(string iClassName)
		{
			m_sClassName = iClassName;
		}

		public T GetStatic<T>(string iFieldName)
		{
			if (m_sClassName != "android.os.Build$VERSION" || iFieldName != "SDK_INT")
			{
				throw new InvalidOperationException("no Java field " + m_sClassName + "." + iFieldName);
			}
			string sSdk = Environment.GetEnvironmentVariable("ANDROID_SDK_INT") ?? "19";
			return (T)Convert.ChangeType(int.Parse(sSdk), typeof(T));
		}

		public void Dispose()
		{
		}
	}
}
