/// <summary>
/// Two game states; Gameplay, being 0, is what an unset field holds.
/// </summary>
public enum eGameState
{
    Gameplay,
    GamePause
}
