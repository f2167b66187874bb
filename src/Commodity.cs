/*
 * Gathers per-agent figures for one good and sums them: owners' holdings give supply and agents'
 * demands give demand. setOwner must run before computeSupply. computeDemandByAgent must run after
 * the agents' own demand step and before computeDemand, or the sums reflect older data.
 */
using System.Collections.Generic;

namespace ConsoleApp1
{
    class Commodity
    {
        private string name;
        private double price;
        private double supply;
        private double demand;
        private Dictionary<Agent, double> Owners = new Dictionary<Agent, double>();
        private Dictionary<Agent, double> DemandByAgent = new Dictionary<Agent, double>();

        public void setOwner(Dictionary<Agent,double> dictOwner)
        {
            // Keeps the caller's dictionary itself, not a copy.
            Owners = dictOwner;
        }

        public Dictionary<Agent, double> getOwner()
        {
            return Owners;
        }

        public void setDemandByAgent(Dictionary<Agent, double> dictDemandByAgent)
        {
            DemandByAgent = dictDemandByAgent;
        }

        /// <summary>
        /// Builds a fresh map from each agent's demand entry whose key is this very object. Agents
        /// with no such entry are left out, and an agent listed twice makes Add throw.
        /// </summary>
        public void computeDemandByAgent(List<Agent> Agents)
        {
            Dictionary<Agent, double> dictByAgent = new Dictionary<Agent, double>();
            Dictionary<Commodity,double> AgentDemand =  new Dictionary<Commodity, double> ();

            foreach (Agent A in Agents)
            {
                AgentDemand = A.getDemand();
                foreach(KeyValuePair<Commodity,double> item in AgentDemand)
                {
                    if (item.Key == this)
                    {
                        dictByAgent.Add(A, item.Value);
                    }
                }
            }
            DemandByAgent = dictByAgent;
        }

        public Dictionary<Agent, double> getDemandByAgent()
        {
            return DemandByAgent;
        }

        /// <summary>
        /// Sums the quantities in the owner map; an empty map gives zero.
        /// </summary>
        public void computeSupply()
        {
            supply = 0;
            foreach (KeyValuePair<Agent, double> item in Owners)
            {
                supply = supply + item.Value;
            }
        }

        public double getSupply()
        {
            return supply;
        }

        /// <summary>
        /// Sums the per-agent demands stored last; with none stored the result is zero.
        /// </summary>
        public void computeDemand()
        {
            demand = 0;
            foreach (KeyValuePair<Agent, double> item in DemandByAgent)
            {
                demand = demand + item.Value;
            }
        }

        public double getDemand()
        {
            return demand;
        }

        public void setName(string Cname)
        {
            name = Cname;
        }

        public string getName()
        {
            return name;
        }

        public void setPrice(double CPrice)
        {
            price = CPrice;
        }

        public double getPrice()
        {
            return price;
        }
    }
}
