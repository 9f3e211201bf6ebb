using UnityEngine;
using System;
using System.Collections;
using System.Text;

namespace ServerCommunication
{
    /// <summary>
    /// Posts a packet to the server and hands the finished WWW to the callback, on an error too;
    /// the loading popup shows meanwhile unless the caller asks otherwise.
    /// </summary>
    public class WWWHelper : Singleton<WWWHelper>
    {
        public void post(string url, string data, Action<WWW> callback, bool showLoading = true)
        {
            StartCoroutine(Post(url, data, callback, showLoading));
        }

        IEnumerator Post(string url, string data, Action<WWW> callback, bool showLoading)
        {
            if (showLoading)
                Singleton<PopupManager>.Instance.pop_LoadingPopup.Show();
            WWW www = new WWW(url, Encoding.UTF8.GetBytes(data));
            yield return www;
            if (showLoading)
                Singleton<PopupManager>.Instance.pop_LoadingPopup.Hide();
            callback(www);
        }
    }
}
