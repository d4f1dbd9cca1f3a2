/// <summary>
/// 退出与更多游戏: the dialog closes and quits by itself; its two games' pages are the base's.
/// </summary>
public class ShareViewPresenter : PresenterMono<ShareView>
{
}
