/*
 * Builds a Unity mesh of flat-coloured triangles from a pool of MGDynamicTriangle objects.
 * initMesh must run before the first Update, because it sets the mesh and sizes every array that
 * Update writes into. addQuad and addTriangle append to the current list. Each Update rebuilds the
 * vertex, colour and index arrays from that list and assigns them to the mesh. In the two
 * double-buffered modes, Update also ages each triangle, copies the survivors into the alternate
 * list and swaps the lists, so expired triangles drop out. optimizeMesh runs one Update and then
 * recalculates normals and bounds.
 */
using UnityEngine;

public class MGColorMesh : MonoBehaviour
{

	/// <summary>
	/// Selects the Update branch. Both doubleBuffered values take the lifespan-and-fade path. The
	/// four other values share one path that draws every triangle, so movement and static modes
	/// behave the same in Update.
	/// </summary>
	public  ENUM_ObjectMode  objectMode;

	public enum ENUM_ObjectMode
	{
		triangles_doubleBufferedWithLifespanAndFade,
		triangles_singleBufferedWithMovement,
		triangles_static,
		quads_doubleBufferedWithLifespanAndFade,
		quads_singleBufferedWithMovement,
		quads_static
	}

	MeshFilter 				_mf;
	Mesh 					_m;
	/// <summary>
	/// Capacity in triangles. It sizes both lists and, times three, the vertex and colour arrays.
	/// </summary>
	int 					_maxTriangles = 100;

	MGDynamicTriangle[]		_triangles_listA;
	MGDynamicTriangle[]		_triangles_listB;
	/// <summary>
	/// The list that receives new triangles and is drawn. In double-buffered modes it swaps with
	/// _triangles_listAlternate on every Update.
	/// </summary>
	MGDynamicTriangle[]		_triangles_listCurrent;
	MGDynamicTriangle[]		_triangles_listAlternate;

	Vector3[]				_vertices;
	Color[]					_vcolors;
	/// <summary>
	/// Count of live triangles in the current list, which is also the next free slot.
	/// </summary>
	int						_tNum;

	public void initMesh(MeshFilter inMeshFilter, int triangleCountOverride = -1)
	{
		// -1 keeps the default capacity of 100. For example, an override of 50 gives 150 vertex
		// and colour slots.
		if(triangleCountOverride != -1)
		{
			_maxTriangles = triangleCountOverride;
		}
		_mf = inMeshFilter;
		_m = _mf.mesh;

		// These arrays are allocated once at full capacity and reused. The whole array is assigned
		// to the mesh each Update, so slots past the live triangles keep stale values but are
		// never referenced by an index.
		_vertices 		= new Vector3[_maxTriangles * 3];
		_vcolors		= new Color[_maxTriangles * 3];

		_triangles_listA = new MGDynamicTriangle[_maxTriangles];
		_triangles_listB = new MGDynamicTriangle[_maxTriangles];
		_triangles_listCurrent = _triangles_listA;
		_triangles_listAlternate = _triangles_listB;

	}

	// generate 2 DMTriangles to form a quad
	public  MGQuad	addQuad(Vector3 inPosition, Vector2 inSize, Color inColor, float inFadeBy = 0.0f)
	{
		// A quad needs two free slots, so the check rejects the quad when fewer than two remain.
		// For example, with capacity 100 and _tNum at 99, it returns null, so callers must handle
		// null.
		if(_tNum >= _maxTriangles - 1)
		{
			Debug.LogWarning("### Ran out of triangles in MGColorMesh");
			return null;
		}

		// inSize is a half-extent: position (0,0) with size (1,2) spans x -1..1 and y -2..2. The
		// first triangle is top-left, top-right, bottom-left. The second is bottom-left,
		// top-right, bottom-right. Both use the same winding, so they face the same way. Each
		// starts with lifespan 1, and inFadeBy is subtracted on each Update in fade modes.
		MGDynamicTriangle dtA = new MGDynamicTriangle(	inPosition + new Vector3(-inSize.x, inSize.y, 0),
														inPosition + new Vector3( inSize.x, inSize.y, 0),
														inPosition + new Vector3(-inSize.x,-inSize.y, 0),
														inColor, inColor, inColor,
														1,
														inFadeBy
														);

		MGDynamicTriangle dtB = new MGDynamicTriangle(	inPosition + new Vector3(-inSize.x,-inSize.y, 0),
														inPosition + new Vector3( inSize.x, inSize.y, 0),
														inPosition + new Vector3( inSize.x,-inSize.y, 0),
														inColor, inColor, inColor,
														1,
														inFadeBy
														);

		addTriangle(dtA);
		addTriangle(dtB);
		// The quad holds the same triangle objects that are in the list, so moving it moves what
		// Update draws.
		return new MGQuad(){triangle_A = dtA, triangle_B = dtB};
	}

