// Stand-in for UniWebView: a web view with no page behind it. Load records the url and raises
// OnLoadBegin at once and OnLoadComplete on the next frame; the history follows the loaded urls.
// A host hands it a message as the page's JavaScript would with ReceiveMessageFromPage(raw).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UniWebViewTransitionEdge
{
    None,
    Right
}

public class UniWebViewEdgeInsets
{
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
    }
}

public static class UniWebViewHelper
{
    public static int screenHeight
    {
        get { return Screen.height; }
    }
}

// A message sent by the page as "scheme://path?key=value&...": values stay escaped as sent.
public struct UniWebViewMessage
{
    public string rawMessage;
    public Dictionary<string, string> args;

    public UniWebViewMessage(string rawMessage)
    {
        this.rawMessage = rawMessage;
        args = new Dictionary<string, string>();
        string rest = rawMessage ?? "";
        int sep = rest.IndexOf("://", StringComparison.Ordinal);
        if (sep >= 0)
        {
            rest = rest.Substring(sep + 3);
        }
        int q = rest.IndexOf('?');
        if (q < 0)
            return;
        foreach (string pair in rest.Substring(q + 1).Split('&'))
        {
            if (pair.Length == 0)
                continue;
            int eq = pair.IndexOf('=');
            string key = eq >= 0 ? pair.Substring(0, eq) : pair;
            args[key] = eq >= 0 ? pair.Substring(eq + 1) : "";
        }
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);
    public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);

    public event LoadBeginDelegate OnLoadBegin;
    public event LoadCompleteDelegate OnLoadComplete;
    public event ReceivedMessageDelegate OnReceivedMessage;
    public event ReceivedKeyCodeDelegate OnReceivedKeyCode;
    public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;

    public string url;
    public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
    public bool backButtonEnable = true;

    readonly List<string> history = new List<string>();
    bool loadPending;

    // Stand-in only: whether the view is shown.
    public bool IsShowing { get; private set; }

    public void Load()
    {
        Load(url);
    }

    public void Load(string aUrl)
    {
        url = aUrl;
        history.Add(aUrl);
        loadPending = true;
        if (OnLoadBegin != null)
            OnLoadBegin(this, aUrl);
    }

    public bool CanGoBack()
    {
        return history.Count > 1;
    }

    public void GoBack()
    {
        if (!CanGoBack())
            return;
        history.RemoveAt(history.Count - 1);
        url = history[history.Count - 1];
        loadPending = true;
        if (OnLoadBegin != null)
            OnLoadBegin(this, url);
    }

    public void Show(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
    {
        IsShowing = true;
        if (finishAction != null)
            finishAction();
    }

    public void Hide(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
    {
        IsShowing = false;
        if (finishAction != null)
            finishAction();
    }

    // No page runs scripts: each call finishes with an empty result.
    public void EvaluatingJavaScript(string javaScript)
    {
        if (OnEvalJavaScriptFinished != null)
            OnEvalJavaScriptFinished(this, "");
    }

    public void CleanCache()
    {
    }

    // Host side: the page sends "uniwebview://path?k=v" as its JavaScript would.
    public void ReceiveMessageFromPage(string raw)
    {
        if (OnReceivedMessage != null)
            OnReceivedMessage(this, new UniWebViewMessage(raw));
    }

    // Host side: a key pressed while the web view has focus (Android back is 4).
    public void ReceiveKeyCode(int keyCode)
    {
        if (OnReceivedKeyCode != null)
            OnReceivedKeyCode(this, keyCode);
    }

    void Update()
    {
        if (!loadPending)
            return;
        loadPending = false;
        if (OnLoadComplete != null)
            OnLoadComplete(this, true, null);
    }
}
