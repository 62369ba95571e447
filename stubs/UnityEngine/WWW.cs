// Stand-in for UnityEngine.WWW: loads file paths (file:// or plain) and http URLs for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// Starts the load in the constructor as a task: HttpClient for http and https URLs, a disk
        /// read for anything else. Every property then reads its state from that task.
        /// </summary>
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> task;

        public string url { get; private set; }

        public WWW(string url) : this(url, (byte[])null, null) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            task = Load(url, postData, headers);
        }

        static async Task<byte[]> Load(string url, byte[] postData, Dictionary<string, string> headers)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) request.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (var h in headers)
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                var response = await http.SendAsync(request).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
            var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
            return File.ReadAllBytes(path);
        }

        public bool isDone { get { return task.IsCompleted; } }

        public override bool keepWaiting { get { return !isDone; } }

        /// <summary>
        /// Only 0 or 1 here, where Unity's WWW reports partial progress during a download.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }

        public string error
        {
            get
            {
                if (!task.IsCompleted || !task.IsFaulted) return null;
                var e = task.Exception.GetBaseException();
                return string.IsNullOrEmpty(e.Message) ? e.GetType().Name : e.Message;
            }
        }

        public byte[] bytes { get { return isDone && !task.IsFaulted ? task.Result : null; } }

        public string text { get { var b = bytes; return b == null ? null : Encoding.UTF8.GetString(b); } }

        public void Dispose() { }
    }
}
