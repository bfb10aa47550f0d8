/*
 * Tracks a two-finger pinch from Unity touch input, as long as Update is called each frame: a
 * second finger going down starts a gesture, either finger lifting resets it, and movement updates
 * the distances.
 */
using UnityEngine;

public class Pinch
{
	public bool Began { get; private set; }
	public float Dist { get; private set; }
	public float Increase { get; private set; }

	float beginDist;

	public Touch Touch1 { get; private set; }
	public Touch Touch2 { get; private set; }

	public Pinch()
	{
		Clear();
	}

	public void Update()
    {
		if(Input.touchCount >= 2) {
			Touch1 = Input.GetTouch(0);
			Touch2 = Input.GetTouch(1);

			if(Touch1.phase != TouchPhase.Ended && Touch2.phase == TouchPhase.Began) {
				Clear ();
				Began = true;
				beginDist = Vector2.Distance(Touch1.position, Touch2.position);
			}
			else if(Touch1.phase == TouchPhase.Ended || Touch2.phase == TouchPhase.Ended) {
				Clear();
			}
			else if(Touch1.phase == TouchPhase.Moved || Touch2.phase == TouchPhase.Moved) {
				// Dist is the change since the gesture began, and Increase is the change since the
				// last move: start 100, now 130 and previous Dist 20 give Dist 30 and Increase 10.
				float dist = Vector2.Distance(Touch1.position, Touch2.position) - beginDist;
				Increase 	= dist - Dist;
				Dist 		= dist;
			}
			else if(Touch1.phase == TouchPhase.Stationary && Touch2.phase == TouchPhase.Stationary) {
				Increase = 0;
			}
		}
	}

	void Clear()
	{
		Began = false;
		beginDist = 0;
		Increase = 0;
		Dist = 0;
	}
}
