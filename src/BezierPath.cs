/*
 * Keeps an ordered list of PathPoint components and turns each consecutive pair into a cubic
 * Bezier segment, refreshing them at Start and on every gizmo draw. A refresh first rebuilds the
 * points if any curve object is missing, drops destroyed entries, then writes each point's curve
 * from its own Point and Tangent and the next point's mirrored handle. GetPositionOnPath splits a
 * path parameter into a segment index and a local fraction for CalculateBezierPoint.
 */
using System.Collections.Generic;
using UnityEngine;

public class BezierPath : MonoBehaviour {
	public Color Color = Color.cyan;

	public Color LineColor = Color.magenta;
	
	public int LineSegmentsPerCurve = 20;

	[HideInInspector] 
	public List<PathPoint> PathPoints = new List<PathPoint>();

	public bool ShowLineHandles;

	private void Start() {
		UpdateBezierCurves();
	}
	
	private void OnDrawGizmos() {
		UpdateBezierCurves();
	}
	
	/// <summary>
	/// Since the bezier curves depend on children of other classes,
	/// we have to destroy and re-add every point when duplicating
	/// </summary>
	private void Rebuild() {
		// Iterates a copy because each new component is appended to PathPoints; the replaced
		// components stay in the list as destroyed references, which compare equal to null and are
		// removed by UpdateBezierCurves.
		foreach (PathPoint pathPoint in new List<PathPoint>(PathPoints)) {
			PathPoint pp = pathPoint.gameObject.AddComponent<PathPoint>();
			pp.Point = pathPoint.Point;
			pp.Tangent = pathPoint.Tangent;
			pp.Handle = pathPoint.Handle;
			DestroyImmediate(pathPoint);
			PathPoints.Add(pp);
		}
	}

	/// <summary>
	/// Rebuilds all points if a nullreference occurs
	/// </summary>
	private void CheckPathPointsForNulls() {
		foreach (PathPoint pathPoint in PathPoints) {
			if (pathPoint.BezierCurve == null) {
				Debug.LogWarning("A BezierCurve was about to throw a NullReferenceException! Did you duplicate a duplicate? That is not always working correctly. I'w working on it..");
				// One Rebuild replaces every point, so the scan stops at the first missing curve.
				Rebuild();
				return;
			}
		}
	}
	
	private void UpdateBezierCurves() {
		CheckPathPointsForNulls();
		foreach (PathPoint pathPoint in new List<PathPoint>(PathPoints)) {
			if (pathPoint == null)
				PathPoints.Remove(pathPoint);
		}
		// Does not work without pathpoints
		if (PathPoints.Count <= 0)
			return;
		
		for (int i = 0; i < PathPoints.Count - 1; i++) {
			// The incoming handle lies opposite the next point's outgoing Tangent, so the path
			// passes smoothly through it; for example, a next Point of (5,0,0) with Handle (1,0,0)
			// gives (4,0,0).
			Vector3 nextPointHandle = (PathPoints[i + 1].Point - PathPoints[i + 1].Handle);
			PathPoints[i].BezierCurve.Update(PathPoints[i].Point, PathPoints[i].Tangent, nextPointHandle, PathPoints[i + 1].Point);
		}
		// The last point has no successor, so its curve gets zero for the second handle and the
		// end point.
		PathPoints[PathPoints.Count - 1].BezierCurve.Update(PathPoints[PathPoints.Count-1].Point, PathPoints[PathPoints.Count-1].Tangent, Vector3.zero, Vector3.zero);
	}
	
	/// <summary>
	/// Expects t in 0..1; t = 0 returns the curve's start and t = 1 its end, and the local names p0
	/// and p1 hold the start and end.
	/// </summary>
	public Vector3 CalculateBezierPoint(float t, BezierCurve bc) {
		Vector3 p0 = bc.p1;
		Vector3 p1 = bc.p2;
		Vector3 h0 = bc.h1;
		Vector3 h1 = bc.h2;

		//B(t) = (1-t)^3 * P.0 + 3(1 - t)^2 * t * h0 + 3(1 - t) * t^2 * h1 + t^3 * p1
		float u = 1 - t;
		float tt = t * t;
		float uu = u * u;
		float uuu = uu * u;
		float ttt = tt * t;
		
		return (uuu * p0) + (3 * uu * t * h0) + (3 * u * tt * h1) + (ttt * p1);
	}
	
	/// <returns>Position of t on the path</returns>
	public Vector3 GetPositionOnPath(float t) {
		// Needs at least one point. Example with 4 points: t = 2.25 uses the third point's curve
		// at fraction 0.25, while t = 3 uses the last point's curve at fraction 0, which returns
		// that point's own position.
		t = Mathf.Clamp(t, 0, PathPoints.Count - 1);
		int index = (int) t;
		BezierCurve bc = PathPoints[index].BezierCurve;
		return CalculateBezierPoint(t - index, bc);
	}


	#region Debugging
	/// <summary>
	/// Inspector context-menu entries that force a curve refresh or log each point's name and curve
	/// contents.
	/// </summary>
	[ContextMenu("Update Bezier Curves")]
	private void DebugUpdateBezierCurves() {
		UpdateBezierCurves();
	}

	[ContextMenu("Print PathPointOrder")]
	private void DebugPrintPathPointOrder() {
		foreach (var pp in PathPoints) {
			Debug.Log(pp.transform.name + " " + pp.BezierCurve);
		}
	}
	#endregion
}
