/*
 * Full-screen collider whose texture tint is black with the given alpha, from 0 transparent to 255
 * opaque.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(UITexture))]
public class FullScreenCover : FullScreenCollider
{
	public void SetAlpha(byte alpha)
	{
		base.GetComponent<UITexture>().color = new Color32(0, 0, 0, alpha);
	}
}
