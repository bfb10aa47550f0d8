/*
 * Shows `Target` only if the named feature is enabled. If the feature list is not loaded yet,
 * `Update` polls until it is. Once the decision is made, the component destroys itself so the
 * check never repeats.
 */
using System;
using UnityEngine;

public class FeatureObject : MonoBehaviour
{
	private void Awake()
	{
		if (EnabledFeatures.Instance.IsLoaded() && EnabledFeatures.Instance.IsFeatureEnabled(this.FeatureName))
		{
			this.Target.SetActive(true);
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			// Kept hidden while waiting, so a disabled feature is never briefly visible.
			this.Target.SetActive(false);
		}
	}

	private void Update()
	{
		if (!EnabledFeatures.Instance.IsLoaded())
		{
			return;
		}
		this.Target.SetActive(EnabledFeatures.Instance.IsFeatureEnabled(this.FeatureName));
		UnityEngine.Object.Destroy(this);
	}

	[SerializeField]
	private string FeatureName;

	[SerializeField]
	private GameObject Target;
}
