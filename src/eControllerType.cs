/// <summary>
/// Two controller kinds, with FighterJet as 0 and Helicopter as 1.
/// </summary>
public enum eControllerType
{
    FighterJet,
    Helicopter
}
