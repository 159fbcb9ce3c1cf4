/*
 * Reads box types from a text file as one character stream and packs them, in arrival order, into
 * nesting chains. Every 25th A and every 25th B is marked defective. Each box joins the first open
 * chain that accepts it; otherwise it starts a new chain, which counts as one more crate. After
 * each box, finished chains are removed. The program prints any chains still open, the most chains
 * open at once, and the crate total.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DobozFeladat
{
    internal class Program
    {
        public static List<Box> Boxes = new List<Box>();
        static void Main(string[] args)
        {
            string filePath = "../../../../../fordulo_3/forrasok/dobozok.txt";
            char[] boxTypes = string.Concat(File.ReadAllLines(filePath)).ToCharArray();
            int numberOfA = 0;
            int numberOfB = 0;
            int maxNumberOfBoxesIn = 0;
            int totalCratesNeeded = 0;

            foreach (char boxType in boxTypes)
            {

                bool isDefected = false;
                if(boxType == 'A')
                {
                    numberOfA++;
                    if (numberOfA % 25 == 0)
                    {
                        isDefected = true;
                    }
                }
                if (boxType == 'B')
                {
                    numberOfB++;
                    if (numberOfB % 25 == 0)
                    {
                        isDefected = true;
                    }
                }


                Box b = new Box(boxType,isDefected);

                foreach (var chain in Boxes) { 
                    if(chain.AddedChild(b)){
                        break;
                    }
                }

                if(b.Parent == null)
                {
                    Boxes.Add(b);
                    totalCratesNeeded++;
                }

                // This runs after placement, so a lone C that starts its own chain is counted and
                // then removed at once.
                Boxes.RemoveAll(x => x.ReadyForPackaging());

                if(Boxes.Count > maxNumberOfBoxesIn)
                {
                    maxNumberOfBoxesIn = Boxes.Count;
                }
                
                
            }

            foreach (var chain in Boxes)
            {
                chain.PrintBoxRecursively();
            }

            Console.WriteLine(string.Format("Maximum length needed: {0}",maxNumberOfBoxesIn));
            Console.WriteLine(string.Format("Total box place needed: {0}", totalCratesNeeded));
        }
    }
}
