/*
 * Sets a 30 fps target, marks Google Play services inactive and loads the MainGame scene from
 * Start. Update and the connection-result handler can also load that scene.
 */
using UnityEngine;

public class PreLoadingProcess : MonoBehaviour
{
	private bool m_bCallOnce;
	private float m_fNextTime;

	private void Start()
	{
		Application.targetFrameRate = 30;
		// The deadline is four seconds out. m_bCallOnce makes Update test it only once, and only
		// Android SDK levels 16 and below then load the scene.
		m_fNextTime = Time.time + 4;

		GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE = false;

		Application.LoadLevel("MainGame");
	}

	private void Awake()
	{
	}

	private void ActionConnectionResultReceived(GooglePlayConnectionResult iResult)
	{
		if (iResult.IsSuccess)
		{
			GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE = true;
			SimpleDebugConsole.AddConsoleText("Success", true, false, false, "#ffffffff");
		}
		else
		{
			GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE = false;
			SimpleDebugConsole.AddConsoleText("Error: " + iResult.code.ToString(), true, false, false, "#ffffffff");
		}

		Application.LoadLevel("MainGame");
	}

	private void Update()
	{
		if (!m_bCallOnce && Time.time > m_fNextTime)
		{
			m_bCallOnce = true;
			if (getSDKInt() <= 16)
			{
				Application.LoadLevel("MainGame");
			}
		}
	}

	private int getSDKInt()
	{
		// Reads android.os.Build.VERSION.SDK_INT through an AndroidJavaClass.
		using (var version = new AndroidJavaClass("android.os.Build$VERSION"))
		{
			return version.GetStatic<int>("SDK_INT");
		}
	}
}
