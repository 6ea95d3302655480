/*
 * Phases of a hand, ordered so turn phases compare as a range.
 */
namespace Hokm_Pro.Logic
{
	public enum GameState{
		HakemDetermination, HokmChoosing, FirstTurn, SecondTurn, ThirdTurn, ForthTurn, HandGather, Finish
	}
}
