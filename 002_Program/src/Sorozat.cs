/*
 * Finds the start below a limit whose Collatz sequence takes the most steps to reach 1, caching
 * step counts by starting value in a static dictionary that persists between calls.
 */
using System;
using System.Collections.Generic;

namespace Program
{
    internal class Sorozat
    {
        static Dictionary<long, int> memo = new Dictionary<long, int>();

        /// <summary>
        /// Steps forward until reaching 1 or a cached value, then adds that cached count. For 4:
        /// one step to 2, which is cached as 1, giving 2. Only the starting value is cached.
        /// </summary>
        static int CollatzLength(long n)
        {
            long startValue = n;
            int length = 0;

            while (n != 1 && !memo.ContainsKey(n))
            {
                if (n % 2 == 0)
                    n /= 2;
                else
                    n = 3 * n + 1;
                length++;
            }

            if (memo.ContainsKey(n))
            {
                length += memo[n];
            }

            memo[startValue] = length;
            return length;
        }
        /// <summary>
        /// Prints each value after the start down to and including 1; it uses no cache.
        /// </summary>
        public static void CollatzLengthWithPrint(long n)
        {
            while (n != 1)
            {
                if (n % 2 == 0)
                    n /= 2;
                else
                    n = 3 * n + 1;
                Console.WriteLine(n);
            }

        }

        public static void ComputeCollatz(int limit)
        {
            int maxLength = 0;
            int maxStart = 0;

            for (int i = 1; i < limit; i++)
            {
                int length = CollatzLength(i);
                // Strict comparison keeps the smallest start when lengths tie.
                if (length > maxLength)
                {
                    maxLength = length;
                    maxStart = i;
                }
            }

            Console.WriteLine($"2. feladat megoldás: {maxStart}|{maxLength}");
        }
        
    }


}
