/*
 * Provides a division that returns 0 when the divisor is 0.
 */
using UnityEngine;
using UnityEngine.Rendering;

public static class SpHelper
{
	public static float Divide(float a, float b)
	{
		return b != 0.0f ? a / b : 0.0f;
	}
}
