// Stand-in for the Unity engine (not the engine itself): the frame loop, the clock, level loading,
// the screen, the pointer and the log. Host is what a program that plays the engine's part drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's loop. Each frame: due scheduled calls, Start once on each behaviour that has
	/// become active and enabled (in the order the behaviours were added), Update on each active,
	/// enabled behaviour, then OnGUI; then the clock moves and a requested level is loaded, where
	/// each active audio source holding a clip plays it, as Unity's play-on-awake does.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> m_aObjects = new List<GameObject>();
		internal static List<Behaviour> m_aBehaviours = new List<Behaviour>();

		private static Dictionary<string, Action> m_dScenes = new Dictionary<string, Action>();
		private static List<KeyValuePair<float, Action>> m_aScheduled = new List<KeyValuePair<float, Action>>();
		private static Dictionary<string, MethodInfo> m_dMethods = new Dictionary<string, MethodInfo>();
		private static string m_sLevelToLoad;

		/// <summary>
		/// Every object in the loaded scene, active or not.
		/// </summary>
		public static IList<GameObject> Objects
		{
			get { return m_aObjects; }
		}

		public static void RegisterScene(string iName, Action iBuild)
		{
			m_dScenes[iName] = iBuild;
		}

		/// <summary>
		/// A GameObject kept out of the scene: it neither starts nor updates; its copies do.
		/// </summary>
		public static GameObject CreatePrefab(string iName)
		{
			return new GameObject(iName, false);
		}

		/// <summary>
		/// Forgets the scene, the registered scenes, the clock, the pointer and the loaded prefs.
		/// </summary>
		public static void Reset()
		{
			m_aObjects.Clear();
			m_aBehaviours.Clear();
			m_dScenes.Clear();
			m_aScheduled.Clear();
			m_sLevelToLoad = null;
			Time.Reset();
			Application.targetFrameRate = 30;
			Application.loadedLevelName = string.Empty;
			Input.SetPointer(false, Vector3.zero);
			Input.BeginFrame();
			PlayerPrefs.Forget();
		}

		public static void Frame()
		{
			Input.BeginFrame();
			RunScheduled();
			for (int i = 0; i < m_aBehaviours.Count; ++i)
			{
				Behaviour bBehaviour = m_aBehaviours[i];
				if (!bBehaviour.m_bStarted && bBehaviour.isActiveAndEnabled)
				{
					bBehaviour.m_bStarted = true;
					Call(bBehaviour, "Start", null);
				}
			}
			Behaviour[] aThisFrame = m_aBehaviours.ToArray();
			foreach (Behaviour bBehaviour in aThisFrame)
			{
				if (bBehaviour.m_bStarted && bBehaviour.isActiveAndEnabled)
				{
					Call(bBehaviour, "Update", null);
				}
			}
			GUI.BeginFrame();
			foreach (Behaviour bBehaviour in aThisFrame)
			{
				if (bBehaviour.m_bStarted && bBehaviour.isActiveAndEnabled)
				{
					Call(bBehaviour, "OnGUI", null);
				}
			}
			Time.Advance();
			if (m_sLevelToLoad != null)
			{
				LoadLevel();
			}
		}

		internal static void RequestLevel(string iName)
		{
			m_sLevelToLoad = iName;
		}

		/// <summary>
		/// Runs iAction on the first frame that begins iSeconds or more of real time from now.
		/// </summary>
		internal static void Later(float iSeconds, Action iAction)
		{
			m_aScheduled.Add(new KeyValuePair<float, Action>(Time.m_fUnscaledTime + iSeconds, iAction));
		}

		/// <summary>
		/// Calls a method of the component by name, as the engine calls Start, Update and messages,
		/// if the component's class or one of its bases declares it. An exception is logged, as the
		/// engine does, and the frame goes on.
		/// </summary>
		internal static void Call(Component iComponent, string iMethodName, object iValue)
		{
			MethodInfo miMethod = FindMethod(iComponent.GetType(), iMethodName, iValue != null);
			if (miMethod == null)
			{
				return;
			}
			try
			{
				miMethod.Invoke(iComponent, iValue != null ? new object[] { iValue } : null);
			}
			catch (TargetInvocationException eCall)
			{
				Console.WriteLine("exception: " + eCall.InnerException);
			}
		}

		private static MethodInfo FindMethod(Type iType, string iName, bool iWithArgument)
		{
			string sKey = iType.FullName + "." + iName + (iWithArgument ? "(1)" : "()");
			if (!m_dMethods.TryGetValue(sKey, out MethodInfo miFound))
			{
				const BindingFlags eFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type tType = iType; tType != null && miFound == null; tType = tType.BaseType)
				{
					foreach (MethodInfo miCandidate in tType.GetMethods(eFlags))
					{
						if (miCandidate.Name == iName && miCandidate.GetParameters().Length == (iWithArgument ? 1 : 0))
						{
							miFound = miCandidate;
						}
					}
				}
				m_dMethods[sKey] = miFound;
			}
			return miFound;
		}

		private static void RunScheduled()
		{
			List<KeyValuePair<float, Action>> aDue = m_aScheduled.FindAll(kvCall => kvCall.Key <= Time.m_fUnscaledTime);
			m_aScheduled.RemoveAll(kvCall => kvCall.Key <= Time.m_fUnscaledTime);
			foreach (KeyValuePair<float, Action> kvCall in aDue)
			{
				kvCall.Value();
			}
		}

		private static void LoadLevel()
		{
			string sLevel = m_sLevelToLoad;
			m_sLevelToLoad = null;
			m_aObjects.Clear();
			m_aBehaviours.Clear();
			Application.loadedLevelName = sLevel;
			Time.m_fLevelLoadTime = Time.time;
			m_dScenes[sLevel]();
			foreach (GameObject goObject in m_aObjects)
			{
				AudioSource asSource = goObject.GetComponent<AudioSource>();
				if (asSource != null && asSource.clip != null && goObject.activeInHierarchy)
				{
					asSource.Play();
				}
			}
		}
	}

	/// <summary>
	/// The clock: each frame lasts 1 / Application.targetFrameRate seconds of real time; time and
	/// deltaTime are scaled by timeScale.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1.0f;

		internal static float m_fUnscaledTime;
		internal static float m_fLevelLoadTime;

		public static float time { get; private set; }

		public static float deltaTime
		{
			get { return FrameLength * timeScale; }
		}

		public static float timeSinceLevelLoad
		{
			get { return time - m_fLevelLoadTime; }
		}

		internal static float FrameLength
		{
			get { return 1.0f / Application.targetFrameRate; }
		}

		internal static void Advance()
		{
			time += deltaTime;
			m_fUnscaledTime += FrameLength;
		}

		internal static void Reset()
		{
			time = 0.0f;
			timeScale = 1.0f;
			m_fUnscaledTime = 0.0f;
			m_fLevelLoadTime = 0.0f;
		}
	}

	public static class Application
	{
		public static int targetFrameRate = 30;

		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>
		/// Carried out at the end of the frame: the scene's objects go and the scene registered under
		/// that name is built.
		/// </summary>
		public static void LoadLevel(string iName)
		{
			Host.RequestLevel(iName);
		}

		public static void OpenURL(string iUrl)
		{
			Console.WriteLine("url opened: " + iUrl);
		}
	}

	/// <summary>
	/// A portrait phone screen, in pixels.
	/// </summary>
	public static class Screen
	{
		public static int width
		{
			get { return 480; }
		}

		public static int height
		{
			get { return 800; }
		}
	}

	/// <summary>
	/// The pointer (button 0), as the host sets it for the coming frames; pixels, y growing upward.
	/// </summary>
	public static class Input
	{
		private static bool m_bHeld;
		private static bool m_bWasHeld;
		private static bool m_bHeldNext;
		private static Vector3 m_vPositionNext;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int iButton)
		{
			return iButton == 0 && m_bHeld && !m_bWasHeld;
		}

		public static bool GetMouseButtonUp(int iButton)
		{
			return iButton == 0 && !m_bHeld && m_bWasHeld;
		}

		public static void SetPointer(bool iHeld, Vector3 iPosition)
		{
			m_bHeldNext = iHeld;
			m_vPositionNext = iPosition;
		}

		internal static void BeginFrame()
		{
			m_bWasHeld = m_bHeld;
			m_bHeld = m_bHeldNext;
			mousePosition = m_vPositionNext;
		}
	}

	/// <summary>
	/// Prints what the scripts log.
	/// </summary>
	public static class Debug
	{
		public static void Log(object iMessage)
		{
			Console.WriteLine("debug: " + iMessage);
		}

		public static void LogError(object iMessage)
		{
			Console.WriteLine("error: " + iMessage);
		}
	}
}
