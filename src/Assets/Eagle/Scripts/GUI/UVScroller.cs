/*
 * Scrolls the main texture offset of this object's renderer by USpeed and VSpeed per second.
 * Updating stops while IsDisableUpdate is true.
 */
using UnityEngine;

public class UVscroller : MonoBehaviour {

	public float USpeed;
	public float VSpeed;
	private float u=0.0f;
	private float v=0.0f;
	private Vector2 vec2 = Vector2.zero;
	private Renderer thisRenderer;
    
    public bool IsDisableUpdate { get; set; }

    /// <summary>
    /// Caches base.renderer on first access.
    /// </summary>
    public new Renderer renderer {
		get {
			if (this.thisRenderer == null) {
				this.thisRenderer = base.renderer;
			}

			return this.thisRenderer;
		}
	}

	void Update(){

        if (IsDisableUpdate)
        {
            return;
        }

		u += Time.deltaTime * this.USpeed;
		v += Time.deltaTime * this.VSpeed;
		
		// Shifting by 10, a whole number of texture repeats, keeps the offset small without a
		// visible jump on a repeating texture.
		if( u > 10 ){
			u -= 10;
		}else if( u < -10 ){
			u += 10;
		}
		
		if( v > 10 ){
			v -= 10;
		}else if( v < -10 ){
			v += 10;
		}
		
		this.vec2.x = u;
		this.vec2.y = v;
		this.renderer.material.SetTextureOffset ("_MainTex", this.vec2);
	}
}
