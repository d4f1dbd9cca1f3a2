/// <summary>
/// What a view sends its presenter through OnSendMessage.
/// </summary>
public enum ViewEvent
{
    Left, Right, Full, Brake, Throttle, Horn, CameraChange, Pause, MoreGame, Next, Exit, Rate, Share,
    Rank, Level, Set, FreeCoins, Game1, Game2, SelectedMap, SelectedType, LoadScene, Back, Locked,
    Resume, Mirrors, Sound, ControlChange, Restart, Achievement
}
