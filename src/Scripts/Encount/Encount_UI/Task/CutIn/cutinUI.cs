/*
 * Shows an opponent's avatar in a cut-in. Show activates the camera for the given gender, spawns
 * an avatar model under that camera's parent and plays the new-challenger jingle once the avatar
 * is generated. IsAvatarGenerated lets callers tell when that has happened.
 * UpdateTrialBossMaterial gives every child mesh renderer the trial boss material.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Eagle;

public class EncountCutIn : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.Camera maleCamera;
    [SerializeField]
    private UnityEngine.Camera femaleCamera;
    [SerializeField]
    private Material trialBossMaterial;

    private AvatarModel avatarModel;
    private Sounds.SoundLoader jingle;

    /// <summary>
    /// False until a model exists and that model reports its avatar as generated.
    /// </summary>
    public bool IsAvatarGenerated
    {
        get { return (avatarModel != null) && avatarModel.IsAvatarGenerated; }
    }

    public void Show(GENDER gender, CharacterEquipmentInfo equipmentInfo)
    {
        maleCamera.gameObject.SetActive(gender == GENDER.MALE);
        femaleCamera.gameObject.SetActive(gender == GENDER.FEMALE);
        
        var cameraToUse = (gender == GENDER.MALE) ? maleCamera : femaleCamera;
        CreateAvatarModel(gender, equipmentInfo, cameraToUse.transform.parent);
    }

    void CreateAvatarModel(GENDER gender, CharacterEquipmentInfo equipmentInfo, Transform parent)
    {
        avatarModel =
            (UnityEngine.Object.Instantiate(Resources.Load("AvatarModels/AvatarModel")) as GameObject).GetComponent<AvatarModel>();
        avatarModel.transform.SetParentInitialize(parent);
        avatarModel.Gender = gender;
        avatarModel.GenerateAvatar(equipmentInfo, () =>
        {
            jingle = Sounds.Jingle.NewChallenger;
            jingle.Play();
        });
    }

    public void UpdateTrialBossMaterial()
    {
        // Only mesh renderers that exist under this object at the time of the call are changed.
        MeshRenderer[] meshRenderers = this.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer meshRenderer in meshRenderers)
        {
            meshRenderer.material = trialBossMaterial;
        }
    }
}
