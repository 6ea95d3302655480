/*
 * Runs one hand of the card game as a singleton that the constructor sets. It shuffles 52 cards
 * and deals five to each of four seats. Once a hokm suit comes from start or setHokm, it deals the
 * other eight each and enters FirstTurn. Each card goes through doLevelWithVaragh, which checks
 * it, advances turn and state, and scores the trick after the fourth card. That leaves the state
 * at HandGather, the only state where checkForFinish acts, so it must run before nextState moves
 * back to FirstTurn.
 */
using System;
using System.Collections.Generic;
using Hokm_Pro.Logic.Exceptions;

namespace Hokm_Pro.Logic{
	class Hokm {
		private static Hokm INSTANCE;
		private List<Varagh> varaghs;
		private Player[] players;
		private int turn;
		private Random random = new Random();
		public Jens hokm;
		public List<Varagh> backgroundVaraghs;
		/// <summary>
		/// Volatile because HPlayer.getNext spins on this flag until setSelectedIndex sets it, then
		/// clears it.
		/// </summary>
		public volatile bool isSelected;
		private int firstTurn;
		public GameState state;
		private int hakem;
		private Varagh background; 
		private static readonly int WINNING_HANDS = 7;
		/// <summary>
		/// With firstTurn 0 the hand waits in HokmChoosing for setHokm. Any other seat calls start
		/// at once, so that player's getHokm picks the suit.
		/// </summary>
		public Hokm(int ais, int firstTurn) {
			INSTANCE = this;
			initialVaraghs();
			initialPlayers(ais);
			this.turn = firstTurn;
			this.hakem = firstTurn;
			this.state = GameState.HokmChoosing;
			if (firstTurn != 0) {
				start ();
			}
		}
		public static Hokm getInstance() {
			return INSTANCE;
		}
		public HPlayer getHPlayer() {
			foreach (Player player in this.players) {
				if (player is HPlayer) {
					return (HPlayer)player;	
				}
			}
			return null;
		}
		public Player[] getPlayers() {
			return this.players;
		}
		public void start() {
			this.hokm = this.players[this.turn].getHokm();
			spreadVaraghs();
			nextState();
		}
		public void setHokm(Jens hokmJens) {
			this.hokm = hokmJens;
			spreadVaraghs();
			nextState();
		}
		public void setHokm(int index) {
			this.setHokm(Jens.getJens(index));
		}
		public int getWinner() {
			// Only indices 0 and 1 are checked, and a player must hold exactly 7 hands; the result
			// is -1 otherwise.
			for (int i = 0; i < 2; i++) {
				if (this.players[i].getHands() == WINNING_HANDS) {
					return i;
				}
			}
			return -1;
		}
		public Boolean hasWinner() {
			for (int i = 0; i < 2; i++) {
				if (this.players[i].getHands() == WINNING_HANDS) {
					return true;
				}
			}
			return false;
		}
		public GameState nextState() {
			this.state = this.getNextState(this.state);
			return this.state;
		}
		public GameState getNextState(GameState gameState) {
			switch (gameState) {
				case GameState.HakemDetermination:
					return GameState.HokmChoosing;
				case GameState.HokmChoosing:
					return GameState.FirstTurn;
				case GameState.FirstTurn:
					return GameState.SecondTurn;
				case GameState.SecondTurn:
					return GameState.ThirdTurn;
				case GameState.ThirdTurn:
					return GameState.ForthTurn;
				case GameState.ForthTurn:
					return GameState.HandGather;
				case GameState.HandGather:
					return GameState.FirstTurn;
				default:
					return GameState.FirstTurn;
			}
		}
		/// <summary>
		/// Lead cards are always accepted and become the background. A later card that fails
		/// Rules.canPlay throws before turn or state change.
		/// </summary>
		public void doLevelWithVaragh(Varagh varagh) {
			if (this.state == GameState.FirstTurn) {
				this.firstTurn = this.turn;
				this.background = varagh;
				this.players[this.turn].removeVaragh(varagh);
				this.backgroundVaraghs.Add(varagh);
			} else if (Rules.canPlay(this.players[this.turn], varagh, this.background)) {
				this.backgroundVaraghs.Add(varagh);
				this.players[this.turn].removeVaragh(varagh);
			} else {
				throw new BackgroundException();
			}
			
			// backgroundVaraghs[i] was played by seat (firstTurn + i) % 4. The highest card by
			// isHigher under hokm wins, and its player leads next.
			if (this.state == GameState.ForthTurn) {
				this.notifyPlayers();
				int maxIndex = 0;
				for (int i = 1; i < 4; i++) {
					if (this.backgroundVaraghs[i].isHigher(this.backgroundVaraghs[maxIndex], this.hokm)) {
						maxIndex = i;
					}
				}
				// Example: with firstTurn 2 and the top card at maxIndex 3, seat (2 + 3) % 4 = 1
				// takes the hand.
				int winnerIndex = (this.firstTurn + maxIndex) % 4;
				this.players[winnerIndex].addHand();
				this.turn = winnerIndex;
				this.backgroundVaraghs.Clear();
			} else {
				this.turn = (this.turn + 1) % 4;
			}
			this.nextState();
		}
		public void checkForFinish() {
			if (this.state == GameState.HandGather && this.hasWinner()) {
				this.state = GameState.Finish;
			}
		}
		public Varagh doLevelAI() {
			Varagh varagh = this.players[this.turn].getNext();
			this.doLevelWithVaragh(varagh);
			return varagh;
		}
		private void notifyPlayers() {
			foreach (Player player in this.players) {
				if (player is IPlayer) {
					IPlayer iplayer = (IPlayer)player;
					iplayer.notifyHand();
				}
			}
		}
		private void spreadVaraghs() {
			for (int i = 0; i < 4; i++) {
				List<Varagh> currentVaraghs = new List<Varagh> ();
				for (int j = 0; j < 8; j++) {
					// Cards 0 to 19 went out five per seat, so seat i now gets cards 20 + 8i to 27
					// + 8i; seat 3 ends at card 51.
					currentVaraghs.Add(this.varaghs[20 + i * 8 + j]);
				}
				this.players[i].addVaraghs(currentVaraghs);
			}
		}
		private void initialPlayers(int ais) {
			this.players = new Player[4];
			for (int i = 0; i < 4; i++) {
				List<Varagh> currentVaraghs = new List<Varagh> ();
				for (int j = 0; j < 5; j++) {
					currentVaraghs.Add(this.varaghs[i * 5 + j]);
				}
				// The first 4 - ais seats are HPlayer and the rest IPlayer. With ais 3, seat 0
				// checks 3 and gets HPlayer, then the counter reaches 4, so seats 1 to 3 get
				// IPlayer.
				if (ais++ >= 4) {
					this.players[i] = new IPlayer(i, "IPlayer" + (i + 1), currentVaraghs);
				} else {
					this.players[i] = new HPlayer(i, "HPlayer" + (i + 1), currentVaraghs);
				}
			}
			this.players[0].setTeamMate(this.players[2]);
			this.players[1].setTeamMate(this.players[3]);
		}
		public override String ToString() {
			String varaghString = "varaghs before sorting:\n";
			foreach (Varagh v in varaghs) {
				varaghString += v.ToString() + "\n";
			}
			return varaghString;
			
		}
		
