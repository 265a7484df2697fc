// Stand-in for the studio's ads and cross-promotion SDK (WebViewTest), not the real SDK: there is no web view here.
public class WebViewTest
{
	// No more-games web view is ever showing.
	public static bool ismoreGamesShowing { get { return false; } }
}
