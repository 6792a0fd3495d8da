using UnityEngine;

[ExecuteInEditMode]
public class PathPoint : MonoBehaviour {
	public BezierCurve BezierCurve = new BezierCurve(Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero);

	[HideInInspector] 
	public Vector3 Point; // Position of the pathpoint

	[HideInInspector]
	public Vector3 Tangent; // Position of the tangent
	
	/// <summary>
	/// Handle is an offset. Point + Handle is the outgoing control point, and Point - Handle is the
	/// incoming one used by the previous curve.
	/// </summary>
	public Vector3 Handle; // Vector between Point and Tangent (Point + Handle = Tangent)
	
	private BezierPath path;

	/// <summary>
	/// Just to get a reference to its parent
	/// </summary>
	private void Awake() {
		// The point must be a direct child of a BezierPath; OnDrawGizmos reads path.Color.
		path = transform.parent.GetComponent<BezierPath>();
		
		// For CheckPathPointsForNulls() in BezierPath (in case the BezierPath is in a prefab and scripts are getting compiled etc...)
		BezierCurve = new BezierCurve(Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero);
	}
	
	/// <summary>
	/// Draws the cube in the scene
	/// </summary>
	private void OnDrawGizmos() {
			// Point and Tangent are refreshed from the transform while gizmos are drawn, so they
			// follow moves made in the Scene view.
			Point = transform.position;
			Tangent = Point + Handle;

			// Drawn in local space so the cube follows the point's rotation and scale.
			Gizmos.matrix = transform.localToWorldMatrix;
			Gizmos.color = path.Color;
			Gizmos.DrawCube(Vector3.zero, new Vector3(.5f, .5f, .5f));
	}

	#region Debugging
	[ContextMenu("Print Bezier Curves")]
	private void DebugPrintBezierCurves() {
		Debug.Log(BezierCurve);
	}
	#endregion
}
