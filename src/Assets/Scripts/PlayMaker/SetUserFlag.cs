/*
 * PlayMaker action that sends one key and value user flag to the server on state entry. It stores
 * the returned flag set in the shared object registry under "UserFlags" and only then finishes the
 * state.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

namespace HutongGames.PlayMaker.Actions
{
    public class SetUserFlag : FsmStateAction
    {
        [RequiredField]
        public FsmString key;
        [RequiredField]
        public FsmString value;


        /// <summary>
        /// フィールドのリセット.
        /// </summary>
        public override void Reset()
        {
            key = null;
            value = null;
        }

        /// <summary>
        /// 状態入場時の処理.
        /// </summary>
        public override void OnEnter()
        {
            SetUserFlags();
        }

        private void SetUserFlags()
        {
            var webAPIManager = WebAPIManager.GetInstance();
            var webAPI = webAPIManager.WebAPI;
            // The method is also handed to StartTask so the same request can be issued again.
            // Finish is reached only when the task completes, so an unsuccessful call leaves the
            // state running.
            webAPI.StartTask(webAPI.Interface.SetUserFlagAsync(key.Value, value.Value).OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    Eagle.SharedObjectManager.Register("UserFlags", t.Result.UserFlags);
                    Finish();
                }
            }), SetUserFlags, true);
        }
    }
}
