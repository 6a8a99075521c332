/*
 * Sets the game up around its save file. It creates the save folder, reads and writes the BSON
 * save through Json.NET into Main's SaveData, picks the localization language, and instantiates
 * the shared dialogs, loading overlay and cursor under one canvas. Main drives it: Load runs
 * first, LoadPrefabs follows once Main finishes loading, and SaveGame runs whenever Main saves.
 * Inspector flags decide whether the cheat keys, external CSV translations and build label are
 * active, and a fixed GameLanguage overrides the saved or system language.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using I2.Loc;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using Debug=UnityEngine.Debug;
using System.Diagnostics;
using System.IO;

public class MainConfig : MonoBehaviour
{
	[Header("Editor")]
	public TextMeshProUGUI BuildVersion;

	public bool CheatMode;
	public bool Demo;
	public bool LevelEditor;
	public bool ShowBuildVersion;
	public bool ExternalTranslation;
	public GameLanguage GameLanguage;
    public Publisher Publisher;
    public Canvas Canvas;
    public bool LogLevelsInfo;

    [Header("RunTime")]
	public string SaveFolder = string.Empty;

	/// <summary>
	/// The last write time of the game's assembly file.
	/// </summary>
	public static DateTime BuildDate
	{
		get { return File.GetLastWriteTime(typeof(MainConfig).Assembly.Location); }
	}

	private void Awake()
	{
		// The folder must exist before Load or SaveGame open save.dat inside it.
		SaveFolder = GetSaveFolder();
		if (!Directory.Exists(SaveFolder))
		{
			Directory.CreateDirectory(SaveFolder);
		}

        // The "g" format gives the short date and time for the current culture.
        BuildVersion.text = "Build " + BuildDate.ToString("g");
		BuildVersion.gameObject.SetActive(ShowBuildVersion);
	}

	private void Start()
	{
		if (Debug.isDebugBuild)
		{
			// Development builds always enable the cheat keys, whatever the inspector setting.
			CheatMode = true;
		}
		Analytics.CustomEvent("Game Started", new Dictionary<string, object>
		{
			{"Publisher",Publisher.ToString()},
		});
	}

	private void Update()
	{
		if (CheatMode)
		{
			if (Input.GetKeyDown(KeyCode.F5))
			{
				// F5 toggles between normal speed and five times speed; from any other scale, such
				// as 0.1, it returns to 1.
				Time.timeScale = Time.timeScale == 1 ? 5 : 1;
			}
			if (Input.GetKeyDown(KeyCode.F4))
			{
				// F4 toggles slow motion the same way, so pressing it at speed 5 returns to 1
				// rather than 0.1.
				Time.timeScale = Time.timeScale == 1 ? 0.1f : 1f;
			}

			if (Input.GetKeyDown(KeyCode.G))
			{
				Main.main.player.SaveData.Coin += 1000;
			}
		}
		// Ctrl+Alt+V toggles the build label in any build, outside the cheat check.
		if (Input.GetKey(KeyCode.LeftAlt) && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.V))
		{
			BuildVersion.gameObject.SetActive(!BuildVersion.gameObject.activeSelf);
		}
	}

	/// <summary>
	/// Returns true only when ExternalTranslation is set and a CSV from StreamingAssets has been
	/// imported, so that Load can skip ConfiguraGameLanguage.
	/// </summary>
	public bool CheckExternalTranslation()
	{
		Debug.Log(I2.Loc.LocalizationManager.CurrentLanguage);
		if (ExternalTranslation)
		{
			string textData = string.Empty;
			switch (GameLanguage)
			{
				case GameLanguage.AutoDetect:
					textData = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/lang.csv");
					break;
				case GameLanguage.English:
					textData = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/en.csv");
					break;
				case GameLanguage.Frech:
					textData = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/fr.csv");
					break;
				case GameLanguage.German:
					textData = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/de.csv");
					break;
				case GameLanguage.Portuguese:
					textData = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/br.csv");
					break;
				case GameLanguage.Spanish:
					textData = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/es.csv");
					break;
				case GameLanguage.Italian:
					textData = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/it.csv");
					break;
				case GameLanguage.Dutch:
					textData = System.IO.File.ReadAllText(Application.streamingAssetsPath + "/nl.csv");
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// Replaces the contents of the first localization source with the semicolon-separated
			// file, then selects that source's first language, so the file's first language column
			// becomes the active one.
			LocalizationManager.Sources[0].Import_CSV(string.Empty, textData, eSpreadsheetUpdateMode.Replace, ';');
			LocalizationManager.CurrentLanguage = LocalizationManager.Sources[0].mLanguages[0].Name;
			LocalizationManager.LocalizeAll(false);
			return true;
		}
		return false;
	}

	public void ConfiguraGameLanguage()
	{
		// An empty saved language, as after a missing save, falls back to the system language
		// name.
		if (Main.main.SaveData.GameLanguage == string.Empty)
		{
			Main.main.SaveData.GameLanguage = Application.systemLanguage.ToString();
		}

		// Any value other than AutoDetect overrides the saved choice with a localization language
		// name; an unlisted value throws.
		switch (GameLanguage)
		{
			case GameLanguage.AutoDetect: // Nada faz
				break;

			case GameLanguage.English:
				Main.main.SaveData.GameLanguage = "English";
				break;

			case GameLanguage.Frech:
				Main.main.SaveData.GameLanguage = "French";
				break;

			case GameLanguage.German:
				Main.main.SaveData.GameLanguage = "German (Standard)";
				break;

			case GameLanguage.Portuguese:
				Main.main.SaveData.GameLanguage = "Portuguese";
				break;

			case GameLanguage.Spanish:
				Main.main.SaveData.GameLanguage = "Spanish";
				break;

			case GameLanguage.Italian:
				Main.main.SaveData.GameLanguage = "Italian";
				break;

			case GameLanguage.Dutch:
				Main.main.SaveData.GameLanguage = "Dutch";
				break;

			default:
				throw new ArgumentOutOfRangeException();
		}
		
		I2.Loc.LocalizationManager.CurrentLanguage = Main.main.SaveData.GameLanguage;
	}

	public void LoadPrefabs()
	{
		Debug.Log("Starting Form Options...");
		// Desktop players and the Windows editor get the full options dialog, and every other
		// platform gets the mobile form.
		if (Application.platform == RuntimePlatform.LinuxPlayer
			|| Application.platform == RuntimePlatform.OSXPlayer
			|| Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.WindowsEditor)
		{
			Main.main.formOptions = (Instantiate(Resources.Load("Prefabs/formOptions")) as GameObject).GetComponent<Dialog>();
		}
		else
		{
			Main.main.formOptions = (Instantiate(Resources.Load("Prefabs/formMobile")) as GameObject).GetComponent<Dialog>();
		}
		Main.main.formOptions.transform.SetParent(Canvas.transform);
		Main.main.formOptions.transform.localPosition = Vector3.zero;
		// Each dialog is created hidden and parented to the canvas so it can be shown later.
		Main.main.formOptions.gameObject.SetActive(false);

		Debug.Log("Starting Form Quit Game...");
		Main.main.formQuitGame = (Instantiate(Resources.Load("Prefabs/formQuitGame")) as GameObject).GetComponent<Dialog>();
		Main.main.formQuitGame.transform.SetParent(Canvas.transform);
		Main.main.formQuitGame.gameObject.SetActive(false);

		Debug.Log("Starting FormGameMode...");
        Main.main.formGameMode = (Instantiate(Resources.Load("Prefabs/formGameMode")) as GameObject).GetComponent<Dialog>();
        Main.main.formGameMode.transform.SetParent(Canvas.transform);
        Main.main.formGameMode.gameObject.SetActive(false);

        Debug.Log("Starting Form Extras");
        Main.main.formExtras = (Instantiate(Resources.Load("Prefabs/formExtras")) as GameObject).GetComponent<Dialog>();
        Main.main.formExtras.transform.SetParent(Canvas.transform);
        Main.main.formExtras.gameObject.SetActive(false);

        Debug.Log("Starting Loading...");
		GameObject Loading = (Instantiate(Resources.Load("Prefabs/prefab_loading")) as GameObject);
		Loading.transform.SetParent(Canvas.transform);
		Loading.gameObject.SetActive(false);
		// The overlay goes last so it draws above the dialogs. The cursor, added afterwards, is
		// then moved last again so it draws above the overlay.
		Loading.transform.SetAsLastSibling();
		Loading.transform.localScale = Vector3.one;
		Debug.Log("Starting Game Cursor...");
		Main.main.GameCursor = (Instantiate(Resources.Load("Prefabs/Cursor")) as GameObject).GetComponent<GameCursor>();
		Main.main.GameCursor.transform.SetParent(Canvas.transform);
		Main.main.GameCursor.transform.position = Vector3.zero;
		// Applies the saved cursor choice now that GameCursor exists, since SetCustomCursor uses
		// it.
		Main.main.SetCustomCursor(Main.main.SaveData.CustomCursor);
		Main.main.GameCursor.transform.SetAsLastSibling();
	}

	public void Load()
	{
		Debug.Log("Load Game");
		Debug.Log("Persistet Data Path = " + SaveFolder);

		if (File.Exists(Path.Combine(SaveFolder, "save.dat")))
		{
			using (FileStream fs = new FileStream(Path.Combine(Main.main.MainConfig.SaveFolder, "save.dat"), FileMode.Open))
			{
				JsonSerializer serializer = new JsonSerializer();
				BsonReader reader = new BsonReader(fs);
				// Populate fills the existing SaveData, so fields absent from the file keep their
				// defaults.
				serializer.Populate(reader, Main.main.SaveData);
			}
			// Pushes the loaded settings through Main so the screen mode and volumes match the
			// save.
			Main.main.SetFullScreen(Main.main.SaveData.FullScreen);
			Main.main.SetMusicVolume(Main.main.SaveData.MusicVolume);
			Main.main.SetSFXVolume(Main.main.SaveData.SfxVolume);
		}
		else
		{
			Main.main.SaveData.GameLanguage = string.Empty;
			I2.Loc.LocalizationManager.CurrentLanguage = Main.main.SaveData.GameLanguage;
			Debug.Log("No Previous Game Found...");
		}

		// External CSV translations take precedence; the language setup runs only when none were
		// imported.
		if (!CheckExternalTranslation())
		{
			ConfiguraGameLanguage();
		}
	}

	public void SaveGame()
	{
        // Nothing is written while the player list is empty.
        if (Main.main.SaveData.playerList.Count > 0)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            string tmpDat = Path.Combine(SaveFolder, "save.dat");
            JsonSerializerSettings settings = new JsonSerializerSettings() {
                Converters = new JsonConverter[] {
                    new Vector2Converter(), new Vector3Converter()
                }
            };
            // FileMode.Create overwrites any earlier save.dat.
            using (FileStream fs = new FileStream(tmpDat, FileMode.Create)) {
                JsonSerializer serializer = JsonSerializer.Create(settings);
                using (BsonWriter writer = new BsonWriter(fs)) {
                    serializer.Serialize(writer, Main.main.SaveData);
                }
                fs.Close();
            }
            stopWatch.Stop();
            Debug.Log("Time taken Save Dat: " + stopWatch.Elapsed);
        }
    }

	public string GetSaveFolder()
	{
		// The folder sits two levels deep under the user's application data directory.
		string personalfolder = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
		return System.IO.Path.Combine (personalfolder, "Contoso Studio", "Secrets of Magic - The Book of Spells");
	}
}
