// Replacement for the third-party Bezier curve package: a curve through points, each segment a cubic Bezier.
using UnityEngine;

public class BezierPoint : MonoBehaviour
{
    public Vector3 handle1; // offset of the control point before this point
    public Vector3 handle2; // offset of the control point after this point
    public Vector3 position => transform.position;
}

public class BezierCurve : MonoBehaviour
{
    public BezierPoint[] points;

    // t from 0 at the first point to 1 at the last, clamped; the segments share t equally.
    public Vector3 GetPointAt(float t)
    {
        int segments = points.Length - 1;
        float s = Mathf.Lerp(0, segments, t);
        int i = s >= segments ? segments - 1 : (int)s;
        return GetPoint(points[i], points[i + 1], s - i);
    }

    // The length of the segment from p1 to p2, summed over resolution straight pieces.
    public static float ApproximateLength(BezierPoint p1, BezierPoint p2, int resolution = 10)
    {
        float length = 0;
        for (int i = 1; i <= resolution; i++)
            length += Vector3.Distance(GetPoint(p1, p2, (i - 1f) / resolution), GetPoint(p1, p2, (float)i / resolution));
        return length;
    }

    static Vector3 GetPoint(BezierPoint p1, BezierPoint p2, float t)
    {
        float u = 1 - t;
        return p1.position * (u * u * u) + (p1.position + p1.handle2) * (3 * u * u * t)
            + (p2.position + p2.handle1) * (3 * u * t * t) + p2.position * (t * t * t);
    }
}
