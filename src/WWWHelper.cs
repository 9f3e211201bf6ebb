using UnityEngine;
using System;
using System.Collections;
using System.Text;

namespace ServerCommunication
{
    /// <summary>
    /// Posts a packet to the server and hands the finished WWW to the callback, on an error too.
    /// </summary>
    public class WWWHelper : Singleton<WWWHelper>
    {
        public void post(string url, string data, Action<WWW> callback, bool showLoading = true)
        {
            StartCoroutine(Post(url, data, callback, showLoading));
        }

        IEnumerator Post(string url, string data, Action<WWW> callback, bool showLoading)
        {
            WWW www = new WWW(url, Encoding.UTF8.GetBytes(data));
            yield return www;
            callback(www);
        }
    }
}
