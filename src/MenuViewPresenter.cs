/// <summary>
/// 菜单: opens the map choice, the settings and the quit / more-games dialog.
/// </summary>
public class MenuViewPresenter : PresenterMono<MenuView>
{
    protected override void OnViewEvent(ViewEvent ve, object o)
    {
        // Each case finds its view in the loaded scene, and the menu scene builds each of them;
        // events not named here go to the shared base handling.
        switch (ve)
        {
            case ViewEvent.Next:
                FindObjectOfType<MapView>().ShowPanel();
                break;
            // Settings are opened through ShowSetWindow rather than ShowPanel.
            case ViewEvent.Set:
                FindObjectOfType<SetView>().ShowSetWindow();
                break;
            // Exit and MoreGame open the same ShareView dialog; MoreGame also calls HideYesNo on
            // it.
            case ViewEvent.Exit:
                FindObjectOfType<ShareView>().ShowPanel();
                break;
            case ViewEvent.MoreGame:
                ShareView share = FindObjectOfType<ShareView>();
                share.ShowPanel();
                share.HideYesNo();
                break;
            default:
                base.OnViewEvent(ve, o);
                break;
        }
    }
}
