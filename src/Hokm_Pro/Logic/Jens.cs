/*
 * Defines the four suits as fixed shared instances behind a private constructor, so the logic
 * compares suits with ==. getJens maps 0 to 3 onto PIK, DEL, KHAJ and KHESHT, matching each
 * instance's index, and returns null for any other number.
 */
using System;

namespace Hokm_Pro.Logic
{
    public class Jens
    {
        private String content;
        private int index;

        // Explicit private constructor:
        private Jens(String content, int index)
        {
            this.content = content;
            this.index = index;
        }

        // Public instances:
        public static readonly Jens PIK = new Jens("spades", 0);
        public static readonly Jens DEL = new Jens("hearts", 1);
        public static readonly Jens KHESHT = new Jens("diamonds", 3);
        /// <summary>
        /// KHAJ is declared after KHESHT but has index 2, and getJens follows the indexes rather
        /// than the declaration order.
        /// </summary>
        public static readonly Jens KHAJ = new Jens("clubs", 2);

        //Other Static Methods:
        public static Jens getJens(int index)
        {
            switch (index)
            {
                case 0:
                    return PIK;
                case 1:
                    return DEL;
                case 2:
                    return KHAJ;
                case 3:
                    return KHESHT;
            }
            return null;
        }

        // Other Instance functions
        public int getIndex()
        {
            return index;
        }

        //Overriding
        public override String ToString()
        {
            return content;
        }
    }
}
