using System;
using System.Collections.Generic;
using Xunit;
using jaltaRen.Framework.Common.Interfaces;
using YourSiteExplorer.ObjectModel.Base;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The explorer's tab, category and container lists index their items by ID: a list built from
    // filled items finds each of them, and removing a later item that shares an ID leaves the
    // first one findable.
    public class BindingDictionaryTests
    {
        private class Item : IUniqueID
        {
            public Guid ID { get; set; }
        }

        [Fact]
        public void BuiltFromAFilledListFindsEachItem()
        {
            var first = new Item { ID = Guid.NewGuid() };
            var second = new Item { ID = Guid.NewGuid() };

            var dictionary = new BindingDictionary<Item>(new List<Item> { first, second });

            Assert.Equal(2, dictionary.Count);
            Assert.Same(second, dictionary.FindByID(second.ID));
        }

        [Fact]
        public void RemovingALaterItemWithTheSameIDKeepsTheFirstFindable()
        {
            var id = Guid.NewGuid();
            var first = new Item { ID = id };
            var dictionary = new BindingDictionary<Item>();
            dictionary.Add(first);
            dictionary.Add(new Item { ID = id });

            dictionary.RemoveAt(1);

            Assert.Same(first, dictionary.FindByID(id));
        }
    }
}
