/*
 * Static helpers that read a stick from Unity Input axes whose names are a prefix plus an axis
 * name. Claim flags for four controllers are shared across the program.
 */
using UnityEngine;

public class MGInputManager : MonoBehaviour
{
	public static bool controller_1_claimed = false;
	public static bool controller_2_claimed = false;
	public static bool controller_3_claimed = false;
	public static bool controller_4_claimed = false;

	public static Vector3 getStickVector(string inputPrefix, string inputNameH, string inputNameV)
	{
		return new Vector3(	Input.GetAxis(inputPrefix + inputNameH),
							Input.GetAxis(inputPrefix + inputNameV),
							0.0f);

	}

	/// <summary>
	/// Passes the origin and the stick vector to MathLib.getXYVec3DiffRadians.
	/// </summary>
	public static float getStickRadians(string inputPrefix, string inputNameH, string inputNameV)
	{
		return MathLib.getXYVec3DiffRadians(	new Vector3(0, 0, 0),
												new Vector3(	Input.GetAxis(inputPrefix + inputNameH),
																Input.GetAxis(inputPrefix + inputNameV),
																0.0f));

	}


}
