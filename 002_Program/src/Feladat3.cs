/*
 * Looks for four-digit primes whose digits, ignoring order, are shared by at least six primes, and
 * does the search two ways. The first pass walks 1000 to 9999, prints each prime with its sorted
 * digits, groups those sorted-digit arrays through IntArrayComparer and prints how many groups
 * have six or more members. The second pass has PermutationGenerator enumerate four-digit
 * sequences grouped by a sorted-digit key. It then prints every group that holds at least six
 * primes, listing all of the group's sequences, prime or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Program
{
class Doboz
{
    public char Type { get; set; }
    public Doboz(char Type)
    {
        this.Type = Type;
    }
}
class Feladat3
{
	public static void Feladat_3()
	{
		var primes = new List<int>();

        // Starting at 1000 and stopping before 10000 keeps only four-digit numbers, so every
        // sorted-digit array has length 4; for example, 1973 prints as "(1973,1379),".
        for (int i = 1000; i < 10000; i++)
        {
            if (IsPrime(i))
            {
                primes.Add(i);

                string sortedDigits = string.Join("", GetSortedDigits(i));
                Console.WriteLine($"({i},{sortedDigits}),");
            }
        }

        var groupedByDigits = new List<int[]>();

        foreach (var prime in primes)
        {
            groupedByDigits.Add(GetSortedDigits(prime));
        }

		// GroupBy needs IntArrayComparer because arrays compare by reference by default, so no two
		// arrays would ever group; with it, 1237 and 1723 both map to [1,2,3,7] and land in one
		// group.
		int count = groupedByDigits
            .GroupBy(x => x, new IntArrayComparer())
            .Select(g => new KeyValuePair<int[], int>(g.Key, g.Count()))
            .Where(kvp => kvp.Value >= 6)
            .ToList()
            .Count();
		Console.WriteLine(count);
            // Each position picks any pool index independently, so digits can repeat, as in 1111;
            // the doubled 2 and 3 only produce identical sequences, which the generator drops, so
            // the result covers every number from 1000 to 9999.
            int[] digits = { 0, 1, 2, 2, 3, 3, 4, 5, 6, 7, 8, 9 };
            int length = 4;

            var generator = new PermutationGenerator();
            generator.GeneratePermutations(digits, length);

            // Only the prime members are counted toward the six, but the whole group, composites
            // included, is kept for printing.
            var filteredGroups = generator.GroupedPermutations
                .Where(group => group.Value.Count(permutation => IsPrime(int.Parse(string.Join("", permutation)))) >= 6)
                .ToList();

            foreach (var group in filteredGroups)
            {
                Console.WriteLine("Group: " + group.Key);
                foreach (var permutation in group.Value)
                {
                    Console.WriteLine(string.Join("", permutation));
                }
                Console.WriteLine();
            }
        }

        /// <summary>
        /// The digits come from the decimal string, so 1009 yields [0,0,1,9]; sorting makes any
        /// reordering of the same digits give equal arrays.
        /// </summary>
        static int[] GetSortedDigits(int number)
        {
            var digits = number.ToString().Select(c => int.Parse(c.ToString())).ToArray();
            Array.Sort(digits);
            return digits;
        }

        /// <summary>
        /// Trial division: even numbers above 2 are rejected at once, and only odd divisors up to
        /// the square root are tried; for 9991 the bound is 99 and the divisor 97 is found (97 ×
        /// 103).
        /// </summary>
        static bool IsPrime(int number)
        {
            if (number <= 1) return false;
            if (number == 2) return true;
            if (number % 2 == 0) return false;

            int sqrt = (int)Math.Floor(Math.Sqrt(number));
            for (int i = 3; i <= sqrt; i += 2)
            {
                if (number % i == 0) return false;
            }

            return true;
        }
    }

    class IntArrayComparer : IEqualityComparer<int[]>
    {
        /// <summary>
        /// Arrays are equal only if their lengths match and every position matches; a null on
        /// either side, even both, returns false.
        /// </summary>
        public bool Equals(int[] x, int[] y)
        {
            if (x == null || y == null)
                return false;

            if (x.Length != y.Length)
                return false;

            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] != y[i])
                    return false;
            }

            return true;
        }

        public int GetHashCode(int[] obj)
        {
            if (obj == null)
                return 0;

            // Order-sensitive hash, so sorted inputs are required for anagrams to collide; [1,2]
            // gives 17*31+1 = 528, then 528*31+2 = 16370.
            int hash = 17;
            foreach (var value in obj)
            {
                hash = hash * 31 + value;
            }

            return hash;
        }
    }
	/// <summary>
	/// Collects generated sequences, dropping exact repeats, into lists keyed by their digits in
	/// ascending order.
	/// </summary>
	class PermutationGenerator
    {
        public Dictionary<string, List<int[]>> GroupedPermutations { get; private set; }
        private HashSet<string> uniquePermutations;

        public PermutationGenerator()
        {
            GroupedPermutations = new Dictionary<string, List<int[]>>();
            uniquePermutations = new HashSet<string>();
        }

        public void GeneratePermutations(int[] digits, int length)
        {
            // A single buffer of the requested length is reused through the whole recursion and
            // filled one position per level.
            GeneratePermutations(digits, new int[length], 0);
        }

        private void GeneratePermutations(int[] digits, int[] current, int index)
        {
            if (index == current.Length)
            {
                // Leading-zero sequences are dropped only once the buffer is full, so the
                // recursion still visits them.
                if (current[0] != 0) // Skip permutations starting with 0
                {
                    AddPermutation(current);
                }
            }
            else
            {
                for (int i = 0; i < digits.Length; i++)
                {
                    current[index] = digits[i];
                    GeneratePermutations(digits, current, index + 1);
                }
            }
        }

        private void AddPermutation(int[] permutation)
        {
            // The group key is the sorted digits joined as text, e.g. [3,1,0,2] becomes "0123";
            // uniqueKey keeps the original order to spot exact repeats.
            string key = string.Concat(permutation.OrderBy(x => x));
            string uniqueKey = string.Join("", permutation);

            if (!uniquePermutations.Contains(uniqueKey))
            {
                uniquePermutations.Add(uniqueKey);
                if (!GroupedPermutations.ContainsKey(key))
                {
                    GroupedPermutations[key] = new List<int[]>();
                }
                // The clone is needed because the buffer is overwritten by later recursion;
                // storing it directly would leave every list entry pointing at the last sequence.
                GroupedPermutations[key].Add((int[])permutation.Clone());
            }
        }

        public void PrintGroupedPermutations()
        {
            foreach (var group in GroupedPermutations)
            {
                Console.WriteLine("Group: " + group.Key);
                foreach (var permutation in group.Value)
                {
                    Console.WriteLine(string.Join("", permutation));
                }
                Console.WriteLine();
            }
        }
    }
}
