/*
 * On Awake, loads the male or female detail image into the texture based on the character's gender
 * from WebAPIManager.
 */
using UnityEngine;

public class GenderRefDetailImage : MonoBehaviour
{
    [SerializeField]
    private UITexture texture;

    [SerializeField]
    private string maleImagePath;

    [SerializeField]
    private string femaleImagePath;

    private void Awake()
    {
        var gender = (Solleren.Eagle.Network.GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
        // MALE uses the male path; any other value uses the female path.
        string path = (gender == Solleren.Eagle.Network.GENDER.MALE) ? this.maleImagePath : this.femaleImagePath;

        ImageLoader.LoadItemDetailImage(path, this.texture);
    }
}
