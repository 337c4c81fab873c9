/*
 * Wraps a CCAudioEngine for one-shot effects and background music, with GameStateManager switches
 * silencing either. PlayMusic records the last song and its loop flag in static fields shared by
 * every controller. After every 1000th effect, PlaySoundEffect tears down and recreates its engine
 * while GameVars.soundLock is set, then restarts that song if music was playing. Engine errors are
 * logged through GameVars.LogError instead of thrown, except in StopMusic, StopAllSoundEffects and
 * isMusicPlaying.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Jeepers.Model;
namespace Jeepers.Control
{
	internal class SoundControllerAdvanced
	{
		public IDictionary<string, int> gameSounds = new Dictionary<string, int>();
		/// <summary>
		/// Songs already preloaded on the current engine; cleared when the engine is rebuilt, so
		/// they load again.
		/// </summary>
		public IDictionary<string, string> gameMusic = new Dictionary<string, string>();

		private CCAudioEngine audioEngine;

		private int playCounter;

		private int playCounterTotals;

		// The music last started, by any controller: one device plays it for all of them.
		private static string playingMusic;

		private static bool playingMusicLoop;

		public SoundControllerAdvanced()
		{
			playCounter = 0;
			playCounterTotals = 0;
			audioEngine = new CCAudioEngine();
		}

		public void PlaySoundEffect(string soundFile)
		{
			// soundLock mutes effects from every controller while one of them rebuilds its engine.
			if (!Jeepers.Control.GameStateManager.isSoundOn || GameVars.soundLock)
			{
				return;
			}
			try
			{
				if (!gameSounds.ContainsKey(soundFile))
				{
					audioEngine.PlayEffect(soundFile, false);
				}
				else
				{
					audioEngine.PlayEffect(soundFile, false);
				}
				playCounter++;
				playCounterTotals++;
				// Any multiple of 1000 is also a multiple of 100, so this runs on every 1000th
				// effect this controller plays.
				if (playCounterTotals % 100 == 0 && playCounterTotals % 1000 == 0)
				{
					playCounter = 0;
					GameVars.soundLock = true;
					// Music state and volume are read before End so they can be restored on the
					// new engine.
					bool musicPlaying = audioEngine.BackgroundMusicPlaying;
					float musicVolume = audioEngine.BackgroundMusicVolume;
					audioEngine.StopAllEffects();
					audioEngine.End();
					audioEngine.Dispose();
					GC.Collect();
					audioEngine = new CCAudioEngine();
					GameVars.soundLock = false;
					if (musicPlaying)
					{
						// Ending the engine stopped the music and released what was preloaded: start it again.
						gameMusic.Clear();
						PlayMusic(playingMusic, musicVolume, playingMusicLoop);
					}
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("PlaySoundEffect", ex.Message);
			}
		}

		public void PlayMusic(string song, float volume, bool loop)
		{
			if (!Jeepers.Control.GameStateManager.isMusicOn)
			{
				return;
			}
			try
			{
				// Stopping first keeps only one song playing at a time.
				StopMusic();
				audioEngine.BackgroundMusicVolume = volume;
				if (!gameMusic.ContainsKey(song))
				{
					gameMusic.Add(song, song);
					audioEngine.PreloadBackgroundMusic(song);
				}
				audioEngine.PlayBackgroundMusic(song, loop);
				// Recorded only after play succeeds, so a failed call leaves the previous song as
				// the one restored.
				playingMusic = song;
				playingMusicLoop = loop;
			}
			catch (Exception ex)
			{
				GameVars.LogError("PlayMusic", ex.Message);
			}
		}

		public void SetMusicVolume(float volume)
		{
			try
			{
				audioEngine.BackgroundMusicVolume = volume;
			}
			catch (Exception ex)
			{
				GameVars.LogError("SetMusicVolume", ex.Message);
			}
		}

		public void SetSoundEffectsVolume(float volume)
		{
			try
			{
				audioEngine.EffectsVolume = volume;
			}
			catch (Exception ex)
			{
				GameVars.LogError("SetSoundEffectsVolume", ex.Message);
			}
		}

		public void StopMusic()
		{
			audioEngine.StopBackgroundMusic(false);
		}

		public void StopAllSoundEffects()
		{
			audioEngine.StopAllEffects();
			audioEngine.StopAllLoopingEffects();
		}

		public bool isMusicPlaying()
		{
			return audioEngine.BackgroundMusicPlaying;
		}
	}
}
