/*
 * Base for a seat at the table. It holds a hand, a teammate and a hand counter, and subclasses
 * supply getHokm and getNext. The constructor sorts the given list in place and keeps that same
 * list object, and addVaraghs sorts again after adding, so the hand stays in the id order that
 * subclasses depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hokm_Pro.Logic
{
    public abstract class Player
    {
        protected int index;
        protected List<Varagh> varaghs;
        private String name;
        private Player teamMate;
        private int hands;

        public abstract Jens getHokm();

        //Choose one varagh from varaghs to play
        public abstract Varagh getNext();

        public Player(int index, String name, List<Varagh> varaghs)
        {
            this.index = index;
            this.name = name;
            varaghs.Sort();
            this.varaghs = varaghs;
            hands = 0;
        }

        public void addVaraghs(List<Varagh> varaghs)
        {
            this.varaghs.AddRange(varaghs);
            this.varaghs.Sort();
        }
        
        public void removeVaragh(Varagh varagh)
        {
            varaghs.Remove(varagh);
        }

        /// <summary>
        /// Links both players to each other. It has to run before addHand, which also increments
        /// the teammate's counter through teamMate.
        /// </summary>
        public void setTeamMate(Player player)
        {
            teamMate = player;
            player.teamMate = this;
        }

        public void addHand()
        {
            hands++;
            teamMate.hands++;
        }

        public int getHands()
        {
            return hands;
        }

        public int getNumberOfVaraghsOfJens(Jens jens)
        {
            int res = 0;
            foreach (Varagh v in varaghs)
            {
                if (v.getJens() == jens)
                {
                    res++;
                }
            }
            return res;
        }

        public List<Varagh> getVaraghs()
        {
            return varaghs;
        }

        public int getIndex()
        {
            return index;
        }
    }
}
