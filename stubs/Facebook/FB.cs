// Stand-in for the Facebook SDK: FB (init, login, feed, Graph API, app requests), FBResult,
// OGActionType and Facebook.HttpMethod. There is no network: Init and Login succeed at once with a
// stand-in user, and Feed, API and AppRequest answer success, with the request echoed as JSON text
// in FBResult.Text. Each request is printed and kept in FB.StandInRequests.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public enum OGActionType
{
    Send
}

namespace Facebook
{
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }
}

/// <summary>An answer from Facebook: Error is null on success, Text holds the JSON reply.</summary>
public class FBResult
{
    public FBResult(string text, string error = null)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }

    public string Error { get; private set; }
}

public static class FB
{
    /// <summary>The id of the stand-in user that Login signs in.</summary>
    public const string STAND_IN_USER_ID = "100000000000001";

    /// <summary>Readable record for tests: the JSON text of every Feed, API and AppRequest, in order.</summary>
    public static readonly List<string> StandInRequests = new List<string>();

    public static bool IsInitialized { get; private set; }

    public static bool IsLoggedIn { get; private set; }

    /// <summary>The signed-in user's id, or an empty string when nobody is signed in.</summary>
    public static string UserId { get; private set; } = string.Empty;

    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
    {
        IsInitialized = true;
        _Print("init");

        if (onInitComplete != null)
            onInitComplete();
    }

    public static void Login(string scope, FacebookDelegate callback = null)
    {
        IsLoggedIn = true;
        UserId = STAND_IN_USER_ID;
        _Print("login as stand-in user " + UserId + " (" + scope + ")");

        _Answer(callback, new Dictionary<string, object>
        {
            { "is_logged_in", true },
            { "user_id", UserId },
            { "scope", scope }
        }, false);
    }

    public static void Logout()
    {
        IsLoggedIn = false;
        UserId = string.Empty;
        _Print("logout");
    }

    public static void Feed(
        string toId = "",
        string link = "",
        string linkName = "",
        string linkCaption = "",
        string linkDescription = "",
        string picture = "",
        string mediaSource = "",
        string actionName = "",
        string actionLink = "",
        string reference = "",
        FacebookDelegate callback = null)
    {
        _Print("feed post: link=" + link + " | name=" + linkName + " | caption=" + linkCaption
            + " | description=" + linkDescription + " | picture=" + picture);

        _Answer(callback, new Dictionary<string, object>
        {
            { "request", "feed" },
            { "to", toId },
            { "link", link },
            { "name", linkName },
            { "caption", linkCaption },
            { "description", linkDescription },
            { "picture", picture },
            { "source", mediaSource },
            { "action_name", actionName },
            { "action_link", actionLink },
            { "ref", reference }
        }, true);
    }

    public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
    {
        _Print("api " + method + " " + query + _FormText(formData));

        _Answer(callback, new Dictionary<string, object>
        {
            { "request", "api" },
            { "query", query },
            { "method", method.ToString() },
            { "form", formData ?? new Dictionary<string, string>() }
        }, true);
    }

    public static void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data, string title, FacebookDelegate callback = null)
    {
        _Print("app request " + actionType + " '" + title + "': " + message + " -> " + string.Join(",", to ?? new string[0]));

        _Answer(callback, new Dictionary<string, object>
        {
            { "request", "apprequest" },
            { "message", message },
            { "action_type", actionType.ToString() },
            { "object_id", objectId },
            { "to", to ?? new string[0] },
            { "data", data },
            { "title", title }
        }, true);
    }

    public static void AppRequest(string message, string[] to, string data, string title, FacebookDelegate callback = null)
    {
        _Print("app request '" + title + "': " + message + " -> " + string.Join(",", to ?? new string[0]));

        _Answer(callback, new Dictionary<string, object>
        {
            { "request", "apprequest" },
            { "message", message },
            { "to", to ?? new string[0] },
            { "data", data },
            { "title", title }
        }, true);
    }

    /// <summary>Test helper: back to not initialized and signed out, with no recorded requests.</summary>
    public static void StandInReset()
    {
        IsInitialized = false;
        IsLoggedIn = false;
        UserId = string.Empty;
        StandInRequests.Clear();
    }

    private static readonly JsonSerializerOptions s_jsonOptions = new JsonSerializerOptions
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    private static void _Answer(FacebookDelegate callback, Dictionary<string, object> echo, bool record)
    {
        string text = JsonSerializer.Serialize(echo, s_jsonOptions);

        if (record)
            StandInRequests.Add(text);

        if (callback != null)
            callback(new FBResult(text));
    }

    private static string _FormText(Dictionary<string, string> formData)
    {
        if (formData == null || formData.Count == 0)
            return string.Empty;

        List<string> parts = new List<string>();
        foreach (KeyValuePair<string, string> pair in formData)
            parts.Add(pair.Key + "=" + pair.Value);

        return " {" + string.Join(", ", parts) + "}";
    }

    private static void _Print(string line)
    {
        UnityEngine.EngineHost.Output.WriteLine("[Facebook] " + line);
    }
}
