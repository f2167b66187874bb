/*
 * Holds one good's totals and computes its next price by scaling the old price by the ratio of
 * demand to supply. A separate helper rescales a set of prices so they sum to one.
 */
using System.Collections.Generic;

namespace ConsoleApp1
{
    //Class Market computes price to be used in next round
    class Market
    {
        private Commodity commodity;
        private double TotalDemand;
        private double TotalSupply;
        private double Price;

        public void setCommodity(Commodity tradedCommodity)
        {
            commodity = tradedCommodity;
        }

        public Commodity getCommodity()
        {
            return commodity;
        }

        public void setTotalDemand(double totalDemand)
        {
            TotalDemand = totalDemand;
        }

        public double getTotalDemand()
        {
            return TotalDemand;
        }

        public void setTotalSupply(double totalSupply)
        {
            TotalSupply = totalSupply;
        }

        public double getTotalSupply()
        {
            return TotalSupply;
        }

        /// <summary>
        /// The formula reduces to oldPrice * Demand / Supply: old price 0.5, demand 3 and supply 2
        /// give 0.75. Excess demand raises the price, excess supply lowers it, and zero supply
        /// gives infinity or NaN.
        /// </summary>
        public void UpdatePrice(double Demand, double Supply, double oldPrice)
        {
            Price = oldPrice * (1 + (Demand - Supply) / Supply);
        }

        public double getUpdatedPrice()
        {
            return Price;
        }

        /// <summary>
        /// Divides each price by the total; prices 1 and 3 become 0.25 and 0.75. A zero total gives
        /// infinities or NaN.
        /// </summary>
        public Dictionary<Commodity,double> normalisePrices(Dictionary<Commodity,double> DictPrices)
        {
            List<Commodity> C = new List<Commodity>();
            double sum = 0;
            foreach(KeyValuePair<Commodity,double> item in DictPrices)
            {
                C.Add(item.Key);
                sum = sum + item.Value;
            }

            Dictionary<Commodity, double> normalisedPrices = new Dictionary<Commodity, double>();
            foreach(Commodity c in C)
            {
                if (DictPrices.ContainsKey(c))
                {
                    normalisedPrices[c] = DictPrices[c] / sum;
                }
            }
            return normalisedPrices;
        }
    }
}
