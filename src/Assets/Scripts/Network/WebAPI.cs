using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using UnityEngine;

/// <summary>
/// The client's gate to the application server: holds the API, runs its tasks as coroutines
/// and handles the errors that they end with.
/// </summary>
public class WebAPI
{
	private readonly Func<IEnumerator, Coroutine> startCoroutine;
	private int runningTaskCount;
	private TimeSpan serverTimeOffset = TimeSpan.Zero;

	public event Action OnErrorHandlerFinished;

	public WebAPI(Func<IEnumerator, Coroutine> startCoroutine, string baseUrl)
	{
		this.startCoroutine = startCoroutine;
		SetupInterFace(baseUrl);
	}

	public API Interface { get; private set; }

	public bool AutoUpdateMaster { get; set; }

	/// <summary>The server's clock, as its last response's Date header told it.</summary>
	public DateTime ServerTime
	{
		get { return DateTime.Now + serverTimeOffset; }
	}

	public DateTime JP_TimeZone
	{
		get { return ServerTime.ToUniversalTime().AddHours(9); }
	}

	/// <summary>Points the API at baseUrl, or at the default API server when it is null.</summary>
	public void SetupInterFace(string baseUrl)
	{
		string sessionToken = Interface != null ? Interface.SessionToken : null;
		Interface = new API(baseUrl ?? UrlManager.GetUrl("API_BASE"), null);
		Interface.SessionToken = sessionToken;
		Interface.OnResponseHeadersReceived = ReadServerTime;
	}

	private void ReadServerTime(Dictionary<string, string> headers)
	{
		foreach (var header in headers)
		{
			DateTime date;
			if (string.Equals(header.Key, "Date", StringComparison.OrdinalIgnoreCase)
				&& DateTime.TryParse(header.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out date))
			{
				serverTimeOffset = date - DateTime.UtcNow;
			}
		}
	}

	public bool HasRunningTask()
	{
		return runningTaskCount > 0;
	}

	public void StartTask(Task task)
	{
		StartTask(task, null, false);
	}

	public void StartTask(Task task, Action retry)
	{
		StartTask(task, retry, false);
	}

	/// <summary>
	/// Runs the task. When it fails on an error of the server, the error is shown and handled by its type;
	/// when it fails to reach the server and resetSleepTime is set, or fails otherwise than by the server (a download), the player may
	/// retry (retry is called) or go back to the title.
	/// </summary>
	public void StartTask(Task task, Action retry, bool resetSleepTime)
	{
		startCoroutine(RunTask(task, retry, resetSleepTime));
	}

	private IEnumerator RunTask(Task task, Action retry, bool retryOnFailure)
	{
		runningTaskCount++;
		yield return task.Run();
		runningTaskCount--;

		var error = task.Error as RpcException;
		if (task.Error == null)
		{
			yield break;
		}
		if (error == null)
		{
			Debug.LogException(task.Error);
			if (retry != null)
			{
				yield return AskRetryOrTitle(retry);
			}
			yield break;
		}
		Debug.LogWarning(string.Format("[API] {0} {1} {2}", error.ErrorType, error.Code, error.Message));
		if (retryOnFailure && retry != null && error.Code == -1)
		{
			yield return AskRetryOrTitle(retry);
			yield break;
		}
		YesNoDialogPanel.Open(TextManager.GetString("ERROR_DIALOG_TITLE"), error.Message, () => HandleError(error, retry));
	}

	/// <summary>Asks the player, as when a call fails to reach the server, to retry (retry is called) or to go back to the title.</summary>
	public void RetryOrTitle(Action retry)
	{
		startCoroutine(AskRetryOrTitle(retry));
	}

	private IEnumerator AskRetryOrTitle(Action retry)
	{
		var scene = Application.loadedLevelName;
		var dialog = new RetryOrTitleDialog();
		// Back to the title retries nothing, even on the title itself.
		dialog.Open(() => scene = null);
		while (dialog.IsOpen)
		{
			yield return null;
		}
		if (Application.loadedLevelName == scene)
		{
			retry();
		}
	}

	private void HandleError(RpcException error, Action retry)
	{
		switch (error.ErrorType)
		{
		case API.RESTART:
			if (Application.loadedLevelName != "Title")
			{
				Application.LoadLevel("Title");
				return;
			}
			break;
		case API.TRANSITION:
			if (!string.IsNullOrEmpty(error.TargetScene))
			{
				Application.LoadLevel(error.TargetScene);
				return;
			}
			break;
		case API.RELOAD:
			if (retry != null)
			{
				retry();
			}
			break;
		}
		if (OnErrorHandlerFinished != null)
		{
			OnErrorHandlerFinished();
		}
	}
}
