// Stand-in for UniWebView (onevcat): no page is drawn; loads fetch the page and raise the page events on later frames and uniwebview:// URLs arrive as messages.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public enum UniWebViewTransitionEdge
{
    None = 0
}

public class UniWebViewNativeResultPayload
{
    public string resultCode;
    public string data;
}

/// <summary>A message a page sends by opening a uniwebview://path?key=value&amp;... URL.</summary>
public class UniWebViewMessage
{
    public string Path { get; private set; }
    public Dictionary<string, string> Args { get; private set; }

    public UniWebViewMessage(string rawMessage)
    {
        Args = new Dictionary<string, string>();
        string rest = rawMessage ?? string.Empty;
        int scheme = rest.IndexOf("://", StringComparison.Ordinal);
        if (scheme >= 0)
            rest = rest.Substring(scheme + 3);
        string query = string.Empty;
        int q = rest.IndexOf('?');
        if (q >= 0)
        {
            query = rest.Substring(q + 1);
            rest = rest.Substring(0, q);
        }
        Path = Unescape(rest.TrimEnd('/'));
        foreach (string pair in query.Split('&'))
        {
            if (pair.Length == 0)
                continue;
            int eq = pair.IndexOf('=');
            string key = Unescape(eq >= 0 ? pair.Substring(0, eq) : pair);
            Args[key] = eq >= 0 ? Unescape(pair.Substring(eq + 1)) : string.Empty;
        }
    }

