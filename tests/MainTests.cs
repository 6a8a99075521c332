/*
 * Drives Main and the loading flow through the simulated engine: booting into the main menu,
 * saving when focus is lost, loading a save and applying it, choosing a language, the option
 * setters with Backup and Restore, behaviour per platform, cheat keys, the UI input block, black
 * fades, level loading and the active player. Save files are read and written as BSON at
 * GameTest's SavePath, and time only passes through Frames and Run.
 */
using System.IO;
using DarkTonic.MasterAudio;
using I2.Loc;
using UnityEngine;
using Xunit;

public class MainTests : GameTest
{
    [Fact]
    public void BootFillsTheBarAndAClickContinuesToTheMainMenu()
    {
        Boot();
        Assert.True(Directory.Exists(Main.main.MainConfig.SaveFolder));
        // Booting also creates the studio folder under the user's application data folder.
        Assert.True(Directory.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Contoso Studio")));
        Assert.StartsWith("Build ", Main.main.MainConfig.BuildVersion.text);
        // Without a saved choice, the language follows the system language.
        Assert.Equal(Application.systemLanguage.ToString(), LocalizationManager.CurrentLanguage);
        Assert.False(Main.main.formQuitGame.gameObject.activeSelf);
        Assert.False(Main.main.formExtras.gameObject.activeSelf);
        Assert.False(Main.main.formGameMode.gameObject.activeSelf);
        Assert.False(Loading.instance.gameObject.activeSelf);
        Assert.True(Main.main.GameCursor.gameObject.activeSelf);
        LoadingScreen screen = EngineHost.Active<LoadingScreen>()[0];
        Assert.Equal("Loading...", screen.label.text);

        // Three seconds (180 frames) fill the progress bar to 300 units and show the continue
        // label. The mouse click only works after that.
        Run(3);
        Assert.Equal(300, screen.Progress.dimensions.x);
        Assert.True(screen.labelcontinue.gameObject.activeSelf);
        Frames(1, KeyCode.Mouse0);
        Run(0.6f);
        Assert.Equal("mainmenu", Application.loadedLevelName);
        // The loading screen is destroyed with its scene, while Main survives the switch to the
        // main menu.
        Assert.False(screen);
        Assert.True(Main.main);
    }

    [Fact]
    public void LosingFocusSavesSettingsAndPlayers()
    {
        Boot();
        Main.main.SaveData.MusicVolume = 0.25f;
        Main.main.SaveData.playerList.Add(new Player { SaveData = { Name = "Ann", Coin = 5 } });
        EngineHost.Focus(false);
        Assert.Equal(0.25f, (float)ReadSave()["MusicVolume"]);
        // The player list is written together with the settings, so a reloaded save brings both
        // back.
        Assert.Equal("Ann", (string)ReadSave()["playerList"][0]["SaveData"]["Name"]);
    }

    [Fact]
    public void NothingIsSavedWithoutAPlayer()
    {
        Boot();
        EngineHost.Focus(false);
        // Focus loss with an empty player list writes no file at all.
        Assert.False(File.Exists(SavePath));
    }

    [Fact]
    public void ASavedGameComesBackAndTakesEffect()
    {
        SaveData saved = new SaveData { FullScreen = false, CustomCursor = false, MusicVolume = 0.2f, SfxVolume = 0.3f, ActivePlayerIndex = 0 };
        saved.playerList.Add(new Player { SaveData = { Name = "Ann", Coin = 7 } });
        WriteSave(saved);
        Boot();
        // The extra frames let the loaded settings reach the screen, audio and cursor.
        Frames(2);
        Assert.Equal(7, Main.main.player.SaveData.Coin);
        // The save turns full screen off, and the window width becomes 1536.
        Assert.Equal(1536, Screen.currentResolution.width);
        Assert.False(Screen.fullScreen);
        Assert.False(Main.main.GameCursor.gameObject.activeSelf);
        Assert.Equal(0.2f, MasterAudio.PlaylistMasterVolume);
        Assert.Equal(0.3f, MasterAudio.MasterVolumeLevel);
    }

    [Theory]
    [InlineData(GameLanguage.Frech, false, "French", "Chargement")]
    [InlineData(GameLanguage.AutoDetect, false, "Italian", "Caricamento")]
    [InlineData(GameLanguage.German, true, "German (Standard)", "Laden")]
    [InlineData(GameLanguage.AutoDetect, true, "English", "Loading")]
    public void TheLanguageComesFromTheBuildTheSaveOrTheExternalFiles(GameLanguage language, bool external, string current, string text)
    {
        // The save asks for Italian in every case. French comes from the build setting Frech,
        // Italian from the save when auto-detecting without external files, and German from the
        // build when external files are on. English results when auto-detecting with external
        // files, so the saved language is not applied then.
        WriteSave(new SaveData { GameLanguage = "Italian" });
        Boot(config =>
        {
            config.GameLanguage = language;
            config.ExternalTranslation = external;
        });
        Assert.Equal(current, LocalizationManager.CurrentLanguage);
        Assert.Equal(text, LocalizationManager.GetTermTranslation("loading"));
    }

    [Fact]
    public void OptionsChangeScreenVolumesAndCursorAndRestoreUndoesThem()
    {
        Boot();
        // Backup takes a snapshot of the settings before the setters change them, and Restore
        // returns to it.
        Main.main.SaveData.Backup();
        Main.main.SetFullScreen(false);
        Main.main.SetMusicVolume(0.1f);
        Main.main.SetSFXVolume(0.2f);
        Main.main.SetCustomCursor(false);
        Frames(2);
        // The windowed height of 864 is four fifths of the full-screen 1080 that Restore brings
        // back.
        Assert.Equal(864, Screen.currentResolution.height);
        Assert.False(Screen.fullScreen);
        Assert.Equal(0.1f, MasterAudio.PlaylistMasterVolume);
        Assert.Equal(0.2f, MasterAudio.MasterVolumeLevel);
        // With the custom cursor off, the system cursor becomes visible.
        Assert.True(Cursor.visible);

        Main.main.SaveData.Restore();
        Frames(2);
        Assert.Equal(1080, Screen.currentResolution.height);
        Assert.True(Screen.fullScreen);
        Assert.Equal(0.7f, MasterAudio.PlaylistMasterVolume);
        Assert.True(Main.main.GameCursor.gameObject.activeSelf);
        // After Restore the game cursor is active again and the system cursor is hidden.
        Assert.False(Cursor.visible);
    }

    [Theory]
    [InlineData(RuntimePlatform.OSXPlayer, 1536)]
    [InlineData(RuntimePlatform.LinuxPlayer, 800)]
    public void OnlyMacOSAppliesTheResolutionAgain(RuntimePlatform platform, int width)
    {
        Application.platform = platform;
        Boot();
        Main.main.SetFullScreen(false);
        Frames(1);
        // After going windowed, the resolution is changed from outside. On macOS the game sets its
        // own 1536 width again within 0.3 seconds, while on Linux the 800 stays.
        Screen.SetResolution(800, 600, false);
        Run(0.3f);
        Assert.Equal(width, Screen.currentResolution.width);
    }

    [Theory]
    [InlineData(RuntimePlatform.LinuxPlayer, "formOptions")]
    [InlineData(RuntimePlatform.Android, "formMobile")]
    public void DesktopAndOtherPlatformsGetDifferentOptionForms(RuntimePlatform platform, string form)
    {
        // The platform is set before Boot because the options form is chosen while booting.
        Application.platform = platform;
        Boot();
        Assert.Equal(form, Main.main.formOptions.name);
        Assert.False(Main.main.formOptions.gameObject.activeSelf);
    }

    [Fact]
    public void CheatKeysChangeSpeedAddCoinsAndToggleTheBuildLabel()
    {
        Boot();
        Main.main.MainConfig.CheatMode = true;
        Main.main.SaveData.playerList.Add(new Player());
        Main.main.SaveData.ActivePlayerIndex = 0;
        Frames(1, KeyCode.F5);
        Assert.Equal(5, Time.timeScale);
        // An empty frame releases the key between presses. GetKeyDown needs the key to be up in
        // the previous frame, so two presses in a row would count as one.
        Frames(1);
        Frames(1, KeyCode.F4);
        Assert.Equal(1, Time.timeScale);
        Frames(1);
        Frames(1, KeyCode.F4);
        // F4 takes the speed from 5 to 1 and then to 0.1, and F5 goes from 0.1 back to 1.
        Assert.Equal(0.1f, Time.timeScale);
        Frames(1);
        Frames(1, KeyCode.F5);
        Assert.Equal(1, Time.timeScale);
        Frames(1, KeyCode.G);
        Assert.Equal(1000, Main.main.player.SaveData.Coin);
        // The build label toggles only when Control, Alt and V are held together.
        Frames(1, KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.V);
        Assert.True(Main.main.MainConfig.BuildVersion.gameObject.activeSelf);
        Frames(1);
        Frames(1, KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.V);
        Assert.False(Main.main.MainConfig.BuildVersion.gameObject.activeSelf);
    }

    [Fact]
    public void TheUIBlockCountsDownAndIsOnlyEverLengthened()
    {
        Boot();
        Main.main.SetBlockedUITickCount(0.5f);
        // The shorter second request does not cut the first one short, so input is still blocked
        // at 0.3 seconds and free again by 0.6.
        Main.main.SetBlockedUITickCount(0.1f);
        Run(0.3f);
        Assert.False(UIDisableInput.Enabled);
        Run(0.3f);
        Assert.True(UIDisableInput.Enabled);
    }

    [Fact]
    public void FadesCoverTheScreenWithBlackAndUncoverIt()
    {
        Boot();
        Main.main.FadeInBlack();
        Run(0.6f);
        Assert.Equal(1f, Main.main.BlackFront.color.a);
        Main.main.FadeOutBlack();
        Run(0.2f);
        // Halfway through the fade-out the black cover is still active. It is switched off only
        // once its alpha reaches 0.
        Assert.True(Main.main.BlackFront.gameObject.activeSelf);
        Run(0.2f);
        Assert.Equal(0f, Main.main.BlackFront.color.a);
        Assert.False(Main.main.BlackFront.gameObject.activeSelf);
    }

    [Fact]
    public void LoadLevelClosesDialogsFillsTheBarAndSwitchesTheScene()
    {
        Boot();
        Main.main.formOptions.gameObject.SetActive(true);
        Dialogs.Modals.Add(Main.main.formOptions);
        Loading loading = Loading.instance;
        loading.LoadLevel("level1");
        // LoadLevel closes open dialogs and empties the modal list at once, before any frame runs.
        Assert.False(Main.main.formOptions.gameObject.activeSelf);
        Assert.Empty(Dialogs.Modals);
        Assert.Equal("Loading".Length + 1, loading.label.maxVisibleCharacters);
        Run(0.15f);
        // The dots after "Loading" appear one at a time, so the visible count goes up by one
        // within 0.15 seconds.
        Assert.Equal("Loading".Length + 2, loading.label.maxVisibleCharacters);
        // Input stays blocked while the level loads and is allowed again afterwards.
        Assert.False(UIDisableInput.Enabled);

        Run(4);
        Assert.Equal("level1", Application.loadedLevelName);
        // After loading, the fill bar is about 480 units wide.
        Assert.InRange(loading.FillBarr.sizeDelta.x, 477f, 483f);
        Assert.False(loading.gameObject.activeSelf);
        Assert.True(UIDisableInput.Enabled);
        Assert.Equal("level1", Loading.LasttLevelLoaded);
    }

    [Fact]
    public void ThePlayerIsTheActiveOneAndNamesAreLookedUpExactly()
    {
        Boot();
        SaveData data = Main.main.SaveData;
        data.playerList.Add(new Player { SaveData = { Name = "Ann" } });
        Assert.Null(Main.main.player);
        data.ActivePlayerIndex = 1;
        // An index of 1 points past the single player, so no player is returned.
        Assert.Null(Main.main.player);
        data.ActivePlayerIndex = 0;
        Assert.Equal("Ann", Main.main.player.SaveData.Name);
        Run(1);
        // TimePlaying follows game time, gaining about one second over a one-second run.
        Assert.InRange(Main.main.player.SaveData.TimePlaying, 0.9f, 1.1f);
        Assert.True(data.TemPlayer("Ann"));
        // The name lookup is case-sensitive: "Ann" matches and "ann" does not.
        Assert.False(data.TemPlayer("ann"));
    }
}
