/*
 * Checks the game rules in Hokm_Pro.Logic with no engine running: the hakem draw, who picks hokm,
 * the led-suit rule, who takes a trick, and how hands score up to the end of a game. The tests
 * build Hokm or HokmRound directly, rewrite hands through the lists getVaraghs returns, and step
 * play by hand; the scoring tests credit tricks with addHand instead of playing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hokm_Pro.Logic;
using Hokm_Pro.Logic.Exceptions;
using Xunit;

// The game keeps its current hand and the engine's state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests {
	[Fact]
	public void HakemDrawDealsUpToTheFirstAceAndItsSeatIsHakem() {
		HokmRound round = new HokmRound();
		// hakemChooser deals from the top of Hokm.getInstance()'s deck round the table from seat
		// 0, so card n (counting from 0) goes to seat n % 4: an ADAD_TAK sixth, at n = 5, makes
		// seat 1 hakem.
		List<Varagh> draw = round.hakemChooser();
		Assert.Equal(Hokm.getInstance().getAllVaraghs().Take(draw.Count), draw);
		Assert.Equal(Adad.ADAD_TAK, draw.Last().getAdad());
		Assert.DoesNotContain(draw.Take(draw.Count - 1), v => v.getAdad() == Adad.ADAD_TAK);
		Assert.Equal((draw.Count - 1) % 4, round.newHand().getHakem());
	}

	[Fact]
	public void ComputerHakemPicksTheSuitWhoseRanksAddUpHighestInItsFiveCards() {
		Hokm game = new Hokm(3, 2);
		// The hakem here is seat 2, the turn asserted below, and with five cards a seat dealt from
		// seat 0 its five are deck positions 10 to 14.
		List<Varagh> five = game.getAllVaraghs().GetRange(10, 5);
		Jens best = Enumerable.Range(0, 4).Select(Jens.getJens)
			.OrderByDescending(jens => five.Where(v => v.getJens() == jens).Sum(v => v.getAdad().getNumber())).First();
		Assert.Same(best, game.getHokm());
		Assert.All(game.getPlayers(), player => Assert.Equal(13, player.getVaraghs().Count));
		Assert.Equal(2, game.getTurn());
		Assert.Equal(GameState.FirstTurn, game.state);
	}

	[Fact]
	public void YouPickTrumpAsHakemAndLead() {
		Hokm game = new Hokm(3, 0);
		Assert.Equal(GameState.HokmChoosing, game.state);
		Assert.All(game.getPlayers(), player => Assert.Equal(5, player.getVaraghs().Count));
		game.setHokm(Jens.DEL.getIndex());
		Assert.Same(Jens.DEL, game.getHokm());
		Assert.All(game.getPlayers(), player => Assert.Equal(13, player.getVaraghs().Count));
		Assert.Equal(0, game.getTurn());
		Assert.Equal(GameState.FirstTurn, game.state);
	}

	[Fact]
	public void CardOffTheLedSuitIsRefusedWhileTheHandHoldsThatSuit() {
		Hokm game = new Hokm(4, 1);
		Player[] players = game.getPlayers();
		Varagh lead = Card(game, Jens.PIK, Adad.ADAD_5);
		Varagh spade = Card(game, Jens.PIK, Adad.ADAD_9);
		Varagh heart = Card(game, Jens.DEL, Adad.ADAD_K);
		Hand(players[1], lead);
		Hand(players[2], spade, heart);
		game.doLevelWithVaragh(lead);

		HokmException refused = Assert.Throws<BackgroundException>(() => game.doLevelWithVaragh(heart));
		Assert.Equal("Background is different!", refused.GetMessage());
		Assert.Equal(2, game.getTurn());
		Assert.Equal(GameState.SecondTurn, game.state);
		Assert.Contains(heart, players[2].getVaraghs());

		players[2].removeVaragh(spade);
		game.doLevelWithVaragh(heart);
		Assert.Equal(3, game.getTurn());
		Assert.DoesNotContain(heart, players[2].getVaraghs());
	}

	[Fact]
	public void FourComputerPlayersPlayWholeHandsWithNoCardRefused() {
		for (int hand = 0; hand < 30; hand++) {
			Hokm game = new Hokm(4, 1 + hand % 3);
			while (game.state != GameState.Finish) {
				// HandGather means a trick is complete: checkForFinish may end the hand, and only
				// otherwise does nextState open the next trick.
				if (game.state == GameState.HandGather) {
					game.checkForFinish();
					if (game.state != GameState.Finish) {
						game.nextState();
					}
				} else {
					// A card that Rules refuses throws BackgroundException and fails the test.
					game.doLevelAI();
				}
			}
			Player[] players = game.getPlayers();
			// getHands counts a team's tricks on each partner, so seats 0 and 1 give the two
			// teams' counts; play stops once one reaches 7, e.g. at 7 to 4 after 11 tricks,
			// leaving 2 cards in each hand.
			Assert.Equal(7, Math.Max(players[0].getHands(), players[1].getHands()));
			Assert.Equal(13 - players[0].getHands() - players[1].getHands(), players[0].getVaraghs().Count);
		}
	}

	[Fact]
	public void TrickGoesToTheHighestTrumpElseTheHighestOfTheLedSuitAndItsWinnerLeads() {
		Hokm game = new Hokm(4, 1);
		game.hokm = Jens.DEL;
		Player[] players = game.getPlayers();
		Hand(players[0], Card(game, Jens.DEL, Adad.ADAD_2), Card(game, Jens.KHAJ, Adad.ADAD_3));
		Hand(players[1], Card(game, Jens.PIK, Adad.ADAD_10), Card(game, Jens.KHAJ, Adad.ADAD_Q));
		Hand(players[2], Card(game, Jens.PIK, Adad.ADAD_K), Card(game, Jens.KHESHT, Adad.ADAD_K));
		Hand(players[3], Card(game, Jens.KHESHT, Adad.ADAD_TAK), Card(game, Jens.KHAJ, Adad.ADAD_4));

		// Seat 1 leads a spade; seat 3 discards an ace; seat 0 trumps with a two.
		Play(game, players[1].getVaraghs()[0], players[2].getVaraghs()[0], players[3].getVaraghs()[1], players[0].getVaraghs()[0]);
		Assert.Equal(GameState.HandGather, game.state);
		Assert.Empty(game.getBackgroundVaraghs());
		Assert.Equal(0, game.getTurn());
		Assert.Equal(new[] { 1, 0, 1, 0 }, players.Select(player => player.getHands()));

		// Seat 0 leads a club; seat 2 discards a king; no trump falls, so the queen of clubs wins.
		game.nextState();
		// Each seat has one card left, so every [0] is that card: KHESHT cards are off suit, no
		// DEL falls, and KHAJ ADAD_Q beats KHAJ ADAD_3, giving seat 1 the trick.
		Play(game, players[0].getVaraghs()[0], players[1].getVaraghs()[0], players[2].getVaraghs()[0], players[3].getVaraghs()[0]);
		Assert.Equal(1, game.getTurn());
		Assert.Equal(new[] { 1, 1, 1, 1 }, players.Select(player => player.getHands()));
	}

	[Fact]
	public void HandScoresOneTwoForASweepAndThreeForSweepingHakemsTeam() {
		HokmRound round = new HokmRound();
		// No draw yet, so you are hakem. Your team sweeps: 2, and hakem stays.
		Score(round, 0, 0);
		Assert.Equal(2, round.getYourWins());
		// They take the hand 7 to 3: 1, and hakem passes to seat 1.
		Score(round, 1, 3);
		Assert.Equal(1, round.getTheirWins());
		// Your team sweeps hakem's team: 3, and hakem passes to seat 2.
		Assert.Equal(1, round.newHand().getHakem());
		Score(round, 0, 0);
		Assert.Equal(5, round.getYourWins());
		Assert.Equal(2, round.newHand().getHakem());
	}

	[Fact]
	public void GameEndsWhenATeamReachesSevenPoints() {
		HokmRound round = new HokmRound();
		for (int hand = 0; hand < 3; hand++) {
			Score(round, 0, 0);
		}
		Assert.False(round.gameOver());
		Score(round, 0, 5);
		Assert.Equal(7, round.getYourWins());
		Assert.True(round.gameOver());

		// They sweep your team as hakem (3), then sweep as hakem (2), twice.
		round = new HokmRound();
		Score(round, 1, 0);
		Score(round, 1, 0);
		Assert.False(round.gameOver());
		Score(round, 1, 0);
		Assert.Equal(7, round.getTheirWins());
		Assert.True(round.gameOver());
	}

	private static Varagh Card(Hokm game, Jens jens, Adad adad) {
		// Single throws unless the deck holds exactly one Varagh of this Jens and Adad.
		return game.getAllVaraghs().Single(v => v.getJens() == jens && v.getAdad() == adad);
	}

	private static void Hand(Player player, params Varagh[] cards) {
		// Clears and refills the list that getVaraghs returns, so the hand changes in place for
		// the game that holds it.
		player.getVaraghs().Clear();
		player.getVaraghs().AddRange(cards);
	}

	private static void Play(Hokm game, params Varagh[] cards) {
		foreach (Varagh card in cards) {
			game.doLevelWithVaragh(card);
		}
	}

	/// <summary>A new hand of the round in which team `winner` takes 7 tricks and the other team `other`.</summary>
	private static void Score(HokmRound round, int winner, int other) {
		Hokm game = round.newHand();
		for (int trick = 0; trick < 7; trick++) {
			game.getPlayers()[winner].addHand();
		}
		for (int trick = 0; trick < other; trick++) {
			game.getPlayers()[1 - winner].addHand();
		}
		round.finishHand();
	}
}
