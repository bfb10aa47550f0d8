using UnityEngine;

/// <summary>
/// アバターの性別に合わせてカメラの位置を補正する
/// </summary>
public class AvatarGenderCameraChanger : MonoBehaviour
{
    [SerializeField]
    private AvatarModel avatarModel;

    [SerializeField]
    private Transform cameraTransform;

    [SerializeField]
    private Vector3 malePosition;

    [SerializeField]
    private Vector3 femalePosition;

    public void ChangeCamera()
    {
        cameraTransform.localPosition = (avatarModel.Gender == Solleren.Eagle.Network.GENDER.MALE) ? malePosition : femalePosition;
    }
}
