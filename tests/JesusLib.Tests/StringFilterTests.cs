/*
 * Tests StringFilter. Load fills the shared instance from a file with one word per line, and
 * CheckFilter returns the matched banned word or null.
 */
using System.IO;
using Xunit;

namespace JesusLib.Tests
{
    public class StringFilterTests
    {
        [Fact]
        public void LoadReadsWordsAndSkipsBlankLines()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The blank line is skipped and the spaces around "bad" are trimmed. The
                // spaced-out "b a d" still matches the stored word.
                File.WriteAllText(path, "fool\n\n  bad  \n");
                StringFilter.Load(path);
            }
            finally
            {
                File.Delete(path);
            }
            Assert.Equal("bad", StringFilter.instance.CheckFilter("you are b a d"));
            Assert.Equal("fool", StringFilter.instance.CheckFilter("a fool"));
        }

        [Fact]
        public void EarliestStartWinsAndCleanTextGivesNull()
        {
            var filter = new StringFilter();
            filter.Add("bc");
            filter.Add("abcd");
            // When two words match, the one that starts earliest wins: "abcd" starts at index 1,
            // before "bc" at index 2.
            Assert.Equal("abcd", filter.CheckFilter("xabcd"));
            Assert.Equal("bc", filter.CheckFilter("xabc"));
            Assert.Null(filter.CheckFilter("hello"));
            Assert.Null(filter.CheckFilter(""));
        }
    }
}
