/*
 * Holds course-wide static state for the current hole: the ground, two copies of the green, the
 * cup position, a map from physics material to ground type, and an ordered list of shot target
 * points. Setup fills these in order. It finds or instantiates the green and clones it as the
 * on-green copy with the OnGreen material. It then maps the materials of the colliders under the
 * course, builds the point list starting from the cup, and shows the out-green. The static members
 * assume Setup has already run.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Eagle;

public class GolfCourse : MonoBehaviour {
	
	/// <summary>
	/// RandomizeGreenNumber picks a green number from 1 to GreenCount when the hole data gives none
	/// in range.
	/// </summary>
	public static readonly int GreenCount = 3;
    public static Transform Ground { get; private set; }

    private static Transform outGreen;
    private static Transform onGreen;
    /// <summary>
    /// Returns whichever copy is active; ActivateGreen keeps exactly one of them active.
    /// </summary>
    public static Transform Green {
        get {
            return outGreen.gameObject.activeInHierarchy ? outGreen : onGreen;
        }
    }

    public static int GreenNumber;
    public static Transform Cup { get { return Green.FindChild("Cup"); } }
    /// <summary>
    /// Top centre of the cup's collider bounds. For example, a centre y of 2.0 and a height of 0.4
    /// give y 2.2.
    /// </summary>
    public static Vector3 CupPosition {
        get {
            Bounds bounds = Cup.GetComponent<MeshCollider>().bounds;
            return new Vector3(bounds.center.x, bounds.center.y + (bounds.size.y * 0.5f), bounds.center.z);
        }
    }

    public static bool IsHardMode {
        get {
            return SharedObjectManager.Get<CharacterHoleInfo>().GetHoleData().IsHard();
        }
    }

    static List<ShotPathPointData> shotPathPointList;
    /// <summary>
    /// Entry 0 is the fallback and is always returned on the green. Otherwise the method returns
    /// the first point, in priority order, that IsReachable accepts for the first club's distance.
    /// </summary>
    public static Vector3 GetShotPathPoint(ClubSet clubSet, BallBehaviour golfBall) {
        Vector3 defaultPos = shotPathPointList[0].Position;
        if (golfBall.IsOnGreen()) {
            return defaultPos;
        }

        Vector3 ballPos = golfBall.transform.position;
        float clubDistance = clubSet[0].Distance;
        foreach (ShotPathPointData point in shotPathPointList) {
            if (point.IsReachable(ballPos, clubDistance)) {
                return point.Position;
            }
        }
        return defaultPos;
    }

    #region --- physical materials ---
    /// <summary>
    /// Keyed by each collider's material instance as returned by Collider.material.
    /// </summary>
    static Dictionary<PhysicMaterial, GroundType> groundMaterialType;
    /// <summary>
    /// Throws KeyNotFoundException for a material that was not mapped, whereas the Is checks below
    /// return false instead.
    /// </summary>
    public static GroundType GetColliderGroundType(Collider collider) {
        return groundMaterialType[collider.material];
    }
    public static bool IsGreenCollider(Collider collider) {
        if (!groundMaterialType.ContainsKey(collider.material)) {
            return false;
        }
        return groundMaterialType[collider.material] == GroundType.Green;
    }
    public static bool IsLeafCollider(Collider collider) {
        if (!groundMaterialType.ContainsKey(collider.material)) {
            return false;
        }
        return groundMaterialType[collider.material] == GroundType.Leaf;
    }
    public static bool IsWaterFallCollider(Collider collider) {
        if (!groundMaterialType.ContainsKey(collider.material)) {
            return false;
        }
        return groundMaterialType[collider.material] == GroundType.Waterfall;
    }
    public static bool IsWaterSphereCollider(Collider collider) {
        if (!groundMaterialType.ContainsKey(collider.material)) {
            return false;
        }
        return groundMaterialType[collider.material] == GroundType.WaterSphere;
    }
    public static bool IsWaterCollider(Collider collider) {
        if (!groundMaterialType.ContainsKey(collider.material)) {
            return false;
        }
        return groundMaterialType[collider.material] == GroundType.Water;
    }
    public static bool IsWaterHazardCollider(Collider collider) {
        if (!groundMaterialType.ContainsKey(collider.material)) {
            return false;
        }
        return groundMaterialType[collider.material] == GroundType.WaterHazard;
    }

    private static void FindPhysicMaterials(Transform root) {
        groundMaterialType = new Dictionary<PhysicMaterial, GroundType>();
        foreach (Collider collider in root.GetComponentsInChildren<Collider>()) {
            if (collider == null || collider.material == null) {
                continue;
            }
            // Collider.material returns an instance whose name carries the " (Instance)" suffix,
            // which is removed before matching enum names.
            string name = collider.material.name.Replace(" (Instance)", string.Empty);
            if (System.Enum.IsDefined(typeof(GroundType), name)) {
                GroundType value = (GroundType)System.Enum.Parse(typeof(GroundType), name);
                groundMaterialType.Add(collider.material, value);
            } else {
                // OnGreen is the only alias. Other unknown names are logged and left unmapped.
                switch (name) {
                    case "OnGreen":
                        groundMaterialType.Add(collider.material, GroundType.Green);
                        break;
                    default:
                        Debug.LogError("[GOLF COURSE] Unexpected physics material [" + name + "]");
                        break;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// A GreenType from 0 to GreenCount is kept. Anything else becomes a random 1 to 3, since
    /// Random.Range(0, 3) yields 0 to 2.
    /// </summary>
    public static void RandomizeGreenNumber() {
        CharacterHoleInfo holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        GreenNumber = holeInfo.GreenType;
        if (holeInfo.GreenType < 0 || holeInfo.GreenType > GreenCount) {
            GreenNumber = 1 + Random.Range(0, GreenCount);
        }
    }
	
	/// <summary>
	/// Only a green created from the prefab gets the cup cushion here; a green already under Ground
	/// is used as found.
	/// </summary>
	private Transform InstantiateGreen(GameObject greenPrefab) {
		GameObject go = Object.Instantiate(greenPrefab) as GameObject;
		go.name = "Green";
		go.transform.parent = Ground;
		go.transform.SetParentInitialize(Ground);
        SetupCushion(go.transform);
        return go.transform;
	}

    /// <summary>
    /// Clones the out-green, including its cushion if it has one, and gives the clone's root
    /// collider the OnGreen material, which FindPhysicMaterials maps to GroundType.Green.
    /// </summary>
    private static void GenerateOnGreen() {
        GameObject go = Object.Instantiate(outGreen.gameObject) as GameObject;
        go.name = "OnGreen";
        onGreen = go.transform;
        onGreen.parent = Ground;
        onGreen.SetParentInitialize(Ground);
        onGreen.collider.material = Resources.Load("PhysicMaterials/OnGreen") as PhysicMaterial;
    }

    public void Setup(GameObject greenPrefab, GameObject shotPath) {
        Ground = transform.FindChild("Ground");
        outGreen = Ground.FindChild("Green");
        if (outGreen == null) {
            outGreen = InstantiateGreen(greenPrefab);
        }
        // This must run before FindPhysicMaterials so that the clone's OnGreen material gets
        // mapped.
        GenerateOnGreen();
        FindPhysicMaterials(transform);
        // This runs after the greens exist, because it reads CupPosition.
        SetupShotPathPointList(shotPath);

        ActivateGreen(false);
    }

    public void ActivateGreen(bool activateOnGreen) {
        outGreen.gameObject.SetActive(!activateOnGreen);
        onGreen.gameObject.SetActive(activateOnGreen);
    }

    private void SetupShotPathPointList(GameObject shotPath) {
        shotPathPointList = new List<ShotPathPointData>();
        // The cup entry has priority -1, so after sorting it comes ahead of any point with
        // priority 0 or more.
        shotPathPointList.Add(new ShotPathPointData(-1, CupPosition, 0.0f));
        if (!shotPath) {
            return;
        }
        foreach (Transform tr in shotPath.transform) {
            ShotPathPoint point = tr.GetComponent<ShotPathPoint>();
            if (!point) {
                continue;
            }
            shotPathPointList.Add(point.GetData());
        }
        // Ascending priority sets the order in which GetShotPathPoint tries the points.
        shotPathPointList.Sort((x, y) => { return x.Priority - y.Priority; });
	}

    /// <summary>
    /// Adds a box collider to the cup with the cup's material. The box is shifted down by the cup
    /// mesh's height and widened five times in x and z, so a size of 0.2 becomes 1.0.
    /// </summary>
    private static void SetupCushion(Transform greenObj) {
        GameObject cup = greenObj.FindChild("Cup").gameObject;
        MeshCollider meshCollider = cup.GetComponent<MeshCollider>();

        BoxCollider boxCollider = cup.AddComponent<BoxCollider>();
        boxCollider.sharedMaterial = meshCollider.sharedMaterial;

        var center = boxCollider.center;
        center.y -= meshCollider.bounds.size.y;
        boxCollider.center = center;

        var size = boxCollider.size;
        boxCollider.size = new Vector3(
            size.x * 5,
            size.y,
            size.z * 5
        );
    }

    public Transform resultDirect { get; private set; }
    public void SetupResultDirect(GameObject prefab) {
        // Without a prefab, an empty placeholder at the origin keeps resultDirect non-null.
        if (!prefab) {
            resultDirect = new GameObject("ResultDirect(Dummy)").transform;
            resultDirect.position = Vector3.zero;
            return;
        }
        resultDirect = (Instantiate(prefab) as GameObject).transform;
        resultDirect.position = GolfEngine.AdjustToGround(resultDirect.position);
    }
}
