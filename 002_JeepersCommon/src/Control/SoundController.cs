/*
 * Wraps the CocosSharp shared audio engine so that effects and background music play only when the
 * GameStateManager sound and music flags allow it. It also remembers which names it has already
 * preloaded. Play and volume calls catch exceptions and pass the message to GameVars.LogError
 * rather than throwing.
 */
using System;
using System.Collections.Generic;

 
namespace Jeepers.Control
{
	internal static class SoundController
	{
		//	Sound lookup dictionaries
		public static IDictionary<string, int> gameSounds = new Dictionary<string, int>();
		public static IDictionary<string, string> gameMusic = new Dictionary<string, string>();


		public static void PlaySoundEffect(string sound)
		{
			if (!GameStateManager.isSoundOn)
			{
				return; //this method does nothing if SOUND is turned OFF
			}
			try
			{
				// On the first play of a name, the effect is preloaded, played and recorded. Later
				// calls skip the preload.
				if (!gameSounds.ContainsKey(sound))
				{
					CocosSharp.CCAudioEngine.SharedEngine.PreloadEffect(sound);
					int resourceID = CocosSharp.CCAudioEngine.SharedEngine.PlayEffect(sound, false);
					gameSounds.Add(sound, resourceID);
				}
				else
				{
					CocosSharp.CCAudioEngine.SharedEngine.PlayEffect(sound, false);
				}
			}
			catch (Exception e)
			{
				Model.GameVars.LogError("PlaySoundEffect", e.Message);
			}

		}

		public static void PlayMusic(string song, float volume, bool loop)
		{
			if (!GameStateManager.isMusicOn)
			{
				return; //this method does nothing if MUSIC is turned OFF
			}
			try
			{
				// Stopping first makes a new song replace the current one instead of overlapping
				// it.
				StopMusic();
				CocosSharp.CCAudioEngine.SharedEngine.BackgroundMusicVolume = volume;

				// gameMusic maps each song to itself, so it acts only as a set of names that are
				// already preloaded.
				if (!gameMusic.ContainsKey(song))
				{
					gameMusic.Add(song, song);
					CocosSharp.CCAudioEngine.SharedEngine.PreloadBackgroundMusic(song);
				}

				CocosSharp.CCAudioEngine.SharedEngine.PlayBackgroundMusic(song, loop);
			}
			catch (Exception e)
			{
				Model.GameVars.LogError("PlayMusic", e.Message);
			}
 
		}

		/// <summary>
		/// The volume setters ignore the on/off flags, so they take effect even while sound or
		/// music is off.
		/// </summary>
		public static void SetMusicVolume(float volume)
		{
			try
			{
				CocosSharp.CCAudioEngine.SharedEngine.BackgroundMusicVolume = volume;
			}
			catch (Exception e)
			{
				Model.GameVars.LogError("SetMusicVolume", e.Message);
			}
		}

		public static void SetSoundEffectsVolume(float volume)
		{
			try
			{
				CocosSharp.CCAudioEngine.SharedEngine.EffectsVolume = volume;
			}
			catch (Exception e)
			{
				Model.GameVars.LogError("SetSoundEffectsVolume", e.Message);
			}
		}

		public static void StopMusic()
		{
			CocosSharp.CCAudioEngine.SharedEngine.StopBackgroundMusic(false);
		}

		public static void StopAllSoundEffects()
		{
			CocosSharp.CCAudioEngine.SharedEngine.StopAllEffects();
			CocosSharp.CCAudioEngine.SharedEngine.StopAllLoopingEffects();
		}

		public static bool isMusicPlaying()
		{
			return CocosSharp.CCAudioEngine.SharedEngine.BackgroundMusicPlaying;
		}
	}
}
