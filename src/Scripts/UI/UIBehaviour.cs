/*
 * Base for UI scripts. It instantiates prefabs, either by Resources path or directly, and attaches
 * them under a parent without losing the prefab's own local offset and scale. It also finds the
 * camera that renders only the "2D UI" layer.
 */
using System.Linq;

using UnityEngine;

namespace Eagle.UI
{
    /// <summary>
    /// UI操作の基本になるクラス
    /// </summary>
    public class UIBehaviour : MonoBehaviour
    {
        /// <summary>
        /// 外部プレハブを読み込み "parent" を親にして表示
        /// </summary>
        protected GameObject LoadChildUI(Transform parent, string path)
        {
            return LoadChildUIFromPath(parent, path);
        }

        public static GameObject LoadChildUIFromPath(Transform parent, string path)
        {
            var obj = Instantiate(Resources.Load(path)) as GameObject;
            return SetUpChildUI(parent, obj);
        }

        public static GameObject LoadChildUIFromPrefab(Transform parent, GameObject prefab)
        {
            var obj = Instantiate(prefab) as GameObject;
            return SetUpChildUI(parent, obj);
        }

        /// <summary>
        /// Setting transform.parent keeps the world position, which changes the local values. The
        /// saved local position and scale are put back so the child sits where the prefab placed
        /// it, relative to its new parent.
        /// </summary>
        private static GameObject SetUpChildUI(Transform parent, GameObject obj)
        {
            var lp = obj.transform.localPosition;
            var ls = obj.transform.localScale;
            obj.transform.parent = parent;
            obj.transform.localPosition = lp;
            obj.transform.localScale = ls;
            return obj;
        }

        public static Transform Find2DUiCamera(bool enableLoadingCamera = false)
        {
            // The cullingMask must equal this single bit exactly, so a camera that also draws
            // other layers is skipped. "Loading" cameras count only when enableLoadingCamera is
            // set. The deepest camera wins, and null comes back if none match.
            var uiLayer = 1 << LayerMask.NameToLayer("2D UI");

            // カメラの描画優先度順に並び替える
            var camera = Camera.allCameras.Where(c => c.cullingMask == uiLayer && (enableLoadingCamera || c.gameObject.tag != "Loading"))
                .OrderByDescending(c => c.depth)
                .FirstOrDefault();
            
            if (camera == null)
            {
                return null;
            }

            return camera.transform;
        }
    }
}
