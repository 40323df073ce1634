/// <summary>
/// An enumeration that declares no named members.
/// </summary>
public enum SpPadStyle
{
}
