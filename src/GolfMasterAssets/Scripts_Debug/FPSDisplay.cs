using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	public float updateInterval = 0.5F;
	
	[SerializeField]
	private UILabel FPSLabel;

	private float accum   = 0f; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeLeft; // Left time for current interval
	public float deadLineFPS = 30;

	/// <summary>
	/// Start this instance.
	/// </summary>
	public void Start()
	{
		if( !FPSLabel )
		{
			FPSLabel = this.gameObject.GetComponent<UILabel>();
			if( !FPSLabel )
			{
				Eagle.Debug.Logger.Write("UILabel object not found!");
			}
		}
		
		timeLeft = updateInterval;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update()
	{
		timeLeft -= Time.deltaTime;
		// Sums per-frame rates. Frames of 0.02 s and 0.04 s at timeScale 1 average to (50+25)/2 =
		// 37.5. A timeScale of 0 adds nothing.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeLeft <= 0.0 )
		{
			float fps = accum/frames;
			
			FPSLabel.color = CheckDeadLine(fps);

			FPSLabel.text = string.Format("FPS : {0:F2}", fps);
			timeLeft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}

	/// <summary>
	/// Checks the dead line.
	/// </summary>
	/// <returns>The dead line.</returns>
	/// <param name="fps">Fps.</param>
	public Color CheckDeadLine(float fps)
	{
		Color color = Color.green;

		// With the default 30, below 15 is red, 15 up to 30 is yellow, and 30 or more is green.
		if( fps < deadLineFPS * 0.5f)
		{
			color = Color.red;
		}
		else if( fps < deadLineFPS )
		{
			color = Color.yellow;
		}

		return color;
	}

}
