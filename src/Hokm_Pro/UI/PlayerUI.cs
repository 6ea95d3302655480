/*
 * Lays out one seat's cards for GameManager. Seat 0 is the human: redraw fans its cards in a row
 * near the camera, while the other seats stack theirs around getCenter. moveCardToCenter picks the
 * table spot for the seat and hands the card to GameManager.moveCardToCenter, which animates it.
 */
using UnityEngine;
namespace Hokm_Pro.UI
{
	public class PlayerUI
	{
		private GameManager manager;
		private int index;


		public PlayerUI(GameManager manager, int index)
		{
			this.manager = manager;
			this.index = index;
		}

		public void redraw()
		{

			if(index == 0)
			{
				redrawHuman();
			}else{
				redrawAI();
			}
		}
		private Hokm_Pro.Logic.Player getPlayer()
		{
			return manager.getPlayer(index);
		}

		public void redrawHuman(){
			int counter = 0;
			int len = getPlayer().getVaraghs().Count; 
			foreach (Hokm_Pro.Logic.Varagh v in getPlayer().getVaraghs())
			{
				// coef centres the fan on zero; with 5 cards it runs -1, -0.5, 0, 0.5, 1. Each
				// unit moves a card 0.8 in x and turns it 3°.
				float coef=(counter-(len-1)/2f)/2f;
				
				Vector3 target =new Vector3(coef*0.8f, 9+coef/(32f), -7- System.Math.Abs(coef/16f));
				Vector3 rot = new Vector3(0, coef*3, 0);
				manager.getCardUIFromCard(v).draw(target, rot);
				counter++;
			}
			
		}


		public void redrawAI()
		{
			
			int counter = 0;
			int len = getPlayer().getVaraghs().Count;
			foreach(Hokm_Pro.Logic.Varagh v in getPlayer().getVaraghs()){
				// Spreads AI cards about the seat center: with 4 cards, offset runs -1, -0.5, 0, 0.5.
				float offset = counter/2f-len/4f;
				Vector3 target = Vector3.zero;
				Vector3 rot = Vector3.zero;
				switch(index)
				{
				case 1:
					// Seats 1 and 3 spread their cards along z, while seat 2 spreads along x; each
					// row dips slightly by |offset|/8.
					target = new Vector3(0, -System.Math.Abs(offset/8), -offset);
					rot = new Vector3(0,90,180);
					break;
				case 2:
					target = new Vector3(offset, -System.Math.Abs(offset/8), 0);
					rot = new Vector3(0,0,180);
					break;
				case 3:
					target = new Vector3(0, -System.Math.Abs(offset/8), -offset);
					rot = new Vector3(0,90,180);
					break;
				}
				
				manager.getCardUIFromCard(v).draw(getCenter()+ target, rot);
				counter++;
			}

		}

		public Vector3 getCenter ()
		{
			switch(index)
			{
			case 0:
				return new Vector3(0,4,-5);
			case 1:
				return new Vector3(3,2,-1);
			case 2:
				return new Vector3(0,2,3);
			case 3:
				return new Vector3(-3.5f,2,-1);
			}
			// Any index outside 0 to 3 maps to the origin.
			return Vector3.zero;
		}

		public void moveCardToCenter(CardUI card){
			Vector3 target = Vector3.zero;
			// The table spot is chosen from the logic Player's getIndex, not from this seat's
			// index.
			switch(getPlayer().getIndex())
			{
			case 0:
				target = new Vector3(0, 3, -2);
				break;
			case 1:
				target = new Vector3(1, 3, -1);
				break;
			case 2:
				target = new Vector3(0, 3, 0);
				break;
			case 3:
				target = new Vector3(-1, 3, -1);
				break;
			}
			manager.moveCardToCenter(card, target);
		}

	}
}
