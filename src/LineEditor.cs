/*
 * Edit-mode tool that builds a chain of child point objects and draws a LineRenderer through them.
 * Changing pointCount rebuilds the points. Each editor update writes every point, plus a midpoint
 * toward the next point, into the renderer and tiles the texture once per segment.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LineEditor : MonoBehaviour
{
	public int id;
	
	public GameObject pointTemplate;
	public int pointCount;
	public bool canLineFollowPoint;
	
	[HideInInspector]
	public GameObject[] points;
	
	LineRenderer lineRenderer;
	
	void Update ()
	{
		// Caps the count at 50, and negative values become zero, which leaves the renderer
		// untouched.
		pointCount = Mathf.Clamp(pointCount, 0, 50);
		// Init destroys and rebuilds the points only when pointCount changes, so moved points stay.
		if (pointCount != lastPointCount)
		{
			Init();
		}
		
		if (!lineRenderer)
		{
			lineRenderer = GetComponent<LineRenderer>();
		}
		
		for(int i = 0; i < points.Length; i++)
		{
			if(points[i] != null)
			{
				// Points and midpoints interleave, so 3 points need 5 vertices: P0, mid, P1, mid,
				// P2.
				lineRenderer.SetVertexCount(points.Length * 2 - 1);
				lineRenderer.SetPosition(i * 2, points[i].transform.position);
				
				if(i + 1 <= points.Length - 1 && points[i + 1] != null)
				{
					lineRenderer.SetPosition(i * 2 + 1, points[i].transform.position + (points[i + 1].transform.position - points[i].transform.position) * 0.5f);
				}
				
				// sharedMaterial is the material asset itself, so this tiling applies to every
				// renderer that uses it.
				lineRenderer.sharedMaterial.SetTextureScale("_MainTex", new Vector2(points.Length - 1, 1));
			}
		}
	}
	
	int lastPointCount;
	void Init ()
	{
		lastPointCount = pointCount;
		
		if (points != null)
		{
			foreach(GameObject point in points)
			{
				if (point != null)
				{
					// DestroyImmediate is used because Destroy cannot run in edit mode.
					DestroyImmediate(point.gameObject);
				}
			}
		}
		
		points = new GameObject[pointCount];
		for(int i = 0; i < pointCount; i++)
		{
			if (points[i] == null)
			{
				points[i] = new GameObject("Point" + i);
				points[i].transform.parent = transform;
				// New points are stacked one unit apart up the local y axis.
				points[i].transform.localPosition = new Vector3(0, i, 0);
			}
		}
	}
}
