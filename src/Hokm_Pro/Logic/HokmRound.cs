/*
 * Keeps the running score of a match across hands and tracks which seat is hakem. Call
 * hakemChooser first, then newHand for each hand and finishHand once that hand has a winner. Keep
 * going until gameOver.
 */
using System.Collections.Generic;

namespace Hokm_Pro.Logic{
	class HokmRound {
		private int yourWins;
		private int theirWins;
		private const int WINNING_WINS = 7;
		private Hokm currentGame;
		private int hakem;
		public HokmRound () {
		}
		public int getYourWins() {
			return this.yourWins;
		}
		public int getTheirWins() {
			return this.theirWins;
		}
		public List<Varagh> hakemChooser() {
			// Firstturn 0 skips start. This throwaway game still replaces Hokm's static instance.
			Hokm game = new Hokm(0, 0);
			List<Varagh> choosingVaraghs = new List<Varagh> ();
			
			foreach (Varagh varagh in game.getAllVaraghs()) {
				choosingVaraghs.Add(varagh);
				if (varagh.getAdad() == Adad.ADAD_TAK) {
					break;
				}
			}
			// Cards go to seats 0, 1, 2, 3 in turn, so the count-th card lands on seat (count + 3)
			// % 4; an ace as card 6 makes seat 1 hakem.
			this.hakem = (choosingVaraghs.Count + 3) % 4;
			return choosingVaraghs;
		}
		public void finishHand() {
			
			int winnerIndex = this.currentGame.getWinner();
			int looserIndex = 1 - winnerIndex;
			// A shutout is worth 2, or 3 when the losing team holds hakem. A losing hakem team
			// hands hakem to the next seat.
			int wins = 1;
			if (this.currentGame.getPlayers()[looserIndex].getHands() == 0) {
				if (this.hakem % 2 == looserIndex) {
					wins = 3;
				} else {
					wins = 2;
				}
			}
			if (this.currentGame.getWinner() == 0) {
				this.yourWins += wins;
			} else {
				this.theirWins += wins;
			}
			if (this.hakem % 2 == looserIndex) {
				this.hakem = (this.hakem + 1) % 4;
			}
		}
		public bool gameOver() {
			return this.yourWins >= WINNING_WINS || this.theirWins >= WINNING_WINS;
		}
		public Hokm newHand() {
			this.currentGame = new Hokm(3, this.hakem);
			return this.currentGame;
		}
		
	}
}
