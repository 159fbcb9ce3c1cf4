/*
 * Checks the program three ways: end to end through ProgramRunner, by calling private static
 * methods of Program.Program through reflection, and by driving VirusVoid and Virus directly.
 * VirusVoid keeps its contact map and infected set in static fields, so a test must set both
 * before it calls SpreadBFS.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Program;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        [Fact]
        public void ProgramRunsEveryTask()
        {
            string boxes = string.Concat(Enumerable.Repeat("AC", 24)) + "ABC";
            string contacts = "1 2\n2 3\n3 4\n4 5\n5 6\n6 7\n7 8\n3 9\n9 10\n20 21\n";
            string[] output = ProgramRunner.Run(typeof(VirusVoid), 3,
                ("forrasok/dobozok.txt", boxes), ("forrasok/elek.txt", contacts));

            Assert.Equal("Task B with Defective Boxes: Maximum number of active packing locations: 2", output[0]);
            Assert.Equal("2. feladat megoldás: 837799|524", output[1]);

            // Feladat_3: the 1061 four-digit primes with their sorted digits, how many digit
            // multisets at least six of them share, then those groups.
            string[] primes = output.Skip(2).TakeWhile(line => line.StartsWith("(")).ToArray();
            Assert.Equal(1061, primes.Length);
            // Each prime line pairs the number with its digits in ascending order, so 1009 is
            // listed with 0019.
            Assert.Equal("(1009,0019),", primes[0]);
            // The line right after the last prime holds the group count.
            Assert.Equal("42", output[2 + primes.Length]);
            Assert.Equal(42, output.Count(line => line.StartsWith("Group: ")));
            Assert.Contains("Group: 1379", output);

            string[] infection = output.SkipWhile(line => !line.StartsWith("Infected people count")).ToArray();
            Assert.Equal(new[]
            {
                "Infected people count: 12",
                "Unique people count: 12",
                "Number of infection trees: 2",
                "All unique people infected: True",
                "Virus 2",
                "  Virus 3",
                "    Virus 4",
                "      Virus 5",
                "        Virus 6",
                "          Virus 7",
                "    Virus 9",
                "      Virus 10",
                "8",
                "4",
                "Infected people count: 8",
                "Unique people count: 12",
                "All unique people infected: False",
                "People not infected:",
                "1", "8", "20", "21",
            }, infection);
        }

        /// <summary>
        /// Invoke gets a null target because the looked-up methods are static.
        /// </summary>
        static object CallPrivate(string name, params object[] arguments) =>
            typeof(Program.Program).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);

        /// <summary>
        /// The private method takes (type, defect) tuples; the inner box is always passed as not
        /// defective here.
        /// </summary>
        static bool CanContain(char outer, bool outerDefect, char inner) =>
            (bool)CallPrivate("CanContain", (outer, outerDefect), (inner, false));

        [Fact]
        public void CanContainFollowsTypeAndDefect()
        {
            Assert.True(CanContain('A', false, 'B'));
            Assert.True(CanContain('A', false, 'C'));
            Assert.False(CanContain('A', false, 'A'));
            Assert.False(CanContain('A', true, 'B'));
            Assert.True(CanContain('A', true, 'C'));
            Assert.True(CanContain('B', false, 'C'));
            Assert.False(CanContain('B', false, 'B'));
            Assert.False(CanContain('B', true, 'C'));
            Assert.False(CanContain('C', false, 'C'));
        }

        static int MaxActiveLocations(string boxes)
        {
            // Console output is captured because the method prints its result instead of returning
            // it; the old writer is put back in finally, so a failing call leaves later output
            // intact.
            var previous = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                // A char[] cannot convert to object[], so params wraps it as the single argument
                // the method receives.
                CallPrivate("TaskBWithDefectiveBoxes", boxes.ToCharArray());
            }
            finally
            {
                Console.SetOut(previous);
            }
            // The count is the last space-separated word of the printed sentence.
            return int.Parse(writer.ToString().Trim().Split(' ').Last());
        }

        [Fact]
        public void LocationClosesOnCOrDefectiveB()
        {
            // The second A finds the first location closed by its C, so only one is ever open.
            Assert.Equal(1, MaxActiveLocations("ACA"));
            // The 25th B is defective and its own location closes at once.
            Assert.Equal(24, MaxActiveLocations(new string('B', 25)));
        }

        [Fact]
        public void SpreadBFSStopsAtMaxDepthAndTakesEachPersonOnce()
        {
            // Person 4 can be reached from both 2 and 3, which tests that it is taken only once.
            VirusVoid.Contacts = new Dictionary<int, List<int>>
            {
                [1] = new List<int> { 2, 3 },
                [2] = new List<int> { 4 },
                [3] = new List<int> { 4 },
                [4] = new List<int> { 5 },
            };
            VirusVoid.InfectedPeople = new HashSet<int> { 1 };
            var root = new Virus(1);

            // With maximum depth 2, person 1 reaches 2 and 3, then 2 reaches 4 first; 3 gets no
            // child because 4 is already infected, and 5 would be at depth 3, so it is never
            // added.
            VirusVoid.SpreadBFS(root, 2);

            Assert.Equal(new[] { 2, 3 }, root.Infected.Select(v => v.Name));
            var four = Assert.Single(root.Infected[0].Infected);
            Assert.Equal(4, four.Name);
            Assert.Empty(root.Infected[1].Infected);
            Assert.Empty(four.Infected);
            Assert.Equal(new[] { 1, 2, 3, 4 }, VirusVoid.InfectedPeople.OrderBy(p => p));
        }

        [Fact]
        public void CountInfectedInDepthRangeIncludesBothBounds()
        {
            var root = new Virus(0);
            var node = root;
            // Builds a chain 0, 1, 2, 3 in which each name equals its depth.
            for (int depth = 1; depth <= 3; depth++)
            {
                var next = new Virus(depth);
                node.Infect(next);
                node = next;
            }

            Assert.Equal(1, root.CountInfectedInDepthRange(0, 0));
            Assert.Equal(2, root.CountInfectedInDepthRange(1, 2));
            // An upper bound past the deepest node is allowed and counts only node 3.
            Assert.Equal(1, root.CountInfectedInDepthRange(3, 10));
        }
    }
}
