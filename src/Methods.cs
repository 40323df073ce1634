using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Small helpers shared by the scripts.
/// </summary>
public class Methods {

	public static void loadScene(int index)
	{
		SceneManager.LoadScene(index);
	}

	/// <summary>
	/// Ends after that many seconds of scaled game time, so a pause holds it.
	/// </summary>
	public static IEnumerator timerRoutine(float seconds)
	{
		while(seconds > 0)
		{
			yield return null;
			seconds -= Time.deltaTime;
		}
	}

	public static Vector2 screenToWorld(Camera cam, Vector2 screenPos)
	{
		return cam.ScreenToWorldPoint(screenPos);
	}

	public static Vector2 getDirection(Vector2 current, Vector2 start)
	{
		return current - start;
	}

	/// <summary>
	/// Wraps an angle beyond ±360 once, then clamps it to min..max.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if(angle < -360F)
			angle += 360F;
		if(angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}

	public static float Round(float value, int digits)
	{
		float mult = Mathf.Pow(10f, digits);
		return Mathf.Round(value * mult) / mult;
	}
}
