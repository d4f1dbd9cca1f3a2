/*
 * Presents the map-and-mode screen over GameModel's static fields, which outlive scene loads.
 * Start writes the coins, each map's lock and price and each type's best score into the view.
 * OnViewEvent records the chosen Map and Type, spends coins to unlock a map and loads build index
 * 1 to start a run.
 */
using UnityEngine.SceneManagement;

/// <summary>
/// 地图与模式选择: the chosen map and type, unlocking a map with coins, and loading the game.
/// </summary>
public class MapViewPresenter : PresenterMono<MapView>
{
    public const string TooFewCoins = "Not enough coins";

    private void Start()
    {
        view.UpdatePlayCoins(GameModel.Coins);
        // The loop is bounded by MapPrice, so MapLocked needs at least as many entries; both hold
        // two.
        for (int id = 0; id < GameModel.MapPrice.Length; id++)
        {
            view.UpdateImgLocked(id, GameModel.MapLocked[id]);
            view.UpdateTextPrice(id, GameModel.MapPrice[id]);
        }
        for (int type = 0; type < GameModel.TypeScore.Length; type++)
        {
            view.UpdateTextScore(type, GameModel.TypeScore[type]);
        }
        view.SetMapBgPos(GameModel.Map);
        view.SetMapBg2Pos(GameModel.Type);
    }

    protected override void OnViewEvent(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.SelectedMap:
                GameModel.Map = (int)o;
                view.SetMapBgPos(GameModel.Map);
                break;
            case ViewEvent.Next:
                view.ShowImgType();
                // btnType0 and 1 are map one's types, btnType2 and 3 map two's.
                GameModel.Type = GameModel.Map * 2;
                view.SetMapBg2Pos(GameModel.Type);
                break;
            case ViewEvent.SelectedType:
                GameModel.Type = (int)o;
                view.SetMapBg2Pos(GameModel.Type);
                break;
            case ViewEvent.Locked:
                Unlock((int)o);
                break;
            case ViewEvent.Back:
                view.HidePanel();
                FindObjectOfType<MenuView>().ShowPanel();
                break;
            case ViewEvent.LoadScene:
                SceneManager.LoadScene(1);
                break;
            case ViewEvent.FreeCoins:
                // The coin label is refreshed right after the base call, so it shows the reward
                // only if the ad's result callback has already run by then.
                base.OnViewEvent(ve, o);
                view.UpdatePlayCoins(GameModel.Coins);
                break;
            default:
                base.OnViewEvent(ve, o);
                break;
        }
    }

    private void Unlock(int id)
    {
        // With the starting 500 coins, map 1 at 1000 shows the tip and changes nothing; map 0
        // costs 0 and always unlocks.
        if (GameModel.Coins < GameModel.MapPrice[id])
        {
            FindObjectOfType<TipViewPresenter>().Show(TooFewCoins);
            return;
        }
        GameModel.Coins -= GameModel.MapPrice[id];
        GameModel.MapLocked[id] = false;
        view.UpdateImgLocked(id, false);
        view.UpdatePlayCoins(GameModel.Coins);
    }
}
