/*
 * Shows a name and stat balloon that follows an avatar on screen. SetInfo binds the follower to
 * the target and both cameras and decides whether the character is the logged-in player. It then
 * fills every name and parameter label, picks a frame and appends a ranking plate. The frame
 * depends on player versus other and on whether the target stands in front, and it is chosen again
 * whenever the balloon is enabled.
 */
using System.Collections.Generic;
using Solleren.Eagle.Network;
using UnityEngine;

public class MainMenuBalloon : MonoBehaviour {

    [SerializeField]
    FollowObject followObject;
    [SerializeField]
    private List<UILabel> nameLabels;
    [SerializeField]
    private List<UILabel> paraLabels;

    [SerializeField]
    GameObject playerFront;
    [SerializeField]
    GameObject playerBack;
    [SerializeField]
    GameObject otherFront;
    [SerializeField]
    GameObject otherBack;

    bool isPlayer;
    /// <summary>
    /// A target whose local z is below 1 counts as standing in front.
    /// </summary>
    readonly float frontPositionZ = 1f;

    public void SetInfo(
            GameObject targetObject,
            Camera uiCamera,
            Camera targetCamera,
            CharacterInfo character,
            CharacterEquipmentInfo equipment) {

        followObject.target = targetObject.transform;
        followObject.uiCamera = uiCamera;
        followObject.targetCamera = targetCamera;
        isPlayer = WebAPIManager.GetInstance().CharacterInfo.Id == character.Id;

        SetNameLabel(character.Name);
        SetParaLabel(equipment);
        SetState();
        SetRanking(character);
    }

    void SetNameLabel(string name) {
        foreach (var label in nameLabels) {
            label.text = name;
        }
    }

    void SetParaLabel(CharacterEquipmentInfo equipment) {
        var attributeCalculator = new EquipmentAttributeCalculator();
        attributeCalculator.UpdateAttributes(equipment);

        // Every parameter label shows the same total, computed from the whole equipment set.
        int para = attributeCalculator.TotalParam;
        foreach (var label in paraLabels) {
            label.text = para.ToString();
        }
    }

    private void SetRanking(CharacterInfo characterInfo) {
        // The ranking plate's local offset inside the child named "Balloon Panel", which must
        // exist.
        var offset = new Vector3(-115f, 560f, 0f);
        var parent = transform.FindChild("Balloon Panel").gameObject.transform;

        var ranking = MainMenuRanking.AppendTo(parent, offset);
        ranking.UpdateInfo(characterInfo);
    }

    public void SetState() {
        // OnEnable runs when the balloon is instantiated, before SetInfo has set a target, so this
        // returns early until then.
        if (followObject.target == null) {
            return;
        }

        bool isFront = (followObject.target.localPosition.z < frontPositionZ);
        // Exactly one of the four frames is active for any pairing of front or back with player or
        // other.
        playerFront.SetActive(isFront && isPlayer);
        playerBack.SetActive(!isFront && isPlayer);
        otherFront.SetActive(isFront && !isPlayer);
        otherBack.SetActive(!isFront && !isPlayer);
    }

    void OnEnable() {
        SetState();
    }
}
