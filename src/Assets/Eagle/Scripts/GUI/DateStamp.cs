/*
 * Shows today's local date as yyyy/MM/dd in the attached UILabel, rewritten every frame.
 */
using UnityEngine;
using System;

[RequireComponent (typeof(UILabel))]
public class DateStamp : MonoBehaviour
{
	UILabel label;

	void Awake ()
	{
		label = GetComponent<UILabel> ();
	}

	void Update ()
	{
		if (label != null) {
			DateTime now = DateTime.Now;
			label.text = now.ToString ("yyyy/MM/dd");
		}
	}
}
