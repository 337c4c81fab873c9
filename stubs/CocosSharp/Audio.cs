// Stand-in for the CocosSharp engine (nothing is played): one shared audio device that remembers the music playing and the effects played.
using System;
using System.Collections.Generic;

namespace CocosSharp
{
    public class CCAudioEngine : IDisposable
    {
        static readonly object gate = new object();
        static readonly List<string> playedEffects = new List<string>();
        static readonly Dictionary<int, string> loopingEffects = new Dictionary<int, string>();
        static CCAudioEngine shared;
        static int lastEffectId;
        static float musicVolume = 1f;
        static float effectsVolume = 1f;

        public CCAudioEngine()
        {
        }

        public static CCAudioEngine SharedEngine
        {
            get
            {
                lock (gate)
                    return shared ?? (shared = new CCAudioEngine());
            }
        }

        // Host: the background music playing now (null when none).
        public static string CurrentBackgroundMusic { get; private set; }

        // Host: every effect played so far, in order.
        public static IReadOnlyList<string> PlayedEffects
        {
            get
            {
                lock (gate)
                    return playedEffects.ToArray();
            }
        }

        public float BackgroundMusicVolume
        {
            get => musicVolume;
            set => musicVolume = Math.Max(0f, Math.Min(1f, value));
        }

        public float EffectsVolume
        {
            get => effectsVolume;
            set => effectsVolume = Math.Max(0f, Math.Min(1f, value));
        }

        public bool BackgroundMusicPlaying => CurrentBackgroundMusic != null;

        public int PlayEffect(string filename, bool loop = false)
        {
            lock (gate)
            {
                playedEffects.Add(filename);
                int id = ++lastEffectId;
                if (loop)
                    loopingEffects[id] = filename;
                return id;
            }
        }

        public void PreloadEffect(string filename)
        {
        }

        public void UnloadEffect(string filename)
        {
        }

        public void StopAllEffects()
        {
            lock (gate)
                loopingEffects.Clear();
        }

        public void StopAllLoopingEffects() => StopAllEffects();

        public void PreloadBackgroundMusic(string filename)
        {
        }

        public void PlayBackgroundMusic(string filename, bool loop = false)
        {
            CurrentBackgroundMusic = filename;
        }

        public void StopBackgroundMusic(bool releaseData = false)
        {
            CurrentBackgroundMusic = null;
        }

        // Shuts the device down: music and effects stop.
        public void End()
        {
            StopAllEffects();
            StopBackgroundMusic();
        }

        public void Dispose()
        {
        }
    }
}

namespace CocosDenshion
{
    // Some game files import this namespace and use nothing from it; the audio engine is CocosSharp.CCAudioEngine.
    public static class CocosDenshionInfo
    {
    }
}