	public void addTriangle(MGDynamicTriangle dTriangle)
	{
		// When the list is full, the triangle is dropped without a warning.
		if(_tNum >= _maxTriangles)
		{
			return;
		}
		// Stores the reference, so later changes to dTriangle show up on the next Update.
		_triangles_listCurrent[_tNum] = dTriangle;
		_tNum++;
	}

	public void optimizeMesh()
	{
		if(_m != null)
		{
			// Calling Update pushes the current triangles into the mesh before the recalculation.
			// In double-buffered modes it also ages every triangle by one step.
			Update();
			_m.RecalculateNormals();
			_m.RecalculateBounds();
			_mf.mesh = _m;
		}else{
			Debug.LogWarning("### Mesh is null: " + name);
		}
	}

	// set the triangles color at triangleIndex to inColor

	public void setColor(int triangleIndex, int triangleCount, Color inColor)
	{
		// triangleIndex counts into the current list. In double-buffered modes that list is
		// compacted on each Update, so indices shift when earlier triangles expire. The range must
		// stay within the live triangles.
		for(var t = 0; t < triangleCount; t++)
		{
			_triangles_listCurrent[triangleIndex+t].setColor(inColor);
		}
	}

	/// <summary>
	/// Every triangle in the range receives the same three corners.
	/// </summary>
	public void setVertices(int triangleIndex, int triangleCount, Vector3[] inVertices)
	{
		for(var t = 0; t < triangleCount; t++)
		{
			_triangles_listCurrent[triangleIndex+t].setVertices(inVertices);
		}
	}

	public void Update()
	{

		int t = 0;
		int v = 0;
		// Sized from the count before any culling. Entries left unwritten stay 0 and form
		// zero-area triangles on vertex 0.
		int[] dTriangles = new int[_tNum * 3];
		switch(objectMode)
		{
		case ENUM_ObjectMode.triangles_doubleBufferedWithLifespanAndFade:
		case ENUM_ObjectMode.quads_doubleBufferedWithLifespanAndFade:
			for (var i = 0; i < _tNum; i++)
			{
				// A triangle whose lifespan has reached 0 or below is neither drawn nor copied
				// forward, so it leaves the pool here.
				if(_triangles_listCurrent[i].lifespan > 0)
				{
					// Corners are local, and position is added as an offset.
					_vertices[v]= _triangles_listCurrent[i].triangle[0] + _triangles_listCurrent[i].position;
					_vertices[v+1]= _triangles_listCurrent[i].triangle[1] + _triangles_listCurrent[i].position;
					_vertices[v+2]= _triangles_listCurrent[i].triangle[2] + _triangles_listCurrent[i].position;

					// Each vertex gets its own index; no vertex is shared between triangles.
					dTriangles[v] = v;
					dTriangles[v+1] = v+1;
					dTriangles[v+2] = v+2;

					_vcolors[v]= _triangles_listCurrent[i].tColors[0];
					_vcolors[v+1]= _triangles_listCurrent[i].tColors[1];
					_vcolors[v+2]= _triangles_listCurrent[i].tColors[2];

					// Fading happens after the colours are written, so each frame shows the colour
					// from before this step. With fadeBy 0.25, a triangle is drawn at 1, 0.75, 0.5
					// and 0.25 of its base colour (alpha included). It is then skipped once
					// lifespan reaches 0. A fadeBy of 0 never ages the triangle.
					if(_triangles_listCurrent[i].fadeBy != 0)
					{
						_triangles_listCurrent[i].lifespan -= _triangles_listCurrent[i].fadeBy;
						_triangles_listCurrent[i].tColors[0] = _triangles_listCurrent[i].tColorsBase[0] * _triangles_listCurrent[i].lifespan;
						_triangles_listCurrent[i].tColors[1] = _triangles_listCurrent[i].tColorsBase[1] * _triangles_listCurrent[i].lifespan;
						_triangles_listCurrent[i].tColors[2] = _triangles_listCurrent[i].tColorsBase[2] * _triangles_listCurrent[i].lifespan;
					}

					v+=3;

					// Survivors are packed in their original order into the alternate list.
					_triangles_listAlternate[t] = _triangles_listCurrent[i];
					t++;
				}
			}

			// swap buffers
			MGDynamicTriangle[] flip = _triangles_listCurrent;
			_triangles_listCurrent 	= _triangles_listAlternate;
			_triangles_listAlternate = flip;

			// The list that was current becomes the alternate and is overwritten on the next
			// Update.
			_tNum						= t;

			break;


		case ENUM_ObjectMode.triangles_singleBufferedWithMovement:
		case ENUM_ObjectMode.triangles_static:
		case ENUM_ObjectMode.quads_singleBufferedWithMovement:
		case ENUM_ObjectMode.quads_static:
			// Draws every triangle, with no lifespan check or culling.
			for (var i = 0; i < _tNum; i++)
			{

					_vertices[v]= _triangles_listCurrent[i].triangle[0] + _triangles_listCurrent[i].position;
					_vertices[v+1]= _triangles_listCurrent[i].triangle[1] + _triangles_listCurrent[i].position;
					_vertices[v+2]= _triangles_listCurrent[i].triangle[2] + _triangles_listCurrent[i].position;

					_vcolors[v]= _triangles_listCurrent[i].tColors[0];
					_vcolors[v+1]= _triangles_listCurrent[i].tColors[1];
					_vcolors[v+2]= _triangles_listCurrent[i].tColors[2];

					dTriangles[v] = v;
					dTriangles[v+1] = v+1;
					dTriangles[v+2] = v+2;
					v+=3;
			}

			break;
		}

		// Vertices are set before triangles, so the indices are checked against the full-capacity
		// vertex array.
		_m.vertices = _vertices;
		_m.colors 	= _vcolors;
		_m.triangles = dTriangles;
	}
}


