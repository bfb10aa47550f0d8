/*
 * Opens web pages in a UniWebView that a lazily created singleton builds on demand, and turns page
 * messages into app actions. LoadURL builds a new view on each call, registers the market and line
 * schemes, and shows the view at once. It shows it again on load complete unless IsHide is set.
 * ReceivedMessage opens those schemes with Application.OpenURL and dispatches other messages by
 * path to scene loads, login storage or reward handling. A close request only calls the stored
 * onClose callback, and Destroy hides and destroys the current view.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;

public class WebViewManager : MonoBehaviour {

    /// <summary>
    /// Each scheme is added to every new view. Any message using one of them is passed to
    /// Application.OpenURL as raw text instead of being dispatched by path.
    /// </summary>
    readonly static List<string> openUrlSchemeList = new List<string> (new string[] {
        "market",
        "line"
    });

    private static WebViewManager instance = null;


    /// <summary>
    /// Webviewマネージャーの実体
    /// </summary>
    public static WebViewManager Instance {
        get {
            if (instance == null) {
                GameObject wmo = new GameObject("WebViewManager");
                instance = wmo.AddComponent<WebViewManager>();
            }
            return instance;
        }
    }

    public UniWebView uniWebView;


    private Vector2 center = Vector2.zero;
    public Vector2 Center {
        get { return center; }
        set { center = value; }
    }

    private Vector2 scale = Vector2.zero;
    public Vector2 Scale {
        get { return scale; }
        set { scale = value; }
    }

    public UniWebViewEdgeInsets Insets { get; set; }

    /// <summary>
    /// LoadURL resets this to false before loading, so it has to be set after LoadURL to stop the
    /// load-complete handler from showing the view.
    /// </summary>
    public bool IsHide = false; 

    private System.Action onClose;

    /// <summary>
    /// Acts only on the view created by the latest LoadURL call.
    /// </summary>
    public void Destroy () {
        if (uniWebView != null) {
            uniWebView.Hide ();
            NGUITools.Destroy (uniWebView.gameObject);
        }
    }

    /// <summary>
    /// Webページをロードする
    /// </summary>
    /// <param name='url'>
    /// URL
    /// </param>
    /// <param name='onClose'>
    /// WebView close時のコールバック
    /// </param>
    public void LoadURL(string url, System.Action onClose) {
        GameObject go = new GameObject("UniWebViewObject");
        this.uniWebView = go.AddComponent<UniWebView>();
        uniWebView.OnReceivedMessage += this.ReceivedMessage;
        uniWebView.OnLoadComplete += delegate {
            if(!IsHide)
                uniWebView.Show();
        };
        uniWebView.OnWebViewShouldClose += OnWebViewShouldClose;
        uniWebView.SetShowSpinnerWhenLoading(false);

        // Stored for OnWebViewShouldClose; each call replaces the previous callback.
        this.onClose = onClose;
        if (Insets != null) {
            uniWebView.insets = Insets;
        }
        openUrlSchemeList.ForEach((string scheme) => {
            uniWebView.AddUrlScheme(scheme);
        });
        IsHide = false;
        uniWebView.Load(url);
        uniWebView.Show();
    }

    private void ReceivedMessage(UniWebView webView, UniWebViewMessage message) {

        if (openUrlSchemeList.Contains(message.scheme)) {
            Application.OpenURL(message.rawMessage);
            return;
        }

        switch (message.path) {
        case "LoadHoleSetScene":
            // ホール選択へ
            SharedObjectManager.Register(CourseButton.sharedKeySelectCourse, 1); // ホール選択に飛ばしたいのでフラグを立てておく
            SceneSelector.LoadTournamentReplayHoleSetSelect();
            break;
        case "LoadRankingScene":
            // ランキング画面へ
            SceneSelector.LoadEventRankingScene();
            break;
        case "Login":
            // WebView上で開けたURLをスマートICTとしてアプリへコールバック
            string loginId = message.args["login_id"];
            string provider = message.args["provider"];

            // With provider "p" and login_id "42", the stored value is "p/42".
            var loginIdStr = string.Format("{0}/{1}", provider, loginId);
            PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.LoginId, loginIdStr);

            // スマートICTのログインしたので、お祝いメッセージを取得する
            SharedObjectManager.Register("WELSAZALOGIN", 1);

            SceneSelector.LoadTitle();
            break;
        case "LoadTitle":
            // タイトルへ
            SceneSelector.LoadTitle();
            break;
        case "InviteAppStore":
            AppRewardManager.Apply(message.args["id"]);
            break;
        case "OpenWelsazaWeb":
            // スマートICTおせらせ
            NoticeWebPanel.OpenWelsazaWeb();
            break;
        case "OpenWelsazaHelp":
            // スマートICTヘルプ
            Application.OpenURL(UrlManager.GetUrl("HELP_WELSAZA"));
            break;
        }
    }

    /**
     * WebView Close時
     */
    private bool OnWebViewShouldClose (UniWebView webView) {
        this.onClose();

        // trueを返すとWebViewが閉じれ、UniWebViewDelegate.OnWebViewDidCloseが呼ばれる
        // falseの場合はJavaScript等によりクローズが保留され、uniWebView.Close()が呼ばれる
        // ここでfalseを返し、任意に後からcloseすることもできる
        return false;
    }
}
