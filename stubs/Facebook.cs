// Stand-in for the Facebook SDK (Facebook.Unity, Facebook.MiniJSON): a local user logs in,
// app requests reach the Recipients a test gives, nobody otherwise, and are cancelled when a test
// says so; MiniJSON parses real JSON through System.Text.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result);

    public interface IResult
    {
        string RawResult { get; }
        bool Cancelled { get; }
        string Error { get; }
    }

    public interface ILoginResult : IResult { }
    public interface IAppRequestResult : IResult { }

    class Result : ILoginResult, IAppRequestResult
    {
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public string Error { get; set; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; internal set; }
        public IEnumerable<string> Permissions { get; internal set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;
        public static List<string> Recipients { get; } = new List<string>();
        public static bool CancelRequests { get; set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Console.WriteLine("facebook: app activated");

        /// <summary>
        /// Unlike the real SDK, which shows a login dialog, this logs in at once as the fixed user
        /// "local-user" with whatever permissions are asked for, and gives no result for a refusal.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = new AccessToken { UserId = "local-user", Permissions = permissions.ToList() };
            callback?.Invoke(new Result { RawResult = JsonSerializer.Serialize(new { user_id = "local-user", permissions }) });
        }

        /// <summary>
        /// The message, to, filters, excludeIds, maxRecipients and data arguments are ignored: the
        /// request goes to whatever Recipients holds, and it only fails when CancelRequests is set,
        /// never with an Error.
        /// </summary>
        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters,
            IEnumerable<string> excludeIds, int? maxRecipients, string data, string title,
            FacebookDelegate<IAppRequestResult> callback)
        {
            if (CancelRequests)
            {
                Console.WriteLine("facebook: request \"" + title + "\" cancelled");
                callback?.Invoke(new Result { RawResult = JsonSerializer.Serialize(new { cancelled = true }), Cancelled = true });
                return;
            }
            Console.WriteLine("facebook: request \"" + title + "\" sent to " + (Recipients.Count == 0 ? "nobody" : string.Join(", ", Recipients)));
            callback?.Invoke(new Result { RawResult = JsonSerializer.Serialize(new { request = Guid.NewGuid().ToString("N"), to = Recipients }) });
        }

        internal static void Reset()
        {
            IsInitialized = false;
            AccessToken.CurrentAccessToken = null;
            Recipients.Clear();
            CancelRequests = false;
        }
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>
        /// MiniJSON gives null for a null string, where JsonDocument.Parse throws here.
        /// </summary>
        public static object Deserialize(string json)
        {
            using var document = JsonDocument.Parse(json);
            return Convert(document.RootElement);
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out var l) ? l : (object)e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
