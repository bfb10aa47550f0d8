/*
 * Runs the in-game support contact panel and turns the player's entries into a mailto link.
 * ShowPanel caches the character info and asks the web API for the guild info, and only when that
 * request succeeds is the HUD built, so both names are ready when the prefab is filled in. The HUD
 * reports the player's input through SetContextType and SetContextText, which store the category
 * and message in static fields and mark each one valid or invalid on the HUD. OpenMailView checks
 * those fields again and, only if all checks pass, formats a mail body with a short signature and
 * opens it through Application.OpenURL.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

public static class ContactHUDManager
{
    static GameObject contactHUDObject;
    static ContactHUD contactHUD;
    static Solleren.Eagle.Network.CharacterInfo characterInfo;
    static GuildInfo guildInfo;
    /// <summary>
    /// Chosen category; a field still equal to contentTypePreset means no category has been picked
    /// yet.
    /// </summary>
    static string contentType;
    /// <summary>
    /// Message text; a field still equal to contentTextPreset means nothing has been entered yet.
    /// </summary>
    static string contentText;

    static readonly string contactMailAddr = "support@contact.example";
    static readonly string contactMailTitle = "Eagle Contact";
    /// <summary>
    /// Mail body format with eight placeholders that BuildMailTemplate fills in order: character
    /// name, guild name, character id, signature, device info, version, category and message.
    /// </summary>
    static readonly string contactMailTmpl = "用戶名\u3000\u3000\u3000\u3000：{0}\n隊伍名\u3000\u3000\u3000\u3000\u3000：{1}\n角色ID\u3000\u3000：{2}({3})\n機種資訊\u3000\u3000\u3000\u3000\u3000：{4}\n版本\u3000\u3000\u3000\u3000：{5}\n聯絡客服的項目\u3000\u3000：{6}\n聯絡客服的內容\u3000\u3000：\n{7}\n\n寄出信件時請不要變更信件內容.";
    static readonly string contentTypePreset = "請選擇聯絡客服的內容";
    static readonly string contentTextPreset = "點擊並寫下您要聯絡客服的內容";
    /// <summary>
    /// Upper limit on message length, checked by OpenMailView.
    /// </summary>
    public static readonly int contentTextMaxLegnth = 300;

    /// <summary>
    /// Builds the HUD only when the guild request completes, and only logs a warning when it does
    /// not; StartTask also receives a lambda that calls this method again with the same id.
    /// </summary>
    static void GetGuildInfo(int guildId)
    {
        var webAPI = WebAPIManager.GetInstance().WebAPI;
        var task = webAPI.Interface.GetGuildInfoAsync(guildId).OnComplete(t =>
        {
            if (t.IsCompleted)
            {
                guildInfo = t.Result.GuildInfo;
                CreateHUD();
            }
            else
            {
                Debug.LogWarning("GetGuildInfo:" + t.Error);
            }
        });
        webAPI.StartTask(task, () => GetGuildInfo(guildId), true);
    }

    /// <summary>
    /// Resets both entries to their prompts before instantiating, so a reopened panel starts empty,
    /// then parents the panel under the 2D UI camera at unit scale and z -300 and fills in the
    /// names.
    /// </summary>
    static void CreateHUD()
    {
        contentType = contentTypePreset;
        contentText = contentTextPreset;

        var asset = Resources.Load("UIs/ContactUI/ContactHUD") as GameObject;
        contactHUDObject = Object.Instantiate(asset) as GameObject;

        var camera2din = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("2D UI"));
        var base2din = camera2din.gameObject;
        if (base2din != null)
        {
            contactHUDObject.transform.parent = base2din.transform;
            contactHUDObject.transform.localScale = Vector3.one;
            contactHUDObject.transform.localPosition = new Vector3(-0.5f, 0.5f, -300f);

            contactHUD = contactHUDObject.GetComponent<ContactHUD>();
            if (contactHUD != null)
            {
                contactHUD.SetPresetTexts(characterInfo.Name, guildInfo.Name, contentTypePreset, contentTextPreset);
            }
            else
            {
                Debug.LogError("ContactHUD not found!!!");
            }
        }
        else
        {
            Debug.LogError("UI Root(2D)/Camera not found!!!");
        }
    }

    /// <summary>
    /// Clears the reference even when nothing was destroyed, so a second call does nothing.
    /// </summary>
    static void CleanupHUD()
    {
        if (contactHUDObject != null)
        {
            Object.Destroy(contactHUDObject);
        }
        contactHUDObject = null;
    }

    public static void ShowPanel()
    {
        characterInfo = WebAPIManager.GetInstance().CharacterInfo;
        GetGuildInfo(characterInfo.GuildId.Value);
    }

    public static void HidePanel()
    {
        CleanupHUD();
    }

    /// <summary>
    /// Sends the stored category back to the HUD, marked valid only when it differs from the
    /// prompt.
    /// </summary>
    public static void UpdateContextType()
    {
        contactHUD.SetContentTypeWithSatisfy(contentType, contentType != contentTypePreset);
    }

    public static void SetContextType(string type)
    {
        contentType = type;
        contactHUD.SetContentTypeWithSatisfy(contentType, contentType != contentTypePreset);
    }

    /// <summary>
    /// Trims the text first and stores it even when it is invalid; an empty string passes here and
    /// is rejected later by OpenMailView, while 301 characters after trimming is marked invalid.
    /// </summary>
    public static void SetContextText(string text)
    {
        contentText = text.Trim();
        if (contentText != contentTextPreset && contentText.Length <= 300)
        {
            contactHUD.SetContentTextWithSatisfy(contentText, true);
            return;
        }
        contactHUD.SetContentTextWithSatisfy(contentText, false);
    }

    /// <summary>
    /// Computes HMAC-SHA1 over "characterId_loginId", writes the 20-byte hash as 40 lowercase hex
    /// digits and keeps the first 16.
    /// </summary>
    static string GenerateSignature()
    {
        string hex;
        var character = WebAPIManager.GetInstance().CharacterInfo;
        var user = WebAPIManager.GetInstance().UserInfo;
        var message = string.Format("{0}_{1}", character.Id, user.LoginId);
        var key = Encoding.UTF8.GetBytes("YOUR_SIGNATURE_KEY");
        using (var hmac = new HMACSHA1(key))
        {
            var hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(message));
            var builder = new StringBuilder(hash.Length * 2);
            foreach (var b in hash)
            {
                builder.AppendFormat("{0:x2}", b);
            }
            hex = builder.ToString();
        }
        return hex.Substring(0, 16);
    }

    static string BuildMailTemplate()
    {
        var signature = GenerateSignature();
        var body = string.Format(contactMailTmpl, characterInfo.Name, guildInfo.Name, characterInfo.Id.ToString(), signature,
            UserInfo.DeviceInfo, VersionLabel.version.ToString(), contentType, contentText);
        // Subject and body are URL-escaped so that line breaks and non-ASCII text pass intact as
        // query parameters.
        return string.Format("mailto:{0}?subject={1}&body={2}", contactMailAddr, WWW.EscapeURL(contactMailTitle), WWW.EscapeURL(body));
    }

    /// <summary>
    /// Returns 1 after opening the mail app. If validation fails, it returns 0, except that an
    /// over-long message returns its length, for example 350 for 350 characters, because that check
    /// runs last. Every failing field is flagged on the HUD, not just the first one.
    /// </summary>
    public static int OpenMailView()
    {
        bool satisfied = true;
        int result = 0;

        if (contentType == contentTypePreset)
        {
            contactHUD.SetContentTypeWithSatisfy(contentType, false);
            satisfied = false;
            result = 0;
        }
        if (contentText == contentTextPreset)
        {
            contactHUD.SetContentTextWithSatisfy(contentText, false);
            satisfied = false;
            result = 0;
        }
        if (contentText.Length == 0)
        {
            contactHUD.SetContentTextWithSatisfy(contentText, false);
            satisfied = false;
            result = 0;
        }
        if (contentText.Length > contentTextMaxLegnth)
        {
            contactHUD.SetContentTextWithSatisfy(contentText, false);
            satisfied = false;
            result = contentText.Length;
        }
        if (!satisfied)
        {
            return result;
        }

        var url = BuildMailTemplate();
        Application.OpenURL(url);
        return 1;
    }
}
