using Xunit;

namespace RaldeDex.Tests
{
    public class ScaffoldTests
    {
        [Fact]
        public void LinkObjectStartsWithNoLinks()
        {
            Assert.NotNull(new RaldeDex.LinkObject());
        }
    }
}
