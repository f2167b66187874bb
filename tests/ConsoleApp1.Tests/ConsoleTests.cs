/*
 * Runs console-facing code of ConsoleApp1 against scripted input and checks what it prints. Every
 * test goes through RunWithConsole, which feeds the given text to Console.In and returns what was
 * written to Console.Out. One test drives the whole program from its entry point, using the sample
 * files next to the test binaries. The others print from objects built in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace ConsoleApp1.Tests
{
    // Every test that redirects Console sits in this one collection, so none runs in parallel.
    [Collection("Console")]
    public class ConsoleTests
    {
        /// <summary>
        /// Swaps the process-wide console streams for in-memory ones and restores the old ones in
        /// finally, so an action that throws still leaves later tests with the real console. In
        /// that case the exception propagates and no output is returned.
        /// </summary>
        private static string RunWithConsole(string input, Action action)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        [Fact]
        public void ProgramFindsTheEquilibriumOfTheSampleFiles()
        {
            string folder = AppContext.BaseDirectory;
            // Answers with a folder and a file name for the endowments, then a folder and a file
            // name for the utility parameters, followed by four empty lines for any later reads.
            string input = string.Join("\n", folder, "agent_endow.txt", folder, "util_param.txt", "", "", "", "");
            string output = RunWithConsole(input,
                () => typeof(Agent).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));

            Assert.Contains("A1 0.500  0.250  0.250", output);
            Assert.DoesNotContain("iter: 49", output);
            // The checks below apply only to the text after the last Price Difference heading. If
            // that heading is absent, Substring(-1) throws and the test fails. The \r?\n patterns
            // accept either line ending.
            string report = output.Substring(output.LastIndexOf("Price Difference"));
            Assert.Matches(@"C2 .* 1\.26188\r?\n", report);
            Assert.Matches(@"C3 .* 1\.05825\r?\n", report);
            Assert.Contains("Trade   1.622 -1.320  0.041", report);
            Assert.Matches(@"A1 +5\.318 +5\.511", report);
        }

        [Fact]
        public void LedgerCountsAGoodNotOwnedOrNotWeightedAsZero()
        {
            var c1 = new Commodity();
            c1.setName("C1");
            c1.setPrice(1);
            var c2 = new Commodity();
            c2.setName("C2");
            c2.setPrice(1);
            var commodities = new List<Commodity> { c1, c2 };
            var agent = new Agent();
            agent.setName("A1");
            // A1 owns only C1 and gives weight only to C2, so at prices of 1 its income of 4 all
            // goes to C2. The printed tables must show 0.000 wherever the agent's dictionaries
            // have no entry.
            agent.setEndowments(new Dictionary<Commodity, double> { { c1, 4 } });
            agent.setUtilityParameters(new Dictionary<Commodity, double> { { c2, 1 } });
            agent.computeIncome(commodities);
            agent.computeDemand(new Dictionary<Commodity, double> { { c1, 1 }, { c2, 1 } });
            var ledger = new Ledger();
            ledger.assignAgents(new List<Agent> { agent });
            ledger.assignCommodities(commodities);

            string output = RunWithConsole("", () => { ledger.printAgentTrades(); ledger.printCommodityTrades(); ledger.printUtilities(); });

            Assert.Contains("Demand  0.000", output);
            Assert.Contains("C2       0.000   4.000  -4.000", output);
            Assert.Matches(@"A1 +0\.000 +4\.000", output);
        }

        [Fact]
        public void PrintDictionaryShowsThreeDecimals()
        {
            var table = new Dictionary<string, double> { { "C1", 0.5 } };
            string output = RunWithConsole("", () => helperFunctions.printDictionary(table));

            Assert.Equal("C1    0.500" + Environment.NewLine + Environment.NewLine, output);
        }

        [Fact]
        public void Print2DmatrixPrintsEachRowOnALineAndWaitsForReturn()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "x,y\n1,2\n");
            List<List<string>> matrix = helperFunctions.read2Dmatrix(file);
            File.Delete(file);
            string rest = null;
            // print2Dmatrix must consume only the leading empty line as its wait, which leaves
            // "left" for the ReadLine that follows.
            string output = RunWithConsole("\nleft", () => { helperFunctions.print2Dmatrix(matrix); rest = Console.ReadLine(); });

            string nl = Environment.NewLine;
            Assert.Equal("x y " + nl + "1 2 " + nl + nl, output);
            Assert.Equal("left", rest);
        }
    }
}
