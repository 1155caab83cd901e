using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// HTTP form posts to the center service. The request runs off the main thread; a coroutine
    /// waits for it, so the callback runs on the main thread with the body, or "ERROR" on failure.
    /// </summary>
    public static class NetWorkUtils
    {
        private static HttpClient s_client = new HttpClient();

        public static void postUrl(string url, List<string> keys, ArrayList vals, Action<string> cb)
        {
            List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < keys.Count; ++i)
            {
                form.Add(new KeyValuePair<string, string>(keys[i], Convert.ToString(vals[i])));
            }
            ApplicationMgr.Get().StartCoroutine(WaitForPost(Post(url, form), cb));
        }

        private static async Task<string> Post(string url, List<KeyValuePair<string, string>> form)
        {
            try
            {
                HttpResponseMessage resp = await s_client.PostAsync(url, new FormUrlEncodedContent(form));
                return resp.IsSuccessStatusCode ? await resp.Content.ReadAsStringAsync() : "ERROR";
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        private static IEnumerator WaitForPost(Task<string> task, Action<string> cb)
        {
            while (!task.IsCompleted)
            {
                yield return null;
            }
            if (cb != null)
            {
                cb(task.Result);
            }
        }
    }
}
