// Stand-in for Unity's UnityEngine.Networking: a request for a local path reads that file.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public string text { get; internal set; }

        public void Dispose()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal void Complete()
        {
            isDone = true;
        }
    }

    public class UnityWebRequest : IDisposable
    {
        private readonly string uri;

        private UnityWebRequest(string uri)
        {
            this.uri = uri;
        }

        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();

        public string error { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        /// <summary>
        /// Unlike Unity, where the request completes asynchronously over later frames, this stub
        /// reads the file at once and returns a finished operation.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            string path = uri.StartsWith("file://") ? uri.Substring("file://".Length) : uri;
            try
            {
                downloadHandler.text = File.ReadAllText(path);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                error = "Cannot read " + uri + ": " + ex.Message;
            }
            var operation = new UnityWebRequestAsyncOperation();
            operation.Complete();
            return operation;
        }

        public void Dispose()
        {
        }
    }
}
