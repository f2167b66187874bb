/*
 * Holds one agent's goods and utility weights, and derives income, demand, spending and utility
 * from them. Each result is stored in a field and read back through its getter. The calls must run
 * in order: computeIncome values the holdings at each commodity's current price, computeDemand
 * splits that stored income by weight over the prices passed in, and computeExpenditure values
 * that demand at the commodities' prices again. Setters keep the caller's dictionary itself and
 * getters return the live one, so a change on either side is shared.
 */
using System;
using System.Collections.Generic;

namespace ConsoleApp1
{
    class Agent
    {
        private string name;
        /// <summary>
        /// Quantity held of each commodity; a good with no entry counts as zero when income is
        /// valued.
        /// </summary>
        private Dictionary<Commodity, double> Endowments = new Dictionary<Commodity, double>();
        /// <summary>
        /// Weight for each commodity; only goods that have a weight ever get a demand entry.
        /// </summary>
        private Dictionary<Commodity, double> UtilityParameters = new Dictionary<Commodity, double>();
        private double income;
        private Dictionary<Commodity, double> Demand = new Dictionary<Commodity, double>();
        private double expenditure;
        private double utility;

        public void setName(string Aname)
        {
            name = Aname;
        }
        public string getName()
        {
            return name;
        }

        public void setEndowments(Dictionary<Commodity, double> Endow)
        {
            Endowments = Endow;
        }
        public Dictionary<Commodity, double> getEndowments()
        {
            return Endowments;
        }
        public void setUtilityParameters(Dictionary<Commodity, double> UtilParameters)
        {
            UtilityParameters = UtilParameters;
        }       

        public Dictionary<Commodity, double> getUtilityParameters()
        {
            return UtilityParameters;
        }

        /// <summary>
        /// Income is the value of all holdings, summed over the given list only. Example: 2 units
        /// at price 0.5 and 3 units at price 1 give 2*0.5 + 3*1 = 4.
        /// </summary>
        public void computeIncome(List<Commodity> ListOfCommodities)
        {
            income = 0;  //reset income value to zero;
            foreach (Commodity C in ListOfCommodities)
            {
                double CommodityPrice = C.getPrice();
                double CommodityOwned;

                if (Endowments.ContainsKey(C))
                {
                    CommodityOwned = Endowments[C];
                }
                else
                {
                    CommodityOwned = 0;
                }
                income = income + (CommodityOwned * CommodityPrice);
            }
        }
        public double getIncome()
        {
            return income;
        }

        /// <summary>
        /// Needs computeIncome first, because it reads the stored income. Each priced good that
        /// also has a weight gets weight * income / price; weight 0.4, income 4 and price 0.5 give
        /// 3.2. Keys are matched by object reference, and a zero price gives infinity rather than
        /// an exception.
        /// </summary>
        public void computeDemand(Dictionary<Commodity,double> CommodityPrice)
        {
            Demand.Clear();  // reset previous demand
           
            foreach (KeyValuePair<Commodity, double> PriceItem in CommodityPrice)
            {
                Commodity priceKey = PriceItem.Key;
                double Price = PriceItem.Value;

                double demandItem;
                foreach (KeyValuePair<Commodity, double> UtilItem in UtilityParameters)
                {
                    Commodity utilKey = UtilItem.Key;
                    double Util = UtilItem.Value;

                    if (priceKey == utilKey)
                    {
                        demandItem = Util * income / Price;
                        Demand.Add(priceKey, demandItem);
                    }
                }
            }
        }

        public Dictionary<Commodity, double> getDemand()
        {
            return Demand;
        }

        /// <summary>
        /// Values the last demand at each commodity's current price. When those prices equal the
        /// ones the demand was built from, the result is income times the sum of the weights.
        /// </summary>
        public void computeExpenditure(List<Commodity> ListOfCommodities)
        {
            expenditure = 0;  //reset expenditure value to zero;
            foreach (Commodity C in ListOfCommodities)
            {
                double commodityPrice = C.getPrice();
                double commodityDemand;

                if (Demand.ContainsKey(C))
                {
                    commodityDemand = Demand[C];
                }
                else
                {
                    commodityDemand = 0;
                }
                expenditure = expenditure + (commodityDemand * commodityPrice);
            }
        }

        public double getExpenditure()
        {
            return expenditure;
        }

        /// <summary>
        /// Utility is the product of each holding raised to its weight; goods with no weight are
        /// skipped, a weighted good that is not held counts as zero, and no weights give 1.
        /// </summary>
        public void computeUtility(Dictionary<Commodity, double> goods)
        {
            double totalUtil = 1;
            double param = 0;

            foreach (KeyValuePair<Commodity, double> item in UtilityParameters)
            {
                param = item.Value;
                // A weighted good held at zero makes the whole product zero, while a zero weight
                // contributes a factor of 1.
                totalUtil = totalUtil * Math.Pow(goods.GetValueOrDefault(item.Key), param);
             }
            utility = totalUtil;
        }

        public double getUtility()
        {
            return utility;
        }


        /// <summary>
        /// Prints values only, without keys, in the dictionary's enumeration order.
        /// </summary>
        public void printDictionary(Dictionary<Commodity, double> DictName)
        {
            foreach (KeyValuePair<Commodity, double> item in DictName)
            {
                Console.Write("{0:0.000 } ", item.Value);
            }
            Console.WriteLine();
        }




    }

}
