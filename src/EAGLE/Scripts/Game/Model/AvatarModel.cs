/*
 * Builds and drives a player's avatar. It creates a base model for the current gender, finds its
 * named bone nodes, and loads equipment parts, item effects, an enchant effect and a club set
 * asynchronously. It then assembles them and reports completion. GenerateAvatar chains the loads
 * as nested callbacks in this order: parts, item effects, enchant effect, clubs. Each loader field
 * holds its pending request so that a new call or OnDestroy can cancel it. ResetBaseModel must run
 * before any nodes, effects or clubs are used, because all of them attach under BaseModel. The
 * shot-time handlers place the model at the ball, show the matching club and toggle the height
 * grids.
 */
using Solleren.Eagle.Network;
using Eagle;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AvatarModel : MonoBehaviour
{
    /// <summary>
    /// Backing field for Gender; ResetBaseModel refuses GENDER.NONE, so a real value must be
    /// assigned before the first Start or GenerateAvatar.
    /// </summary>
    private GENDER gender;
    public GENDER Gender
    {
        get { return gender; }
        set
        {
            // Compares against the previous value before overwriting it, so assigning the same
            // value again clears the flag.
            isGenderChanged = gender != value;
            gender = value;
        }
    }
    /// <summary>
    /// Read by GenerateAvatar to decide on a rebuild and cleared by ResetBaseModel.
    /// </summary>
    private bool isGenderChanged = false;

    /// <summary>
    /// When true, every club set that LoadGolfClub finishes loading equips the wood club
    /// immediately.
    /// </summary>
    public bool IsDefaultGolfClub { get; set; }

    /// <summary>
    /// Resources paths of the two base models; ResetBaseModel picks the male one for MALE and the
    /// other one for any other non-NONE gender.
    /// </summary>
    private static readonly string baseMaleModelPath = "CP_01_00_0000_00";
    private static readonly string baseFmaleModelPath = "CP_02_00_0000_00";
    private static readonly string baseModelName = "base_bone";

    /// <summary>
    /// These paths are relative to the BaseModel transform and are resolved by
    /// FindBaseModelTransformNodes, which throws if any of them is missing.
    /// </summary>
    private static readonly string clubAttachNode = "RootBox/Null_Club";
    private static readonly string rootNodeName = "RootBox";
    private static readonly string chestNodeName = "RootBox/Pelvis/Spine_1/Spine_2/Spine_3";
    private static readonly string headNodeName = chestNodeName + "/Neck/Head";
    private static readonly string effect1NodeName = "RootBox/Null_Club/Null_Effect1";
    private static readonly string effect3NodeName = "RootBox/Null_Effect3";
    private static readonly string effect4NodeName = "RootBox/Null_Effect4";

    /// <summary>
    /// Parent of all four club objects, found again each time the base model is reset.
    /// </summary>
    private Transform clubLocator;
    /// <summary>
    /// One object per club group, taken from the children of the loaded club prefab; clubObject is
    /// the one currently shown, or null if none is.
    /// </summary>
    private GameObject driverClub;
    private GameObject longIronClub;
    private GameObject shortIronClub;
    private GameObject putterClub;
    private GameObject clubObject;

    /// <summary>
    /// The grids exist only when OnResetBaseModel ran on a golf course. The two flags hold the ball
    /// state captured at the last shot preparation and decide which grid is shown.
    /// </summary>
    private GameObject heightGridOnGreen;
    private GameObject heightGridApproach;
    private bool isShotOnGreen;
    private bool isShotApproach;

    /// <summary>
    /// Each loader is non-null only while its request is in flight. Its completion callback sets it
    /// to null, and its Cancel method cancels it and sets it to null.
    /// </summary>
    private AssetLoader avatarPartsLoader;
    private AssetLoader itemEffectLoader;
    private AssetLoader golfClubLoader;
    private AssetLoader enchantEffectLoader;

    public GameObject BaseModel { get; private set; }
    /// <summary>
    /// Becomes true only after the club set has loaded and the parts have been assembled.
    /// ResetBaseModel clears it, and until it is set again SetRendererEnable does nothing.
    /// </summary>
    public bool IsAvatarGenerated { get; private set; }
    public bool IsAvatarVisible { get; private set; }

    public Transform RootNode { get; private set; }
    public Transform ChestNode { get; private set; }
    public Transform HeadNode { get; private set; }
    public Transform Effect1Node { get; private set; }
    public Transform Effect3Node { get; private set; }
    public Transform Effect4Node { get; private set; }

    private void Start()
    {
        // Builds the base model only if GenerateAvatar has not already done so.
        if (BaseModel == null)
        {
            ResetBaseModel();
        }
    }

    private void OnDestroy()
    {
        CancelAvatarPartsLoading();
    }

    /// <summary>
    /// Re-poses the model whenever the player switches club or changes the shot angle.
    /// </summary>
    private void SetPlayer(GolfPlayer player)
    {
        player.onChangeGolfClub += this.OnChangeGolfClub;
        player.onChangeShotAngle += this.OnChangeShotAngle;
    }

    /// <summary>
    /// Runs through the SendMessage at the end of ResetBaseModel. The nodes must be found here
    /// before any effect or club can attach to them. Off a golf course the grids are never created.
    /// </summary>
    private void OnResetBaseModel()
    {
        FindBaseModelTransformNodes();

        if (SceneSelector.IsGolfCourse())
        {
            LoadHeightGridOnGreen();
            LoadHeightGridApproach();
        }
    }

    private void OnPreparePlayerShot(GolfPlayer player)
    {
        // The flags must be set before SetHeightGridActive, which reads them to choose which grids
        // to show.
        isShotOnGreen = player.GolfBall.IsOnGreen();
        isShotApproach = GolfEngine.IsApproachShot(player.GolfBall);
        SetPlayerGolfClub(player.CurrentClub);
        UpdatePlayerAddress(player);
        SetHeightGridActive(true);
    }

    private void OnSwing(GolfPlayer player)
    {
        SetHeightGridActive(false);
    }

    private void OnChangeGolfClub(GolfPlayer player)
    {
        SetPlayerGolfClub(player.CurrentClub);
        UpdatePlayerAddress(player);
    }

    private void OnChangeShotAngle(GolfPlayer player)
    {
        UpdatePlayerAddress(player);
        // Rotating the model moves the grids with it, so each active grid is deformed again.
        DeformHeightGrid();
    }

    public void OnCameraChanged(CameraSelector.CameraMode mode)
    {
        // Only the address and putting cameras change the grids, and then only while the avatar is
        // visible; any other mode leaves them as they are.
        switch (mode)
        {
            case CameraSelector.CameraMode.PlayerAddress:
            case CameraSelector.CameraMode.PlayerPutting:
                SetHeightGridActive(IsAvatarVisible);
                break;
        }
    }

    /// <summary>
    /// Hides the avatar for exactly one frame: yield return null resumes the coroutine on the next
    /// frame.
    /// </summary>
    private IEnumerator HideInOneFrame()
    {
        SetRendererEnable(false);
        yield return null;
        SetRendererEnable(true);
    }

    private void OnResetAnimationState()
    {
        StartCoroutine(HideInOneFrame());
    }

    private void LoadHeightGridOnGreen()
    {
        heightGridOnGreen =
            Instantiate(Resources.Load("GolfCourseObjects/HeightGridLineOnGreen")) as GameObject;
        // Parenting the grid to BaseModel makes it follow UpdatePlayerAddress, and it is destroyed
        // together with the model.
        heightGridOnGreen.transform.parent = this.BaseModel.transform;
        heightGridOnGreen.SendMessage("ShowParticles", true);
        heightGridOnGreen.SetActive(false);
    }

    private void LoadHeightGridApproach()
    {
        heightGridApproach =
            Instantiate(Resources.Load("GolfCourseObjects/HeightGridLineApproach")) as GameObject;
        heightGridApproach.transform.parent = this.BaseModel.transform;
        heightGridApproach.SendMessage("ShowParticles", true);
        heightGridApproach.SetActive(false);
    }

    private void DeformHeightGrid()
    {
        // Only active grids are deformed; an inactive grid is deformed when SetHeightGridActive
        // turns it on.
        if (heightGridOnGreen.activeInHierarchy)
            heightGridOnGreen.SendMessage("Deform");

        if (heightGridApproach.activeInHierarchy)
            heightGridApproach.SendMessage("Deform");
    }

    public void SetHeightGridActive(bool isActive)
    {
        // Each grid follows its own flag, so both, one or neither may show. For example,
        // isShotOnGreen true and isShotApproach false shows only the on-green grid.
        if (isActive)
        {
            heightGridOnGreen.SetActive(this.isShotOnGreen);
            heightGridApproach.SetActive(this.isShotApproach);
            DeformHeightGrid();
        }
        else
        {
            heightGridOnGreen.SetActive(false);
            heightGridApproach.SetActive(false);
        }
    }

    private void FindBaseModelTransformNodes()
    {
        // FindChild takes a slash-separated path and walks the nested hierarchy. The first missing
        // node throws, and the nodes found before it stay assigned.
        this.RootNode = this.BaseModel.transform.FindChild(rootNodeName);
        if (!RootNode)
            throw new Exception("Not found player root node [" + rootNodeName + "]");

        this.ChestNode = this.BaseModel.transform.FindChild(chestNodeName);
        if (!ChestNode)
            throw new Exception("Not found player chest node [" + chestNodeName + "]");

        this.HeadNode = this.BaseModel.transform.FindChild(headNodeName);
        if (!HeadNode)
            throw new Exception("Not found player head node [" + headNodeName + "]");

        this.Effect1Node = this.BaseModel.transform.FindChild(effect1NodeName);
        if (!Effect1Node)
            throw new Exception("Not found player effect1 node [" + effect1NodeName + "]");

        this.Effect3Node = this.BaseModel.transform.FindChild(effect3NodeName);
        if (!Effect3Node)
            throw new Exception("Not found player Effect3 node [" + effect3NodeName + "]");

        this.Effect4Node = this.BaseModel.transform.FindChild(effect4NodeName);
        if (!Effect4Node)
            throw new Exception("Not found player Effect4 node [" + effect4NodeName + "]");

        this.clubLocator = this.BaseModel.transform.Find(clubAttachNode);
        if (clubLocator == null)
            throw new Exception("Not found club attach node [" + clubAttachNode + "]");
    }

    private void SetupGolfClubObject(GameObject golfClubPrefab)
    {
        var prefabObj = Instantiate(golfClubPrefab) as GameObject;

        // Each club group is identified by the last letter of the child's name; children with any
        // other ending are ignored, and a later match with the same ending replaces an earlier
        // one.
        foreach (Transform child in prefabObj.transform)
        {
            if (child.name.EndsWith("a"))
                driverClub = child.gameObject;
            else if (child.name.EndsWith("b"))
                longIronClub = child.gameObject;
            else if (child.name.EndsWith("c"))
                shortIronClub = child.gameObject;
            else if (child.name.EndsWith("d"))
                putterClub = child.gameObject;
        }

        // The clubs are reparented to the locator before the prefab copy is destroyed, so they are
        // not destroyed with it.
        SetGolfClubToLocator(clubLocator, driverClub);
        SetGolfClubToLocator(clubLocator, longIronClub);
        SetGolfClubToLocator(clubLocator, shortIronClub);
        SetGolfClubToLocator(clubLocator, putterClub);
        Destroy(prefabObj);
    }

    private void SetGolfClubToLocator(Transform locator, GameObject club)
    {
        club.transform.SetParentInitialize(clubLocator);
        // The club starts hidden; SetPlayerGolfClub activates one club at a time.
        club.SetActive(false);
    }

    public void SetPlayerGolfClub(GolfClub club)
    {
        if (club == null)
        {
            // A null club hides whatever club is shown and leaves the player holding none.
            if (clubObject != null)
            {
                clubObject.SetActive(false);
                clubObject = null;
            }
            return;
        }

        SetPlayerGolfClub(club.Type);
    }

    public void SetPlayerGolfClub(GolfClubType type)
    {
        // The previous club is hidden first, so an unexpected type throws with no club shown.
        if (clubObject != null)
        {
            clubObject.SetActive(false);
        }

        // Wood shows the driver object, long iron the long iron, short iron or wedge the short
        // iron, and putter the putter.
        if (GolfClub.IsWood(type))
        {
            clubObject = driverClub;
        }
        else if (GolfClub.IsLongIron(type))
        {
            clubObject = longIronClub;
        }
        else if (GolfClub.IsShortIron(type) || GolfClub.IsWedge(type))
        {
            clubObject = shortIronClub;
        }
        else if (GolfClub.IsPutter(type))
        {
            clubObject = putterClub;
        }
        else
        {
            throw new Exception("Unexpected golf club type.");
        }

        // The check covers a group that had no matching child in the prefab.
        if (clubObject != null)
        {
            clubObject.SetActive(true);
        }
    }

    private void UpdatePlayerAddress(GolfPlayer player)
    {
        var pos = player.BallPosition;
        // Lowers the model by the ball radius so its origin sits at the bottom of the ball rather
        // than at its centre.
        pos.y -= player.GolfBall.BallRadius;

        // AngleAxis works in degrees about world up; for example, a ShotAngle of 30 gives a yaw of
        // 120 degrees.
        var rot = Quaternion.AngleAxis(player.GolfBall.ShotAngle + 90, Vector3.up);

        BaseModel.transform.rotation = rot;
        BaseModel.transform.position = pos;
    }

    public void SetVisible(bool visible)
    {
        // Ignored before any base model exists; otherwise the visibility is stored and then
        // applied to the renderers and the grids.
        if (BaseModel == null) return;
        IsAvatarVisible = visible;
        SetRendererEnable(visible);
        SetHeightGridActive(visible);
    }

    private void SetRendererEnable(bool enable)
    {
        // Skipped until generation finishes, so the parts stay hidden while they load. Only the
        // renderer on the model root is toggled, together with the RootNode hierarchy.
        if (BaseModel == null || !IsAvatarGenerated) return;
        BaseModel.GetComponent<SkinnedMeshRenderer>().enabled = enable;
        RootNode.gameObject.SetActive(enable);
    }

    private void ResetBaseModel()
    {
        if (Gender == GENDER.NONE)
        {
            throw new Exception("Gender is not set");
        }

        isGenderChanged = false;
        IsAvatarGenerated = false;

        if (BaseModel != null)
        {
            // Destroy only takes effect at the end of the frame. Unparenting first removes the old
            // model from this transform's children at once.
            BaseModel.transform.parent = null;
            Destroy(BaseModel);
        }

        var path = Gender == GENDER.MALE ? baseMaleModelPath : baseFmaleModelPath;
        BaseModel = Instantiate(Resources.Load(path)) as GameObject;
        BaseModel.name = baseModelName; // must not include the character '(' ')' in name.

        // Every skinned mesh starts disabled; SetRendererEnable later turns on only the renderer
        // on the model root.
        foreach (var skinnedMesh in BaseModel.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            skinnedMesh.enabled = false;
        }

        BaseModel.transform.SetParentInitialize(this.transform);
        // SendMessage reaches every component on this GameObject, including OnResetBaseModel here.
        SendMessage("OnResetBaseModel");
    }

    public void AttachGolfClub(GameObject golfClub)
    {
        // Every child of the locator is destroyed first, including the club objects created by
        // SetupGolfClubObject.
        DetachGolfClub();
        golfClub.transform.SetParentInitialize(clubLocator);
    }

    public void DetachGolfClub()
    {
        // Destroy is deferred to the end of the frame, so destroying children while looping over
        // them does not disturb the loop.
        foreach (Transform child in clubLocator.transform)
        {
            Destroy(child.gameObject);
        }
    }

    //----------------------------------------------------
    // Generate Avatar

    public void CancelAvatarPartsLoading()
    {
        // Cancels all four pending loads, so only the callbacks of the most recent GenerateAvatar
        // or LoadGolfClub call can complete.
        if (avatarPartsLoader != null)
        {
            avatarPartsLoader.CancelLoadAsync();
            avatarPartsLoader = null;
        }

        CancelGolfClubLoading();
        CancelItemEffectLoading();
        CancelEnchantEffectLoading();
    }

    public void GenerateAvatar(
        CharacterEquipmentInfo equipmentInfo,
        Action onGenerated = null,
        bool shouldOmitEffects = false)
    {
        // Stops any earlier chain before a new one starts; otherwise a late callback could
        // assemble outdated parts.
        CancelAvatarPartsLoading();

        var equipmentInfoList = new List<EquipmentPartsInfo>();
        foreach (var i in equipmentInfo.GetEquipmentPartsInfo(Gender))
        {
            // Copies the loop variable so that the lambda below captures this item's value.
            var info = i;

            // Keeps the first entry for each PrefabPath. For example, two items that share one
            // prefab load and attach it only once, which also keeps the SingleOrDefault below from
            // finding two matches.
            if (equipmentInfoList.Any(i2 => i2.PrefabPath == info.PrefabPath))
                continue;

            equipmentInfoList.Add(info);
        }

        // Rebuilds the model when an avatar was already assembled on it, when the gender changed,
        // or when no model exists yet, so new parts never stack on old ones.
        if (IsAvatarGenerated || isGenderChanged || BaseModel == null)
            ResetBaseModel();


        // load AvatarParts
        avatarPartsLoader = AssetLoader.LoadAsync(
            equipmentInfoList.Select(i => "AvatarParts/" + i.PrefabPath),
            AssetKind.AvatarParts,
            loadObjects =>
            {
                // Cleared first so that a later cancel does not act on a loader that has already
                // finished.
                avatarPartsLoader = null;

                var partsList = new List<AvatarParts>();

                foreach (var loadObj in loadObjects)
                {
                    // Any failed part throws and abandons the whole chain, including onGenerated.
                    if (!string.IsNullOrEmpty(loadObj.ErrorMsg))
                    {
                        throw new Exception("[AVATAR] Load AvatarParts failed. " + loadObj.AssetPath);
                    }

                    var prefab = loadObj.GetMainAsset() as GameObject;

                    // Matching works only when the loaded prefab's name equals the PrefabPath
                    // string.
                    var equipment = equipmentInfoList.SingleOrDefault(i => i.PrefabPath == prefab.name);
                    if (equipment == null)
                    {
                        throw new Exception("[AVATAR] EquipmentInfo not found. " + prefab.name);
                    }

                    partsList.Add(new AvatarParts(equipment, prefab));
                }

                // Omit指定ならエフェクトのロードをスキップ
                if (shouldOmitEffects)
                {
                    GenerateAvatarInternal(partsList, equipmentInfo, onGenerated);
                    return;
                }

                // Looks up effects by the item codes of the deduplicated parts.
                var itemEffectList = ItemEffectTable.GetItemEffectDataList(
                    equipmentInfoList.Select(i => i.ItemCode).ToList());

                LoadItemEffect(itemEffectList, () =>
                {
                    var enchantEffectLevel = equipmentInfo.GetEnchantEffectLevel();
                    // Level 0 means no enchant effect, so the enchant load is skipped.
                    if (enchantEffectLevel == 0)
                    {
                        GenerateAvatarInternal(partsList, equipmentInfo, onGenerated);
                        return;
                    }

                    LoadEnchantEffect(enchantEffectLevel, () =>
                    {
                        GenerateAvatarInternal(partsList, equipmentInfo, onGenerated);
                    });
                });
            });
    }

    private void GenerateAvatarInternal(
        List<AvatarParts> partsList, CharacterEquipmentInfo equipmentInfo, Action onGenerated)
    {
        // The club set loads last, and assembly happens in its callback, so onGenerated runs only
        // after all the loads have finished.
        var golfClubPath = equipmentInfo.GetGolfClubPrefabPath(Gender);
        LoadGolfClub(golfClubPath, () =>
        {
            AvatarGenerator.Generate(BaseModel, partsList);
            // Releases assets that are no longer referenced after the parts have been merged into
            // BaseModel.
            Resources.UnloadUnusedAssets();

            IsAvatarGenerated = true;
            // Tells the other components on this GameObject that the avatar is ready.
            SendMessage("OnGenerateAvatar");

            if (onGenerated != null)
            {
                onGenerated();
            }
        });
    }

    private void CancelGolfClubLoading()
    {
        if (golfClubLoader != null)
        {
            golfClubLoader.CancelLoadAsync();
            golfClubLoader = null;
        }
    }

    public void LoadGolfClub(string prefabPath, Action onLoaded = null)
    {
        // Cancelling first leaves only one club load in flight, so an older, slower load cannot
        // overwrite the newer set.
        CancelGolfClubLoading();

        golfClubLoader = AssetLoader.LoadAsync(
            "AvatarParts/" + prefabPath,
            AssetKind.AvatarParts,
            loadObject =>
            {
                golfClubLoader = null;

                var prefab = loadObject.GetMainAsset() as GameObject;
                SetupGolfClubObject(prefab);
                if (IsDefaultGolfClub)
                    SetPlayerGolfClub(GolfClubType.Wood);

                if (onLoaded != null)
                {
                    onLoaded();
                }
            });
    }

    private void CancelItemEffectLoading()
    {
        if (itemEffectLoader != null)
        {
            itemEffectLoader.CancelLoadAsync();
            itemEffectLoader = null;
        }
    }

    public void LoadItemEffect(
        List<ITEM_EFFECT_DATA> itemEffectList, Action onLoaded = null)
    {
        CancelItemEffectLoading();

        // With no effects, the callback runs synchronously and no loader is created.
        if (itemEffectList.Count == 0)
        {
            if (onLoaded != null)
            {
                onLoaded();
            }
            return;
        }

        var isMale = (Gender == GENDER.MALE);
        // Picks the prefab for the current gender, and Distinct loads a shared prefab only once.
        var loadList =
            itemEffectList
            .Select(i => "AvatarParts/" + (isMale ? i.prefabPathMale : i.prefabPathFemale))
            .Distinct();

        itemEffectLoader = AssetLoader.LoadAsync(loadList, AssetKind.AvatarParts, loadObjects =>
        {
            itemEffectLoader = null;

            // Each effect entry finds its loaded asset by a substring match on the path. Two
            // entries that share a prefab therefore each instantiate their own copy.
            foreach (var effect in itemEffectList)
            {
                var prefabPath = (isMale) ? effect.prefabPathMale : effect.prefabPathFemale;

                var loadObj = loadObjects.FirstOrDefault(o => o.AssetPath.Contains(prefabPath));
                var prefab = loadObj.GetMainAsset() as GameObject;
                SetupEffectObject(effect, prefab);
            }

            if (onLoaded != null)
            {
                onLoaded();
            }
        });
    }

    private void SetupEffectObject(ITEM_EFFECT_DATA data, GameObject prefab)
    {
        // Each non-empty attach node gets its own instance, so one effect can appear up to twice.
        SetupEffectObjectToNode(data.attachNode1, prefab);
        SetupEffectObjectToNode(data.attachNode2, prefab);
    }

    private void SetupEffectObjectToNode(string attachNode, GameObject prefab)
    {
        if (string.IsNullOrEmpty(attachNode))
        {
            return;
        }

        var prefabObj = Instantiate(prefab) as GameObject;
        // The attach node is a path relative to BaseModel.
        var node = BaseModel.transform.FindChild(attachNode);
        prefabObj.transform.SetParentInitialize(node);
    }

    private void LoadEnchantEffect(int effectType, Action onLoaded = null)
    {
        CancelEnchantEffectLoading();

        if (effectType == 0)
        {
            if (onLoaded != null)
            {
                onLoaded();
            }
            return;
        }

        // The level is appended to a fixed prefix; for example, level 3 gives
        // "Effect/EF_PL_100_003".
        var prefabPath = string.Format("Effect/EF_PL_100_00{0}", effectType);

        enchantEffectLoader = AssetLoader.LoadAsync(prefabPath, loadObject =>
        {
            enchantEffectLoader = null;

            var prefab = loadObject.GetMainAsset() as GameObject;
            var prefabObj = Instantiate(prefab) as GameObject;
            // Enchant effects always attach under Effect3Node, which is found during
            // ResetBaseModel.
            prefabObj.transform.SetParentInitialize(Effect3Node);

            if (onLoaded != null)
            {
                onLoaded();
            }
        });
    }

    private void CancelEnchantEffectLoading()
    {
        if (enchantEffectLoader != null)
        {
            enchantEffectLoader.CancelLoadAsync();
            enchantEffectLoader = null;
        }
    }
}
