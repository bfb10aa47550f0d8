using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using Solleren.Eagle;
using System;

namespace Solleren.Eagle.Network
{
    ///<summary>API の実装クラス</summary>
    public partial class  API : APIInterface
    {
        ///<summary>CreateGuild</summary>
     public IEnumerator CreateGuild(int characterId, string name, string comment, System.Nullable<bool> recommended, System.Nullable<bool> autoApproval, System.Action<CreateGuildResponse> success) {
    return CreateGuild(characterId, name, comment, recommended, autoApproval, success, null, null, null);
  }
     public IEnumerator CreateGuild(int characterId, string name, string comment, System.Nullable<bool> recommended, System.Nullable<bool> autoApproval, System.Action<CreateGuildResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/guild/create";

    var args = new JsonData();
    args["characterId"] = characterId;
    args["name"] = name;
    args["comment"] = comment;
    if (recommended != null) {
      args["recommended"] = (recommended != null) ? (JsonData)(bool)recommended : null;

    }
    
    if (autoApproval != null) {
      args["autoApproval"] = (autoApproval != null) ? (JsonData)(bool)autoApproval : null;

    }
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<CreateGuildResponse>("CreateGuild", text, jsonData => {
        return new CreateGuildResponse
        {
                    GuildInfo = GuildInfo.Create(jsonData.GetValueOrDefault("guildInfo")),
        };
      }, success, error);
    }
  }


        
        
        
        ///<summary>CreateGuildMessage</summary>
     public IEnumerator CreateGuildMessage(int guildId, int characterId, string message, System.Action<CreateGuildMessageResponse> success) {
    return CreateGuildMessage(guildId, characterId, message, success, null, null, null);
  }
     public IEnumerator CreateGuildMessage(int guildId, int characterId, string message, System.Action<CreateGuildMessageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/guildmessages/create";

    var args = new JsonData();
    args["guildId"] = guildId;
    args["characterId"] = characterId;
    args["message"] = message;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<CreateGuildMessageResponse>("CreateGuildMessage", text, jsonData => {
        return new CreateGuildMessageResponse
        {
                    GuildMessageInfo = GuildMessageInfo.Create(jsonData.GetValueOrDefault("guildMessageInfo")),
        };
      }, success, error);
    }
  }


        
        ///<summary>DebugRegisterUser</summary>
     public IEnumerator DebugRegisterUser(string loginId, string nickname, System.Action<DebugRegisterUserResponse> success) {
    return DebugRegisterUser(loginId, nickname, success, null, null, null);
  }
     public IEnumerator DebugRegisterUser(string loginId, string nickname, System.Action<DebugRegisterUserResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/debug/user/register";

    var args = new JsonData();
    args["login_id"] = loginId;
    args["nickname"] = nickname;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<DebugRegisterUserResponse>("DebugRegisterUser", text, jsonData => {
        return new DebugRegisterUserResponse
        {
                    LoginId = (string)jsonData.GetValueOrDefault("login_id"),
        };
      }, success, error);
    }
  }


        
        ///<summary>CreateReplayBattle</summary>
     public IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, System.Action<CreateReplayBattleResponse> success) {
    return CreateReplayBattle(characterId, masterHoleSetCode, success, null, null, null);
  }
     public IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, System.Action<CreateReplayBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/replaybattle/create";

    var args = new JsonData();
    args["characterId"] = characterId;
    args["masterHoleSetCode"] = masterHoleSetCode;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<CreateReplayBattleResponse>("CreateReplayBattle", text, jsonData => {
        return new CreateReplayBattleResponse
        {
                    ParentBattleId = (int?)jsonData.GetValueOrDefault("parentBattleId"),
                    ReplayBattleId = (int)jsonData.GetValueOrDefault("replayBattleId"),
        };
      }, success, error);
    }
  }


        
        
        ///<summary>EditGuild</summary>
     public IEnumerator EditGuild(int guildId, int characterId, string name, string comment, System.Nullable<bool> autoApproval, System.Nullable<bool> autoKick, System.Nullable<bool> recommended, System.Action<EditGuildResponse> success) {
    return EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, null, null, null);
  }
     public IEnumerator EditGuild(int guildId, int characterId, string name, string comment, System.Nullable<bool> autoApproval, System.Nullable<bool> autoKick, System.Nullable<bool> recommended, System.Action<EditGuildResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/guild/edit";

    var args = new JsonData();
    args["guildId"] = guildId;
    args["characterId"] = characterId;
    args["name"] = name;
    args["comment"] = comment;
    if (autoApproval != null) {
      args["autoApproval"] = (autoApproval != null) ? (JsonData)(bool)autoApproval : null;

    }
    
    if (autoKick != null) {
      args["autoKick"] = (autoKick != null) ? (JsonData)(bool)autoKick : null;

    }
    
    if (recommended != null) {
      args["recommended"] = (recommended != null) ? (JsonData)(bool)recommended : null;

    }
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<EditGuildResponse>("EditGuild", text, jsonData => {
        return new EditGuildResponse
        {
                    GuildInfo = GuildInfo.Create(jsonData.GetValueOrDefault("guildInfo")),
        };
      }, success, error);
    }
  }


        
        
        ///<summary>EnchantEquipment</summary>
     public IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, System.Action<EnchantEquipmentResponse> success) {
    return EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, null, null, null);
  }
     public IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, System.Action<EnchantEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/equipment/enchant";

    var args = new JsonData();
    args["characterId"] = characterId;
    args["baseCharacterItemId"] = baseCharacterItemId;
    args["mergeCharacterItemId"] = mergeCharacterItemId;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<EnchantEquipmentResponse>("EnchantEquipment", text, jsonData => {
        return new EnchantEquipmentResponse
        {
                    CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo")),
                    CharacterItemInfo = CharacterItemInfo.Create(jsonData.GetValueOrDefault("characterItemInfo")),
        };
      }, success, error);
    }
  }


        
        
        
        ///<summary>ErrorReport</summary>
     public IEnumerator ErrorReport(string message, string version, System.Nullable<int> characterId, double clientTime, string errorType, System.Action<ErrorReportResponse> success) {
    return ErrorReport(message, version, characterId, clientTime, errorType, success, null, null, null);
  }
     public IEnumerator ErrorReport(string message, string version, System.Nullable<int> characterId, double clientTime, string errorType, System.Action<ErrorReportResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/debug/errorreport";

    var args = new JsonData();
    args["message"] = message;
    if (version != null) {
      args["version"] = version;
    }
    
    if (characterId != null) {
      args["characterId"] = (characterId != null) ? (JsonData)(int)characterId : null;

    }
    
    args["clientTime"] = clientTime;
    args["errorType"] = errorType;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<ErrorReportResponse>("ErrorReport", text, jsonData => {
        return new ErrorReportResponse
        {
        };
      }, success, error);
    }
  }



        ///<summary>Android の購入レシートを消費する</summary>
     public IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, System.Action<ConsumeAndroidReceiptResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/billing/consume_android";

    var args = new JsonData();
    args["characterId"] = characterId;
    args["purchaseData"] = purchaseData;
    args["signature"] = signature;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<ConsumeAndroidReceiptResponse>("ConsumeAndroidReceipt", text, jsonData => {
        return new ConsumeAndroidReceiptResponse
        {
                    UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
                    ProductId = (string)jsonData.GetValueOrDefault("productId"),
                    Status = (int)jsonData.GetValueOrDefault("status"),
        };
      }, success, error);
    }
  }


        
        ///<summary>iOS の購入レシートを消費する</summary>
     public IEnumerator ConsumeIosReceipt(int characterId, string receipt, System.Action<ConsumeIosReceiptResponse> success) {
    return ConsumeIosReceipt(characterId, receipt, success, null, null, null);
  }
     public IEnumerator ConsumeIosReceipt(int characterId, string receipt, System.Action<ConsumeIosReceiptResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/billing/consume_ios";

    var args = new JsonData();
    args["characterId"] = characterId;
    args["receipt"] = receipt;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<ConsumeIosReceiptResponse>("ConsumeIosReceipt", text, jsonData => {
        return new ConsumeIosReceiptResponse
        {
                    UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
                    TransactionId = (string)jsonData.GetValueOrDefault("transactionId"),
                    Status = (int)jsonData.GetValueOrDefault("status"),
        };
      }, success, error);
    }
  }


        
        ///<summary>キャラクターの新規作成</summary>
     public IEnumerator CreateCharacter(string name, int masterCharacterCode, System.Action<CreateCharacterResponse> success) {
    return CreateCharacter(name, masterCharacterCode, success, null, null, null);
  }
     public IEnumerator CreateCharacter(string name, int masterCharacterCode, System.Action<CreateCharacterResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/characters/create";

    var args = new JsonData();
    args["name"] = name;
    args["masterCharacterCode"] = masterCharacterCode;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<CreateCharacterResponse>("CreateCharacter", text, jsonData => {
        return new CreateCharacterResponse
        {
                    CharacterId = (int)jsonData.GetValueOrDefault("characterId"),
        };
      }, success, error);
    }
  }


        
        ///<summary>リプレイ戦作成</summary>
     public IEnumerator CreateEncountReplayBattle(int characterId, System.Collections.Generic.List<System.Nullable<int>> exclusiveCharacterIds, System.Nullable<int> masterHoleSetCode, System.Action<CreateEncountReplayBattleResponse> success) {
    return CreateEncountReplayBattle(characterId, exclusiveCharacterIds, masterHoleSetCode, success, null, null, null);
  }
     public IEnumerator CreateEncountReplayBattle(int characterId, System.Collections.Generic.List<System.Nullable<int>> exclusiveCharacterIds, System.Nullable<int> masterHoleSetCode, System.Action<CreateEncountReplayBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/replaybattle/create_encount";

    var args = new JsonData();
    args["characterId"] = characterId;
    if (exclusiveCharacterIds != null) {
      args["exclusiveCharacterIds"] = ToJson<System.Nullable<int>>(exclusiveCharacterIds);
    }
    
    if (masterHoleSetCode != null) {
      args["masterHoleSetCode"] = (masterHoleSetCode != null) ? (JsonData)(int)masterHoleSetCode : null;

    }
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<CreateEncountReplayBattleResponse>("CreateEncountReplayBattle", text, jsonData => {
        return new CreateEncountReplayBattleResponse
        {
                    ReplayBattleInfo = ReplayBattleInfo.Create(jsonData.GetValueOrDefault("replayBattleInfo")),
                    OpponentBattleInfo = ReplayBattleInfo.Create(jsonData.GetValueOrDefault("opponentBattleInfo")),
        };
      }, success, error);
    }
  }



        ///<summary>デバッグ用ユーザー削除</summary>
     public IEnumerator DebugRemoveUser(string loginId, System.Action<DebugRemoveUserResponse> success) {
    return DebugRemoveUser(loginId, success, null, null, null);
  }
     public IEnumerator DebugRemoveUser(string loginId, System.Action<DebugRemoveUserResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/debug/user/remove";

    var args = new JsonData();
    args["login_id"] = loginId;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<DebugRemoveUserResponse>("DebugRemoveUser", text, jsonData => {
        return new DebugRemoveUserResponse
        {
                    LoginId = (string)jsonData.GetValueOrDefault("login_id"),
        };
      }, success, error);
    }
  }


        
        ///<summary>リプレイ戦穴決め</summary>
     public IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<DecideReplayBattleHoleResponse> success) {
    return DecideReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
  }
     public IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<DecideReplayBattleHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/replaybattle/decide";

    var args = new JsonData();
    args["characterId"] = characterId;
    args["replayBattleId"] = replayBattleId;
    args["masterHoleCode"] = masterHoleCode;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<DecideReplayBattleHoleResponse>("DecideReplayBattleHole", text, jsonData => {
        return new DecideReplayBattleHoleResponse
        {
        };
      }, success, error);
    }
  }


        
        ///<summary>所持アイテムの編集</summary>
     public IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, System.Action<EditCharacterItemResponse> success) {
    return EditCharacterItem(characterId, characterItemId, level, skillLevel, success, null, null, null);
  }
     public IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, System.Action<EditCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/inventory/edit";

    var args = new JsonData();
    args["characterId"] = characterId;
    args["characterItemId"] = characterItemId;
    args["level"] = level;
    args["skillLevel"] = skillLevel;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<EditCharacterItemResponse>("EditCharacterItem", text, jsonData => {
        return new EditCharacterItemResponse
        {
                    Item = CharacterItemInfo.Create(jsonData.GetValueOrDefault("item")),
        };
      }, success, error);
    }
  }


        
        
        
        
        
        ///<summary>参加承認</summary>
     public IEnumerator CreateGuildRequestApply(int guildId, int characterId, System.Action<CreateGuildRequestApplyResponse> success) {
    return CreateGuildRequestApply(guildId, characterId, success, null, null, null);
  }
     public IEnumerator CreateGuildRequestApply(int guildId, int characterId, System.Action<CreateGuildRequestApplyResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/guild_requests/apply";

    var args = new JsonData();
    args["guildId"] = guildId;
    args["characterId"] = characterId;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<CreateGuildRequestApplyResponse>("CreateGuildRequestApply", text, jsonData => {
        return new CreateGuildRequestApplyResponse
        {
                    Success = (bool)jsonData.GetValueOrDefault("success"),
        };
      }, success, error);
    }
  }


        
        ///<summary>招待依頼</summary>
     public IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, System.Action<CreateGuildRequestInviteResponse> success) {
    return CreateGuildRequestInvite(guildId, characterId, invitedCharacterId, success, null, null, null);
  }
     public IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, System.Action<CreateGuildRequestInviteResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
    string path = "/guild_requests/invite";

    var args = new JsonData();
    args["guildId"] = guildId;
    args["characterId"] = characterId;
    args["invitedCharacterId"] = invitedCharacterId;
    

    string text = null;
    string errorText = null;

    var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x);
    foreach(var x in w){yield return x;}

    if (error == null) error = ErrorHandler;
    if(errorText != null) {
      #if DEBUG
        if (Debug.isDebugBuild) {
          error(RESTART, -1, DefaultErrorMessage + "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText,null);
        } else {
          error(RESTART, -1, DefaultErrorMessage,null  );
        }

      #else
        error(RESTART, -1, DefaultErrorMessage,null  );
      #endif
    } else {
      this.ParseResponse<CreateGuildRequestInviteResponse>("CreateGuildRequestInvite", text, jsonData => {
        return new CreateGuildRequestInviteResponse
        {
                    Success = (bool)jsonData.GetValueOrDefault("success"),
        };
      }, success, error);
    }
  }
    }
}
