/*
 * Checks a three-point path built by the example and passed through the gizmo pass. Points track
 * their transforms, and the path is a cubic curve between neighbours. A null curve is replaced
 * without changing the path, the context-menu methods recompute and print, and followers move
 * along it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PathTests : EngineTest {
	private static readonly Vector3 handle = new Vector3(0, 0, 2);

	private static BezierPath Build() {
		BezierPath path = Program.BuildPath(handle, new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 0, 4));
		Program.DrawGizmos(path);
		return path;
	}

	[Fact]
	public void PointsFollowTheirTransformsAndThePathIsTheCubicBetween() {
		BezierPath path = Build();
		PathPoint first = path.PathPoints[0];
		first.transform.position = new Vector3(0, 0, -4);
		string drawn = Output(() => Program.DrawGizmos(path));

		Assert.Equal(new Vector3(0, 0, -4), first.Point);
		// Tangent is Point plus Handle: (0,0,-4) + (0,0,2) = (0,0,-2).
		Assert.Equal(new Vector3(0, 0, -2), first.Tangent);
		Assert.Contains("cube at (0.00, 0.00, -4.00) size (0.50, 0.50, 0.50) RGBA(0, 1, 1, 1)", drawn);
		for (int k = 0; k < 3; k++)
			Assert.Equal(path.PathPoints[k].Point, path.GetPositionOnPath(k));
		// Between points 1 and 2 the controls are a, a + handle = (4,0,2), d - handle = (4,0,2)
		// and d. At 1.5 the weights 1/8, 3/8, 3/8 and 1/8 give (4,0,2).
		Vector3 a = new Vector3(4, 0, 0), b = a + handle, d = new Vector3(4, 0, 4), c = d - handle;
		Assert.Equal(0.125f * a + 0.375f * b + 0.375f * c + 0.125f * d, path.GetPositionOnPath(1.5f));
		// Indexes below 0 and past the last point give the end points.
		Assert.Equal(first.Point, path.GetPositionOnPath(-1));
		Assert.Equal(d, path.GetPositionOnPath(7));
	}

	[Fact]
	public void NullCurveReplacesEveryPointOnItsObjectAndKeepsThePath() {
		BezierPath path = Build();
		Vector3 before = path.GetPositionOnPath(0.5f);
		List<PathPoint> old = new List<PathPoint>(path.PathPoints);
		old[1].BezierCurve = null;
		string log = Output(() => path.gameObject.SendMessage("UpdateBezierCurves"));

		Assert.Contains("A BezierCurve was about to throw", log);
		Assert.Equal(3, path.PathPoints.Count);
		for (int i = 0; i < 3; i++) {
			PathPoint now = path.PathPoints[i];
			// == is true for a destroyed component, so each old PathPoint is destroyed and
			// replaced on the same object by one with equal Point, Tangent and Handle.
			Assert.True(old[i] == null);
			Assert.Same(now, old[i].gameObject.GetComponent<PathPoint>());
			Assert.Equal(new[] { old[i].Point, old[i].Tangent, old[i].Handle }, new[] { now.Point, now.Tangent, now.Handle });
		}
		Assert.Equal(before, path.GetPositionOnPath(0.5f));
	}

	[Fact]
	public void ContextMenusRecomputeAndPrintTheCurves() {
		BezierPath path = Build();
		PathPoint first = path.PathPoints[0];
		first.transform.position = new Vector3(0, 0, -4);
		first.gameObject.SendMessage("OnDrawGizmos");
		// The point picked up its move in the gizmo pass, and this recomputes the curves so that
		// index 0 follows it.
		path.gameObject.SendMessage("DebugUpdateBezierCurves");
		Assert.Equal(first.Point, path.GetPositionOnPath(0));

		string order = Output(() => path.gameObject.SendMessage("DebugPrintPathPointOrder"));
		string curves = Output(() => first.gameObject.SendMessage("DebugPrintBezierCurves"));
		Assert.Contains("Point 2 " + path.PathPoints[2].BezierCurve, order);
		Assert.StartsWith("Point 0 BezierCurve contents:", order);
		Assert.Equal(first.BezierCurve + System.Environment.NewLine, curves);
		Assert.Contains("P1 (0.00, 0.00, -4.00)", curves);
	}

	[Fact]
	public void FollowerMovesAtSpeedBothWaysAndRestartsOnANewPath() {
		BezierPath path = Build();
		BetterPathController forwards = Program.BuildFollower(path, false);
		BetterPathController backwards = Program.BuildFollower(path, true);
		BetterPathController idle = Program.BuildFollower(null, false);
		idle.transform.position = new Vector3(9, 9, 9);
		forwards.speed = backwards.speed = 2;

		// At speed 2, a 0.5 s frame moves one index. Forwards reaches point 1 and then point 2;
		// backwards is at point 2 after the first frame and at point 1 after the second.
		Engine.Frame(0.5f);
		Assert.Equal(path.PathPoints[1].Point, forwards.transform.position);
		Assert.Equal(path.PathPoints[2].Point, backwards.transform.position);
		Engine.Frame(0.5f);
		Assert.Equal(path.PathPoints[2].Point, forwards.transform.position);
		Assert.Equal(path.PathPoints[1].Point, backwards.transform.position);

		BezierPath other = Program.BuildPath(handle, new Vector3(8, 0, 0), new Vector3(8, 0, 8));
		Program.DrawGizmos(other);
		forwards.path = other;
		// A new path restarts the follower: 0.25 s at speed 2 puts it at index 0.5 of other.
		Engine.Frame(0.25f);
		Assert.Equal(other.GetPositionOnPath(0.5f), forwards.transform.position);
		Assert.Equal(new Vector3(9, 9, 9), idle.transform.position);
	}
}
