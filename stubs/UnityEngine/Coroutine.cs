// Stand-in for UnityEngine's Coroutine, WaitForSeconds and WWW (Unity engine is not available here).
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal object _wait;
        internal int _frame;
        internal float _until;
        internal bool _done;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public class WWW : IDisposable
    {
        private static readonly HttpClient _client = new HttpClient();
        private volatile bool _isDone;

        public bool isDone { get { return _isDone; } }
        public byte[] bytes { get; private set; }
        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
        public string error { get; private set; }

        public WWW(string url)
        {
            // A file URL is read synchronously, so isDone is already true on return; Unity's WWW
            // loads it in the background over later frames.
            if (url.StartsWith("file://"))
            {
                try { bytes = File.ReadAllBytes(url.Substring(7)); }
                catch (Exception e) { error = e.Message; }
                _isDone = true;
                return;
            }
            Task.Run(async () =>
            {
                try { bytes = await _client.GetByteArrayAsync(url); }
                catch (Exception e) { error = e.Message; }
                _isDone = true;
            });
        }

        // Lets go of the downloaded bytes.
        public void Dispose() { bytes = null; }
    }
}
