/*
 * Sets every vertex colour of an object's mesh to one colour, and does nothing when the object has
 * no MeshFilter.
 */
using UnityEngine;

public class MGMeshUtil
{
	public static void setMeshColor(MGBaseObject obj, Color color)
	{
		MeshFilter mf = obj.GetComponent<MeshFilter>();
		if(mf == null)
		{
			return;
		}
		Color[] colors = new Color[mf.mesh.vertices.Length];
		for(int i = 0; i < colors.Length; i++)
		{
			colors[i] = color;
		}
		mf.mesh.colors = colors;
	}
}
