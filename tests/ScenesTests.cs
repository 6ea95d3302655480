using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Hokm_Pro.Logic;
using Hokm_Pro.UI;
using UnityEngine;
using Xunit;

/// <summary>The jobs as the host runs them: scenes 0 and 1 on the stand-in engine, driven by clicks.</summary>
public class ScenesTests {
	private static readonly string[] suits = { "spades", "hearts", "clubs", "diamonds" };
	private readonly StringWriter output = new StringWriter();

	public ScenesTests() {
		Console.SetOut(output);
		// The engine is static, so Clear destroys what an earlier test left, kept objects too, and
		// resets quit and any press. frames is not reset, so Time.time runs on across tests.
		Engine.Clear();
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Frame();
	}

	[Fact]
	public void AboutShowsTheAuthorOnAStretchedButton() {
		Assert.True(Engine.Click("About"));
		GameObject about = Root("About");
		Assert.Equal("By Alex Sample", about.GetComponentInChildren<TextMesh>().text);
		Assert.Equal(3, about.transform.localScale.x);
	}

	[Fact]
	public void StartLoadsTheTable() {
		Engine.Click("Start");
		Assert.NotNull(Root("GameManager"));
		Assert.Null(Root("MainMenu"));
	}

	[Fact]
	public void ExitQuits() {
		Engine.Click("Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TableRequestsTheBannerAndDealsTheHakemDrawUpToTheFirstAce() {
		Engine.Click("Start");
		Assert.Contains("Banner ad requested: unit ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX, SmartBanner, BottomLeft", output.ToString());
		List<GameObject> dealt = new List<GameObject>();
		List<string> faces = new List<string>();
		List<float> times = new List<float>();
		Dictionary<GameObject, Vector3> lastPlace = new Dictionary<GameObject, Vector3>();
		int most = 0;
		// Frames run until the first full-screen ad is logged; before each frame, every new card
		// is recorded once with its face and the game time it showed, and every card's latest
		// place is kept.
		while (!output.ToString().Contains("Adad:")) {
			GameObject[] cards = Cards();
			most = Math.Max(most, cards.Length);
			foreach (GameObject card in cards) {
				if (!dealt.Contains(card)) {
					dealt.Add(card);
					faces.Add(Engine.TextureOf(card));
					times.Add(Time.time);
				}
				lastPlace[card] = card.transform.position;
			}
			Engine.Frame();
		}
		Assert.StartsWith("ace_of_", faces.Last());
		Assert.DoesNotContain(faces.Take(faces.Count - 1), face => face.StartsWith("ace_of_"));
		// At most five drawn cards show at once, or all of them when fewer were drawn.
		Assert.Equal(Math.Min(5, faces.Count), most);
		// Zip pairs each time with the one before it: cards first show 0.5 s apart, 25 frames of
		// 0.02 s, checked to 3 decimals.
		Assert.All(times.Skip(1).Zip(times, (next, last) => next - last), gap => Assert.Equal(0.5, gap, 3));
		// The cards that stayed long enough to land lie at seats 0, 1, 2, 3 in turn.
		Vector3[] seats = { new Vector3(0, 3, -2), new Vector3(1, 3, -1), new Vector3(0, 3, 0), new Vector3(-1, 3, -1) };
		// The last two are skipped. Card i lands at seat i % 4, so the fifth card (i = 4) is at
		// seat 0 again.
		for (int i = 0; i < dealt.Count - 2; i++) {
			Assert.Equal(seats[i % 4].ToString(), lastPlace[dealt[i]].ToString());
		}
		Assert.Equal((faces.Count - 1) % 4, Game.getHakem());
	}

	[Fact]
	public void NewHandAsksForTheFullScreenAdAndLaysOutAllTheCards() {
		Engine.Click("Start");
		Until(() => output.ToString().Contains("Adad: full-screen ad asked for"));
		// Suit tiles also show as Card(Clone) but are left out by Cards(), so 52 distinct faces
		// means the whole deck is laid out.
		Assert.Equal(52, Cards().Select(Engine.TextureOf).Distinct().Count());
		// 5 a seat while you pick trump; 13 once a computer hakem has, which leads at once.
		int dealt = Game.getPlayers().Sum(player => player.getVaraghs().Count) + Game.getBackgroundVaraghs().Count;
		Assert.Equal(Game.getHakem() == 0 ? 20 : 52, dealt);
		Assert.All(Game.getHPlayer().getVaraghs(), card => Assert.InRange(Place(card).y, 8.8f, 9.2f));
	}

	[Fact]
	public void AsHakemYouClickASuitTileToSetTrump() {
		BecomeHakem();
		Engine.Click("clubs");
		Assert.Same(Jens.KHAJ, Game.getHokm());
		GameObject tile = Assert.Single(Tiles());
		Assert.Equal("clubs", Engine.TextureOf(tile));
		Assert.Equal((0f, 0f), (tile.transform.position.x, tile.transform.position.z));
		Assert.All(Game.getPlayers(), player => Assert.Equal(13, player.getVaraghs().Count));
		Assert.Equal(0, Game.getTurn());
		Assert.Equal(GameState.FirstTurn, Game.state);
	}

	[Fact]
	public void WrongCardsShowAMessageThatAPressClears() {
		BecomeHakem();
		Engine.Click("clubs");
		Engine.Click(CardUI.getNameOfCard(Game.getPlayers()[1].getVaraghs()[0]));
		Assert.Equal(new[] { "Please touch YOUR cards!" }, Engine.Buttons);
		// Press sets pressed for one frame: an extra OnGUI pass lets the game's Button return true
		// and drop the message, so the drawing pass after it draws no button.
		Assert.True(Engine.Press("Please touch YOUR cards!"));
		Assert.Empty(Engine.Buttons);

		Varagh offSuit = null;
		// OffSuit is set inside the condition. It stays null on turns where you lack the led suit
		// or hold nothing else, so PlayUntil plays on.
		PlayUntil(() => (offSuit = OffSuit()) != null);
		Engine.Click(CardUI.getNameOfCard(offSuit));
		Assert.Equal(new[] { "Background is different!" }, Engine.Buttons);
		Assert.Contains(offSuit, Game.getHPlayer().getVaraghs());
		Engine.Press("Background is different!");
		Assert.Empty(Engine.Buttons);

		int before = Game.getHPlayer().getVaraghs().Count;
		int sounds = Logged("(sound) flipping");
		Engine.Click(CardUI.getNameOfCard(Legal()));
		Assert.Equal(before - 1, Game.getHPlayer().getVaraghs().Count);
		Assert.Equal(sounds + 1, Logged("(sound) flipping"));
	}

	[Fact]
	public void CardClickedWhileTheTrickWaitsToBeGatheredIsNotPlayed() {
		Engine.Click("Start");
		List<Varagh> hand = null;
		// hand is the live list, so its Count below shows whether any click removed a card.
		PlayUntil(() => Game.state == GameState.HandGather && Game.getTurn() == 0 && (hand = Game.getHPlayer().getVaraghs()).Count > 0);
		int before = hand.Count;
		// Some card of the hand follows the last trick's lead: none may be played.
		foreach (Varagh card in hand.ToArray()) {
			Engine.Click(CardUI.getNameOfCard(card));
		}
		Assert.Equal(before, hand.Count);
		Assert.Equal(GameState.HandGather, Game.state);
	}

	[Fact]
	public void GamePlayedToItsEndShowsTheResultThenPlayAgainAndQuit() {
		Engine.Click("Start");
		FieldInfo roundField = typeof(GameManager).GetField("hokmRound", BindingFlags.Instance | BindingFlags.NonPublic);
		int hands = 0;
		// The condition also checks each new hand once, when its full-screen ad appears, and it
		// stops as soon as a result label is drawn.
		PlayUntil(() => {
			int asked = Logged("Adad:");
			if (asked > hands) {
				// Each new hand shows each team's points as markers on its side.
				hands = asked;
				HokmRound round = (HokmRound)roundField.GetValue(GameManager.instance);
				GameObject[] markers = Engine.Roots().Where(obj => obj.name == "Hand(Clone)").ToArray();
				Assert.Equal(round.getYourWins(), markers.Count(marker => marker.transform.position.x < 0));
				Assert.Equal(round.getTheirWins(), markers.Count(marker => marker.transform.position.x == 2));
			}
			return Engine.Labels.Count > 0;
		});
		HokmRound final = (HokmRound)roundField.GetValue(GameManager.instance);
		// Math.Min lets a last hand carry a team past 7, as 6 plus a 3 gives 9.
		Assert.Equal(7, Math.Min(7, Math.Max(final.getYourWins(), final.getTheirWins())));
		Assert.Equal(final.getYourWins() > final.getTheirWins() ? "You Win!" : "You Lose!", Assert.Single(Engine.Labels));
		Assert.Equal(new[] { "Play Again", "Quit" }, Engine.Buttons);

		Assert.True(Engine.Press("Play Again"));
		Assert.Empty(Engine.Labels);
		Assert.Contains(Cards(), card => card.transform.position.y > 3);
		Until(() => Logged("Adad:") > hands);

		PlayUntil(() => Engine.Labels.Count > 0);
		Assert.True(Engine.Press("Quit"));
		Assert.NotNull(Root("MainMenu"));
		Assert.DoesNotContain(Engine.Roots(), obj => obj.name == "Card(Clone)");
		// The menu works again: Start loads a new table.
		Engine.Click("Start");
		// Output still holds the first table's line, so a count of 2 shows the table loaded a
		// second time.
		Assert.Equal(2, Logged("Banner ad requested"));
	}

	private int Logged(string text) {
		// Counts matches by splitting: n matches give n + 1 pieces, so "a b a" split on "a" gives
		// 3 pieces, 2 matches.
		return output.ToString().Split(text).Length - 1;
	}

	private static Hokm Game {
		get { return Hokm.getInstance(); }
	}

	private static GameObject Root(string name) {
		return Engine.Roots().FirstOrDefault(obj => obj.name == name);
	}

	private static GameObject[] Cards() {
		return Engine.Roots().Where(obj => obj.name == "Card(Clone)" && !suits.Contains(Engine.TextureOf(obj))).ToArray();
	}

	/// <summary>The suit tiles on screen: four while you pick trump, else the trump's.</summary>
	private static GameObject[] Tiles() {
		return Engine.Roots().Where(obj => suits.Contains(Engine.TextureOf(obj))).ToArray();
	}

	private static Vector3 Place(Varagh card) {
		return Engine.Roots().First(obj => Engine.TextureOf(obj) == CardUI.getNameOfCard(card)).transform.position;
	}

	private static void Until(Func<bool> done) {
		// 10000 frames is 200 s of game time at 0.02 s a frame; a wait still not done by then
		// fails the test.
		for (int frame = 0; frame < 10000 && !done(); frame++) {
			Engine.Frame();
		}
		Assert.True(done());
	}

	/// <summary>Restarts the table until the hakem draw falls to you and the four suit tiles show.</summary>
	private void BecomeHakem() {
		// This skips the menu, since the constructor already registered the scenes. Output is
		// never cleared, so on restart number game (counting from 0) the draw is over once its ad
		// brings the count to game + 1.
		for (int game = 0; game < 60; game++) {
			Engine.Clear();
			Application.LoadLevel(1);
			Until(() => Logged("Adad:") > game);
			// Four tiles mean you pick hokm; otherwise a computer hakem already has, and the table
			// is rebuilt.
			if (Tiles().Length == 4) {
				return;
			}
		}
		Assert.Fail("the draw never fell to you");
	}

	private static bool YourTurn() {
		return Game.isTurnOfHuman() && Game.state >= GameState.FirstTurn && Game.state <= GameState.ForthTurn;
	}

	/// <summary>A card of the led suit if you hold one, else your first card.</summary>
	private static Varagh Legal() {
		List<Varagh> hand = Game.getHPlayer().getVaraghs();
		Varagh led = Game.getBackgroundVaraghs().FirstOrDefault();
		// led is null when you lead; in that case, or when you hold none of the led suit, your
		// first card is taken.
		return hand.FirstOrDefault(card => led != null && card.getJens() == led.getJens()) ?? hand[0];
	}

	/// <summary>On your turn, a card off the led suit while you hold that suit, else null.</summary>
	private static Varagh OffSuit() {
		Varagh led = Game.getBackgroundVaraghs().FirstOrDefault();
		List<Varagh> hand = Game.getHPlayer().getVaraghs();
		if (!YourTurn() || led == null || !hand.Any(card => card.getJens() == led.getJens())) {
			return null;
		}
		return hand.FirstOrDefault(card => card.getJens() != led.getJens());
	}

	/// <summary>Plays as you would, picking trump and a legal card on your turn, until done.</summary>
	private static void PlayUntil(Func<bool> done) {
		for (int frame = 0; frame < 200000 && !done(); frame++) {
			// Four tiles mean you must pick hokm, and hearts is picked each time. Each Click also
			// runs a frame, so every pass moves time on by one frame.
			if (Tiles().Length == 4) {
				Engine.Click("hearts");
			} else if (YourTurn()) {
				Engine.Click(CardUI.getNameOfCard(Legal()));
			} else {
				Engine.Frame();
			}
		}
		Assert.True(done());
	}
}
