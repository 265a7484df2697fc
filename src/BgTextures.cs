/// <summary>
/// The menu page shown: 0 title, 1 settings or upgrade, 2 store, 3 game mode, 4 tournaments.
/// </summary>
public class BgTextures
{
	public static int bgNum = 0;
}
