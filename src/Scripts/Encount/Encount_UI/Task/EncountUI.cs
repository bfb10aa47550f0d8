/*
 * Root of the encounter screen, switching between the cut-in and the dialog. ShowTrialBossCutIn
 * plays a purple-tinted cut-in built from a replay record and calls back after cutInDuration
 * without showing the dialog. ShowCutInDialog attaches the dialog handlers, plays the cut-in and
 * switches to the dialog after cutInDuration, or sooner on a touch once the avatar exists.
 * ShowDialog skips the cut-in. Destroy removes the whole object through NGUITools.
 */
using UnityEngine;
using System.Collections;
using Solleren.Eagle.Network;
using System;

public class EncountUI : MonoBehaviour 
{
    public const string prefabPath = "UIs/Encount/Encount UI";

    [SerializeField]
    private EncountCutIn cutIn;

    [SerializeField]
    private EncountDialog dialog;

    [SerializeField]
    private Camera[] cameras;

    [SerializeField]
    private float cutInDuration;

    public void ShowTrialBossCutIn(HolePlayRecordInfo info, Action onComplete)
    {
        dialog.gameObject.SetActive(false);
        cutIn.gameObject.SetActive(true);

        // Gender and equipment come from the replay record; every listed camera's background is
        // set to a dark purple (62,0,89).
        var replayData = new ReplayData(info);
        var gender = (GENDER)replayData.GetCharacterInfo().Gender;
        foreach (var c in cameras)
        {
            c.backgroundColor = new Color32(62, 0, 89, 255);
        }
        // Materials are replaced before Show creates the avatar model.
        cutIn.UpdateTrialBossMaterial();
        var equipmentInfo = replayData.GenerateEquipmentInfo();
        cutIn.Show(gender, equipmentInfo);

        // onComplete is invoked without a null check once cutInDuration seconds have passed, so it
        // must not be null.
        StartCoroutine("ShowTrialBossCutInCoroutine", onComplete);
    }

    private IEnumerator ShowTrialBossCutInCoroutine(Action onComplete)
    {
        yield return new WaitForSeconds(cutInDuration);
        cutIn.gameObject.SetActive(false);
        onComplete();
    }

    public void ShowCutInDialog(ReplayBattleInfo battleData, Action onReceive, Action onReserve)
    {
        SetupDialog(battleData, battleData.CharacterName, onReceive, onReserve);
        // Started by name so that OnTouchScreen can stop it with StopCoroutine("ShowCutIn").
        StartCoroutine("ShowCutIn", battleData);
    }

    public void ShowDialog(ReplayBattleInfo battleData, string opponentName, Action onReceive, Action onReserve)
    {
        SetupDialog(battleData, opponentName, onReceive, onReserve);
        dialog.gameObject.SetActive(true);
        cutIn.gameObject.SetActive(false);
    }

    public void Destroy()
    {
        NGUITools.Destroy(this.gameObject);
    }

    void OnTouchScreen()
    {
        // A touch skips the rest of the cut-in only while the cut-in is visible and the avatar has
        // finished generating; the dialog then shows at once.
        if ( cutIn.gameObject.activeInHierarchy && cutIn.IsAvatarGenerated)
        {
            StopCoroutine("ShowCutIn");
            CloseCutInShowDialog();            
        }
    }

    /// <summary>
    /// Handlers are added with +=, so calling this twice on the same dialog registers them twice.
    /// </summary>
    private void SetupDialog(ReplayBattleInfo battleData, string opponentName, Action onReceive, Action onReserve)
    {
        dialog.SetUpMessage(battleData.MasterHoleSetCode, opponentName);
        dialog.onReceive += onReceive;
        dialog.onReserve += onReserve;
    }

    private void CloseCutInShowDialog()
    {
        cutIn.gameObject.SetActive(false);
        dialog.gameObject.SetActive(true);        
    }

    private IEnumerator ShowCutIn(ReplayBattleInfo battleData)
    {
        dialog.gameObject.SetActive(false);
        cutIn.gameObject.SetActive(true);

        var gender = (GENDER)battleData.CharacterGender;
        var equipmentInfo = GenerateEquipmentInfo(battleData);
        cutIn.Show(gender, equipmentInfo);

        yield return new WaitForSeconds(cutInDuration);

        CloseCutInShowDialog();
    }

    /// <summary>
    /// Builds equipment from the item codes and enchant level carried in the battle data, passed in
    /// this order.
    /// </summary>
    private CharacterEquipmentInfo GenerateEquipmentInfo(ReplayBattleInfo battleData)
    {
        return  ReplayData.GenerateDummyEquipmentInfo(battleData.HeadMasterItemCode
            , battleData.UpperBodyMasterItemCode
            , battleData.LowerBodyMasterItemCode
            , battleData.HandsMasterItemCode
            , battleData.FeetMasterItemCode
            , battleData.ClubMasterItemCode
            , battleData.Accessory1MasterItemCode
            , battleData.Accessory2MasterItemCode
            , battleData.Accessory3MasterItemCode
            , battleData.HairMasterItemCode
            , battleData.FaceMasterItemCode
            , battleData.CharacterEnchantLevel);
    }
}
