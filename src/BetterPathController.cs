/*
 * Moves this object along a BezierPath each frame by advancing t at speed units per second and
 * placing the object at the path position for t. Assigning a different path resets t to zero, and
 * backwards mode samples at the path's point count minus t instead.
 */
using UnityEngine;

public class BetterPathController : MonoBehaviour {
	public float speed = 1;

	public BezierPath path;
	private BezierPath prevPath;

	public bool backwards = false;
    private float t = 0;

    void Start() 
    {
        if (path == null)
        {
            return;
        }
    }

	void Update () {
        if (path != prevPath)
        {
            t = 0;
            prevPath = path;
        }
        
        if (backwards)
        {
            movebackwards();
        }
        else
        {
            move();
        }
	}

	private void move() 
    {
		if (path != null) {
			t += speed * Time.deltaTime;
			transform.position = path.GetPositionOnPath(t);
		}
	}

    private void movebackwards()
    {
        if (path != null)
        {
            t += speed * Time.deltaTime;
            // Example: with 4 points and t = 1.5, opptur is 2.5; GetPositionOnPath clamps it to
            // 0..3, so while t is below 1 the object holds the last point, and once opptur reaches
            // 0 the position stops updating.
            float opptur = path.PathPoints.Count - t;
            if (opptur > 0)
            {
                transform.position = path.GetPositionOnPath(opptur);
            }
        }
    }
}
