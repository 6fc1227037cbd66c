// Plain stand-in of the Unity engine runtime: time, input, preferences, the application, logging,
// the WWW web request, audio and the 2D and UI components the scripts touch. A host sets what a
// device would (reachability, acceleration, keys); what Unity would show (sounds, opened
// addresses, errors) is recorded in Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>Set by the host, as the device's accelerometer would.</summary>
        public static Vector3 acceleration { get; set; }
        public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "StandInDevice";
    }

    public static class Debug
    {
        /// <summary>Unity's console; nothing here reads it.</summary>
        public static void Log(object message) { }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>The host sets NotReachable to take the device off the network.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Loads at the end of the frame, keeping DontDestroyOnLoad objects.</summary>
        public static void LoadLevel(string name) => Engine.LoadLevel(name);
        public static void OpenURL(string url) => Engine.OpenedUrls.Add(url);
        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>Typed per key and kept in memory; kept in FilePath when the host names one.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static bool changed;
        static string FilePath;

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) { values[key] = value; changed = true; }
        public static void SetString(string key, string value) { values[key] = value ?? ""; changed = true; }
        public static void DeleteAll() { values.Clear(); changed = true; }

        public static void Load(string path)
        {
            FilePath = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
                values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
        }

        public static void SaveIfChanged()
        {
            if (!changed || FilePath == null) return;
            changed = false;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    /// <summary>
    /// An HTTP GET through the standard proxy setting; text is "" on failure. It finishes as it is
    /// made, so requests reach the server in the order the scripts make them. HTTPS checks the
    /// host's name and the certificate's chain to the system's roots or Engine.TrustedCertificates.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly Lazy<HttpClient> client = new Lazy<HttpClient>(() => new HttpClient(new SocketsHttpHandler { SslOptions = { RemoteCertificateValidationCallback = Trusted } }) { Timeout = TimeSpan.FromSeconds(10) });
        readonly byte[] body;

        static bool Trusted(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors != SslPolicyErrors.RemoteCertificateChainErrors) return errors == SslPolicyErrors.None;
            using var own = new X509Chain();
            own.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
            own.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            own.ChainPolicy.CustomTrustStore.AddRange(Engine.TrustedCertificates);
            return own.Build(new X509Certificate2(certificate));
        }

        public static string EscapeURL(string s) => Uri.EscapeDataString(s);

        public WWW(string url)
        {
            try { body = client.Value.GetByteArrayAsync(url).GetAwaiter().GetResult(); }
            catch (Exception) { body = Array.Empty<byte>(); }
        }

        public string text => System.Text.Encoding.UTF8.GetString(body);

        /// <summary>Takes the image's size from its PNG header.</summary>
        public void LoadImageIntoTexture(Texture2D tex)
        {
            byte[] b = body;
            if (b.Length < 24) return;
            tex.width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
            tex.height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
        }

        public void Dispose() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Engine.Sounds.Add(clip?.name ?? "music");
        public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Sounds.Add(clip?.name);
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = "Sprite" };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = Vector2.one;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Outline : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Sc_Camera names this namespace and uses nothing in it.</summary>
    internal static class SceneManagementNamespace { }
}
