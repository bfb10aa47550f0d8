/*
 * Builds a data-driven NPC dialog from one NPC_WINDOW_DATA record. The static Open overloads
 * resolve an id to master data, instantiate the window prefab under a parent, and start the Create
 * coroutine. Create hides the dialog off-screen and loads the atlas named in the data. It then
 * sizes the window and instantiates each listed component (text, images, button sets) into a
 * UITable in order. Last, it wires button messages to the event receiver and moves the dialog
 * back. A loading indicator is shown if building takes over half a second. It is also hidden if
 * the window is destroyed part-way. Keyword replacements apply both to labels already built and to
 * those added later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Eagle;
using Eagle.UI;

public class NPCWindow : MonoBehaviour {

	private const string basePath = "UIs/NPCWindow/";
	private const float npcNameOffset = 20f;
	private const float windowMargin = 80f;

	public enum DepthMode
	{
		None,
		Dialog,
	}

	/// <summary>
	/// Dialog mode moves the window to another sorting layer and depth once built, so it can stack
	/// with other dialogs.
	/// </summary>
	private DepthMode depthMode = DepthMode.None;

	/// <summary>
	/// Reference atlas: every component sprite points at this one, and its replacement is swapped
	/// to the atlas named in the data, so all sprites switch together.
	/// </summary>
	[SerializeField]
	UIAtlas refAtlas;
	Transform dialogRoot;
	[SerializeField]
	Transform backButtonRoot;
	Transform windowBg;
	GameObject eventReceiver;
	/// <summary>
	/// True while Create is running; ShowLoadingIndicator and OnDestroy read it to decide whether
	/// the indicator still belongs to this window.
	/// </summary>
	bool loadingIndicator = false;

	/// <summary>
	/// Maps data component types to prefabs; all six text types share one prefab and differ only in
	/// SetComponentValue (Raw skips localization, Big and Small change font size).
	/// </summary>
	private readonly Dictionary<string,string> componentPath = new Dictionary<string, string>{
		{"Text",		basePath + "Components/Text"},
		{"BigText",		basePath + "Components/Text"},
		{"SmallText",	basePath + "Components/Text"},
		{"RawText",		basePath + "Components/Text"},
		{"BigRawText",	basePath + "Components/Text"},
		{"SmallRawText",basePath + "Components/Text"},
		{"Image",		basePath + "Components/Image"},
		{"Image2x",		basePath + "Components/Image2x"},
		{"Image3x",		basePath + "Components/Image3x"},
		{"OkButton",	basePath + "Components/Button Set1"},
		{"YesNoButton",	basePath + "Components/Button Set2"},
		{"EnqueteButton",	basePath + "Components/Button Set3"},
		{"ReviewButton",	basePath + "Components/Button Set Review"},
	};

	/// <summary>
	/// Keyword replacements recorded by ReplaceKeyword, applied to every label built afterwards.
	/// </summary>
	Dictionary<string, string> replaceMessage = new Dictionary<string, string>();

	/// <summary>
	/// 指定したIDのNPC Windowを開く
	/// </summary>
	public static NPCWindow Open(int id, GameObject eventReceiver)
	{
		// Uses the 2D UI camera as parent and the default depth mode.
		return Open(id, UIBehaviour.Find2DUiCamera(false), eventReceiver);
	}

	/// <summary>
	/// 指定したIDのNPC Windowを開く
	/// </summary>
	public static NPCWindow Open(int id, Transform parent, GameObject eventReceiver, DepthMode depthMode = DepthMode.None)
	{
		// Resolves the id through master data before delegating.
		var data = MasterDataManager.Instance.Get<NPCWindowTable>().Get(id);

		return Open(data, parent, eventReceiver, depthMode);
	}

	/// <summary>
	/// NPC Windowを開く
	/// <param name="data">開くNPC Windowのデータ</param>
	/// <param name="parent">NPC Windowの親Transform</param>
	/// <param name="eventReceiver">自動的に閉じる時にメッセージを送るGameObject</param>
	/// </summary>
	public static NPCWindow Open(NPC_WINDOW_DATA data, Transform parent, GameObject eventReceiver, DepthMode depthMode = DepthMode.None)
	{
		GameObject window = Instantiate(Resources.Load("UIs/NPCWindow/NPCWindow")) as GameObject;
		window.transform.SetParentInitialize(parent);
		
		NPCWindow script = window.GetComponent<NPCWindow>();
		script.eventReceiver = eventReceiver;
		script.depthMode = depthMode;
		// Building continues over later frames, so the returned window is not yet filled in.
		script.CreateAsync(data);
		return script;
	}

	/// <summary>
	/// NPC Windowを作成する
	/// </summary>
	public void CreateAsync(NPC_WINDOW_DATA data)
	{
		StartCoroutine(Create(data));
	}

	void OnDestroy()
	{
		// Hides the indicator only if this window was destroyed before Create finished.
		if(loadingIndicator)
		{
			LoadingIndicator.Hide();
		}
	}

	/// <summary>
	/// NPC Windowを作成する
	/// </summary>
	IEnumerator Create(NPC_WINDOW_DATA data)
	{
		loadingIndicator = true;
		LoadingIndicator.Create(string.Empty);
		StartCoroutine(ShowLoadingIndicator());

		// The layout root is the child named "Dialog " followed by the data's position type.
		dialogRoot = transform.FindChild("Dialog " + data.positionType);

		// 大きさの変更を見せないように、画面外にずらす
		Vector3 originalPosition = dialogRoot.transform.localPosition;
		dialogRoot.transform.localPosition = new Vector3(9999.9f, 9999.9f, 9999.9f);
		SetBackground(data.grayOut);
		// Kept inactive while the atlas loads, then reactivated before sizing so its children can
		// be found and measured.
		dialogRoot.gameObject.SetActive(false);

		yield return StartCoroutine(LoadAtlasFromResource(data.atlasName));

		dialogRoot.gameObject.SetActive(true);
		SetWindowHeight(data);
		AdjustNpcImage(data);
		yield return StartCoroutine(LoadComponents(data));

		SetButtonEventReceiver();

		if(depthMode == DepthMode.Dialog)
		{
			// Applied after components are added, so they are included in the layer and depth
			// change.
			DepthDictionary.ChangeSortingLayerAndDepth(this.gameObject, "NPC Window", "YesNo Dialog");
		}

		List<NPC_WINDOW_DATA.WindowConponent> components = data.GetComponentList();

		// A window with no button component gets a tappable background instead, which acts as the
		// yes answer.
		bool includeButton = false;
		foreach(var component in components)
		{
			if(component.type.Contains("Button"))
			{
				includeButton = true;
			}
		}
		SetBackgroundEventReceiver(!includeButton);

		LoadingIndicator.Hide();
		loadingIndicator = false;

		// 大きさの変更を見せないように、画面外からずらしたのを戻す
		dialogRoot.gameObject.SetActive(false);
		dialogRoot.transform.localPosition = originalPosition;
		dialogRoot.gameObject.SetActive(true);
	}

	IEnumerator ShowLoadingIndicator()
	{
		// Short builds never show the indicator: after 0.5 s it appears only if loading is still
		// true.
		yield return new WaitForSeconds(0.5f);
		
		if(loadingIndicator)
		{
			LoadingIndicator.Show();
		}
	}

	/// <summary>
	/// NPC Windowを閉じる
	/// </summary>
	public void Close()
	{
		NGUITools.Destroy(this.gameObject);
	}
	
	/// <summary>
	/// 戻るボタンの有効/無効を設定する
	/// </summary>
	public void SetBackButtonEnable(bool enable)
	{
		backButtonRoot.GetComponent<Collider>().enabled = enable;
	}

	/// <summary>
	/// 背景を設定する
	/// </summary>
	void SetBackground(bool grayOut)
	{
		if(!grayOut)
		{
			// グレーアウトしない時は、背景テクスチャをnullにする
			backButtonRoot.GetComponent<UITexture>().mainTexture = null;
		}
	}

	/// <summary>
	/// NPC Windowの高さを調節
	/// </summary>
	void SetWindowHeight(NPC_WINDOW_DATA data)
	{
		windowBg = dialogRoot.FindChild("Panel/Window");
		if(windowBg == null)
		{
			Debug.LogWarning("[NPC Window] Window not found");
			return;
		}
		// Top dialogs also get the UITable moved up by the same height.
		windowBg.GetComponent<UISprite>().height = data.windowHeight;


		// 上部ダイアログは、要素を追加しても背景だけが大きくなるので、
		// 個別で大きさ調整
		if(data.positionType.EndsWith("Top"))
		{
			var table = dialogRoot.GetComponentInChildren<UITable>();
			var pos = table.transform.localPosition;
			pos.y += data.windowHeight;
			table.transform.localPosition = pos;
		}
	}

	/// <summary>
	/// NPCの画像を調整
	/// </summary>
	void AdjustNpcImage(NPC_WINDOW_DATA data)
	{
		Transform npcName = dialogRoot.FindChild ("Panel/NPC Name");
		if (npcName != null) {
			Vector3 localPosition = npcName.localPosition;
			var size = windowBg.GetComponent<UISprite> ().localSize;
			// The name tag sits npcNameOffset above the window's height: a window 300 units high
			// puts it at y 320.
			localPosition.y = size.y + npcNameOffset;
			npcName.localPosition = localPosition;
		}

		var npcImagesParent = dialogRoot.FindChild("Panel/NPC Image");
		var imageName = data.npcImageType;
		if(!string.IsNullOrEmpty(imageName) && npcImagesParent != null)
		{
			// Only the child image whose name matches the data stays active; with no image type,
			// the prefab's defaults are left alone.
			foreach(Transform image in npcImagesParent)
			{
				image.gameObject.SetActive(image.name == imageName);
			}
		}
	}

	/// <summary>
	/// リソースフォルダからアトラスを読み込む
	/// <param name="name">読み込むアトラス名</param>
	/// </summary>
	IEnumerator LoadAtlasFromResource(string name)
	{
		// Tries Resources first and falls back to an asset bundle under "Images/".
		var obj = Resources.Load(name) as GameObject;
		if(obj == null)
		{
			bool atlasLoading = true;
			
			AssetLoader.LoadAsync(string.Format("Images/{0}", name), AssetKind.Images, delegate(LoadObject load){
				GameObject main = load.GetMainAsset() as GameObject;
				if(!string.IsNullOrEmpty(load.ErrorMsg) || main == null){
					atlasLoading = false;
					throw new System.Exception("[ASSET BUNDLE] Load AssetBundle failed. " + load.AssetPath);
				}

				refAtlas.replacement = main.GetComponent<UIAtlas>();
				atlasLoading = false;
			});

			// Polls each frame until the load callback clears the flag.
			while(atlasLoading){ yield return null; }
		}
		else
		{
			refAtlas.replacement = obj.GetComponent<UIAtlas>();
		}
	}

	/// <summary>
	/// 要素を追加する
	/// </summary>
	IEnumerator LoadComponents(NPC_WINDOW_DATA data)
	{
		var table = dialogRoot.GetComponentInChildren<UITable>();

		List<NPC_WINDOW_DATA.WindowConponent> components = data.GetComponentList();

		// 下部ダイアログの場合は、表示順を逆にする
		if(!data.positionType.EndsWith("Top"))
		{
			// Reversed so that, for bottom dialogs, the data's order reads correctly as the table
			// fills.
			components.Reverse();
		}

		for(int i = 0; i < components.Count; i++)
		{
			// Components are added one at a time, each waiting for its own asset loads, so index i
			// matches the data order after any reversal.
			yield return StartCoroutine(AddComponent(table, components[i], i));
		}

		// UITableの並び替えを行う
		table.repositionNow = true;

		// Runs after the table has had a frame to reposition.
		StartCoroutine(SetTextAlignLeft(table));
	}

	IEnumerator AddComponent(UITable table, NPC_WINDOW_DATA.WindowConponent component, int index)
	{
		// 要素のタイプからPrefabを読み込む
		if(!componentPath.ContainsKey(component.type))
		{
			Debug.LogWarning("[NPC Window] Component type " + component.type + " not found");
			yield break;
		}

		var componentObject = Resources.Load (componentPath[component.type]) as GameObject;

		// テーブルに要素を追加する
		GameObject child = NGUITools.AddChild(table.gameObject, componentObject);
		var childPanel = child.GetComponent<UIPanel>();
		if(childPanel)
		{
			// The component's own panel is removed so it renders in the window's panel.
			Destroy (childPanel);
		}
			
		if(!string.IsNullOrEmpty(component.value))
		{
			yield return StartCoroutine(SetComponentValue(child, component.type, component.value));
		}

		// アトラスの参照を、追加した要素に対して設定する
		SetReferenceAtlas(child);

		// UITableの名前を変更して、追加した順番に意味を持たせる
		// UITableはGameObject名を元にソートする
		child.name = index + child.name;
	}

	IEnumerator SetComponentValue(GameObject child, string type, string value)
	{
		// Labelを探す
		UILabel label = child.GetComponent<UILabel>();
		if(label != null)
		{
			// Text wraps to the window width less the margin: a 600-wide window gives labels 520.
			label.width = (int)(windowBg.GetComponent<UISprite>().localSize.x - windowMargin);
			string labelText = string.Empty;
			if(type.EndsWith("RawText"))
			{
				labelText = value;
			}
			else
			{
				// Non-raw values are text keys looked up through TextManager.
				labelText = TextManager.GetString(value);
			}

			// Applies keywords registered before this component was built.
			foreach(var replace in replaceMessage)
			{
				labelText = labelText.Replace(replace.Key, replace.Value);
			}

			label.text = labelText;
			label.MakePixelPerfect();

			if(type.StartsWith("Big"))
			{
				label.fontSize = 50;
			}
			if(type.StartsWith("Small"))
			{
				label.fontSize = 20;
			}
		}

		// Textureを探す
		UITexture texture = child.GetComponentInChildren<UITexture>();
		if (texture != null) {
			var refAsset = Resources.Load (value) as Texture;

			if(refAsset == null)
			{
				bool imageLoading = true;

				// On this path the method ends once the texture arrives, so the button-renaming
				// steps below are not reached.
				AssetLoader.LoadAsync(string.Format("Images/{0}", value), AssetKind.Images, delegate(LoadObject load){
					Texture main = load.GetMainAsset() as Texture;
					if(!string.IsNullOrEmpty(load.ErrorMsg) || main == null){
						imageLoading = false;
						throw new System.Exception("[ASSET BUNDLE] Load AssetBundle failed. " + load.AssetPath);
					}
					
					texture.mainTexture = main;
					texture.MakePixelPerfect();
					imageLoading = false;
				});
				
				while(imageLoading){ yield return null; }
				yield break;
			}
			else
			{
				texture.mainTexture = refAsset;
				texture.MakePixelPerfect();
			}
		}

		// ボタン名を変更する
		if(type == "OkButton" && !string.IsNullOrEmpty(value))
		{
			foreach (var buttonLabel in child.GetComponentsInChildren<UILabel>()) {
				if(buttonLabel.text == "OK")
				{
					buttonLabel.text = value;
				}
			}
		}

		if(type == "YesNoButton" && !string.IsNullOrEmpty(value))
		{
			// Value holds two captions separated by '/', such as "Buy/Cancel": the first replaces
			// the yes label and the second the no label.
			string[] elements = value.Split('/');
			foreach (var buttonLabel in child.GetComponentsInChildren<UILabel>()) {
				if(buttonLabel.text == "はい")
				{
					buttonLabel.text = elements[0];
				}
				if(buttonLabel.text == "いいえ")
				{
					buttonLabel.text = elements[1];
				}
			}
		}
	}
	
	void SetReferenceAtlas(GameObject child)
	{
		// 要素の子供にからUISpriteを全て探し、アトラスの参照を設定する
		foreach (var sprite in child.GetComponentsInChildren<UISprite>()) {
			sprite.atlas = refAtlas;
		}
	}

	void SetButtonEventReceiver()
	{
		// Every UIButtonMessage in the dialog, including those on components just added, sends to
		// the receiver passed to Open.
		foreach (var button in dialogRoot.GetComponentsInChildren<UIButtonMessage>()) {
			button.target = eventReceiver;
		}
	}

	void SetBackgroundEventReceiver(bool enable)
	{
		var backButton = backButtonRoot.GetComponent<UIButton>();
		if(enable)
		{
			EventDelegate.Set(backButton.onClick, delegate() {
				// Background taps report the window's own GameObject as the sender.
				eventReceiver.SendMessage("OnYesButtonClick", this.gameObject);
			} );
		}
		else
		{
			backButton.onClick.Clear();
		}
	}

	IEnumerator SetTextAlignLeft(UITable table)
	{
		// Waits for the frame to end so the table's repositioning has already run.
		yield return new WaitForEndOfFrame();

		var children = table.GetChildList();

		for(int i = 0; i < children.Count; i++)
		{
			var child = children[i];
			UILabel label = child.GetComponent<UILabel>();
			if(label == null)
			{
				continue;
			}
			label.pivot = UIWidget.Pivot.Left;
		}
	}

	public void ReplaceKeyword(string key, string value)
	{
		// Updates labels already built, and records the pair below so components added later get
		// it too.
		var table = dialogRoot.GetComponentInChildren<UITable>();
		if(table != null)
		{
			foreach (UILabel label in table.GetComponentsInChildren<UILabel>()) {
				label.text = label.text.Replace(key, value);
			}
		}
		replaceMessage[key] = value;
	}

	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		// Marks the back key as handled, even when no receiver is set.
		listener.EventReceived = true;
		
		// Backボタンと同じように動くようにしている
		if(eventReceiver != null)
		{
			eventReceiver.SendMessage("OnNoButtonClick", backButtonRoot.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
