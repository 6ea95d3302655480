using System;
using System.Collections.Generic;
namespace Hokm_Pro.Logic
{
	public class HPlayer : Player
	{
		private int selectedIndex;
		
		public HPlayer(int index, String name, List<Varagh> varaghs): base (index, name, varaghs) {
		}
		/// <summary>
		/// Chooses the card at index for getNext to return, then sets isSelected.
		/// </summary>
		public void setSelectedIndex(int index) {
			selectedIndex = index;
			Hokm.getInstance().isSelected = true;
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
