/*
 * Holds the four control points of one cubic Bezier segment, with start p1, end p2 and handles h1
 * and h2, which BezierPath reads when it evaluates a position. Update overwrites all four in place
 * so that each PathPoint keeps reusing one curve object.
 */
using System.Text;
using UnityEngine;

public class BezierCurve {
	public Vector3 p1;
	public Vector3 h1;
	public Vector3 p2;
	public Vector3 h2; // Handles

	/// <summary>
	/// Arguments run start, first handle, second handle, end, which differs from the field order.
	/// </summary>
	public BezierCurve(Vector3 p1, Vector3 h1, Vector3 h2, Vector3 p2) {
		this.p1 = p1;
		this.h1 = h1;
		this.h2 = h2;
		this.p2 = p2;
	}

	public void Update(Vector3 p1, Vector3 h1, Vector3 h2, Vector3 p2) {
		this.p1 = p1;
		this.h1 = h1;
		this.h2 = h2;
		this.p2 = p2;
	}

	public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("BezierCurve contents:");
			sb.Append(System.Environment.NewLine);
			sb.Append("P1 " + p1);
			sb.Append(System.Environment.NewLine);
			sb.Append("H1 " + h1);
			sb.Append(System.Environment.NewLine);
			sb.Append("H2 " + h2);
			sb.Append(System.Environment.NewLine);
			sb.Append("P2 " + p2);
			return sb.ToString();
	}
}
