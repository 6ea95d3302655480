/*
 * Chooses a trump suit and the next card to play, using rules that depend on how many cards are
 * already on the table for the current trick. getNext reads that count from Hokm.getInstance() and
 * hands control to one of player1 to player4. Each of these tries a fixed list of rules in
 * priority order, plays the first non-null answer, and falls back to a random card from the hand.
 * Every rule reads the hand through getVarghsWithJens. Player keeps the hand sorted by id, so the
 * first and last card of a filtered suit are its lowest and highest ids, and lowest, highest and
 * higher rely on that order. notifyHand appends each finished trick's cards to goneVaraghs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hokm_Pro.Logic;

namespace Hokm_Pro.Logic
{
    public class IPlayer : Player
    {

        //varagh-haie ke ro zamin raft hast, Az kochik be bozorg mitonin moratab beshan.
        private List<Varagh> goneVaraghs;

        public IPlayer(int index, String name, List<Varagh> varaghs)
            : base(index, name, varaghs)
        {
            // goneVaraghs starts empty, and only notifyHand adds cards to it.
            goneVaraghs = new List<Varagh>();
        }

        /// <summary>
        /// Sums getNumber over the hand's cards of each suit and returns the suit with the largest
        /// sum, scanning indexes 0 to 3. Because the test is a strict &gt;, a tie keeps the earlier
        /// suit: sums of 30 at index 0 and 30 at index 2 give Jens.PIK. If every sum is 0, the
        /// starting Jens.getJens(0) is returned.
        /// </summary>
        public override Jens getHokm()
        {
            //choose the jens with most adad weight
            int max = 0;
            Jens res = Jens.getJens(0);
            for (int i = 0; i < 4; i++)
            {
                Jens jens = Jens.getJens(i);
                List<Varagh> varaghs = getVarghsWithJens(jens);
                int adadSum = 0;
                foreach (Varagh v in varaghs)
                {
                    adadSum += v.getAdad().getNumber();
                }
                if (adadSum > max)
                {
                    max = adadSum;
                    res = jens;
                }
            }
            return res;
        }

        /// <summary>
        /// A count of 0 means this player opens the trick and 3 means it plays last. Any other
        /// count falls through and returns null.
        /// </summary>
        public override Varagh getNext()
        {
            int backgroundCount = Hokm.getInstance().getBackgroundVaraghs().Count;
            switch (backgroundCount)
            {
                case 0:
                    return player1();
                case 1:
                    return player2();
                case 2:
                    return player3();
                case 3:
                    return player4();
            }
            return null;
        }

        //Last Player
        private Varagh player4()
        {
            // Index 0 is the card that opened the trick, so raghib1's suit is the one that must be
            // followed.
            Varagh raghib1 = Hokm.getInstance().backgroundVaraghs[0];
            Varagh sharik = Hokm.getInstance().backgroundVaraghs[1];
            Varagh raghib2 = Hokm.getInstance().backgroundVaraghs[2];
            List<Varagh> list = new List<Varagh>();
            // The two rules test opposite conditions on whether sharik beats both raghib cards, so
            // exactly one of them reaches its decision branch. randomVaragh covers a null result.
            list.Add(player4_I_sharikMibarad(raghib1, sharik, raghib2));
            list.Add(player4_II_raghibMibarad(raghib1, sharik, raghib2));
            foreach (Varagh vr in list)
            {
                if (vr != null)
                {
                    return vr;
                }
            }
            return randomVaragh();
        }

        /// <summary>
        /// Handles the case where sharik does not beat both raghib cards. If raghib1's suit is in
        /// hand it has to be followed (Rules.canPlay). When the strongest card is in that suit and
        /// this hand's highest card of the suit outnumbers it, the player beats it with the first
        /// card that wins; otherwise it plays its lowest. Without that suit, it trumps with the
        /// first hokm card that beats strongest, or discards through paresh.
        /// </summary>
        private Varagh player4_II_raghibMibarad(Varagh raghib1, Varagh sharik, Varagh raghib2)
        {
            if (!sharik.isHigher(raghib1, Hokm.getInstance().hokm) ||
                !sharik.isHigher(raghib2, Hokm.getInstance().hokm))
            {
                // isHigher is false for equal numbers and for two non-hokm cards of different
                // suits, so raghib2 is taken as strongest in those cases.
                Varagh strongest = raghib1.isHigher(raghib2, Hokm.getInstance().hokm) ? raghib1 : raghib2;
                if (hasJens(raghib1.getJens()))
                {
                    if (strongest == raghib1)
                    {
                        // Example: raghib1 is a 10 that beats raghib2, and the hand holds a 13 of
                        // that suit. Since 13 > 10, higher returns the first card of that suit in
                        // hand order whose number exceeds 10.
                        if (highest(raghib1.getJens()).getAdad().getNumber() > raghib1.getAdad().getNumber())
                        {
                            return higher(raghib1.getJens(), strongest);
                        }
                        else
                        {
                            return lowest(raghib1.getJens());
                        }
                    }
                    else if (strongest.getJens() == raghib1.getJens())
                    {
                        // raghib2 is strongest but shares the led suit, so the same beat-or-duck
                        // choice is made against it.
                        if (highest(strongest.getJens()).getAdad().getNumber() > strongest.getAdad().getNumber())
                        {
                            return higher(strongest.getJens(), strongest);
                        }
                        else
                        {
                            return lowest(strongest.getJens());
                        }
                    }
                    else
                    {
                        // strongest is raghib2 in a different suit, and following suit is still
                        // required, so the lowest card of the led suit is given up.
                        return lowest(raghib1.getJens());
                    }
                }
                else if (hasJens(Hokm.getInstance().hokm))
                {
                    // Any hokm beats a non-hokm card, so this test fails only when strongest is a
                    // hokm card above this hand's highest hokm.
                    if (highest(Hokm.getInstance().hokm).isHigher(strongest, Hokm.getInstance().hokm))
                    {
                        return higher(Hokm.getInstance().hokm, strongest);
                    }
                    else
                    {
                        return paresh();
                    }
                }
                else
                {
                    return paresh();
                }
            }
            return null;
        }

        /// <summary>
        /// Scans the suit's cards in hand order and returns the first one that isHigher than varagh
        /// under the current hokm, or null when none does. Each caller first checks that the suit's
        /// highest card beats varagh.
        /// </summary>
        private Varagh higher(Jens jens, Varagh varagh)
        {
            List<Varagh> list = getVarghsWithJens(jens);
            foreach (Varagh vr in list)
            {
                if (vr.isHigher(varagh, Hokm.getInstance().hokm))
                {
                    return vr;
                }
            }
            return null;
        }

        /// <summary>
        /// When sharik already beats both raghib cards, no card has to be spent to win. The player
        /// follows raghib1's suit with its lowest card, or discards through paresh when it has none
        /// of that suit.
        /// </summary>
        private Varagh player4_I_sharikMibarad(Varagh raghib1, Varagh sharik, Varagh raghib2)
        {
            if (sharik.isHigher(raghib1, Hokm.getInstance().hokm) &&
                sharik.isHigher(raghib2, Hokm.getInstance().hokm))
            {
                if (hasJens(raghib1.getJens()))
                {
                    return lowest(raghib1.getJens());
                }
                else
                {
                    return paresh();
                }
            }
            return null;
        }

        //Before the last player
        private Varagh player3()
        {
            // The opening card of the trick is named sharik here, and the second card is raghib.
            Varagh sharik = Hokm.getInstance().backgroundVaraghs[0];
            Varagh raghib = Hokm.getInstance().backgroundVaraghs[1];
            List<Varagh> list = new List<Varagh>();
            list.Add(player3_I_sharikMibarad(sharik, raghib));
            list.Add(player3_II_raghibMibarad(sharik, raghib));
            foreach (Varagh vr in list)
            {
                if (vr != null)
                {
                    return vr;
                }
            }
            return randomVaragh();
        }

        /// <summary>
        /// Runs when sharik loses to raghib or is numbered 12 or less, which is the exact
        /// complement of player3_I: a winning sharik with number 12 lands here. If both cards share
        /// a suit, the player plays its highest card of that suit when it outnumbers raghib and its
        /// lowest otherwise; without that suit it trumps with its lowest hokm. If raghib is in
        /// another suit, the player follows with its lowest card, or trumps with the first hokm
        /// that beats raghib, or else discards.
        /// </summary>
        private Varagh player3_II_raghibMibarad(Varagh sharik, Varagh raghib)
        {
            if (!sharik.isHigher(raghib, Hokm.getInstance().hokm) || sharik.getAdad().getNumber()<=12)
            {
                if (sharik.getJens() == raghib.getJens())
                {
                    if (hasJens(sharik.getJens()))
                    {
                        if (highest(sharik.getJens()).getAdad().getNumber() > raghib.getAdad().getNumber())
                        {
                            return highest(sharik.getJens());
                        }
                        else
                        {
                            return lowest(sharik.getJens());
                        }
                    }
                    else if (hasJens(Hokm.getInstance().hokm))
                    {
                        // When the led suit is itself hokm this line is never reached, because
                        // hasJens already failed for that suit.
                        return lowest(Hokm.getInstance().hokm);
                    }
                    else
                    {
                        return paresh();
                    }
                }
                else
                {
                    if (hasJens(sharik.getJens()))
                    {
                        return lowest(sharik.getJens());
                    }
                    else if (hasJens(Hokm.getInstance().hokm))
                    {
                        if (highest(Hokm.getInstance().hokm).getAdad().getNumber() > raghib.getAdad().getNumber())
                        {
                            return higher(Hokm.getInstance().hokm, raghib);
                        }
                        else
                        {
                            return paresh();
                        }
                    }
                    else
                    {
                        return paresh();
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// sharik is winning and is numbered 13 or more. The player follows with its lowest card of
        /// sharik's suit, or discards through paresh when it has none, leaving the trick to sharik.
        /// </summary>
        private Varagh player3_I_sharikMibarad(Varagh sharik, Varagh raghib)
        {
            if (sharik.isHigher(raghib, Hokm.getInstance().hokm) &&
                sharik.getAdad().getNumber() >= 13)
            {
                if (hasJens(sharik.getJens()))
                {
                    return lowest(sharik.getJens());
                }
                else
                {
                    return paresh();
                }
            }
            return null;
        }

        //Second Player
        private Varagh player2()
        {
            // The rules are tried in order: tak, bozorg, kuchik, boresh, paresh. kuchik answers
            // whenever the led suit is held, so boresh and paresh are reached only when it is not.
            Varagh background = Hokm.getInstance().backgroundVaraghs[0];
            List<Varagh> list = new List<Varagh>();
            list.Add(player2_I_tak(background));
            list.Add(player2_II_bozorg(background));
            list.Add(player2_II_kuchik(background));
            list.Add(player2_III_boresh(background));
            list.Add(player2_IV_paresh(background));
            foreach (Varagh vr in list)
            {
                if (vr != null)
                {
                    return vr;
                }
            }
            return randomVaragh();
        }

        private Varagh player2_IV_paresh(Varagh background)
        {
            // Reached only with neither the led suit nor hokm in hand.
            if (!hasJens(background.getJens()) && !hasJens(Hokm.getInstance().hokm))
            {
                return paresh();
            }
            return null;
        }

        /// <summary>
        /// Chooses a discard by suit length. Empty suits are marked 14 so they never win the
        /// shorter-suit test. index1 is the first suit that has cards, and index2 is overwritten by
        /// each later non-empty suit, so it ends at the last one. Example: counts 3, 0, 5, 2 for
        /// indexes 0 to 3 give index1 0 and index2 3. Since 3 &lt; 2 is false, ind1 becomes 3 and
        /// ind2 becomes 0.
        /// </summary>
        private Varagh paresh()
        {
            int[] varaghHaye = new int[4];
            int index1 = -1;
            int index2 = -1;
            for (int i = 0; i < 4; i++)
            {
                varaghHaye[i] = getVarghsWithJens(Jens.getJens(i)).Count;
                if (varaghHaye[i] == 0)
                {
                    varaghHaye[i] = 14;
                }
                else if (index1 != -1)
                {
                    index2 = i;
                }
                else
                {
                    index1 = i;
                }
            }
            if (index1 == -1)
            {
                // Reached only when every suit count is zero, that is, when the hand is empty.
                throw new Exception("Impolssible!");
            }
            // With one non-empty suit there is no choice to make.
            if (index2 == -1)
            {
                return lowest(Jens.getJens(index1));
            }
            else
            {
                int ind1 = varaghHaye[index1] < varaghHaye[index2] ? index1 : index2;
                int ind2 = varaghHaye[index1] < varaghHaye[index2] ? index2 : index1;
                // If the shorter suit is hokm, the lowest card of the other suit is discarded
                // instead.
                if (Jens.getJens(ind1) == Hokm.getInstance().hokm)
                {
                    return lowest(Jens.getJens(ind2));
                }
                else
                {
                    Varagh v1 = lowest(Jens.getJens(ind1));
                    // A card numbered under 10 from the shorter suit is discarded directly.
                    // Otherwise the lower of the two suits' lowest cards is taken, and a tie goes
                    // to v1.
                    if (v1.getAdad().getNumber() < 10)
                    {
                        return v1;
                    }
                    else
                    {
                        Varagh v2 = lowest(Jens.getJens(ind2));
                        if (v1.getAdad().getNumber() > v2.getAdad().getNumber())
                        {
                            return v2;
                        }
                        else
                        {
                            return v1;
                        }
                    }
                }
            }
        }

        private Varagh player2_III_boresh(Varagh background)
        {
            if (!hasJens(background.getJens()) && hasJens(Hokm.getInstance().hokm))
            {
                return boresh();
            }
            return null;
        }

        /// <summary>
        /// Trumps with the lowest hokm card. player2_III calls it only when hokm is held, so lowest
        /// does not return null here.
        /// </summary>
        private Varagh boresh()
        {
            Jens hokm = Hokm.getInstance().hokm;
            return lowest(hokm);
        }

        /// <summary>
        /// Plays the highest card of the led suit when the hand holds a card of that suit with a
        /// larger id than the led card.
        /// </summary>
        private Varagh player2_II_bozorg(Varagh background)
        {
            if (!hasHigher(background) || !hasJens(background.getJens()))
            {
                return null;
            }
            return highest(background.getJens());
        }
        
        private Varagh player2_II_kuchik(Varagh background)
        {
            if (!hasJens(background.getJens()))
            {
                return null;
            }
            return lowest(background.getJens());
        }

        /// <summary>
        /// Plays the last card of the led suit when its Adad is ADAD_TAK.
        /// </summary>
        private Varagh player2_I_tak(Varagh background)
        {
            if (!hasJens(background.getJens()))
            {
                return null;
            }
            List<Varagh> list = getVarghsWithJens(background.getJens());
            if (list.Last().getAdad() == Adad.ADAD_TAK)
            {
                return list.Last();
            }
            return null;
        }

        private bool hasJens(Jens jens)
        {
            return (getVarghsWithJens(jens).Count != 0);
        }

        private Varagh highest(Jens jens)
        {
            // The hand is sorted by id, so the last filtered card has the largest id in the suit.
            // An empty suit returns null.
            List<Varagh> list = getVarghsWithJens(jens);
            if (list.Count == 0)
            {
                return null;
            }
            return list.Last();
        }

        private Varagh lowest(Jens jens)
        {
            // Returns the first card of the suit in id order, or null when the suit is empty.
            List<Varagh> list = getVarghsWithJens(jens);
            if (list.Count == 0)
            {
                return null;
            }
            return list.First();
        }

        /// <summary>
        /// Compares ids, not Adad numbers: any card of the led suit with a larger id than
        /// background counts.
        /// </summary>
        private Boolean hasHigher(Varagh background)
        {
            List<Varagh> varaghHaye = getVarghsWithJens(background.getJens());
            foreach (Varagh v in varaghHaye)
            {
                if (v.getId() > background.getId())
                {
                    return true;
                }
            }
            return false;
        }

        //First Player
        private Varagh player1()
        {
            // To open a trick the rules are tried in order: tak, riz, takVaragh, then a random
            // card.
            List<Varagh> list = new List<Varagh>();
            list.Add(player1_I_tak());
            list.Add(player1_II_riz());
            list.Add(player1_III_takVaragh());
            foreach (Varagh vr in list)
            {
                if (vr != null)
                {
                    return vr;
                }
            }
            return randomVaragh();
        }

        /// <summary>
        /// NextDouble lies in [0, 1), so the product truncates to an index from 0 to Count - 1; for
        /// example 0.99 with 5 cards gives index 4. A new Random is created on each call.
        /// </summary>
        private Varagh randomVaragh()
        {
            Random random = new Random();
            int index = (int)(random.NextDouble() * varaghs.Count);
            return varaghs[index];
        }

        /// <summary>
        /// Opens with the single card of the first non-hokm suit that has exactly one card,
        /// checking suits in getJens order.
        /// </summary>
        private Varagh player1_III_takVaragh()
        {
            for (int i = 0; i < 4; i++)
            {
                if (Jens.getJens(i) == Hokm.getInstance().hokm)
                {
                    continue;
                }
                Jens jens = Jens.getJens(i);
                List<Varagh> ls = getVarghsWithJens(jens);
                if (ls.Count == 1)
                {
                    return ls[0];
                }
            }
            return null;
        }
        /// <summary>
        /// For the first non-hokm suit that has at least two cards and whose last card is numbered
        /// above 11, opens with that suit's first card. Suits with fewer than two cards are
        /// skipped.
        /// </summary>
        private Varagh player1_II_riz()
        {
            for (int i = 0; i < 4; i++)
            {
                if (Jens.getJens(i) == Hokm.getInstance().hokm)
                {
                    continue;
                }
                Jens jens = Jens.getJens(i);
                List<Varagh> ls = getVarghsWithJens(jens);
                if (ls.Count < 2)
                {
                    continue;
                }
                if (ls.Last().getAdad().getNumber() > 11)
                {
                    return ls.First();
                }
            }
            return null;
        }

        private Varagh player1_I_bozorg()
        {
            for (int i = 0; i < 4; i++)
            {
                Jens jens = Jens.getJens(i);
                if (!hasJens(jens))
                {
                    continue;
                }
                List<Varagh> goneIT = getVarghsWithJens(goneVaraghs, jens);
                List<Varagh> myIt = getVarghsWithJens(jens);
                Varagh last = myIt.Last();
                Boolean bozorgtaran = true;
                int myItIndex = -1;
                for (int j = 0; j < goneIT.Count; j++)
                {
                    Varagh tmpV = goneIT[j];
                    if (last.getId() < tmpV.getId())
                    {
                        if (last.getId() != tmpV.getId() - 1)
                        {
                            bozorgtaran = false;
                        }
                        myItIndex = j;
                        break;
                    }
                }
                if (bozorgtaran && myItIndex != -1)
                {
                    for (int j = myItIndex + 1; j < goneIT.Count; j++)
                    {
                        if (goneIT[j - 1].getId() != goneIT[j].getId() - 1)
                        {
                            bozorgtaran = false;
                            break;
                        }
                    }
                }
                if (bozorgtaran && goneVaraghs.Count != 0 && myItIndex != -1 && goneIT.Last().getAdad() != Adad.ADAD_TAK)
                {
                    bozorgtaran = false;
                }
                if (bozorgtaran)
                {
                    return last;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first ADAD_TAK card in hand order, hokm cards included.
        /// </summary>
        private Varagh player1_I_tak()
        {
            foreach (Varagh v in varaghs)
            {
                if (v.getAdad() == Adad.ADAD_TAK)
                {
                    return v;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies whatever getBackgroundVaraghs holds at call time, so it must run before the table
        /// is cleared. List.Sort then puts goneVaraghs back into id order through Varagh.CompareTo.
        /// </summary>
        public void notifyHand()
        {
            goneVaraghs.AddRange(Hokm.getInstance().getBackgroundVaraghs());
            goneVaraghs.Sort();
        }

        /// <summary>
        /// Keeps the input order, so a filter of the sorted hand stays sorted by id.
        /// </summary>
        private List<Varagh> getVarghsWithJens(List<Varagh> varaghs, Jens jens)
        {
            List<Varagh> list = new List<Varagh>();
            foreach (Varagh v in varaghs)
            {
                if (v.getJens() == jens)
                {
                    list.Add(v);
                }
            }
            return list;
        }

        private List<Varagh> getVarghsWithJens(Jens jens)
        {
            return getVarghsWithJens(varaghs, jens);
        }
    }
}
