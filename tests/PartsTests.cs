/*
 * Unit-tests small engine parts outside a full scene: the colour mesh in its object modes, the
 * virtual analogue stick, stick readings from named input axes, and car recolour swatches written
 * to a material, stepping frames where mesh updates must appear.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartsTests
{
	/// <summary>
	/// Resets the host and gives a fresh object a colour mesh with the given triangle limit,
	/// returning the mesh it writes into.
	/// </summary>
	static MGColorMesh colorMesh(int limit, out Mesh m)
	{
		EngineHost.Reset();
		GameObject go = new GameObject();
		MeshFilter mf = go.AddComponent<MeshFilter>();
		MGColorMesh cm = go.AddComponent<MGColorMesh>();
		cm.initMesh(mf, limit);
		m = mf.mesh;
		return cm;
	}

	[Fact]
	public void ColorMeshFadesTrianglesAndDropsSpentOnes()
	{
		MGColorMesh cm = colorMesh(4, out Mesh m);
		Color red = new Color(1f, 0f, 0f);
		cm.addQuad(new Vector3(10f, 0f, 0f), new Vector2(1f, 2f), red, 0.5f);
		cm.addTriangle(new MGDynamicTriangle(Vector3.zero, Vector3.one, Vector3.one, red, red, red, 1f, 0f));
		EngineHost.Frame();
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, m.triangles);
		// With size (1, 2) applied each side of its centre at x 10, the quad spans x 9 to 11 and y
		// -2 to 2.
		Assert.Equal(new Vector3(9f, 2f, 0f), m.vertices[0]);
		Assert.Equal(new Vector3(11f, -2f, 0f), m.vertices[5]);
		Assert.Equal(red, m.colors[0]);
		EngineHost.Frame();
		// One frame later the quad's colour has halved while the triangle's is unchanged.
		Assert.Equal(red * 0.5f, m.colors[0]);
		Assert.Equal(red, m.colors[6]);
		EngineHost.Frame();
		EngineHost.Frame();
		// Two frames later only the triangle is left, moved to the front of the buffers.
		Assert.Equal(new[] { 0, 1, 2 }, m.triangles);
		Assert.Equal(Vector3.one, m.vertices[1]);
		Assert.Equal(red, m.colors[0]);
	}

	[Fact]
	public void ColorMeshMovesQuadsAndKeepsToItsTriangleLimit()
	{
		MGColorMesh cm = colorMesh(3, out Mesh m);
		cm.objectMode = MGColorMesh.ENUM_ObjectMode.triangles_singleBufferedWithMovement;
		Color red = new Color(1f, 0f, 0f);
		MGQuad q = cm.addQuad(Vector3.zero, new Vector2(1f, 2f), red, 0.5f);
		q.position = new Vector3(10f, 0f, 0f);
		// The first quad takes two of the three triangles, so a second quad does not fit, returns
		// null and logs a warning.
		Assert.Null(cm.addQuad(Vector3.zero, new Vector2(1f, 1f), red));
		Assert.Contains("Warning: ### Ran out of triangles in MGColorMesh", EngineHost.log);
		MGDynamicTriangle t = new MGDynamicTriangle(Vector3.one, Vector3.one, Vector3.one, red, red, red, 1f, 0f);
		cm.addTriangle(t);
		cm.addTriangle(t);
		EngineHost.Frame();
		EngineHost.Frame();
		Assert.Equal(9, m.triangles.Length);
		Assert.Equal(new Vector3(9f, 2f, 0f), m.vertices[0]);
		Assert.Equal(red, m.colors[0]);
		foreach (MGColorMesh.ENUM_ObjectMode mode in new[] { MGColorMesh.ENUM_ObjectMode.triangles_static, MGColorMesh.ENUM_ObjectMode.quads_static, MGColorMesh.ENUM_ObjectMode.quads_singleBufferedWithMovement, MGColorMesh.ENUM_ObjectMode.quads_doubleBufferedWithLifespanAndFade })
		{
			cm = colorMesh(2, out m);
			cm.objectMode = mode;
			cm.addQuad(Vector3.zero, new Vector2(1f, 2f), red, 0.5f);
			EngineHost.Frame();
			EngineHost.Frame();
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, m.triangles);
			Assert.Equal(new Vector3(1f, -2f, 0f), m.vertices[5]);
			// Only the double-buffered fading mode has halved the quad's colour after two frames.
			Assert.Equal(mode == MGColorMesh.ENUM_ObjectMode.quads_doubleBufferedWithLifespanAndFade ? red * 0.5f : red, m.colors[0]);
		}
	}

	[Fact]
	public void StickFollowsTouchesGlidesBackAndReadsAxes()
	{
		EngineHost.Reset();
		MGBaseObject nib = new GameObject().AddComponent<MGBaseObject>();
		MGVirtualAnalogueStick st = new MGVirtualAnalogueStick();
		st.init(100f, 200f, nib, 50f, 100f);
		st.touch(110f, 200f);
		st.update();
		Assert.Equal(new Vector2(110f, 200f), new Vector2(nib.x, nib.y));
		// A touch 10 right of centre with radius 50 reads 10 / 50 = 0.2 on x.
		Assert.Equal(0.2f, st.getStickVector().x, 4);
		st.touch(100f, 300f);
		st.update();
		// A touch 100 above is capped at the radius, putting the nib at 250 and the reading at 1.
		Assert.Equal(250f, nib.y, 3);
		Assert.Equal(1f, st.getStickVector().y, 4);
		st.update();
		// Without a new touch the nib glides back a quarter of the way: 50 to 37.5 above centre,
		// reading 0.75.
		Assert.Equal(237.5f, nib.y, 3);
		Assert.Equal(0.75f, st.getStickVector().y, 4);
		st.connectExternalInput("H", "V");
		EngineHost.SetAxis("H", 0.1f);
		EngineHost.SetAxis("V", 0.2f);
		st.update();
		// The nib sits at the readings times the radius: 0.3 × 50 gives x 115 and 0.4 × 50 gives y
		// 220.
		Assert.Equal(115f, nib.x, 3);
		Assert.Equal(220f, nib.y, 3);
		Assert.Equal(0.3f, st.getStickVector().x, 4);
		Assert.Equal(0.4f, st.getStickVector().y, 4);
	}

	[Fact]
	public void InputManagerGivesTheStickVectorAndAngle()
	{
		EngineHost.Reset();
		EngineHost.SetAxis("P1H", -1f);
		EngineHost.SetAxis("P1V", 1f);
		Assert.Equal(new Vector3(-1f, 1f, 0f), MGInputManager.getStickVector("P1", "H", "V"));
		// Axis names are the prefix plus each suffix; (-1, 1) points up and left at 0.75 π
		// radians.
		Assert.Equal(0.75f * Mathf.PI, MGInputManager.getStickRadians("P1", "H", "V"), 4);
	}

	[Fact]
	public void CarRecolorsGiveSwatchColoursAndSetTheMaterial()
	{
		EngineHost.Reset();
		GE_CarRecolors rc = new GE_CarRecolors { refColor = Color.white, tolerance = 0.2f };
		rc.recolors = new List<GE_CarColorSwatch> { new GE_CarColorSwatch { saturation = -0.5f, hue2 = 0.25f, valencey2 = -0.5f } };
		Assert.Equal(new Color(1f, 0.5f, 0.5f), rc.GetSwatchColor1(0));
		Assert.Equal(new Color(0.25f, 0.5f, 0f), rc.GetSwatchColor2(0));
		// An index outside the swatch list, high or negative, gives black.
		Assert.Equal(Color.black, rc.GetSwatchColor1(1));
		Assert.Equal(new Color(1f, 0f, 0f), new GE_CarColorSwatch { hue = 1f }.GetSwatchColor1());
		Assert.Equal(Color.black, rc.GetSwatchColor2(-1));
		Material mat = new Material(Shader.Find("car"));
		rc.SetPropertiesToMaterial(1, mat);
		// An index with no swatch sets the sample colour to clear.
		Assert.Equal(Color.clear, mat.GetColor("_Sample"));
		rc.SetPropertiesToMaterial(0, mat);
		Assert.Equal(Color.white, mat.GetColor("_Sample"));
		Assert.Equal(0.2f, mat.GetFloat("_Tolerance"));
		Assert.Equal(-0.5f, mat.GetFloat("_Sat"));
		Assert.Equal(0.25f, mat.GetFloat("_Hue2"));
		Assert.Equal(-0.5f, mat.GetFloat("_Val2"));
		Assert.Equal(0.01f, mat.GetFloat("_BWTolerance2"));
		rc.SetPropertiesToMaterial(0, null);
		// A null material logs an error and the call returns without throwing.
		Assert.Contains("Error: Car material is null. Cannot recolor", EngineHost.log);
	}
}
