/*
 * loadSheet reads a sheet's texture and frame list and wraps the texture in one material. It
 * records each frame's rectangle in a static table keyed by sprite name. createSprite builds a
 * textured quad object from that table, so a sheet must be loaded before its sprites are created.
 * A later sheet with the same sprite name replaces the earlier entry.
 */
using System.Collections.Generic;
using UnityEngine;

// A sprite sheet is a Texture2D at folder + name and a TextAsset at folder + name + "_frames",
// one frame a line: "spriteName x y width height" in pixels.
public class MGAtlasLoader
{
	/// <summary>
	/// One sprite's pixel rectangle within its sheet, plus the material that the sheet's frames
	/// share.
	/// </summary>
	class Frame
	{
		public Material material;
		public float x, y, w, h;
	}

	static Dictionary<string, Frame> _frames = new Dictionary<string, Frame>();

	public MGAtlasLoader()
	{
		_frames = new Dictionary<string, Frame>();
	}

	public static void loadSheet(string folder, string sheetName, Shader shader = null)
	{
		Texture2D texture = Resources.Load<Texture2D>(folder + sheetName);
		TextAsset frameList = Resources.Load<TextAsset>(folder + sheetName + "_frames");
		if(texture == null || frameList == null)
		{
			Debug.LogError("MGAtlasLoader: sheet not found: " + folder + sheetName);
			return;
		}
		// All frames of this sheet point at this one material.
		Material material = new Material(shader != null ? shader : Shader.Find("MG/MGBasic_VColor"));
		material.name = sheetName;
		material.mainTexture = texture;
		foreach(string line in frameList.text.Split('\n'))
		{
			string[] f = line.Trim().Split(' ');
			// Lines that do not have exactly five space-separated parts are skipped, such as the
			// empty piece after the final newline.
			if(f.Length == 5)
			{
				_frames[f[0]] = new Frame { material = material, x = float.Parse(f[1]), y = float.Parse(f[2]), w = float.Parse(f[3]), h = float.Parse(f[4]) };
			}
		}
	}

	// A quad of the frame's size, centred on the object, with the frame's texture coordinates.
	public static T createSprite<T>(string spriteName) where T : MGBaseObject
	{
		GameObject go = new GameObject(spriteName);
		T obj = go.AddComponent<T>();
		Frame f;
		// An unknown sprite still returns the new component, but with no mesh and zero baseW and
		// baseH.
		if(!_frames.TryGetValue(spriteName, out f))
		{
			Debug.LogError("MGAtlasLoader: no loaded sheet has the sprite " + spriteName);
			return obj;
		}
		float w2 = f.w / 2f, h2 = f.h / 2f;
		float tw = f.material.mainTexture.width, th = f.material.mainTexture.height;
		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[] { new Vector3(-w2, -h2, 0f), new Vector3(-w2, h2, 0f), new Vector3(w2, h2, 0f), new Vector3(w2, -h2, 0f) };
		// UVs divide pixels by the texture size: a frame at 256 256 of size 256 on a 2048 texture
		// spans 0.125 to 0.25 on both axes.
		mesh.uv = new Vector2[] { new Vector2(f.x / tw, f.y / th), new Vector2(f.x / tw, (f.y + f.h) / th), new Vector2((f.x + f.w) / tw, (f.y + f.h) / th), new Vector2((f.x + f.w) / tw, f.y / th) };
		mesh.colors = new Color[] { Color.white, Color.white, Color.white, Color.white };
		// The vertices run bottom-left, top-left, top-right, bottom-right. The triangles 0-1-2 and
		// 0-2-3 cover the quad in the clockwise order the engine treats as front-facing.
		mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
		go.AddComponent<MeshFilter>().mesh = mesh;
		go.AddComponent<MeshRenderer>().material = f.material;
		// The frame's pixel size becomes the unscaled size that w, h and containsPoint use.
		obj.baseW = f.w;
		obj.baseH = f.h;
		return obj;
	}
}
