// Stand-in for the Unity engine (UnityEngine): WWW, a download on a background task. file:// URLs (and plain paths) read the file,
// http(s):// URLs use HttpClient (GET, or POST with a WWWForm). On failure `error` is set; `isDone` becomes true either way.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        readonly string m_url;
        byte[] m_bytes;
        string m_error;
        volatile bool m_done;
        AssetBundle m_bundle;
        bool m_bundleMade;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            m_url = url;
            Task.Run(() => Fetch(form));
        }

        /// <summary>
        /// The version argument is ignored and nothing is cached, unlike Unity, which keeps a
        /// versioned download cache.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);

        async Task Fetch(WWWForm form)
        {
            try
            {
                if (m_url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || m_url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    using var response = form == null
                        ? await s_http.GetAsync(m_url)
                        : await s_http.PostAsync(m_url, form.Content());
                    m_bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) m_error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
                }
                else
                {
                    m_bytes = File.ReadAllBytes(LocalPath(m_url));
                }
            }
            catch (Exception e)
            {
                m_error = e.InnerException?.Message ?? e.Message;
                m_bytes ??= new byte[0];
            }
            finally
            {
                m_done = true;
            }
        }

        static string LocalPath(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                try { return new Uri(url).LocalPath; }
                catch (UriFormatException) { return url.Substring("file://".Length); }
            }
            if (url.Contains("://")) throw new NotSupportedException("Unsupported URL: " + url);
            return url;
        }

        public bool isDone => m_done;
        /// <summary>
        /// Only ever 0 or 1 here; Unity's WWW reports fractional progress while downloading.
        /// </summary>
        public float progress => m_done ? 1f : 0f;
        public string error => m_done ? m_error : null;
        public byte[] bytes => m_done ? m_bytes : new byte[0];
        public string text
        {
            get
            {
                if (!m_done || m_bytes == null) return "";
                var s = Encoding.UTF8.GetString(m_bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

        /// <summary>The downloaded file as a bundle (see AssetBundle); null before the end, on error, or for image/audio data.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (!m_done || m_error != null) return null;
                if (!m_bundleMade)
                {
                    m_bundleMade = true;
                    if (!Placeholder.IsImage(m_bytes) && !Placeholder.IsAudio(m_bytes))
                        m_bundle = new AssetBundle(AssetPath(), m_bytes);
                }
                return m_bundle;
            }
        }

        /// <summary>A blank texture named after the file (images are not decoded here).</summary>
        public Texture2D texture => (Texture2D)Placeholder.Create(typeof(Texture2D), Placeholder.NameOf(AssetPath()));

        /// <summary>A blank clip named after the file (audio is not decoded here).</summary>
        public AudioClip audioClip => (AudioClip)Placeholder.Create(typeof(AudioClip), Placeholder.NameOf(AssetPath()));

        string AssetPath()
        {
            try { return new Uri(new Uri("file:///"), m_url).AbsolutePath; }
            catch (UriFormatException) { return m_url; }
        }

        public void Dispose() { }
    }

    public sealed class WWWForm
    {
        readonly StringBuilder m_data = new StringBuilder();

        public WWWForm() { }

        public void AddField(string fieldName, string value)
        {
            if (m_data.Length > 0) m_data.Append('&');
            m_data.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }

        internal HttpContent Content() =>
            new StringContent(m_data.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded");
    }
}
