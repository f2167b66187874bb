/*
 * Checks the arithmetic rules of Agent, Commodity and Market, and of the CSV reader, on tiny
 * hand-built inputs whose expected values can be worked out by hand. NewCommodity gives each good
 * a name and a price. The tests then call the compute methods in the order income, demand, then
 * the per-commodity totals.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace ConsoleApp1.Tests
{
    public class RuleTests
    {
        private static Commodity NewCommodity(string name, double price)
        {
            var commodity = new Commodity();
            commodity.setName(name);
            commodity.setPrice(price);
            return commodity;
        }

        [Fact]
        public void AgentIncomeCountsOwnedGoodsAndDemandSkipsGoodsWithoutWeight()
        {
            Commodity c1 = NewCommodity("C1", 2);
            Commodity c2 = NewCommodity("C2", 3);
            var agent = new Agent();
            agent.setEndowments(new Dictionary<Commodity, double> { { c1, 10 } });
            agent.setUtilityParameters(new Dictionary<Commodity, double> { { c1, 0.4 } });

            // C2 has a price but is not owned, so income is 10 × 2 = 20 from C1 alone. Demand for
            // C1 is then 0.4 × 20 / 2 = 4, and C2, having no weight, gets no entry at all.
            agent.computeIncome(new List<Commodity> { c1, c2 });
            agent.computeDemand(new Dictionary<Commodity, double> { { c1, 2 }, { c2, 3 } });

            Assert.Equal(20, agent.getIncome());
            Assert.Equal(new Dictionary<Commodity, double> { { c1, 4 } }, agent.getDemand());
        }

        [Fact]
        public void AgentUtilityIsTheProductOfWeightedHoldings()
        {
            Commodity c1 = NewCommodity("C1", 1);
            Commodity c2 = NewCommodity("C2", 1);
            Commodity c3 = NewCommodity("C3", 1);
            var agent = new Agent();
            agent.setUtilityParameters(new Dictionary<Commodity, double> { { c1, 0.5 }, { c2, 0.5 } });

            // 4^0.5 × 9^0.5 = 2 × 3 = 6. C3's holding of 100 is ignored because the agent gives it
            // no weight.
            agent.computeUtility(new Dictionary<Commodity, double> { { c1, 4 }, { c2, 9 }, { c3, 100 } });

            Assert.Equal(6, agent.getUtility(), 9);
        }

        [Fact]
        public void CommoditySumsDemandForThisObjectAndOwnersHoldings()
        {
            Commodity c1 = NewCommodity("C1", 1);
            // It has the same name as c1 but is a different object, so a1's demand for it must not
            // count toward c1.
            Commodity sameName = NewCommodity("C1", 1);
            var a1 = new Agent();
            a1.setEndowments(new Dictionary<Commodity, double> { { c1, 4 } });
            a1.setUtilityParameters(new Dictionary<Commodity, double> { { c1, 0.5 }, { sameName, 0.5 } });
            var a2 = new Agent();
            a2.setEndowments(new Dictionary<Commodity, double> { { c1, 6 } });
            a2.setUtilityParameters(new Dictionary<Commodity, double> { { c1, 1 } });
            var prices = new Dictionary<Commodity, double> { { c1, 1 }, { sameName, 1 } };
            foreach (Agent a in new[] { a1, a2 })
            {
                a.computeIncome(new List<Commodity> { c1 });
                a.computeDemand(prices);
            }
            c1.setOwner(new Dictionary<Agent, double> { { a1, 4 }, { a2, 6 } });

            c1.computeDemandByAgent(new List<Agent> { a1, a2 });
            c1.computeDemand();
            c1.computeSupply();

            // a1 has an income of 4 and spends half of it on c1: 0.5 × 4 / 1 = 2. a2 spends all of
            // its income of 6 on c1. Demand is therefore 2 + 6 = 8, and supply sums the owners'
            // holdings, 4 + 6 = 10.
            Assert.Equal(new Dictionary<Agent, double> { { a1, 2 }, { a2, 6 } }, c1.getDemandByAgent());
            Assert.Equal(8, c1.getDemand());
            Assert.Equal(10, c1.getSupply());
        }

        [Fact]
        public void MarketRaisesPriceByRelativeExcessDemand()
        {
            var market = new Market();
            // (12 − 10) / 10 = 0.2, so a price of 1 rises by 20% to 1.2.
            market.UpdatePrice(12, 10, 1);
            Assert.Equal(1.2, market.getUpdatedPrice(), 9);
        }

        [Fact]
        public void Read2DmatrixSplitsEachLineOnCommasWithoutTrimming()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "a, b\n\nc\n");
            List<List<string>> matrix = helperFunctions.read2Dmatrix(file);
            File.Delete(file);

            // The space before b is kept, and the blank line becomes a row holding one empty
            // string. The final newline adds no row.
            Assert.Equal(new List<List<string>> { new List<string> { "a", " b" }, new List<string> { "" }, new List<string> { "c" } }, matrix);
        }
    }
}
