/*
 * Static logging helper that always writes to the Unity console and, when LogScreenDisplay is on,
 * also keeps recent messages on screen. Screen messages live in a lazily created singleton
 * component that survives scene loads and draws them with OnGUI in a styled text area. The buffer
 * holds at most MaxLines entries, dropping the oldest first, and ClearScreen empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Eagle.Debug
{
    public class Logger : MonoBehaviour
    {
        private static Logger instance = null;
        /// <summary>
        /// On first use, or after Unity destroys the object, creates a new GameObject carrying a
        /// Logger and marks it to survive scene loads.
        /// </summary>
        private static Logger Instance
        {
            get
            {
                if (!instance)
                {
                    GameObject obj = new GameObject("_Eagle Debug Object");
                    instance = obj.AddComponent<Logger>();
                    GameObject.DontDestroyOnLoad(instance);
                }

                return instance;
            }
        }

        /// <summary>
        /// Global switch read by Write and OnGUI; WriteScreen itself does not check it, so direct
        /// calls still queue messages that appear once it is turned on.
        /// </summary>
        public static bool LogScreenDisplay = false;

        /// <summary>
        /// 最大表示行数を指定します。
        /// </summary>
        [SerializeField]
        private int MaxLines = 15;

        /// <summary>
        /// 文字装飾を定義します。
        /// </summary>
        [SerializeField]
        private GUIStyle guiStyle = new GUIStyle();

        /// <summary>
        /// 状態を定義します。
        /// </summary>
        [SerializeField]
        private GUIStyleState guiStyleState = new GUIStyleState();

        /// <summary>
        /// メッセージ格納領域
        /// </summary>
        private IList<string> messages = new List<string>();

        /// <summary>
        /// Sets up 16-point white text with a 1×1 background texture tinted dark and
        /// semi-transparent, then uses that state as the style's normal appearance.
        /// </summary>
        public void Awake()
        {
            guiStyle.fontSize = 16;
            guiStyle.contentOffset = new Vector2(5f, 5f);
            guiStyle.padding = new RectOffset(0, 12, 0, -5);

            guiStyleState.textColor = Color.white;
            guiStyleState.background = new Texture2D(1, 1, TextureFormat.RGBA32, true);
            guiStyleState.background.SetPixel(1, 1, new Color(0.2f, 0.2f, 0.2f, 0.6f));
            guiStyleState.background.Apply();

            guiStyle.normal = guiStyleState;
        }

        /// <summary>
        /// デフォルト出力に文字列を出力します。
        /// </summary>
        /// <param name="text">文字列</param>
        public static void Write(string text)
        {
            // The screen buffer is fed only when display is on; the console always gets the text.
            if (LogScreenDisplay)
            {
                WriteScreen(text);
            }

            WriteConsole(text);
        }

        /// <summary>
        /// デフォルト出力に文字列を出力します。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        public static void Write(object obj)
        {
            // A null obj throws on ToString before anything is written.
            Write(obj.ToString());
        }

        /// <summary>
        /// 画面出力に文字列を出力します。
        /// </summary>
        /// <param name="message">文字列</param>
        public static void WriteScreen(string message)
        {
            // Using Instance here creates the logger object on the first screen write.
            IList<string> mMessages = Instance.messages;
            mMessages.Add(message);

            // With MaxLines 15, the 16th message removes the first; one removal per call is enough
            // because each call adds exactly one message.
            if (Instance.MaxLines < mMessages.Count)
            {
                mMessages.RemoveAt(0);
            }
        }

        /// <summary>
        /// 画面出力に文字列を出力します。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        public static void WriteScreen(object obj)
        {
            WriteScreen(obj.ToString());
        }

        /// <summary>
        /// コンソール出力に文字列を出力します。
        /// </summary>
        /// <param name="message">文字列</param>
        public static void WriteConsole(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        /// <summary>
        /// コンソール出力にオブジェクトを出力します。
        /// </summary>
        /// <param name="obj">オブジェクト</param>
        public static void WriteConsole(object obj)
        {
            UnityEngine.Debug.Log(obj);
        }

        /// <summary>
        /// 画面出力をクリアします。
        /// </summary>
        public static void ClearScreen()
        {
            // Also creates the logger object if none exists yet.
            Instance.messages.Clear();
        }

        /// <summary>
        /// OnGUI
        /// </summary>
        public void OnGUI()
        {
            // The whole text is rebuilt by string concatenation on every GUI event while display
            // is on.
            if (LogScreenDisplay)
            {
                string output = string.Empty;
                foreach (string message in Instance.messages)
                {
                    output += message + "\n";
                }

                // The returned text is discarded, so edits typed into the area do not persist.
                GUILayout.TextArea(output, guiStyle);
            }
        }
    }
}
