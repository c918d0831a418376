/*
 * Checks how the client's event provider handles handlers added to and removed from OnSessionOpen,
 * counting runs with OpenCount. It covers duplicate adds, removals that match nothing, and
 * Dispose. It also reads the private m_ConnectionPoint field by reflection to see when the
 * provider holds a connection point and when it lets it go.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using velviNor.Stubs;
using Xunit;

namespace velviNor.Tests
{
    public class EventProviderTests
    {
        private readonly Member alice = new Member();
        /// <summary>
        /// Counts Opened calls, and OpenCount sets it back to zero before each session.
        /// </summary>
        private int opened;

        private void Opened()
        {
            opened++;
        }

        /// <summary>Opens and closes a session and tells how many OnSessionOpen handlers ran.</summary>
        private int OpenCount()
        {
            opened = 0;
            Assert.True(alice.Client.OpenSession("provider", 5000, "alice", "password"));
            Assert.True(alice.Client.CloseSession());
            return opened;
        }

        [Fact]
        public void EachAddConnectsAndEachRemoveTakesOneMatch()
        {
            alice.Events.OnSessionOpen += Opened;
            alice.Events.OnSessionOpen += Opened;
            Assert.Equal(2, OpenCount());

            alice.Events.OnSessionOpen -= Opened;
            Assert.Equal(1, OpenCount());

            // A new lambda is not equal to Opened, so this removal matches nothing and the one
            // remaining handler still runs.
            alice.Events.OnSessionOpen -= () => opened += 10;
            Assert.Equal(1, OpenCount());
        }

        [Fact]
        public void LastRemoveReleasesTheConnectionPointAndAnAddAdvisesAnew()
        {
            IVideoClientEvents_Event events = StandIn.Events(alice.Client);
            FieldInfo connectionPoint = events.GetType().GetField("m_ConnectionPoint", BindingFlags.NonPublic | BindingFlags.Instance);
            // Removing before any add matches nothing and must not throw.
            events.OnSessionOpen -= Opened;
            events.OnSessionOpen += Opened;
            IConnectionPoint first = (IConnectionPoint)connectionPoint.GetValue(events);

            events.OnSessionOpen -= Opened;
            Assert.Null(connectionPoint.GetValue(events));

            events.OnSessionOpen += Opened;
            Assert.NotNull(connectionPoint.GetValue(events));
            // Adding after the last removal advises afresh, so the field holds a different
            // connection point object than before.
            Assert.NotSame(first, connectionPoint.GetValue(events));
            Assert.Equal(1, OpenCount());
        }

        [Fact]
        public void DisposeUnadvisesEveryConnection()
        {
            alice.Events.OnSessionOpen += Opened;
            alice.Events.OnSessionOpen += Opened;

            ((IDisposable)alice.Events).Dispose();

            // Both earlier handlers were unadvised, so opening a session runs none of them.
            Assert.Equal(0, OpenCount());
            alice.Events.OnSessionOpen += Opened;
            Assert.Equal(1, OpenCount());
        }
    }
}
