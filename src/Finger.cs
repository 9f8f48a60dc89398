/*
 * Holds one pair of float coordinates, x and y, as a value type.
 */
using UnityEngine;

public struct Finger
{
	public float x;
	public float y;
}
