// Stand-in for UnityEngine.WWW and WWWForm: http(s):// requests go through HttpClient in the background
// (GET, or POST of a form), file:// (or a plain path) is read from disk at once; coroutines wait until isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();

        readonly string m_Url;
        volatile bool m_Done;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        Texture2D m_Texture;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers["Content-Type"]) { }

        WWW(string url, byte[] postData, string contentType)
        {
            m_Url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                Task.Run(() => Request(url, postData, contentType));
            else
            {
                ReadFile(url);
                m_Done = true;
            }
        }

        void ReadFile(string url)
        {
            string path = url;
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = path.Substring(7);
            else if (path.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase)) path = path.Substring(11);
            try { m_Bytes = File.ReadAllBytes(Uri.UnescapeDataString(path)); }
            catch (Exception) { m_Error = "Couldn't open file " + path; }
        }

        async Task Request(string url, byte[] postData, string contentType)
        {
            try
            {
                HttpResponseMessage resp;
                if (postData == null) resp = await s_Http.GetAsync(url);
                else
                {
                    ByteArrayContent content = new ByteArrayContent(postData);
                    content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                    resp = await s_Http.PostAsync(url, content);
                }
                m_Bytes = await resp.Content.ReadAsByteArrayAsync();
                if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e)
            {
                m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            finally { m_Done = true; }
        }

        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Done; } }
        /// <summary>
        /// Progress jumps from 0 straight to 1 when done; Unity reports values in between while
        /// data arrives.
        /// </summary>
        public float progress { get { return m_Done ? 1f : 0f; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        // the stand-in does not decode images: a blank texture
        public Texture2D texture { get { if (m_Texture == null) m_Texture = new Texture2D(0, 0); return m_Texture; } }
        /// <summary>
        /// A successful request gives a new empty AssetBundle each time, ignoring the downloaded
        /// bytes; Unity builds the bundle from those bytes.
        /// </summary>
        public AssetBundle assetBundle { get { return m_Done && m_Error == null ? new AssetBundle() : null; } }

        /// <summary>
        /// Does nothing: a running request keeps going, unlike Unity, where Dispose aborts it and
        /// frees its data.
        /// </summary>
        public void Dispose() { }
    }

    public class WWWForm
    {
        class Field { public string name, fileName, mimeType; public byte[] data; }

        readonly List<Field> m_Fields = new List<Field>();
        /// <summary>
        /// Every form uses this same fixed boundary; Unity generates a random boundary for each
        /// form.
        /// </summary>
        readonly string m_Boundary = "----UnityStandInBoundary7d91e3";
        bool m_Multipart;

        public void AddField(string fieldName, string value) { m_Fields.Add(new Field { name = fieldName, data = Encoding.UTF8.GetBytes(value ?? "") }); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Multipart = true;
            m_Fields.Add(new Field { name = fieldName, data = contents, fileName = fileName, mimeType = mimeType ?? "application/octet-stream" });
        }

        // url-encoded fields, or multipart/form-data once binary data is added
        public byte[] data
        {
            get
            {
                MemoryStream s = new MemoryStream();
                for (int i = 0; i < m_Fields.Count; i++)
                {
                    Field f = m_Fields[i];
                    if (!m_Multipart)
                    {
                        string pair = (i > 0 ? "&" : "") + Uri.EscapeDataString(f.name) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(f.data));
                        Write(s, pair);
                        continue;
                    }
                    Write(s, "--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\"");
                    if (f.fileName != null) Write(s, "; filename=\"" + f.fileName + "\"\r\nContent-Type: " + f.mimeType);
                    Write(s, "\r\n\r\n");
                    s.Write(f.data, 0, f.data.Length);
                    Write(s, "\r\n");
                }
                if (m_Multipart) Write(s, "--" + m_Boundary + "--\r\n");
                return s.ToArray();
            }
        }

        static void Write(Stream s, string text) { byte[] b = Encoding.UTF8.GetBytes(text); s.Write(b, 0, b.Length); }

        public Dictionary<string, string> headers
        {
            get
            {
                string type = m_Multipart ? "multipart/form-data; boundary=" + m_Boundary : "application/x-www-form-urlencoded";
                return new Dictionary<string, string> { { "Content-Type", type } };
            }
        }
    }
}
