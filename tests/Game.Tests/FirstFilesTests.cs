/*
 * Tests small game helpers one at a time, each test building its own objects with no state shared
 * between tests. Covered: nested bracketed text parsed into an ArrayList and written back, a
 * dictionary addressed by two keys, a typed value table, random ordering and scattered bomb
 * points, curve points and timing, rectangle growth, a distance check, hiding objects on death,
 * quaternion helpers, and GridMgr cell occupation and coordinates.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JalveDex;
using TrueSync;
using UnityEngine;
using Xunit;

public class FirstFilesTests
{
    [Fact]
    public void ArrayList2String_ReadsNestedTextAndWritesItBack()
    {
        var list = new ArrayList();
        // Each bracket form maps to its own element type: round brackets give a nested ArrayList,
        // square brackets an int[], and quotes a string. A2S must rebuild exactly the same text
        // from those types.
        ArrayList2String.S2A("(1,'ab',[2,3],(4,-5))", list);

        Assert.Equal(4, list.Count);
        Assert.Equal(1, list[0]);
        Assert.Equal("ab", list[1]);
        Assert.Equal(new[] { 2, 3 }, (int[])list[2]);
        Assert.Equal(new ArrayList { 4, -5 }, (ArrayList)list[3]);
        Assert.Equal("(1,'ab',[2,3],(4,-5))", ArrayList2String.A2S(list));
    }

    [Fact]
    public void ArrayList2String_UnknownElementTypeGivesEmptyText()
    {
        // A double is a type A2S does not write, so the whole result is an empty string, not a
        // partial one.
        Assert.Equal("", ArrayList2String.A2S(new ArrayList { 1, 2.5 }));
    }

    [Fact]
    public void Dictionary3_OverwritesAndDropsEmptiedFirstKey()
    {
        var dict = new Dictionary3<int, string, int>();
        dict.Set(1, "a", 10);
        // Setting the same key pair a second time replaces 10 with 11.
        dict.Set(1, "a", 11);
        dict.Set(1, "b", 12);

        Assert.Equal(11, dict.Get(1, "a"));
        // Get with a default returns that default (-1) for a first key that was never set.
        Assert.Equal(-1, dict.Get(2, "a", -1));
        dict.Remove(1, "a");
        // Key 1 still holds "b", so it stays present after "a" goes.
        Assert.True(dict.ContainsKey(1));
        dict.Remove(1, "b");
        // Removing the last second key under 1 also removes the first key.
        Assert.False(dict.ContainsKey(1));
    }

    [Fact]
    public void LifeVariantTable_TypedLookupFailsOnOtherType()
    {
        var table = new LifeVariantTable();
        table.Add("hp", 5);
        // The second Add under the same key keeps the last value, 7.
        table.Add("hp", 7);

        Assert.True(table.TryGetValue("hp", out int hp));
        Assert.Equal(7, hp);
        // The value stored is an int, so asking for a string under the same key fails.
        Assert.False(table.TryGetValue("hp", out string _));
        Assert.Null(table.Get("missing"));
    }

    [Fact]
    public void WeaponUtility_RandomSortedNoIsAPermutation()
    {
        var order = WeaponUtility.GetRandomSortedNo(50);

        // Sorting the result must give exactly 0..49, so every index appears once and none
        // repeats.
        Assert.Equal(Enumerable.Range(0, 50), order.OrderBy(i => i));
    }

    [Fact]
    public void WeaponUtility_BombPointsStayInsideTheBlastRange()
    {
        var target = new Vector3(3f, 1f, -2f);
        var points = WeaponUtility.RandBombPoint(target, 10f, 4f, 1f, 6);

        Assert.InRange(points.Count, 1, 6);
        Assert.All(points, p =>
        {
            Assert.True(Vector3.Distance(target, p) <= 6f);
            // Points stay at the target's height and within 6 units of it.
            Assert.Equal(target.y, p.y);
        });
    }

    [Fact]
    public void WeaponUtility_BezierPathRunsFromFirstToLastPoint()
    {
        Vector3 p0 = new Vector3(0, 0, 0), p1 = new Vector3(5, 10, 0), p2 = new Vector3(10, 0, 0);

        Assert.Equal(p0, WeaponUtility.BeizerPath(0f, p0, p1, p2));
        Assert.Equal(p2, WeaponUtility.BeizerPath(1f, p0, p1, p2));
        // The expected midpoint matches 0.25·p0 + 0.5·p1 + 0.25·p2 = (0,0,0) + (2.5,5,0) +
        // (2.5,0,0) = (5,5,0).
        Assert.Equal(new Vector3(5, 5, 0), WeaponUtility.BeizerPath(0.5f, p0, p1, p2));
    }

    [Fact]
    public void BSplineCurve_ArcsFromStartToEndThroughTheControlHeight()
    {
        var curve = new B_SplineCurveConfig { controlPoint = 0.5f, controlPointY = 4f };
        Vector3 start = new Vector3(0, 0, 0), end = new Vector3(10, 0, 0);

        Assert.Equal(start, curve.GetPoint(start, end, 0f));
        Assert.Equal(end, curve.GetPoint(start, end, 1f));
        // The expected (5,2,0) equals 0.25·start + 0.5·(5,4,0) + 0.25·end, with the control point
        // halfway along (controlPoint 0.5) at height controlPointY 4.
        Assert.Equal(new Vector3(5, 2, 0), curve.GetPoint(start, end, 0.5f));
    }

    [Fact]
    public void BSplineCurve_TotalTimeIsStraightDistanceOverVelocity()
    {
        var curve = new B_SplineCurveConfig { point3 = new Vector3(6, 0, 8) };

        // The expected 2 s is |point3| = √(36 + 64) = 10, divided by velocity 5. The passed end is
        // only 1 unit away, so the result depends on point3.
        Assert.Equal(2f, curve.CalculateTotalTime(Vector3.zero, Vector3.forward, 5f), 4);
    }

    [Fact]
    public void Rect_InflatedGrowsEachSide()
    {
        Rect r = new Rect(0, 0, 10, 4).Inflated(new Vector2(1, 1));

        // Each side grows by 1, so x and y drop by 1 and width and height grow by 2.
        Assert.Equal((-1f, -1f, 12f, 6f), (r.x, r.y, r.width, r.height));
    }

    [Fact]
    public void MathHelper_PointOnTheRangeCountsAsInside()
    {
        Assert.True(MathHelper.IsPointInRange(new Vector3(3, 4, 0), Vector3.zero, 5f));
        // (3,4,0) lies exactly 5 from the origin, so the boundary counts as inside and a range
        // just under it does not.
        Assert.False(MathHelper.IsPointInRange(new Vector3(3, 4, 0), Vector3.zero, 4.9f));
    }

    [Fact]
    public void DeathHideObj_HidesListedObjectsAndSkipsMissingOnes()
    {
        var body = new GameObject("body");
        var hide = new GameObject("weapon");
        var keep = new GameObject("shadow");
        var ctrl = body.AddComponent<DeathHideObj>();
        // The null entry must be skipped without failing, and "shadow" is not listed, so it must
        // stay active.
        ctrl.szHideObj = new[] { hide, null };

        ctrl.OnDeath();

        Assert.False(hide.activeSelf);
        Assert.True(keep.activeSelf);
        // Only the listed objects are hidden; the object that owns the component stays active.
        Assert.True(body.activeSelf);
    }

    [Fact]
    public void QuaternionExtensions_SlerpAroundUpTakesTheShortWayThroughZero()
    {
        Quaternion half = UnityQuaternionExtensions.SlerpWithReferenceUp(
            Quaternion.Euler(0, 350, 0), Quaternion.Euler(0, 10, 0), 0.5f, Vector3.up);

        // From yaw 350 to yaw 10 the short way passes through 0, so the halfway rotation faces
        // forward. The long way would face backward.
        Assert.True(Vector3.Distance(Vector3.forward, half * Vector3.forward) < 1e-4f);
    }

    [Fact]
    public void QuaternionExtensions_CameraRotationToTargetGivesPitchAndYaw()
    {
        Vector2 right = Quaternion.identity.GetCameraRotationToTarget(Vector3.right, Vector3.up);
        Vector2 upAhead = Quaternion.identity.GetCameraRotationToTarget(new Vector3(0, 1, 1), Vector3.up);

        Assert.Equal(0f, right.x, 3);
        Assert.Equal(90f, right.y, 3);
        // A target up and ahead gives a negative pitch: 45 degrees upward is -45.
        Assert.Equal(-45f, upAhead.x, 3);
        Assert.Equal(0f, upAhead.y, 3);
    }

    [Fact]
    public void GridMgr_BordersTakeTheCellUntilTheLastOneIsCleared()
    {
        var grid = new GridMgr();
        grid.InitGrid(5, 4);
        var cell = new Vector2Int(1, 1);

        grid.UseGrid(new List<Vector2Int> { cell }, GridFlag.LeftBorder);
        grid.UseSingleGrid(cell, GridFlag.UpBorder, false);
        // Two border flags now hold the cell, so it is not free for the main flag.
        Assert.False(grid.GridValid(cell, 0f, GridFlag.Main));

        grid.ClearSingleGrid(cell, GridFlag.LeftBorder);
        // Clearing one border still leaves the other one holding the cell.
        Assert.False(grid.GridValid(cell, 0f, GridFlag.Main));
        grid.ClearSingleGrid(cell, GridFlag.UpBorder);
        Assert.True(grid.GridValid(cell, 0f, GridFlag.Main));
    }

    [Fact]
    public void GridMgr_CoordinatesAreCentredAndOutsideCellsInvalid()
    {
        var grid = new GridMgr();
        grid.InitGrid(5, 4);

        Assert.True(grid.GridValid(new Vector2Int(-2, -1), 0f, GridFlag.Main));
        // For a 5 × 4 grid, x runs from -2 to 2 and y from -1 to 2, so centring is uneven on the
        // even side.
        Assert.True(grid.GridValid(new Vector2Int(2, 2), 0f, GridFlag.Main));
        Assert.False(grid.GridValid(new Vector2Int(3, 0), 0f, GridFlag.Main));
        Assert.False(grid.GridValid(new Vector2Int(0, -2), 0f, GridFlag.Main));
    }
}
