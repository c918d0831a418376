using velviNor;
using velviNor.Stubs;
using Xunit;

// The stand-in component keeps its conferences in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace velviNor.Tests
{
    /// <summary>A client as a user makes it, with its event provider and the last peer it saw join.</summary>
    internal sealed class Member
    {
        public readonly VideoClient Client = new VideoClient();
        public readonly IVideoClientEvents_Event Events;
        public int Peer;

        static Member()
        {
            StandIn.Register();
        }

        public Member()
        {
            Events = StandIn.Events(Client);
            Events.OnPeerConnected += handle => Peer = handle;
        }

        public Member(string host, string user) : this()
        {
            Assert.True(Client.OpenSession(host, 5000, user, "password"));
        }
    }
}
