// Stand-in for Unity (UnityEngine): input, camera, microphone, audio, screen, quality, cursor and the
// immediate-mode GUI. The host sets the input; the microphone reads the WAV that MICROPHONE_WAV names.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the device reports this frame; the host sets it.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static int touchCount { get { return touches.Length; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.CompareTag("MainCamera") && c.enabled) return c;
                return null;
            }
        }

        /// <summary>An orthographic camera: the screen's height spans twice orthographicSize.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = orthographicSize * 2f / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z + position.z);
        }
    }

    public class AudioClip : Object
    {
        internal float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        /// <summary>
        /// A read past the clip's end stops there in this stub, unlike Unity, which wraps around
        /// and reads the rest from the clip's start.
        /// </summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            Array.Copy(this.data, offsetSamples * channels, data, 0, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
            return true;
        }

        /// <summary>The samples, for the host and the tests to read what was played.</summary>
        public float[] Samples { get { return (float[])data.Clone(); } }
    }

    /// <summary>Keeps every clip it played, since nothing can be heard here.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public int priority = 128;
        public List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            played = new List<AudioClip>(played) { clip };
            Debug.Log("[audio] " + name + " plays " + (clip ? clip.name : "nothing") + (mute ? " (muted)" : ""));
        }

        public void PlayOneShot(AudioClip clip)
        {
            played = new List<AudioClip>(played) { clip };
            Debug.Log("[audio] " + name + " plays " + clip.name + ", " + clip.samples + " samples" + (mute ? " (muted)" : ""));
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    /// <summary>One device; a recording is filled from the 16-bit PCM WAV that MICROPHONE_WAV names, silence without one.</summary>
    public static class Microphone
    {
        public static string[] devices { get { return new[] { "Microphone" }; } }

        /// <summary>
        /// Both are zero, which Unity uses to mean the device takes any frequency.
        /// </summary>
        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
        {
            minFreq = 0;
            maxFreq = 0;
        }

        /// <summary>
        /// Fills the whole clip at once and ignores loop, unlike Unity, which writes samples into
        /// the clip as they are recorded.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
            string file = Environment.GetEnvironmentVariable("MICROPHONE_WAV");
            if (!string.IsNullOrEmpty(file)) ReadWav(File.ReadAllBytes(file), clip);
            return clip;
        }

        public static void End(string deviceName) { }

        // The first channel of the WAV's 16-bit samples, taken at the clip's frequency.
        static void ReadWav(byte[] wav, AudioClip clip)
        {
            int channels = 1, rate = clip.frequency, pos = 12;
            while (pos + 8 <= wav.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(wav, pos, 4);
                int size = BitConverter.ToInt32(wav, pos + 4);
                if (id == "fmt ")
                {
                    channels = BitConverter.ToInt16(wav, pos + 10);
                    rate = BitConverter.ToInt32(wav, pos + 12);
                }
                else if (id == "data")
                {
                    int frames = Math.Min(size, wav.Length - pos - 8) / (2 * channels);
                    for (int i = 0; i < clip.data.Length; i++)
                    {
                        long frame = (long)i * rate / clip.frequency;
                        if (frame >= frames) break;
                        clip.data[i] = BitConverter.ToInt16(wav, pos + 8 + (int)frame * 2 * channels) / 32768f;
                    }
                    return;
                }
                pos += 8 + size + (size & 1);
            }
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool fullScreen = true;

        /// <summary>
        /// Takes effect at once here, while Unity applies a new resolution only when the current
        /// frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static string[] names { get { return new[] { "Low", "Medium", "High" }; } }
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    /// <summary>Keeps what was drawn during the last frame's OnGUI.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add(new KeyValuePair<Rect, Texture>(position, image));
        }
    }
}
