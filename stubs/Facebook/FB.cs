// Stand-in for the Facebook Unity SDK (a sign-in service): the stand-in user signs in at once, a feed post gets a new id,
// an app request goes to the ids asked for or, from the friend picker, to the friends named in FB_FRIENDS (comma-separated).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public FBResult(string text) { Text = text; }
        public string Text { get; private set; }
    }

    public interface IFacebook { }

    public class IOSFacebook : MonoBehaviour, IFacebook { }

    public enum IfNotExist { AddNew }

    public static class FBComponentFactory
    {
        public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour, new()
        {
            GameObject go = GameObject.Find("UnityFacebookSDKPlugin") ?? new GameObject("UnityFacebookSDKPlugin");
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }
    }

    public static class FB
    {
        public abstract class CompiledFacebookLoader : MonoBehaviour
        {
            protected abstract IFacebook fb { get; }
        }

        static int _lastId;

        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete) { onInitComplete(); }

        public static void Login(string scope = "", FacebookDelegate callback = null)
        {
            IsLoggedIn = true;
            if (callback != null) callback(new FBResult("{\"user_id\":\"1\"}"));
        }

        /// <summary>
        /// Only linkName and link are used and nothing is shown, whereas the SDK opens a feed
        /// dialog for the user to confirm.
        /// </summary>
        public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "",
            string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "",
            Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
        {
            Debug.Log("Facebook: posted \"" + linkName + "\" " + link);
            if (callback != null) callback(new FBResult(JsonSerializer.Serialize(new { id = "1_" + ++_lastId })));
        }

        public static void AppRequest(string message, string[] to = null, string filters = "", string[] excludeIds = null,
            int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
        {
            to = to ?? (Environment.GetEnvironmentVariable("FB_FRIENDS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            Debug.Log("Facebook: request \"" + title + "\" to " + to.Length + " friends");
            if (callback != null) callback(new FBResult(JsonSerializer.Serialize(new { request = (++_lastId).ToString(), to })));
        }
    }
}

namespace Facebook.MiniJSON
{
    /// <summary>Hands on to System.Text.Json: objects as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;.</summary>
    public static class Json
    {
        public static object Deserialize(string json)
        {
            try { return Convert(JsonDocument.Parse(json).RootElement); }
            catch (JsonException) { return null; }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? l : (object)e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
