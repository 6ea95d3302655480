/*
 * canPlay allows a card when it matches background's suit, or when the player holds no card of
 * that suit.
 */
namespace Hokm_Pro.Logic
{
    internal class Rules
    {
        public Rules()
        {
        }

        public static bool canPlay(Player player, Varagh varagh, Varagh background)
        {
            if (varagh.getJens() == background.getJens())
            {
                return true;
            }
            if (player.getNumberOfVaraghsOfJens(background.getJens()) == 0)
            {
                return true;
            }
            return false;
        }
    }
}
