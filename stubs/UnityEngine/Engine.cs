// Part of the Unity engine stand-in: time, input, saved preferences, the application, the log,
// downloads, the yields of coroutines and the inspector's attributes. Settings: GAME_DATA is the
// saved-data folder (persistentDataPath, where PlayerPrefs are kept).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime
        {
            // Each frame counts as 1/60 s times timeScale, for example about 0.0167 at 1 and 0
            // when paused. Unity measures the real frame time.
            get { return timeScale / 60f; }
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these three key codes exist here, so any other Unity key name fails to parse.
        /// </summary>
        Q,
        W,
        UpArrow
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    // Kept in a file in persistentDataPath, written on each change, so choices last between runs.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Prefs;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (s_Prefs == null)
                    s_Prefs = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) : new Dictionary<string, object>();
                return s_Prefs;
            }
        }

        internal static void Unload()
        {
            s_Prefs = null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out object value) ? Convert.ToInt32(value) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            // A stored int comes back as its text here; Unity gives the default for a key not
            // saved as a string.
            return Prefs.TryGetValue(key, out object value) ? value.ToString() : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs));
        }
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static string productName
        {
            get { return "Basketball"; }
        }

        public static RuntimePlatform platform
        {
            // Always Android, whatever machine runs it.
            get { return RuntimePlatform.Android; }
        }

        public static string persistentDataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("GAME_DATA")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName);
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[Application] OpenURL " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Downloads at once when made (http, https and file URLs); the coroutine that yields it goes
    // on in the next frame.
    public class WWW
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly byte[] m_Bytes;
        public readonly string error;

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                m_Bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : s_Client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string text
        {
            get { return m_Bytes == null ? string.Empty : Encoding.UTF8.GetString(m_Bytes); }
        }

        // Width and height from a PNG's header; the engine's 8 by 8 placeholder for anything else.
        public Texture2D texture
        {
            get
            {
                bool png = m_Bytes != null && m_Bytes.Length >= 24 && m_Bytes.Take(4).SequenceEqual(new byte[] { 0x89, 0x50, 0x4E, 0x47 });
                return png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
            }
        }

        int BigEndian(int at)
        {
            return m_Bytes[at] << 24 | m_Bytes[at + 1] << 16 | m_Bytes[at + 2] << 8 | m_Bytes[at + 3];
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}
