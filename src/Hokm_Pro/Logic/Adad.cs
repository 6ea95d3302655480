/*
 * Defines the thirteen card ranks as shared static instances behind a private constructor, so a
 * rank can be compared by reference, as HokmRound does with the ace. getNumber gives the numeric
 * value, and ToString prints J, Q, K and A for 11 to 14.
 */
using System;

namespace Hokm_Pro.Logic{
	 public class Adad{
		private int number;
		private Adad(int number)
   		{
       		this.number = number;
   		}	 
 
		/// <summary>
		/// The ace gets 14, one above the king, so it carries the largest number of any rank.
		/// </summary>
		public static readonly Adad ADAD_TAK = new Adad(14);
		public static readonly Adad ADAD_2 = new Adad(2);
		public static readonly Adad ADAD_3 = new Adad(3);
		public static readonly Adad ADAD_4 = new Adad(4);
		public static readonly Adad ADAD_5 = new Adad(5);
		public static readonly Adad ADAD_6 = new Adad(6);
		public static readonly Adad ADAD_7 = new Adad(7);
		public static readonly Adad ADAD_8 = new Adad(8);
		public static readonly Adad ADAD_9 = new Adad(9);
		public static readonly Adad ADAD_10 = new Adad(10);
		public static readonly Adad ADAD_J = new Adad(11);
		public static readonly Adad ADAD_Q = new Adad(12);
		public static readonly Adad ADAD_K = new Adad(13);
		
		public int getNumber() {
   			return number;
		}
		public override String ToString() {
			switch (number) {
				case 11:
					return "J";
				case 12:
					return "Q";
				case 13:
					return "K";
				case 14:
					return "A";
				default:
					return number + "";
			}
		}
	}
}
