/*
 * Builds infection trees over a directed contact list read as "person1 person2" lines. Virus is a
 * tree node holding a person number, parent, children and depth. VirusVoid loads edges into static
 * Contacts and uniquePeople, then SpreadBFS grows a tree breadth-first from a root. It attaches
 * each contact not yet in InfectedPeople as a child, so within one spread each person appears at
 * most once. ListAllInfectionTreeVoid starts a new tree from every person not yet reached, and
 * Previous grows one depth-limited tree from person 2 and prints statistics. Contacts and
 * uniquePeople keep whatever earlier calls added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Program
{
    public class Virus
    {
        public int Name { get; set; }
        public Virus Parent { get; set; }
        public List<Virus> Infected { get; private set; }
        public int InfectionTurn { get; set; }
        /// <summary>
        /// Roots are built here and leave Parent null.
        /// </summary>
        public Virus(int name, int infectionTurn = 0)
        {
            this.Name = name;
            this.Infected = new List<Virus>();
            this.InfectionTurn = infectionTurn;
        }

        public Virus(int name, Virus parent, int infectionTurn = 0) : this(name, infectionTurn)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// Links both directions: the child's Parent and this node's child list; repeated calls
        /// append the same node again.
        /// </summary>
        public void Infect(Virus virus)
        {
            virus.Parent = this;
            this.Infected.Add(virus);
        }

        /// <summary>
        /// Pre-order print, indenting two spaces per level below this node.
        /// </summary>
        public void PrintInfectionTree(string indent = "")
        {
            Console.WriteLine($"{indent}Virus {this.Name}");
            foreach (var infectedVirus in this.Infected)
            {
                infectedVirus.PrintInfectionTree(indent + "  ");
            }
        }

        /// <summary>
        /// This node counts as depth 0, so maxDepth 0 prints only it and maxDepth 1 adds its direct
        /// children.
        /// </summary>
        public void PrintInfectionTreeWithDepth(int maxDepth, int currentDepth = 0, string indent = "")
        {
            if (currentDepth > maxDepth) return; // Stop printing after max depth

            Console.WriteLine($"{indent}Virus {this.Name}");
            foreach (var infectedVirus in this.Infected)
            {
                infectedVirus.PrintInfectionTreeWithDepth(maxDepth, currentDepth + 1, indent + "  ");
            }
        }
        /// <summary>
        /// Counts nodes whose depth below this one lies within [minDepth, maxDepth], this node
        /// being depth 0; the walk still visits the whole subtree, past maxDepth.
        /// </summary>
        public int CountInfectedInDepthRange(int minDepth, int maxDepth, int currentDepth = 0)
        {
            int count = 0;

            // If current depth is within the specified range, increment the count
            if (currentDepth >= minDepth && currentDepth <= maxDepth)
            {
                count += 1;
            }

            // Go deeper into the tree
            foreach (var infectedVirus in this.Infected)
            {
                count += infectedVirus.CountInfectedInDepthRange(minDepth, maxDepth, currentDepth + 1);
            }

            return count;
        }

    }
    internal class VirusVoid
    {

        /// <summary>
        /// Directed adjacency from the first number on a line to the second; people appearing only
        /// second have no key.
        /// </summary>
        public static Dictionary<int, List<int>> Contacts = new Dictionary<int, List<int>>();
        public static HashSet<int> InfectedPeople = new HashSet<int>();

        /// <summary>
        /// Kept in first-seen order, which decides the order roots are tried; Contains here scans
        /// the list linearly.
        /// </summary>
        public static List<int> uniquePeople = new List<int>();
        public static HashSet<int> NewInfectedPeople = new HashSet<int>();
        public static void ListAllInfectionTreeVoid()
        {
            string filePath = @"../../../forrasok/elek.txt";

            string[] lines = File.ReadAllLines(filePath);
            foreach (string line in lines)
            {
                // Expects two integers separated by one space; Convert.ToInt32 throws on anything
                // else.
                string[] split = line.Split(' ');
                int person1 = Convert.ToInt32(split[0]);
                int person2 = Convert.ToInt32(split[1]);

                if (!uniquePeople.Contains(person1))
                {
                    uniquePeople.Add(person1);
                }
                if (!uniquePeople.Contains(person2))
                {
                    uniquePeople.Add(person2);
                }

                if (Contacts.ContainsKey(person1))
                {
                    Contacts[person1].Add(person2);
                }
                else
                {
                    Contacts[person1] = new List<int> { person2 };
                }
            }

            InfectedPeople.Clear();
            int amountOfInfections = 0;

            // Tree count depends on this order. With lines "1 2" and "3 1" the order is 1, 2, 3;
            // tree 1 takes 2, and 3 starts its own tree but cannot reach 1, now taken.
            foreach (var person in uniquePeople)
            {
                if (!InfectedPeople.Contains(person))
                {
                    amountOfInfections++;
                    Virus root = new Virus(person, 0); // Start new root node
                    InfectedPeople.Add(person);
                    // int.MaxValue removes the depth limit, so the tree covers everything
                    // reachable from this root.
                    SpreadBFS(root, int.MaxValue);
                }
            }
            //how many people are infected
            Console.WriteLine($"Infected people count: {InfectedPeople.Count}");
            Console.WriteLine($"Unique people count: {uniquePeople.Count}");
            Console.WriteLine($"Number of infection trees: {amountOfInfections}");


            // Check if all unique people are in the InfectedPeople set
            bool allInfected = uniquePeople.All(person => InfectedPeople.Contains(person));
            Console.WriteLine($"All unique people infected: {allInfected}");
            if (!allInfected)
            {
                var uninfectedPeople = uniquePeople.Where(person => !InfectedPeople.Contains(person)).ToList();
                Console.WriteLine("People not infected:");
                foreach (var person in uninfectedPeople)
                {
                    Console.WriteLine(person);
                }
            }
        }
        public static void Previous()
        {
            string filePath = @"../../../forrasok/elek.txt";

            string[] lines = File.ReadAllLines(filePath);
            foreach (string line in lines)
            {
                string[] split = line.Split(' ');
                int person1 = Convert.ToInt32(split[0]);
                int person2 = Convert.ToInt32(split[1]);

                if (!uniquePeople.Contains(person1))
                {
                    uniquePeople.Add(person1);
                }
                if (!uniquePeople.Contains(person2))
                {
                    uniquePeople.Add(person2);
                }

                if (Contacts.ContainsKey(person1))
                {
                    Contacts[person1].Add(person2);
                }
                else
                {
                    Contacts[person1] = new List<int> { person2 };
                }
            }

            // Person 2 is added to InfectedPeople before spreading so that a contact leading back
            // to it does not attach it again.
            Virus root = new Virus(2, 0);
            InfectedPeople.Clear();
            InfectedPeople.Add(2);
            // Nodes at depth 5 are attached but not expanded, so the tree spans depths 0 to 5.
            SpreadBFS(root, 5);
            root.PrintInfectionTree();
            Console.WriteLine(InfectedPeople.Count);
            // Counts tree nodes at depths 3 through 10; since the spread stopped at 5, this covers
            // depths 3 to 5.
            Console.WriteLine(root.CountInfectedInDepthRange(3,10));
            //how many people are infected
            Console.WriteLine($"Infected people count: {InfectedPeople.Count}");
            Console.WriteLine($"Unique people count: {uniquePeople.Count}");


            // Check if all unique people are in the InfectedPeople set
            bool allInfected = uniquePeople.All(person => InfectedPeople.Contains(person));
            Console.WriteLine($"All unique people infected: {allInfected}");
            if (!allInfected)
            {
                var uninfectedPeople = uniquePeople.Where(person => !InfectedPeople.Contains(person)).ToList();
                Console.WriteLine("People not infected:");
                foreach (var person in uninfectedPeople)
                {
                    Console.WriteLine(person);
                }
            }
        }

        /// <summary>
        /// Breadth-first, so each person is attached under the first node to reach them, at the
        /// smallest depth, ties going by queue and contact-list order. Marking as infected at
        /// enqueue time keeps a person from being queued twice. The caller must add the root to
        /// InfectedPeople first. Each child's depth is its parent's plus one and is stored as
        /// InfectionTurn.
        /// </summary>
        public static void SpreadBFS(Virus rootVirus, int maxDepth)
        {
            Queue<(Virus, int)> queue = new Queue<(Virus, int)>();
            queue.Enqueue((rootVirus, 0));
            while (queue.Count > 0)
            {
                var (virus, currentDepth) = queue.Dequeue();

                // A node at maxDepth is still dequeued but contributes no children.
                if (currentDepth >= maxDepth)
                {
                    continue;
                }

                if (Contacts.ContainsKey(virus.Name))
                {

                    foreach (var contact in Contacts[virus.Name])
                    {
                        if (!InfectedPeople.Contains(contact))
                        {
                            var newVirus = new Virus(contact, currentDepth + 1);
                            virus.Infect(newVirus);
                            InfectedPeople.Add(contact);

                            queue.Enqueue((newVirus, currentDepth + 1));
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Depth-first variant: unlike SpreadBFS, an already infected contact still gets a new
        /// child node and is recursed into, so a person can appear several times and only maxDepth
        /// ends the recursion. Every node's InfectionTurn is 0.
        /// </summary>
        public static void Spread(Virus virus, int maxDepth, int currentDepth = 0)
        {
            if (currentDepth >= maxDepth)
                return;

            if (Contacts.ContainsKey(virus.Name))
            {

                foreach (var contact in Contacts[virus.Name])
                {
                    if (!InfectedPeople.Contains(contact))
                    {

                        var newVirus = new Virus(contact, 0);
                        virus.Infect(newVirus);
                        InfectedPeople.Add(contact);
                        Spread(newVirus, maxDepth, currentDepth + 1);
                    }
                    else
                    {
                        var newVirus = new Virus(contact, 0);
                        virus.Infect(newVirus);
                        Spread(newVirus, maxDepth, currentDepth + 1);
                    }
                }
            }
        }

    }
}
