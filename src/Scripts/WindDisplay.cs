/*
 * Shows the wind speed as a label and turns an arrow to point along the wind relative to the
 * active camera. Start fills in missing references by searching the scene or children, logs any
 * still missing, then runs Update once. Each frame Update refreshes the label. It recomputes the
 * arrow only when the wind angle, the speed or the camera yaw has changed, scrolls the arrow
 * texture by the speed and rolls the arrow about its X axis.
 */
using UnityEngine;
using System.Linq;
using Eagle.Debug;

public class WindDisplay : MonoBehaviour {

	[SerializeField]
	private WindParameter windParameter;

	[SerializeField]
	private UILabel windVeocityLabel;

	[SerializeField]
	private Transform windDirectionObject;

    [SerializeField]
    private CameraSelector cameraSet;

	/// <summary>
	/// The cached values start at float.MinValue, so the first Update recomputes the arrow for any
	/// ordinary wind value.
	/// </summary>
	private float oldAngle = float.MinValue;

	private float oldVelocity = float.MinValue;
   
    private float oldCameraSetAngle = float.MinValue;

	private float angle = 0f;

	private float rollVelocity = 1f;

	private float uvAnimationSpeed = 0.1f;

	private MeshRenderer meshRenderer;

	public void Start()
	{
		this.meshRenderer = this.gameObject.GetComponentInChildren<MeshRenderer>();
		if( ! this.cameraSet) {
			// Takes the first CameraSelector found in the scene, if any.
			this.cameraSet = FindObjectsOfType(typeof(CameraSelector)).Select(w => new { w, Obj = (CameraSelector)w }).Select(a => a.Obj).FirstOrDefault();
			if(! this.cameraSet)
				Logger.Write("AngleSelectCamera not found in scene objects.");
		}
		if(!this.windParameter)
		{
			this.windParameter = FindObjectsOfType(typeof(WindParameter))
				.Select(w => new {w, Obj = (WindParameter)w})
				.Select(a => a.Obj).FirstOrDefault();
			if(!this.windParameter)
				Logger.Write("WindParameter not found in scene objects.");
		}
		if(!this.windVeocityLabel)
		{
			this.windVeocityLabel = this.gameObject.GetComponentInChildren<UILabel>();
			if(!this.windVeocityLabel)
				Logger.Write("UILabel not found in childrens.");
		}
		if(!this.windDirectionObject)
		{
			Logger.Write("Wind Direction Object not found in scenes.");
		}

		// The label and arrow are already set during Start, before the first regular Update.
		this.Update();
	}

	private void Update()
	{
		// The format pads the rounded speed to width 2: 5 gives " 5 m".
		this.windVeocityLabel.text = string.Format("{0,2} m", Mathf.RoundToInt(this.windParameter.Velocity));

		if(this.windParameter.Angle != this.oldAngle 
			|| this.windParameter.Velocity != this.oldVelocity
			|| (this.cameraSet.ActiveCamera && this.cameraSet.ActiveCamera.transform.eulerAngles.y != this.oldCameraSetAngle))
		{
			// ----------------
			// 表示の角度計算
			if(Mathf.RoundToInt(this.windParameter.Velocity) == 0) {
				// A speed that rounds to 0, such as 0.4, hides the arrow.
				this.windDirectionObject.gameObject.SetActive(false);
			}
			else {
				this.windDirectionObject.gameObject.SetActive(true);

                // 角度計算 (windParameter.Angle + 90.0f - Camera角度)
				float anglePon = windParameter.Angle % 360f + 90f - (cameraSet.ActiveCamera ? cameraSet.ActiveCamera.transform.eulerAngles.y : 0f);
	
                // Yaws by anglePon, tilts about Z by -45 times its sine, then applies the current
                // roll; wind 0 with camera yaw 0 gives anglePon 90 and a -45-degree tilt.
                this.windDirectionObject.rotation =
                    Quaternion.AngleAxis(anglePon, new Vector3(0f, 1f, 0f))
                    * Quaternion.AngleAxis(-45f * Mathf.Sin(anglePon * Mathf.Deg2Rad), new Vector3(0f, 0f, 1f))
                    * Quaternion.AngleAxis(angle, Vector3.right);
			}

			this.oldAngle = this.windParameter.Angle;
			this.oldVelocity = this.windParameter.Velocity;
            // Without an active camera, the cached yaw keeps its last value.
            if(this.cameraSet.ActiveCamera)
                this.oldCameraSetAngle = this.cameraSet.ActiveCamera.transform.eulerAngles.y;
		}
			
		// The V offset moves by speed times frame time times 0.1, so stronger wind scrolls the
		// texture faster.
		if(this.meshRenderer && this.meshRenderer.materials.Count() > 0)
			this.meshRenderer.material.mainTextureOffset -= new Vector2(0f, this.windParameter.Velocity * Time.deltaTime * this.uvAnimationSpeed);

		// The roll advances 1 degree per frame, wraps at 360 and feeds the next recompute; Rotate
		// applies the same roll to the arrow in between.
		this.angle += this.rollVelocity;
		this.angle %= 360;
		this.windDirectionObject.Rotate(new Vector3(1f, 0f, 0f), this.rollVelocity);
	}
}
