/*
 * Keeps one persistent game controller that owns the save data, applies the settings, blocks UI
 * input and runs the full-screen black fade. Awake keeps the first instance across scene loads and
 * destroys later copies. Start then loads the save through MainConfig and builds the shared
 * dialogs. FixedUpdate counts BlockedUITickCount down and enables UI input only once it reaches
 * zero. It also pushes the saved volumes to MasterAudio and reapplies the saved full-screen flag.
 * Other classes reach the controller through the static main.
 */
using System.Collections;
using System.Diagnostics;
using DarkTonic.MasterAudio;
using DG.Tweening;
using I2.Loc;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class Main : MonoBehaviour
{
	public static Main main;
	public static string Version = "1.01";
    public const int ScorePorToken = 10;
	public float BlockedUITickCount;
	public GameCursor GameCursor;
	public bool GameStarted;
	public bool LoadingFinished;
	public bool NeedChangeResolution;
	public Vector2 RunningResolution;
	public float RunningTime;
	public SaveData SaveData;
	public Dialog formOptions;
	public Dialog formQuitGame;
	public Dialog formExtras;
	public Dialog formGameMode;
	public MainConfig MainConfig;

	public Player player
	{
		get
		{
			// Returns null when no player is active, as with the default index of -1, or when the
			// index is past the end of the list.
			if (SaveData.ActivePlayerIndex >= 0 && (SaveData.ActivePlayerIndex <= (SaveData.playerList.Count - 1)))
			{
				return SaveData.playerList[SaveData.ActivePlayerIndex];
			}

			return null;
		}
	}

	public Image BlackFront;

	private void Awake()
	{
		Application.targetFrameRate = 60; // Limitação de Frame Rate para dar mais game time
		Application.runInBackground = false; // Já que o Board e o grid não pode ficar passando de frame
		DOTween.SetTweensCapacity(350, 50); // Para poder ter mais Tween na Main
		if (main == null)
		{
			Debug.Log("Starting Main...");
			main = this;
			DontDestroyOnLoad(gameObject);
            Debug.Log("Starting MasterAudio (Awake)...");
            if (!MasterAudio.SafeInstance)
            {
                // Loads the audio scene additively only when no MasterAudio instance exists yet.
                Application.LoadLevelAdditive("musicsfx");
            }
            Debug.Log("MasterAudio Started...");
        }
		else
		{
			Destroy(gameObject);
		}
	}

	private void Start()
	{
		// Takes the last entry Unity lists as the reference size used by ChangeGameRosolution.
		RunningResolution = new Vector2(Screen.resolutions[Screen.resolutions.Length - 1].width, Screen.resolutions[Screen.resolutions.Length - 1].height);
		Debug.Log("Start Game...");
		StartGame();
		// Runs after Load, so SetFullScreen calls made during loading see LoadingFinished as false
		// and skip the Mac coroutine.
		FinishLoading();
	}

	public void StartGame()
	{
		if (!GameStarted)
		{
			GameStarted = true;
			Load();
		}
	}

	/*
	 * Carrega o jogo salvo
	 */

	public void Load()
	{
		MainConfig.Load();
	}

	private void FixedUpdate()
	{
		RunningTime += Time.fixedDeltaTime;

		BlockedUITickCount -= Time.fixedDeltaTime;

		UIDisableInput.Enabled = BlockedUITickCount <= 0;
		// Waits two seconds of running time, then restores the saved mode if the window state has
		// drifted from it.
		if ((RunningTime > 2) && (SaveData.FullScreen != Screen.fullScreen))
		{
			SetFullScreen(SaveData.FullScreen);
		}

		if (!MasterAudio.IsWarming && MasterAudio.SafeInstance != null)
		{
			MasterAudio.MasterVolumeLevel = SaveData.SfxVolume;
			MasterAudio.PlaylistMasterVolume = SaveData.MusicVolume;
		}
	}

	public void SetBlockedUITickCount(float f)
	{
		// Only raises the count, so a short block never cuts a longer one short; callers that must
		// clear it assign the field directly.
		if (f > BlockedUITickCount)
		{
			BlockedUITickCount = f;
		}
	}

	private void OnApplicationFocus(bool focusStatus)
	{
		if (!focusStatus)
		{
			Save();
		}
	}

	private void Update()
	{
		if (NeedChangeResolution)
		{
			NeedChangeResolution = false;
			ChangeGameRosolution();
		}

		if (player != null)
		{
			player.Update();
		}
	}

	public void SetSFXVolume(float value)
	{
		SaveData.SfxVolume = value;
	}

	public void SetMusicVolume(float value)
	{
		SaveData.MusicVolume = value;
	}

	public void ChangeFirstCursor()
	{
		SetCustomCursor(SaveData.CustomCursor);
	}

	public void SetCustomCursor(bool customCursor)
	{
		if (customCursor)
		{
			GameCursor.gameObject.SetActive(true);
			Cursor.visible = false;
		}
		else
		{
			GameCursor.gameObject.SetActive(false);
			Cursor.visible = true;
		}
		SaveData.CustomCursor = customCursor;
	}

	public void FinishLoading()
	{
		Debug.Log("Finishing Loading...");
		LoadingFinished = true;
		MainConfig.LoadPrefabs();
	}

	/*
	 * Ação para salvar o jogo, para usar apenas quando o jogo precisar salvar o nivel de dificuldade de determinado item.
	 * 
	 * */

	public void Save()
	{
		MainConfig.SaveGame();
	}

	/*
	 * Alterar se o jogo fica em Full Screen ou não
	 */

	public void SetFullScreen(bool _fullScreen)
	{
		SaveData.FullScreen = _fullScreen;
		Screen.fullScreen = _fullScreen;

		NeedChangeResolution = true;

		if (Application.platform == RuntimePlatform.OSXPlayer) // FIX FULLSCREEN MAC
		{
			if (LoadingFinished)
			{
				StartCoroutine(ChangeResolutionMac(_fullScreen));
			}
		}
	}

	/// <summary>
	/// Reapplies the resolution at about 0.2, 0.7 and 1.7 seconds after the switch.
	/// </summary>
	public IEnumerator ChangeResolutionMac(bool _fullscreen)
	{
		yield return new WaitForSeconds(0.2f);
		ChangeGameRosolution();
		yield return new WaitForSeconds(0.5f);
		ChangeGameRosolution();
		yield return new WaitForSeconds(1);
		ChangeGameRosolution();
		if (!main.SaveData.FullScreen)
		{
			Screen.fullScreen = false;
		}
	}

	private void ChangeGameRosolution()
	{
		if (!main.SaveData.FullScreen)
		{
			// Windowed mode uses 80% of the reference size; for example, 1920×1080 becomes
			// 1536×864.
			Screen.SetResolution((int)(RunningResolution.x * 0.8f), (int)(RunningResolution.y * 0.8f), false);
		}
		else
		{
			if (Screen.currentResolution.width != RunningResolution.x || Screen.currentResolution.height != RunningResolution.y)
			{
				Screen.SetResolution((int)RunningResolution.x, (int)RunningResolution.y, true);
			}
		}
	}

	public void OnLevelWasLoaded(int level)
	{
		// Modals from the previous scene are forgotten whenever a scene loads.
		Dialogs.Modals.Clear();
	}

	public void FadeInBlack()
	{
		// Moves the overlay to the front so the fade covers every sibling.
		BlackFront.rectTransform.SetAsLastSibling();
		BlackFront.color = new Color(0, 0, 0, 0);
		BlackFront.gameObject.SetActive(true);
		DOTween.ToAlpha(() => BlackFront.color,
					   x => BlackFront.color = x, 1f, 0.5f)
			.SetEase(Ease.OutSine);
	}

	public void FadeOutBlack()
	{
		BlackFront.rectTransform.SetAsLastSibling();
		BlackFront.color = new Color(0, 0, 0, 1f);
		// The overlay is deactivated only after the 0.3 second fade ends.
		DOTween.ToAlpha(() => BlackFront.color,
					   x => BlackFront.color = x, 0f, 0.3f)
			.SetEase(Ease.InSine).OnComplete(() => BlackFront.gameObject.SetActive(false));
	}
}
