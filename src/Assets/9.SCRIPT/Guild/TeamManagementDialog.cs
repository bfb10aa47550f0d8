/*
 * Edit dialog for the guild. Setting Info copies the name, the comment and the two flags into the
 * widgets. Submit sends the widget values back through EditGuildAsync. On success it passes the
 * returned guild to TeamInformationPanel, which TeamInformationPanel.Awake assigns, and then hides
 * itself.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

public class TeamManagementDialog : MonoBehaviour {
	[SerializeField]
	private UILabel teamNameLabel;
	[SerializeField]
	private UILabel teamCommentLabel;
	[SerializeField]
	private UIToggle recommendCheckbox;
	[SerializeField]
	private UIToggle autoAcceptCheckbox;

	private GuildInfo info;
	public TeamInformationPanel TeamInformationPanel;

	public GuildInfo Info {
		get { return info; }
		set {
			info = value;
			teamNameLabel.text = info.Name;
			teamCommentLabel.text = info.Comment;
			recommendCheckbox.isChecked = info.Recommended;
			autoAcceptCheckbox.isChecked = info.AutoApprove;
		}
	}

	public void Submit() {
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		// Name and comment are read from the labels and trimmed of surrounding whitespace before
		// they are sent.
		var name = teamNameLabel.text.Trim();
		var comment = teamCommentLabel.text.Trim();
		var isAutoApprove = autoAcceptCheckbox.isChecked;
		var isRecommended = recommendCheckbox.isChecked;

		Task task = webAPI.Interface.EditGuildAsync(webAPIManager.CharacterInfo.GuildId.Value
		                                            , webAPIManager.CharacterInfo.Id, name, comment, isAutoApprove, false, isRecommended)
			.OnComplete(t => {
			if (t.IsCompleted) {
				// The panel refreshes its labels from the server's reply rather than from the
				// values that were sent.
				TeamInformationPanel.UpdateGuildInfo(t.Result.GuildInfo);
				gameObject.SetActive(false);
			}
		});

		webAPI.StartTask(task, Submit);
	}
}
