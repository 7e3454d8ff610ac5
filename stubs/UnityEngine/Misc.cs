// Stand-in for the Unity engine: renderer, animator, audio, UI image and scene loading. There is no
// picture, sound or scene data here; each keeps the state the scripts set so that it can be read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>One material per renderer.</summary>
        public Material material = new Material();
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>Keeps the bools and the state last played; there is no controller to move between
    /// states.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = state };
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>HOST: every clip played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
    }

    public static class Application
    {
        /// <summary>No scene data here: the scene asked for is recorded in SceneManager.loaded.</summary>
        public static void LoadLevel(string name) => SceneManagement.SceneManager.loaded = name;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>HOST: the last scene asked for, as text.</summary>
        public static string loaded;
        public static void LoadScene(int sceneBuildIndex) => loaded = sceneBuildIndex.ToString();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}
