/*
 * Prints the final tables from agent and commodity lists, which must both be assigned first. It
 * shows each agent's endowment, demand and trade, each commodity's totals with its current price,
 * and each agent's utility before and after trading. Columns follow the order of the commodity
 * list. Every figure is read from the agents' stored results, so their demand must already be
 * computed.
 */
using System;
using System.Collections.Generic;

namespace ConsoleApp1
{
    // Class Ledger prints out equilibrium results
    class Ledger
    {

        private List<Agent> Agents;
        private List<Commodity> Commodities;

        public void assignAgents(List<Agent> ListOfAgents)
        {
            Agents = ListOfAgents;
        }
        public void assignCommodities(List<Commodity> ListOfCommodities)
        {
            Commodities = ListOfCommodities;
        }

        /// <summary>
        /// Each agent gets three rows under one header: holdings, demand and trade. Trade is
        /// endowment minus demand, so a positive value means the agent gives the good up; 5 held
        /// and 3.2 demanded show 1.800.
        /// </summary>
        public void printAgentTrades()
        {
            Console.Write("             ");
            foreach(Commodity item in Commodities)
            {
                Console.Write("{0,6} ", item.getName());
            }
            Console.WriteLine();
            
            foreach (Agent a in Agents)
            {
                Console.Write("{0,-5} {1,-7}",a.getName(), "Endow");
                foreach (Commodity c in Commodities)
                {
                    // A good the agent does not own counts as zero, so every row lines up with
                    // the header.
                    Console.Write("{0,6:##0.000} ", a.getEndowments().GetValueOrDefault(c));
                }
                Console.WriteLine();
                Console.Write("{0,-5} {1,-7}", " ", "Demand");
                foreach (Commodity c in Commodities)
                {
                    // A good without a utility weight has no demand entry and counts as zero.
                    Console.Write("{0,6:##0.000} ", a.getDemand().GetValueOrDefault(c));
                }
                Console.WriteLine();
                Console.Write("{0,-5} {1,-7}", " ", "Trade");
                foreach (Commodity c in Commodities)
                {
                    // Uses the same zero defaults as the two rows above, so the three rows agree.
                    Console.Write("{0,6:##0.000} ", (a.getEndowments().GetValueOrDefault(c) - a.getDemand().GetValueOrDefault(c)));
                }
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Sums each good over all agents. The trade column is total endowment minus total demand,
        /// near zero when the market clears. The price printed is the commodity's current one.
        /// </summary>
        public void printCommodityTrades()
        {
            Console.WriteLine("         Endow  Demand   Trade      Price");
            foreach(Commodity c in Commodities)
            {
                double TotalEndow = 0;
                double TotalDemand = 0;
                double TotalTrade = 0;

                Console.Write("{0,-6} ", c.getName());
                foreach (Agent a in Agents)
                {
                    if (a.getEndowments().ContainsKey(c))
                    {
                        TotalEndow = TotalEndow + a.getEndowments()[c];
                    }
                    if (a.getDemand().ContainsKey(c))
                    {
                        TotalDemand = TotalDemand + a.getDemand()[c];
                    }
                    TotalTrade = TotalTrade + (a.getEndowments().GetValueOrDefault(c) - a.getDemand().GetValueOrDefault(c));
                }
                Console.Write("{0,7:##0.000} {1,7:##0.000} {2,7:##0.000} {3,10:##0.00000}", TotalEndow, TotalDemand, TotalTrade, c.getPrice());
                Console.WriteLine();
            }
            Console.WriteLine();
        }

        /// <summary>
        /// U0 is the utility of the endowments and U1 the utility of the demand, both from the
        /// agent's own weights. computeUtility overwrites the agent's stored utility, so after this
        /// loop each agent holds its U1 value; an agent listed twice makes Add throw.
        /// </summary>
        public void printUtilities()
        {
           Dictionary<Agent, double> Utilities_U0 = new Dictionary<Agent, double>();
            Dictionary<Agent, double> Utilities_U1 = new Dictionary<Agent, double>();
            Dictionary<Commodity, double> EndowmentHoldings = new Dictionary<Commodity, double>();
            Dictionary<Commodity, double> DemandHoldings = new Dictionary<Commodity, double>();

            Console.WriteLine("         U0      U1");
            foreach (Agent a in Agents)
            {

                //compute utilitiy of endowment
                EndowmentHoldings = a.getEndowments();
                a.computeUtility(EndowmentHoldings);
                Utilities_U0.Add(a, a.getUtility());

                //compute utilitiy of demand
                DemandHoldings = a.getDemand();
                a.computeUtility(DemandHoldings);
                Utilities_U1.Add(a, a.getUtility());
                Console.WriteLine("{0,-6} {1,7:##0.000} {2,7:##0.000}", a.getName(), Utilities_U0[a], Utilities_U1[a]);
            }
        }


    }
}
