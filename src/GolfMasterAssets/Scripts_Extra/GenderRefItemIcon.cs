/*
 * On Awake, loads the male or female item icon into the texture based on the character's gender
 * from WebAPIManager.
 */
using UnityEngine;

public class GenderRefItemIcon : MonoBehaviour
{
    [SerializeField]
    private UITexture texture;

    [SerializeField]
    private string maleIconPath;

    [SerializeField]
    private string femaleIconPath;

    private void Awake()
    {
        var gender = (Solleren.Eagle.Network.GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
        // MALE uses the male path; any other value uses the female path.
        string path = (gender == Solleren.Eagle.Network.GENDER.MALE) ? this.maleIconPath : this.femaleIconPath;

        ImageLoader.LoadItemIcon(path, this.texture);
    }
}
