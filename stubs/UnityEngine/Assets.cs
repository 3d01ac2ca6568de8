// Unity engine stand-in (plain replacement for UnityEngine.dll; see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string method;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        int yieldFrame;
        double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            this.owner = owner;
            root = routine;
            this.method = method;
            stack.Push(routine);
        }

        // Runs until the next yield; a yielded IEnumerator runs nested in place.
        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Engine.LogException(e);
                    done = true;
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = y;
                yieldFrame = Engine.frame;
                if (y is WaitForSeconds w) resumeTime = Time.timeValue + w.seconds;
                // A WaitForEndOfFrame yielded during the end-of-frame pass waits for the next frame's.
                if (y is WaitForEndOfFrame && !Engine.inEndOfFrame) yieldFrame--;
                return;
            }
        }

        internal bool Ready(bool endOfFrame)
        {
            if (waitingOn is WaitForEndOfFrame) return endOfFrame && Engine.frame > yieldFrame;
            if (endOfFrame || Engine.frame <= yieldFrame) return false;
            switch (waitingOn)
            {
                case WaitForSeconds _: return Time.timeValue + 1e-6 >= resumeTime;
                case WWW www: return www.isDone;
                case Coroutine co: return co.done;
                default: return true;
            }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> fileCache = new Dictionary<string, Object>();
        static readonly string[] audioExtensions = { ".wav", ".ogg", ".mp3" };
        static string folder;

        public static string Folder
        {
            get { return folder ?? Path.Combine(Directory.GetCurrentDirectory(), "Resources"); }
            set { folder = value; }
        }

        // Host API: a registered GameObject tree leaves the live scene and serves as a prefab.
        public static void Register(string path, Object asset)
        {
            registered[path] = asset;
            if (asset is GameObject g) Engine.MakeAsset(g);
        }

        internal static List<Object> ClearAll()
        {
            var all = new List<Object>(registered.Values);
            registered.Clear();
            fileCache.Clear();
            return all;
        }

        public static Object Load(string path) { return Load(path, null); }

        /// <summary>
        /// Unity loads assets built into the player from Resources folders. This stub first checks
        /// Register's entries, then looks for a file under Folder on disk at call time, matching
        /// the name without its extension. It keeps the object made for each file, so later loads
        /// of that file return the same instance.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (registered.TryGetValue(path, out Object reg) && reg && (systemTypeInstance == null || systemTypeInstance.IsInstanceOfType(reg)))
                return reg;
            string dir = Folder;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1 && dir != null; i++) dir = Match(Directory.Exists(dir) ? Directory.GetDirectories(dir) : null, parts[i]);
            if (dir == null || !Directory.Exists(dir)) return null;
            string fileName = parts[parts.Length - 1];
            foreach (string file in Directory.GetFiles(dir))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".meta" || !string.Equals(Path.GetFileNameWithoutExtension(file), fileName, StringComparison.OrdinalIgnoreCase)) continue;
                if (!fileCache.TryGetValue(file, out Object asset))
                {
                    // An audio file becomes an empty AudioClip with no sound data, unlike Unity,
                    // which imports and decodes the clip.
                    if (Array.IndexOf(audioExtensions, ext) >= 0) asset = new AudioClip();
                    else asset = new TextAsset(File.ReadAllBytes(file));
                    asset.name = fileName;
                    fileCache[file] = asset;
                }
                if (systemTypeInstance == null || systemTypeInstance.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        // Path segments match case-insensitively, as Unity's asset lookup does.
        static string Match(string[] candidates, string segment)
        {
            if (candidates == null) return null;
            foreach (string c in candidates)
                if (string.Equals(Path.GetFileName(c), segment, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(byte[] bytes) { data = bytes; }

        public byte[] bytes { get { return data; } }
        public string text { get { return WWW.Decode(data); } }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip;
        public bool loop;

        /// <summary>
        /// isPlaying stays true after Play until Pause is called or the source is disabled, because
        /// no clip is ever actually played; in Unity it turns false once a non-looping clip ends.
        /// </summary>
        public bool isPlaying { get { return playing && enabled; } }
        public void Play() { playing = enabled && clip != null; }
        public void Pause() { playing = false; }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            base.CopyFrom(src, map);
            clip = ((AudioSource)src).clip;
            loop = ((AudioSource)src).loop;
        }
    }

    public class AudioListener : Behaviour { }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    // File paths and file:// URLs are read at once; http(s) URLs are fetched at once too (the host
    // steps frames faster than real time, so a background fetch would not be there when awaited).
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        volatile bool done;
        byte[] result = new byte[0];
        string errorText;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                // The constructor blocks the calling thread until the response arrives or the
                // 5-second timeout passes, so isDone is already true on return; Unity's WWW
                // returns at once and finishes in the background.
                Fetch(url, form).Wait();
                return;
            }
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
            try { Finish(File.ReadAllBytes(path), null); }
            catch (Exception e) { Finish(null, "Couldn't open file " + path + ": " + e.Message); }
        }

        async Task Fetch(string url, WWWForm form)
        {
            try
            {
                using (HttpResponseMessage r = form == null ? await http.GetAsync(url) : await http.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                {
                    byte[] b = await r.Content.ReadAsByteArrayAsync();
                    if (r.IsSuccessStatusCode) Finish(b, null);
                    else Finish(null, (int)r.StatusCode + " " + r.ReasonPhrase);
                }
            }
            catch (Exception e) { Finish(null, e is TaskCanceledException ? "Request timeout" : e.Message); }
        }

        void Finish(byte[] b, string err)
        {
            result = err == null ? b : new byte[0];
            errorText = err;
            done = true;
        }

        public bool isDone { get { return done; } }
        public string error { get { return done ? errorText : null; } }
        public byte[] bytes { get { return done ? result : new byte[0]; } }
        public string text { get { return done ? Decode(result) : ""; } }
        public string data { get { return text; } }

        internal static string Decode(byte[] b)
        {
            string s = Encoding.UTF8.GetString(b);
            return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
        }
    }
}
