/*
 * A serializable record of one source's settings: trim, padding size and style, and an optional
 * custom pivot and border.
 */
using UnityEngine;

[System.Serializable]
public class SpSource
{
	public SpFlag Flag = SpFlag.JustCreated;

	public bool Dirty = true;

	public string Identifier;

	public bool Trim;

	public int PadSize;

	public SpPadStyle PadStyle;

	public bool UseCustomPivot;

	public bool UseCustomBorder;

    public Vector4 CustomBorder;

	public Vector2 CustomPivot = new Vector2(0.5f, 0.5f);
}
