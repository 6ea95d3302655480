/*
 * Represents one card by id, Adad and Jens. Ordering, hashing and equality all use the id alone,
 * so sorted lists are in id order. isHigher decides which card is stronger: two cards of the same
 * suit compare numbers, and otherwise only a hokm card beats the other. Equal numbers return
 * false.
 */
using System;
using UnityEngine;

namespace Hokm_Pro.Logic
{
    public class Varagh : IComparable<Varagh>
    {
        private int id;
        private Adad adad;
        private Jens jens;

        public Varagh(int id, Adad adad, Jens jens)
        {
            this.id = id;
            this.adad = adad;
            this.jens = jens;
        }

        public int getId()
        {
            return id;
        }

        public Adad getAdad()
        {
            return adad;
        }

        public Jens getJens()
        {
            return jens;
        }

        //String format of varagh
        public override String ToString()
        {
            return jens.ToString() + " " + adad.ToString();
        }

        //Compare tow varagh based on id
        public int CompareTo(Varagh v)
        {
            // The difference of the ids is negative, zero or positive, as IComparable expects.
            return id - v.id;
        }

        //is this varagh Higher than the other one;
        public Boolean isHigher(Varagh varagh, Jens hokm)
        {
            if(getJens() == varagh.getJens())
            {
                return getAdad().getNumber() > varagh.getAdad().getNumber();
            }
            else if(getJens() == hokm)
            {
                return true;
            }
            else if(varagh.getJens() == hokm)
            {
                return false;
            }
            return false;
        }

        public String getFileName()
        {
            // Splits the id into tens and units digits, which pads ids under 10: id 7 gives
            // card07.gif and id 23 gives card23.gif.
            return "card" + id / 10 + id % 10 + ".gif";
        }
        
        public override int GetHashCode()
        {
            return id;
        }

        public override bool Equals(object obj)
        {
            return (obj as Varagh).id == this.id;
        }
    }
}