		private void initialVaraghs() {
			this.varaghs = new List<Varagh>();
			this.backgroundVaraghs = new List<Varagh>();
			Adad[] adads = new Adad[13] {Adad.ADAD_2, Adad.ADAD_3, Adad.ADAD_4, Adad.ADAD_5, Adad.ADAD_6,
				Adad.ADAD_7, Adad.ADAD_8, Adad.ADAD_9, Adad.ADAD_10, Adad.ADAD_J, Adad.ADAD_Q, Adad.ADAD_K, Adad.ADAD_TAK};
			Jens[] jenses = new Jens[4] {Jens.PIK, Jens.DEL, Jens.KHAJ, Jens.KHESHT};
			
			int varaghIndex = 0;
			foreach (Jens jens in jenses) {
				foreach (Adad adad in adads) {
					Varagh varagh = new Varagh (varaghIndex, adad, jens);
					this.insertRandom(varagh);
					varaghIndex++;
			
					
				}
			}
		
		 
		}
		private void insertRandom(Varagh varagh) {
			
			// NextDouble is below 1, so index runs from 0 to Count, and the end is a valid insert
			// spot. Random insertion of each new card shuffles the deck.
			int index = (int)(this.random.NextDouble() * (this.varaghs.Count + 1));
			this.varaghs.Insert(index, varagh);
		}
		public List<Varagh> getBackgroundVaraghs() {
			return this.backgroundVaraghs;
		}
		public bool isTurnOfHuman() {
			return this.turn == 0;
		}
		public int getTurn() {
			return this.turn;
		}
		public List<Varagh> getAllVaraghs(){
			return this.varaghs;
		}
		public Jens getHokm() {
			return this.hokm;
		}
		public int getHakem() {
			return this.hakem;
		}
	}
}
