/// <summary>
/// An enum with no named members; a field of this type still defaults to 0.
/// </summary>
public enum eLevelSelect
{
}
