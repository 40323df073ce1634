/*
 * A ScriptableObject asset holding an atlas's size settings, default trim and padding for new
 * sources, its source list, and its texture and sprites.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpAtlas : ScriptableObject
{
	public bool Dirty = true;

	public bool AutoUpdate;

	public bool ForceSquare;

	public string Identifier;

	public int Width;

	public int Height;

	public bool DefaultTrim = true;

	public int DefaultPadSize = 1;

	public SpPadStyle DefaultPadStyle;

	public Texture2D Texture;

	public List<SpSource> Sources = new List<SpSource>();

	public List<Sprite> Sprites = new List<Sprite>();
}
