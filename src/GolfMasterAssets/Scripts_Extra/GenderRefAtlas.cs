/*
 * On Awake, points each configured NGUI atlas at a male or female sprite material, chosen from the
 * character's gender held by WebAPIManager. WebAPIManager's character info must already be set
 * when this component wakes.
 */
using UnityEngine;

public class GenderRefAtlas : MonoBehaviour
{
    [System.Serializable]
    public class GenderRefAtlasSetting
    {
        [SerializeField]
        private UIAtlas refAtlas;

        [SerializeField]
        private Material maleMaterial;

        [SerializeField]
        private Material femaleMaterial;

        public void UpdateAtlas(Solleren.Eagle.Network.GENDER gender)
        {
            // MALE picks the male material; any other gender value picks the female one.
            refAtlas.spriteMaterial = (gender == Solleren.Eagle.Network.GENDER.MALE) ? maleMaterial : femaleMaterial;
        }
    }

    [SerializeField]
    private GenderRefAtlasSetting[] refAtlasSettings;

    private void Awake()
    {
        // The stored gender is cast directly to the network GENDER enum.
        Solleren.Eagle.Network.GENDER gender = (Solleren.Eagle.Network.GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;

        foreach (GenderRefAtlasSetting setting in refAtlasSettings)
        {
            setting.UpdateAtlas(gender);
        }
    }
}
