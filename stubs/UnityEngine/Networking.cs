// Stand-in for Unity's UnityWebRequest, which cannot run here: only the members that the game's scripts call.
// Send does the HTTP GET for real, synchronously, with a short timeout.
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        string url;
        public string error;
        public bool isDone;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        /// <summary>
        /// Finishes before returning, with isDone already set; Unity's Send only starts the
        /// request.
        /// </summary>
        public AsyncOperation Send()
        {
            try
            {
                using HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                downloadHandler.text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            isDone = true;
            return new AsyncOperation();
        }
    }

    public class DownloadHandler
    {
        public string text;
    }
}
