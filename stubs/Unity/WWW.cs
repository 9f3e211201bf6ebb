// Stand-in for UnityEngine.WWW: posts for real over HTTP and is done when the answer or the error has come.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task m_Task;

        public string url { get; private set; }
        public string text { get; private set; } = "";
        public string error { get; private set; }
        public bool isDone { get { return m_Task.IsCompleted; } }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            m_Task = Post(url, postData);
        }

        async Task Post(string address, byte[] postData)
        {
            try
            {
                var content = new ByteArrayContent(postData);
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                HttpResponseMessage reply = await s_Client.PostAsync(address, content).ConfigureAwait(false);
                string body = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (reply.IsSuccessStatusCode) text = body;
                else error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.InnerException?.Message ?? e.Message;
            }
        }

        /// <summary>The frame that waits on it waits for the answer, so game time does not run ahead of the network.</summary>
        internal bool WaitDone()
        {
            m_Task.Wait();
            return true;
        }
    }
}
