using UnityEngine;

/// <summary>
/// A path through its control points (local to its object), walked by the fraction of its length:
/// 0 is the first point, 1 the last.
/// </summary>
public class MotionPath : MonoBehaviour
{
    public Vector3[] controlPoints = new Vector3[0];

    public float length
    {
        get
        {
            float tLength = 0f;
            for (int i = 1; i < controlPoints.Length; i++)
                tLength += Vector3.Distance(transform.TransformPoint(controlPoints[i - 1]), transform.TransformPoint(controlPoints[i]));
            return tLength;
        }
    }

    public Vector3 PointOnNormalizedPath(float _uv)
    {
        if (controlPoints.Length == 0)
            return transform.position;
        if (controlPoints.Length == 1)
            return transform.TransformPoint(controlPoints[0]);

        int tIdx;
        float tRate;
        FindSegment(_uv, out tIdx, out tRate);
        return Vector3.Lerp(transform.TransformPoint(controlPoints[tIdx]), transform.TransformPoint(controlPoints[tIdx + 1]), tRate);
    }

    /// <summary>
    /// The direction of travel at that point.
    /// </summary>
    public Vector3 NormalOnNormalizedPath(float _uv)
    {
        if (controlPoints.Length < 2)
            return Vector3.zero;

        int tIdx;
        float tRate;
        FindSegment(_uv, out tIdx, out tRate);
        return (transform.TransformPoint(controlPoints[tIdx + 1]) - transform.TransformPoint(controlPoints[tIdx])).normalized;
    }

    // The segment that holds the fraction _uv (kept within 0 to 1) and the rate along it.
    void FindSegment(float _uv, out int _idx, out float _rate)
    {
        _idx = 0;
        _rate = 0f;
        float tTarget = Mathf.Clamp01(_uv) * length;
        for (int i = 0; i < controlPoints.Length - 1; i++)
        {
            float tSeg = Vector3.Distance(transform.TransformPoint(controlPoints[i]), transform.TransformPoint(controlPoints[i + 1]));
            _idx = i;
            if (tTarget <= tSeg || i == controlPoints.Length - 2)
            {
                _rate = tSeg > 0f ? Mathf.Clamp01(tTarget / tSeg) : 0f;
                return;
            }
            tTarget -= tSeg;
        }
    }
}