/// <summary>
/// One triangle with local corners, a shared offset position, current and base colours, a lifespan
/// and a per-Update fade step.
/// </summary>
public class MGDynamicTriangle
{
	public bool expired;

	public Vector3[] 	triangle;
	public Color[]		tColors;
	/// <summary>
	/// The original colours, so that fades scale from them rather than compounding frame over
	/// frame.
	/// </summary>
	public Color[]		tColorsBase;
	public Vector3 		position 	= Vector3.zero;

	public float		fadeBy;
	public float		lifespan 	= 1.0f;

	/// <summary>
	/// Colours are copied into two separate arrays, so later changes to tColors leave the base
	/// intact.
	/// </summary>
	public MGDynamicTriangle(Vector3 a, Vector3 b, Vector3 c, Color c1, Color c2, Color c3, float inLifespan, float inFadeBy)
	{
		triangle = new Vector3[3];
		triangle[0] = a;
		triangle[1] = b;
		triangle[2] = c;

		tColors = new Color[3];
		tColors[0] = c1;
		tColors[1] = c2;
		tColors[2] = c3;

		tColorsBase = new Color[3];
		tColorsBase[0] = c1;
		tColorsBase[1] = c2;
		tColorsBase[2] = c3;

		lifespan = inLifespan;
		fadeBy = inFadeBy;
	}

	// flat color
	public void setColor(Color inColor)
	{
		// Only the current colours change. In fade modes the next fade step recomputes tColors
		// from the base and overwrites this colour.
		tColors[0] = inColor;
		tColors[1] = inColor;
		tColors[2] = inColor;
	}

	public void setVertices(Vector3[] inVertices)
	{
		// Arrays with fewer than three elements are ignored. Any elements after the third are not
		// read.
		if(inVertices.Length > 2)
		{
			triangle[0] = inVertices[0];
			triangle[1] = inVertices[1];
			triangle[2] = inVertices[2];
		}
	}

	// set fade using base color as source color
	public void setAlphaFadeWithBaseColor(float inFade)
	{
		// An inFade of 0.5 halves every channel, alpha included.
		tColors[0] = tColorsBase[0] * inFade;
		tColors[1] = tColorsBase[1] * inFade;
		tColors[2] = tColorsBase[2] * inFade;
	}

	public void update(float deltaT)
	{

	}
}

/// <summary>
/// Handle to the two triangles of a quad. The setters write both triangles so the halves stay
/// together, and the getters read triangle_A only.
/// </summary>
public class MGQuad
{
	public MGDynamicTriangle	triangle_A;
	public MGDynamicTriangle	triangle_B;

	public float x
	{
		get
		{
			return triangle_A.position.x;
		}
		set
		{
			triangle_A.position.x = value;
			triangle_B.position.x = value;
		}
	}

	public float y
	{
		get
		{
			return triangle_A.position.y;
		}
		set
		{
			triangle_A.position.y = value;
			triangle_B.position.y = value;
		}
	}

	public Vector3 position
	{
		get
		{
			return triangle_A.position;
		}
		set
		{
			triangle_A.position = value;
			triangle_B.position = value;
		}
	}
}
