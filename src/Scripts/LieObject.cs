/*
 * Sets the materials of the "Ground" and "Water" child objects from per-course material arrays,
 * picked by course number.
 */
using UnityEngine;

public class LieObject : MonoBehaviour {

	[SerializeField]
	private Material[] courseGroundMaterial;

	[SerializeField]
	private Material[] courseWaterMaterial;

	public void UpdateGroundMaterial(int courseNum)
	{
		SetMaterial(courseNum, "Ground", courseGroundMaterial);
		SetMaterial(courseNum, "Water", courseWaterMaterial);
	}

	private void SetMaterial(int courseNum, string childName, Material[] materialList)
	{
		// 範囲外の場合は何もしない
		int index = courseNum - 1;
		// Course numbers count from 1, so course 3 reads index 2; a number outside either array
		// leaves that child's material unchanged.
		if(index < 0 || index >= materialList.Length)	return;

		Material m = materialList[index];
		
		Transform t = transform.FindChild(childName);
		if(m != null && t != null)
			t.renderer.material = m;
	}
}
