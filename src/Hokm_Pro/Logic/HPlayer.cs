using System;
using System.Collections.Generic;
namespace Hokm_Pro.Logic
{
	public class HPlayer : Player
	{
		private int selectedIndex;
		
		public HPlayer(int index, String name, List<Varagh> varaghs): base (index, name, varaghs) {
		}
		public override Jens getHokm() {
			return null;
		}
		/// <summary>
		/// Waits until isSelected is set, then clears it and returns the card at selectedIndex.
		/// </summary>
		public override Varagh getNext() {
			while (!Hokm.getInstance().isSelected) {}
			Hokm.getInstance().isSelected = false;
			int index = selectedIndex;
			selectedIndex = 0;
			return varaghs[index];
		}
	}
}
