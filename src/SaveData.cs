/*
 * Holds the persisted settings and player list, along with a private snapshot of four display and
 * audio settings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class SaveData
{
	private bool _CustomCursor;
	private bool _FullScreen;
	private float _MusicVolume;
	private float _SfxVolume;
	private bool _ShowHelp;
	public bool CustomCursor = true;
	public bool FullScreen = true;
	public float MusicVolume = 0.7f;
	public float SfxVolume = 0.7f;
	public int ActivePlayerIndex = -1;
	public string GameLanguage = string.Empty;

	public List<Player> playerList = new List<Player>();

	/// <summary>
	/// Copies the current settings into the private snapshot. Restore copies them back and
	/// reapplies each one through Main, so the screen mode, volumes and cursor change too.
	/// </summary>
	public void Backup()
	{
		_FullScreen = FullScreen;
		_MusicVolume = MusicVolume;
		_SfxVolume = SfxVolume;
		_CustomCursor = CustomCursor;
	}

	public void Restore()
	{
		FullScreen = _FullScreen;
		MusicVolume = _MusicVolume;
		SfxVolume = _SfxVolume;
		CustomCursor = _CustomCursor;

		Main.main.SetFullScreen(FullScreen);
		Main.main.SetMusicVolume(MusicVolume);
		Main.main.SetSFXVolume(SfxVolume);
		Main.main.SetCustomCursor(CustomCursor);
	}

	public bool TemPlayer(string text)
	{
		// Uses an exact, case-sensitive match on each player's name, and an empty list gives
		// false.
		bool tem = false;

		foreach (Player p in playerList)
		{
			if (p.SaveData.Name == text)
			{
				tem = true;
				break;
			}
		}

		return tem;
	}
}