    static string Unescape(string s)
    {
        return Uri.UnescapeDataString(s.Replace('+', ' '));
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void PageStartedDelegate(UniWebView webView, string url);
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate bool ShouldCloseDelegate(UniWebView webView);

    public event PageStartedDelegate OnPageStarted;
    public event PageFinishedDelegate OnPageFinished;
    public event MessageReceivedDelegate OnMessageReceived;
    public event ShouldCloseDelegate OnShouldClose;

    /// <summary>The rect the view would cover.</summary>
    public RectTransform ReferenceRectTransform { get; set; }

    /// <summary>The page last loaded (messages do not change it).</summary>
    public string Url { get; private set; }

    bool shown;
    bool backButtonEnabled = true;

    // The page's links (<a href="...">text</a>): the text a user taps and where it goes.
    readonly List<KeyValuePair<string, string>> links = new List<KeyValuePair<string, string>>();

    // Work for a later frame: (frame it was queued in, action).
    readonly List<KeyValuePair<int, Action>> later = new List<KeyValuePair<int, Action>>();

    public static void SetAllowAutoPlay(bool flag)
    {
        Debug.Log("[UniWebView] SetAllowAutoPlay " + flag);
    }

    public static void SetAllowInlinePlay(bool flag)
    {
        Debug.Log("[UniWebView] SetAllowInlinePlay " + flag);
    }

    /// <summary>A uniwebview:// URL is delivered as a message, as when a page opens it; any other
    /// URL is fetched for real (UnityWebRequest, so GAME_WEB_HOST applies) and becomes the page, started
    /// on the next frame and finished with the answer's status once it comes (no answer: no finish).</summary>
    public void Load(string url, bool skipEncoding = false, string readAccessURL = null)
    {
        if (url != null && url.StartsWith("uniwebview://", StringComparison.OrdinalIgnoreCase))
        {
            Debug.Log("[UniWebView] message " + url);
            UniWebViewMessage message = new UniWebViewMessage(url);
            Later(() =>
            {
                if (OnMessageReceived != null)
                    OnMessageReceived(this, message);
            });
            return;
        }
        Url = url;
        Debug.Log("[UniWebView] Load " + url);
        UnityWebRequest page = UnityWebRequest.Get(url);
        page.SendWebRequest();
        Later(() =>
        {
            if (Url != url)
                return;
            if (OnPageStarted != null)
                OnPageStarted(this, url);
            Finish(page, url);
        });
    }

    void Finish(UnityWebRequest page, string url)
    {
        Later(() =>
        {
            if (Url != url)
                return;
            if (!page.isDone)
            {
                Finish(page, url);
                return;
            }
            if (page.isNetworkError)
            {
                Debug.Log("[UniWebView] page error " + page.error);
                return;
            }
            string text = page.downloadHandler.text;
            int title = text.IndexOf("<title>", StringComparison.OrdinalIgnoreCase);
            int end = title < 0 ? -1 : text.IndexOf("</title>", title, StringComparison.OrdinalIgnoreCase);
            Debug.Log("[UniWebView] page " + page.responseCode + (end > 0 ? " " + text.Substring(title + 7, end - title - 7) : ""));
            links.Clear();
            foreach (System.Text.RegularExpressions.Match a in System.Text.RegularExpressions.Regex.Matches(text, "<a href=\"([^\"]*)\"[^>]*>([^<]*)</a>"))
                links.Add(new KeyValuePair<string, string>(a.Groups[2].Value.Trim(), System.Net.WebUtility.HtmlDecode(a.Groups[1].Value)));
            if (links.Count > 0)
                Debug.Log("[UniWebView] links: " + string.Join(", ", links.ConvertAll(l => l.Key)));
            if (OnPageFinished != null)
                OnPageFinished(this, (int)page.responseCode, url);
        });
    }

    /// <summary>The user taps the page's link of that text: a uniwebview:// link sends its message, another loads its page.</summary>
    public void TapLink(string text)
    {
        int i = links.FindIndex(l => l.Key == text);
        Debug.Log("[UniWebView] tap " + text + (i < 0 ? ": no such link on the page" : " -> " + links[i].Value));
        if (i >= 0)
            Load(links[i].Value.Contains("://") ? links[i].Value : new Uri(new Uri(Url), links[i].Value).AbsoluteUri);
    }

    public bool Show(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    {
        shown = true;
        Debug.Log("[UniWebView] Show " + Url + " in " + RectName());
        if (completionHandler != null)
            Later(completionHandler);
        return true;
    }

    public bool Hide(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    {
        shown = false;
        Debug.Log("[UniWebView] Hide " + Url);
        if (completionHandler != null)
            Later(completionHandler);
        return true;
    }

    public void CleanCache()
    {
        Debug.Log("[UniWebView] CleanCache");
    }

    /// <summary>No script runs: the call is logged and answers success with no value.</summary>
    public void EvaluateJavaScript(string jsString, Action<UniWebViewNativeResultPayload> completionHandler = null)
    {
        Debug.Log("[UniWebView] EvaluateJavaScript " + jsString);
        if (completionHandler != null)
            Later(() => completionHandler(new UniWebViewNativeResultPayload { resultCode = "0", data = string.Empty }));
    }

    public void SetBackButtonEnabled(bool enabled)
    {
        backButtonEnabled = enabled;
        Debug.Log("[UniWebView] SetBackButtonEnabled " + enabled);
    }

    public void SetDragInteractionEnabled(bool enabled)
    {
        Debug.Log("[UniWebView] SetDragInteractionEnabled " + enabled);
    }

    void Later(Action action)
    {
        later.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
    }

    void Update()
    {
        for (int i = 0; i < later.Count; i++)
        {
            if (later[i].Key >= Time.frameCount)
                continue;
            Action action = later[i].Value;
            later.RemoveAt(i--);
            action();
        }
        // The device's back button on a shown view asks whether to close it; yes destroys the view.
        if (shown && backButtonEnabled && Input.GetKeyDown(KeyCode.Escape))
        {
            bool close = OnShouldClose == null || OnShouldClose(this);
            Debug.Log("[UniWebView] back button, close: " + close);
            if (close)
                Destroy(this);
        }
    }

    string RectName()
    {
        if (ReferenceRectTransform == null)
            return "full screen";
        Rect r = ReferenceRectTransform.rect;
        return ReferenceRectTransform.name + " " + r.width + "x" + r.height;
    }
}
