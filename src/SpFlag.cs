/// <summary>
/// An enumeration whose single member is JustCreated.
/// </summary>
public enum SpFlag
{
	JustCreated
}
