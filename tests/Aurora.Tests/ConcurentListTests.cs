/*
 * Checks ConcurentList's turn order. GetNext returns null on an empty list, hands out items in
 * insertion order and wraps to the first after the last. Removing an item that was already handed
 * out keeps the turn on the item that would come next.
 */
using ConcurentCollection;
using Xunit;

namespace Aurora.Tests
{
    public class ConcurentListTests
    {
        [Fact]
        public void GetNextWalksTheListAndWrapsRound()
        {
            var list = new ConcurentList<string>();
            Assert.Null(list.GetNext());
            list.Add("A");
            list.Add("B");
            list.Add("C");

            Assert.Equal("A", list.GetNext());
            Assert.Equal("B", list.GetNext());
            Assert.Equal("C", list.GetNext());
            Assert.Equal("A", list.GetNext());
        }

        [Fact]
        public void RemovingAnEarlierItemKeepsTheTurnOrder()
        {
            var list = new ConcurentList<string>();
            list.Add("A");
            list.Add("B");
            list.Add("C");
            list.GetNext();
            list.GetNext();

            // After A and B were handed out, removing A must not shift the turn, so C comes next.
            // Removing X, which is absent, changes nothing.
            list.Remove("A");
            list.Remove("X");

            Assert.Equal(2, list.Count);
            Assert.Equal("C", list.GetNext());
            Assert.Equal("B", list.Find(e => e == "B"));
            Assert.Null(list.Find(null));
        }
    }
}
