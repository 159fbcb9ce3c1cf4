using System.Linq;
using DobozFeladat;
using Xunit;

namespace Tests
{
    public class DobozFeladatTests
    {
        [Fact]
        public void ProgramPrintsOpenChainsAndBothFigures()
        {
            // The 25th A is defective: the B after it opens a place of its own, while the C goes
            // into the defective A. Two more A make three places open at once before the last C
            // closes the B, and the line break at the end is no box.
            string input = string.Concat(Enumerable.Repeat("AC", 24)) + "ABCAAC\n";
            string[] output = ProgramRunner.Run(typeof(Box), 5, ("fordulo_3/forrasok/dobozok.txt", input));
            Assert.Equal(new[] { "A", "A", "Maximum length needed: 3", "Total box place needed: 28" }, output);

            // The place that the last box opens counts too.
            output = ProgramRunner.Run(typeof(Box), 5, ("fordulo_3/forrasok/dobozok.txt", "AA"));
            Assert.Equal("Maximum length needed: 2", output[2]);
        }

        [Fact]
        public void PlainBoxesTakeOnlySmallerTypes()
        {
            Assert.True(new Box('A').AddedChild(new Box('B')));
            Assert.True(new Box('A').AddedChild(new Box('C')));
            Assert.False(new Box('A').AddedChild(new Box('A')));
            Assert.True(new Box('B').AddedChild(new Box('C')));
            Assert.False(new Box('B').AddedChild(new Box('B')));
            Assert.False(new Box('C').AddedChild(new Box('C')));
        }

        [Fact]
        public void NewBoxIsHandedDownToTheInnermostBox()
        {
            var a = new Box('A');
            var b = new Box('B');
            var c = new Box('C');
            a.AddedChild(b);
            Assert.False(a.AddedChild(new Box('B')));
            Assert.True(a.AddedChild(c));
            Assert.Same(c, b.Child);
            Assert.Same(b, c.Parent);
        }

        [Fact]
        public void DefectiveBoxes()
        {
            Assert.False(new Box('A', true).AddedChild(new Box('B')));
            Assert.True(new Box('A', true).AddedChild(new Box('C')));
            Assert.False(new Box('B', true).AddedChild(new Box('C')));
        }

        [Fact]
        public void ChainIsReadyWhenItsInnermostBoxIsCOrDefectiveB()
        {
            var chain = new Box('A');
            Assert.False(chain.ReadyForPackaging());
            chain.AddedChild(new Box('B'));
            Assert.False(chain.ReadyForPackaging());
            chain.AddedChild(new Box('C'));
            Assert.True(chain.ReadyForPackaging());

            var withDefectiveB = new Box('A');
            withDefectiveB.AddedChild(new Box('B', true));
            Assert.True(withDefectiveB.ReadyForPackaging());
        }
    }
}
