/*
 * Reads a stream of box letters and simulates nesting them into packing locations, then runs the
 * other tasks one after another. Each box goes on top of the first open location whose last box
 * can hold it, otherwise it opens a new location. Locations are closed as soon as they hold a box
 * that can take nothing more, and the peak number of open locations is reported.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace Program
{
    class Program
    {
        public static List<List<(char, bool)>> Boxes = new List<List<(char, bool)>>();

        static void Main(string[] args)
        {
            string filePath = @"../../../forrasok/dobozok.txt";
            // All lines are joined with no separator, so line breaks vanish and every remaining
            // character counts as one box.
            char[] AllBoxes = string.Concat(File.ReadAllLines(filePath)).ToCharArray();

            TaskBWithDefectiveBoxes(AllBoxes);
            Sorozat.ComputeCollatz(1000000);
            Feladat3.Feladat_3();
            // Both VirusVoid calls share that class's static collections, so they run in this
            // order against the same state.
            VirusVoid.ListAllInfectionTreeVoid();
            VirusVoid.Previous();
        }

        static void TaskBWithDefectiveBoxes(Char[] AllBoxes)
        {
            Boxes.Clear();
            int maxActiveLocations = 0;
            int aBoxesCounter = 0;
            int bBoxesCounter = 0;

            foreach (char boxType in AllBoxes)
            {
                bool needsNewLocation = true;
                bool isDefect = false;

                if (boxType == 'A')
                {
                    aBoxesCounter++;
                    // Counters are kept per type, so the 25th, 50th, 75th… A box is defective, and
                    // independently the 25th, 50th… B box; other letters are never defective.
                    if (aBoxesCounter % 25 == 0)
                    {
                        isDefect = true;
                    }
                }

                else if (boxType == 'B')
                {
                    bBoxesCounter++;
                    if (bBoxesCounter % 25 == 0)
                    {
                        isDefect = true;
                    }
                }
                (char type, bool defect) newBox = (boxType, isDefect);


                // First fit: locations are tried in creation order and only the top box of each is
                // checked.
                foreach (var list in Boxes)
                {
                    if (CanContain(list.Last(), newBox))
                    {
                        list.Add(newBox);

                        needsNewLocation = false;
                        break;
                    }
                }

                if (needsNewLocation)
                {
                    Boxes.Add(new List<(char, bool)> { newBox });
                }
                // These removals run after placing the box and before measuring, so a location
                // that just received a C, or a defective B, never counts toward the maximum.
                Boxes.RemoveAll(location => location.Any(box => box.Item1 == 'C'));
                Boxes.RemoveAll(location => location.Any(box => box.Item1 == 'B' && box.Item2));

                maxActiveLocations = Math.Max(maxActiveLocations, Boxes.Count);

            }
            Console.WriteLine($"Task B with Defective Boxes: Maximum number of active packing locations: {maxActiveLocations}");

        }
        /// <summary>
        /// Only the outer box's defect flag matters; the inner box's flag is ignored. Any outer
        /// letter other than A or B falls through to false.
        /// </summary>
        static bool CanContain((char, bool) outer, (char, bool) inner)
        {
            char outerType = outer.Item1;
            bool isOuterDefect = outer.Item2;
            char innerType = inner.Item1;

            // 'A' boxes can only contain 'B' or 'C' boxes, unless they are defective (then only 'C')
            if (outerType == 'A')
            {
                if (isOuterDefect)
                    return innerType == 'C'; // Defective 'A' can only contain 'C'
                else
                    return innerType == 'B' || innerType == 'C'; // Non-defective 'A' can contain 'B' or 'C'
            }
            // 'B' boxes can only contain 'C' boxes, unless the outer 'B' is defective (then nothing)
            else if (outerType == 'B')
            {
                if (isOuterDefect)
                    return false; // Defective 'B' cannot contain anything
                else
                    return innerType == 'C'; // Non-defective 'B' can only contain 'C'
            }

            return false; // 'C' cannot contain anything
        }

        private static void Feladat2(string path, char[] AllBoxes)
        {
            foreach (char c in AllBoxes)
            {
            }

        }
    }
}
