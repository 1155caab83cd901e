// Stand-in for the Facebook Unity SDK (no Facebook service here): events dropped, no app link, no user, payments unpaid.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<in T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IAppLinkResult : IResult
    {
        string Url { get; }
    }

    public interface IAccessTokenRefreshResult : IResult
    {
    }

    public interface IPayResult : IResult
    {
    }

    internal class Result : IAppLinkResult, IAccessTokenRefreshResult, IPayResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public string Url { get; set; }
    }

    internal static class Constants
    {
        // This build runs on a desktop host.
        public static bool IsMobile
        {
            get { return false; }
        }
    }

    public static class FB
    {
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
        }

        /// <summary>The app was not opened from a link: an empty URL.</summary>
        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            callback(new Result { Url = string.Empty, RawResult = "{}" });
        }

        public static class Mobile
        {
            /// <summary>No user is logged in, so there is no token to refresh: an error.</summary>
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null)
            {
                if (callback != null)
                {
                    callback(new Result { Error = "No current access token", RawResult = "{\"error\":\"No current access token\"}" });
                }
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null)
            {
                if (callback != null)
                {
                    callback(new Result { Url = string.Empty, RawResult = "{}" });
                }
            }
        }

        public static class Canvas
        {
            /// <summary>Set only by tests: Pay then answers paid instead of unpaid.</summary>
            public static bool TestPaid;

            /// <summary>Answers unpaid (an error result) unless a test set TestPaid.</summary>
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
            {
                if (callback == null)
                {
                    return;
                }
                if (TestPaid)
                {
                    callback(new Result { RawResult = "{\"status\":\"completed\",\"quantity\":" + quantity + "}" });
                }
                else
                {
                    callback(new Result { Error = "Payment not available", RawResult = "{\"error\":\"Payment not available\"}" });
                }
            }
        }
    }
}
