// Stand-in for Vectrosity's VectorLine (a line-drawing asset, not rebuilt): it keeps its points; Draw() draws nothing.
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		public Vector3[] points3;
		public VectorLine(string name, Vector3[] points, Material material, float width) { points3 = points; }
		public void Draw() { }
	}
}
