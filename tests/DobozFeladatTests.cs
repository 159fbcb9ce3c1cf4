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
            // The 25th A is defective: the B after it opens a place of its own and stays open,
            // while the C goes into the defective A.
            string input = string.Concat(Enumerable.Repeat("AC", 24)) + "ABC";
            string[] output = ProgramRunner.Run(typeof(Box), 5, ("fordulo_3/forrasok/dobozok.txt", input));
            Assert.Equal(new[] { "B", "Maximum length needed: 1", "Total box place needed: 26" }, output);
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
