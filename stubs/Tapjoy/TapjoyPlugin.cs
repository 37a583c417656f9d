// Stand-in for the Tapjoy ad SDK: it shows no offers and never answers (the game's Handle* callbacks
// stay unreached, as on a device with no ad network).
public static class TapjoyPlugin
{
	public static void ShowOffers() { }
	public static void SpendTapPoints(int points) { }
}

namespace Tapjoy
{
	// Only named as parameter types by the game's ITapjoyEvent interface.
	public class TapjoyEvent { }
	public class TapjoyEventRequest { }
}
