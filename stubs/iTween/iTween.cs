// Stand-in of the iTween plug-in, which no registry serves: only PointOnPath, which the splash camera calls.
using UnityEngine;

public class iTween
{
	// The point at that fraction (0 to 1) of a smooth curve through the points (Catmull-Rom).
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		int n = path.Length;
		if (n == 1) return path[0];
		var p = new Vector3[n + 2];
		System.Array.Copy(path, 0, p, 1, n);
		p[0] = path[0] + (path[0] - path[1]);
		p[n + 1] = path[n - 1] + (path[n - 1] - path[n - 2]);
		int sections = n - 1;
		float t = Mathf.Clamp01(percent) * sections;
		int i = Mathf.Min(Mathf.FloorToInt(t), sections - 1);
		float u = t - i;
		Vector3 a = p[i], b = p[i + 1], c = p[i + 2], d = p[i + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}
}
