// Stand-in for the Facebook SDK (a sign-in and sharing service): written from the game's two callers,
// FacebookTools and FacebookToolsScore. The service answers on a later frame, as the SDK does; the
// friend dialog sends to the friends that the player picked (the Player's `friends` command).
using System.Collections.Generic;
using System.Linq;
using Facebook;
using UnityEngine;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
    public string Text { get; private set; }
    public string Error { get; private set; }
    public Texture2D Texture { get { return null; } }
    internal FBResult(string text, string error) { Text = text; Error = error; }
}

public static class FB
{
    static int nextId = 1;

    /// <summary>The friends that the player picks in the next request dialog.</summary>
    public static string[] PickedFriends = new string[0];

    public static bool IsLoggedIn { get; private set; }

    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
    {
        Engine.Later(() => onInitComplete());
    }

    public static void Login(string scope, FacebookDelegate callback)
    {
        Engine.Later(() =>
        {
            IsLoggedIn = true;
            callback?.Invoke(new FBResult("{\"access_token\":\"" + nextId++ + "\"}", null));
        });
    }

    /// <summary>The friend dialog: sends the request to the picked friends, at most maxRecipients.</summary>
    public static void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients,
        string data, string title, FacebookDelegate callback)
    {
        IEnumerable<string> picked = PickedFriends.Where(f => excludeIds == null || !excludeIds.Contains(f));
        string[] sent = picked.Take(maxRecipients ?? int.MaxValue).ToArray();
        PickedFriends = new string[0];
        Engine.Later(() => callback?.Invoke(IsLoggedIn
            ? new FBResult("{\"request\":\"" + nextId++ + "\",\"to\":[" + string.Join(",", sent.Select(f => "\"" + f + "\"")) + "]}", null)
            : new FBResult("", "not logged in")));
    }

    /// <summary>Posts to the feed and prints the post.</summary>
    public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
        string picture, string mediaSource, string actionName, string actionLink, string reference,
        Dictionary<string, string[]> properties, FacebookDelegate callback)
    {
        bool logged = IsLoggedIn;
        if (logged) Engine.Output("feed: " + linkDescription);
        Engine.Later(() => callback?.Invoke(logged ? new FBResult("{\"id\":\"" + nextId++ + "\"}", null) : new FBResult("", "not logged in")));
    }
}
