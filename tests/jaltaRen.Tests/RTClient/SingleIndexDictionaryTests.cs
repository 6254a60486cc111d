using System;
using jaltaRen.Realtime;
using Xunit;

namespace jaltaRen.Tests.RTClient
{
    /// <summary>
    /// The realtime dictionary reached by key and by a second index (343 SingleIndexDictionary).
    /// </summary>
    public class SingleIndexDictionaryTests
    {
        [Fact]
        public void A_second_add_of_the_same_key_under_a_new_index_leaves_no_stray_index()
        {
            var dictionary = new SingleIndexDictionary();
            dictionary.Add("agent", 1, "first");

            Assert.Throws<ArgumentException>(() => dictionary.Add("agent", 2, "second"));

            Assert.False(dictionary.ContainsByIndex(2));
            Assert.Null(dictionary.GetByIndex(2));
            Assert.Equal("first", dictionary.GetByIndex(1));
        }
    }
}
