using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ConsoleApp1
{
    /// <summary>
    /// Helpers for reading comma-separated files and printing their contents to the console.
    /// </summary>
    public static class helperFunctions
    {
        /// <summary>
        /// Returns one list per line and one string per comma-separated field; fields are not
        /// trimmed or parsed, and an empty line yields a single empty string.
        /// </summary>
        public static List<List<string>> read2Dmatrix(string pathAndFileName)
        {
            var data2D = new List<List<string>>();

            // The reader is disposed even if ReadLine throws, so the file is never left open.
            using (var reader = new StreamReader(pathAndFileName))
            {               
                string line;
                while ((line = reader.ReadLine()) != null)
                {                   
                    //split each line into list of strings                    
                    List<string> lineData = line.Split(',').ToList<string>();
                    data2D.Add(lineData);
                }
            }
            return data2D;
        }

        public static void print2Dmatrix(List<List<string>> data2D)
        {
            for (int i=0; i < data2D.Count; i++)
            {
                List<string> lineData = data2D[i];
                for (int j=0; j<lineData.Count; j++)
                {
                    // Values are strings, so the numeric format has no effect and each field
                    // prints as read.
                    Console.Write("{0:#### } ", lineData[j]);
                }
                Console.WriteLine();
            }

            Console.WriteLine();
            // Blocks until the user presses return, so this call always pauses the program.
            Console.ReadLine(); //wait for return key
        }


        public static void printDictionary(Dictionary<string, double> DictName)
        {
            foreach (KeyValuePair<string, double> item in DictName)
            { 
                Console.WriteLine("{0,-5} {1:0.000}", item.Key, item.Value);
            }
            Console.WriteLine();
        }

    }

    class Program
    {
        /// <summary>
        /// Reads both files, builds commodities and agents, then iterates prices until they stop
        /// changing, and prints the results.
        /// </summary>
        static void Main(string[] args)
        {
            //List to store all comodities
            List<Commodity> Commodities = new List<Commodity>();
            //List to store all Agents
            List<Agent> Agents = new List<Agent>();
            List<List<string>> endowmentSpace = new List<List<string>>();
            List<List<string>> utilitySpace = new List<List<string>>();

            //Load Endowment and utility files
            string pathAndFileName = "D:\\velmeria\\ModlEcon\\C#_Codes\\tutorial\\ConsoleApp1\\ConsoleApp1\\agent_endow.txt";
            string utilityPath = "D:\\velmeria\\ModlEcon\\C#_Codes\\tutorial\\ConsoleApp1\\ConsoleApp1\\util_param.txt";

            //accept file names and paths to read from user
            Console.Write("Enter path of endowment file: ");
            String filepath = Console.ReadLine();

            Console.Write("Enter name of endowment file: ");
            String filename = Console.ReadLine();
            // The path and file name are joined with this system's directory separator.
            pathAndFileName = Path.Combine(filepath, filename);

            Console.Write("Enter path of Utility Parameters file: ");
            String utilFilepath = Console.ReadLine();

            Console.Write("Enter name of Utility Parameters file: ");
            String utilFilename = Console.ReadLine();
            utilityPath = Path.Combine(utilFilepath, utilFilename);

            Console.WriteLine(pathAndFileName);
            Console.WriteLine(utilityPath);
            Console.WriteLine("Press return to continue");
            Console.ReadLine();

            // The first row holds commodity names and the first column holds agent names; all
            // other cells must parse as doubles.
            endowmentSpace = helperFunctions.read2Dmatrix(pathAndFileName);
            utilitySpace = helperFunctions.read2Dmatrix(utilityPath);

            //create cpommodities from first row of endowmentSpace
            List<string> commodityNames = endowmentSpace[0]; //first row of endowmentspace
            // Column 0 of the header row is the agent label, so commodity k sits at column k+1.
            for (int ii = 1; ii < commodityNames.Count; ii++) // skip first column
            {
                Commodity temp = new Commodity();
                temp.setName(commodityNames[ii]);
                Commodities.Add(temp);
            }
            //print out commodity names
            Console.Write("    ");
            foreach (Commodity C in Commodities)
            {
                Console.Write("{0, 5}  ", C.getName());
            }

                //create agents from first column of endowmentSpace
                for (int ii = 1; ii < endowmentSpace.Count; ii++)  // begin with second row
                {
                    Agent temp = new Agent();
                    temp.setName(endowmentSpace[ii][0]);  // agent name from first column
                    Agents.Add(temp);

                    //now extract endowments from matrix and assign to Agents
                    Dictionary<Commodity, double> Endowments = new Dictionary<Commodity, double>();
                    for (int jj = 1; jj < endowmentSpace[ii].Count(); jj++)
                    {
                        // A row longer than the header throws ArgumentOutOfRange; a non-numeric
                        // cell throws FormatException.
                        Endowments.Add(Commodities[jj - 1], Convert.ToDouble(endowmentSpace[ii][jj]));
                    }
                    temp.setEndowments(Endowments);
                }

                //now to extract utility parameters from utilitySpace
                for (int ii = 1; ii < utilitySpace.Count; ii++)
                {
                    Dictionary<Commodity, double> UtilityParameters = new Dictionary<Commodity, double>();
                    // Weights are rescaled to sum to one so that spending equals income. Example:
                    // 1, 3 becomes 0.25, 0.75. A zero sum divides by zero.
                    double totalParam = 0; 

                    //first compute the sum of the parameters
                    for (int jj = 1; jj < utilitySpace[ii].Count(); jj++)
                    { 
                        totalParam += Convert.ToDouble(utilitySpace[ii][jj]);
                    }

                    //now extract utility parameters from matrix and assign to Agents
                    for (int jj = 1; jj < utilitySpace[ii].Count(); jj++)
                    {
                        // Utility rows are matched to agents by name; a row with no matching agent
                        // is ignored. A duplicated name makes Add throw on the repeated commodity.
                        for (int kk = 0; kk < Agents.Count; kk++)
                        {
                            Agent temp = Agents[kk];
                            if (temp.getName() == utilitySpace[ii][0])
                            {
                                UtilityParameters.Add(Commodities[jj - 1], Convert.ToDouble(utilitySpace[ii][jj])/totalParam);  // by dividing the parameter by the sum
                                                                                                                               //              of the parameters, the sum of parameters is
                                                                                                                               //              normalized to unity.  This is not the same
                                                                                                                               //              as the norm of the parameters, which is based
                                                                                                                               //              on the sum of the squares of the parameters
                                temp.setUtilityParameters(UtilityParameters);
                            }
                        }
                    }
                }

                Console.WriteLine();
                foreach (Agent A in Agents)
                {
                    Console.Write("{0} ", A.getName());
                    A.printDictionary(A.getEndowments());
                }
                Console.WriteLine("Press return to continue");
                Console.ReadLine();

                Console.Write("    ");
                foreach (Commodity C in Commodities)
                {
                    Console.Write("{0, 5}  ", C.getName());
                }
                Console.WriteLine();
                foreach (Agent A in Agents)
                {
                    Console.Write("{0} ", A.getName());
                    A.printDictionary(A.getUtilityParameters());
                }
                Console.WriteLine("Press return to continue");
                Console.ReadLine();

                //initially all commodity prices assumed to be 1.00 by default
                Dictionary<Commodity, double> prices = new Dictionary<Commodity, double>();

                foreach (Commodity C in Commodities)
                {
                    // Start every price at 1; the loop rescales them before use.
                    C.setPrice(1.0);
                    prices.Add(C, C.getPrice());
                }

                // Keyed by name, so two commodities with the same name would make Add throw.
                Dictionary<string, double> PreviousPrices = new Dictionary<string, double>();
                Dictionary<string, double> UpdatedPrices = new Dictionary<string, double>();
                int Iter = 50;
                for (int kk = 0; kk < Iter; kk++)  // demand price loop
            {

                Console.WriteLine(" iter: {0,-5} ",kk);
                // Declared in the round, so the printed excess-demand value is that round's.
                double excessDemandValue = 0;

                Dictionary<Commodity, double> currentPrices = new Dictionary<Commodity, double>();
                Dictionary<Commodity, double> normalisedPrices = new Dictionary<Commodity, double>();
                // This dictionary is never refilled; the loop works on each commodity's own price.
                prices.Clear();

                //compute total ownership for each Commodity across all Agents
                //go through each commodity
                double totalPrice = 0;

                foreach (Commodity C in Commodities)
                {
                    totalPrice += C.getPrice();
                    //create a new owner dictionary for each commodity, then use setOwner method to add to each Commodity;
                    Dictionary<Agent, double> ownerDictionary = new Dictionary<Agent, double>();
                    Dictionary<Commodity, double> AgentEndowments = new Dictionary<Commodity, double>();
                    foreach (Agent A in Agents)
                    {
                        AgentEndowments = A.getEndowments();
                        foreach (KeyValuePair<Commodity, double> item in AgentEndowments)
                        {
                            // Endowment keys are matched by name here, unlike the reference
                            // matching used in Commodity.
                            if (item.Key.getName() == C.getName())
                            {
                                ownerDictionary.Add(A, item.Value);
                            }
                        }
                    }
                    C.setOwner(ownerDictionary);
                }


                double denominator = 1;
                foreach (Commodity C in Commodities)
                {
                    // First scale the prices so they sum to one; this result is then rescaled
                    // below.
                    C.setPrice(C.getPrice() / totalPrice);
                    normalisedPrices.Add(C, C.getPrice());
                    PreviousPrices.Add(C.getName(), C.getPrice());
                    string cStripName = C.getName().Replace(" ", string.Empty);

                    // C1's price is noted before any price is divided by it, so C1 becomes the
                    // numeraire at 1 below wherever its column stands.
                    if (cStripName == "C1" || cStripName == "c1")
                    {
                        denominator = C.getPrice();
                    }
                }

                // The sum-to-one values are discarded; only the rescaling by C1 below is kept.
                normalisedPrices.Clear();
                PreviousPrices.Clear();
                foreach (Commodity C in Commodities)
                {
                    // Prices are divided by C1's price so C1 becomes the numeraire at 1.
                    C.setPrice(C.getPrice() / denominator);
                    normalisedPrices.Add(C, C.getPrice());
                    PreviousPrices.Add(C.getName(), C.getPrice());
                }

                //now compute income, demand and expenditure for each Agent
                foreach (Agent A in Agents)
                {
                    A.computeIncome(Commodities);
                    A.computeDemand(normalisedPrices);
                    A.computeExpenditure(Commodities);
                }

                //now compute excess demand
                Console.WriteLine(" C     Demand Supply    DD-SS  Old Price  New Price");
                foreach (Commodity C in Commodities)
                {
                    // gets demand of each commodity from all agents in previous step and add
                    C.computeDemandByAgent(Agents);
                    C.getDemandByAgent();
                    C.computeDemand();
                    C.computeSupply();

                    Market market = new Market();
                    market.setCommodity(C);
                    market.setTotalDemand(C.getDemand());
                    market.setTotalSupply(C.getSupply());

                    //compute demand-supply excess value
                    excessDemandValue = excessDemandValue + C.getPrice() * (C.getDemand() - C.getSupply());


                    // The price update divides by supply, so a good nobody owns gives infinity or
                    // NaN.
                    market.UpdatePrice(C.getDemand(), C.getSupply(), C.getPrice());
                    Console.WriteLine("{0,-6} {1,6:###.000} {2,6:###.000} {3,8:##0.000} {4,10:##0.00000} {5,10:##0.00000}", C.getName(), C.getDemand(), C.getSupply(), C.getDemand() - C.getSupply(), C.getPrice(), market.getUpdatedPrice());

                    //use commodity method to updateprice
                    C.setPrice(market.getUpdatedPrice());
                    UpdatedPrices.Add(C.getName(), C.getPrice());
                }
                Console.WriteLine("Value of Excess Demand = {0,10:##0.000000 }", excessDemandValue);
                double pricesDifference = 0;

                // Measures convergence as the sum of absolute price changes this round, matched by
                // name. It compares the numeraire-scaled prices with the updated ones.
                foreach (KeyValuePair<string, double> item1 in PreviousPrices)
                {
                    foreach (KeyValuePair<string, double> item2 in UpdatedPrices)
                    {
                        if (item1.Key == item2.Key)
                        {

                            pricesDifference = pricesDifference + Math.Abs(item2.Value - item1.Value);
                        }
                    }
                }
                Console.WriteLine("Price Difference       = {0,10:##0.000000 }", pricesDifference);

                //solution criterion; stop iterations when prices no longer change
                if (pricesDifference < 0.000001)
                {
                    break;
                }

                // Both are cleared so the next round's Add calls do not throw on duplicate names.
                PreviousPrices.Clear();
                UpdatedPrices.Clear();
            }

            // Results use the demand from the last round, computed at the prices before the final
            // update.
            Ledger equilibriumFigures = new Ledger();
            equilibriumFigures.assignAgents(Agents);
            equilibriumFigures.assignCommodities(Commodities);
            equilibriumFigures.printAgentTrades();
            equilibriumFigures.printCommodityTrades();
            equilibriumFigures.printUtilities();
        }
    }
}
