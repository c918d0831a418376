using System.Collections.Generic;
using System.IO;
using Xunit;

namespace velviNor.Tests
{
    public class JobTests
    {
        [Fact]
        public void KeypairsHaveStableDistinctFingerprints()
        {
            // No session is opened, so keypair and fingerprint calls are checked without a
            // conference.
            VideoClient client = new Member().Client;
            string public1, private1, public2, private2;

            Assert.True(client.GenerateKeypair(out public1, out private1));
            Assert.True(client.GenerateKeypair(out public2, out private2));

            Assert.NotEmpty(public1);
            Assert.NotEqual(public1, private1);
            // The same public key gives the same fingerprint on every call, and different keys
            // give different fingerprints.
            Assert.Equal(client.TakeFingerprint(public1), client.TakeFingerprint(public1));
            Assert.NotEqual(client.TakeFingerprint(public1), client.TakeFingerprint(public2));
        }

        [Fact]
        public void SessionOpensClosesAndRejectsAnEmptyUser()
        {
            Member alice = new Member();
            List<string> seen = new List<string>();
            alice.Events.OnSessionOpen += () => seen.Add("open");
            alice.Events.OnSessionClosed += () => seen.Add("closed");
            // The event list ends up as open, closed, rejected, so the empty user name fires only
            // OnSessionRejected.
            alice.Events.OnSessionRejected += code => seen.Add("rejected");

            Assert.True(alice.Client.OpenSession("session", 5000, "alice", "password"));
            // GetSessionState gives 1 while the session is open and 0 after it is closed.
            Assert.Equal(1, alice.Client.GetSessionState());
            Assert.True(alice.Client.CloseSession());
            Assert.Equal(0, alice.Client.GetSessionState());
            Assert.False(alice.Client.OpenSession("session", 5000, "", "password"));

            Assert.Equal(new[] { "open", "closed", "rejected" }, seen);
        }

        [Fact]
        public void PeersSeeNameAndMonikerAndCanBeDisconnected()
        {
            Member alice = new Member("peers", "alice");
            string announced = null;
            // Alice adds this handler before Bob joins, so it runs when Bob arrives and can
            // already read his name from the handle.
            alice.Events.OnPeerConnected += handle => announced = alice.Client.GetPeerName(handle);
            Member bob = new Member("peers", "bob");
            bool bobClosed = false;
            int aliceLost = 0;
            string departed = null;
            bob.Events.OnSessionClosed += () => bobClosed = true;
            alice.Events.OnPeerDisconnected += handle => aliceLost = handle;
            // Both disconnect handlers run, and the peer's name can still be read while the event
            // fires.
            alice.Events.OnPeerDisconnected += handle => departed = alice.Client.GetPeerName(handle);

            Assert.NotEqual(0, alice.Peer);
            // alice.Peer is Alice's handle for Bob, and bob.Peer is Bob's handle for Alice, and
            // the test requires them to differ.
            Assert.NotEqual(alice.Peer, bob.Peer);
            Assert.Equal("bob", announced);
            Assert.Equal("bob", alice.Client.GetPeerName(alice.Peer));
            Assert.Equal("alice", bob.Client.GetPeerName(bob.Peer));
            // The moniker is stored against Alice's handle for Bob and read back unchanged.
            alice.Client.SetMoniker(alice.Peer, 42);
            Assert.Equal(42, alice.Client.GetMoniker(alice.Peer));

            // Disconnecting Bob from Alice's side closes Bob's session and hands Alice the same
            // handle she used.
            Assert.True(alice.Client.DisconnectPeer(alice.Peer));
            Assert.True(bobClosed);
            Assert.Equal(alice.Peer, aliceLost);
            Assert.Equal("bob", departed);
        }

        [Fact]
        public void MessagesReachThePeerWithTheSendersHandle()
        {
            Member alice = new Member("messages", "alice");
            Member bob = new Member("messages", "bob");
            List<string> seen = new List<string>();
            byte[] received = null;
            // Each line is prefixed with the sender's handle as Bob knows it, so Alice's messages
            // show up under bob.Peer.
            bob.Events.OnAlertMessage += (handle, text) => seen.Add(handle + " alert " + text);
            bob.Events.OnChatMessage += (handle, text) => seen.Add(handle + " chat " + text);
            bob.Events.OnBinaryMessage += (int handle, ref object message) =>
            {
                seen.Add(handle + " binary");
                received = (byte[])message;
            };
            // The bytes are held as object because SendBinaryMessage takes the message by ref
            // object.
            object bytes = new byte[] { 1, 2, 250 };

            Assert.True(alice.Client.SendAlertMessage(alice.Peer, "ring"));
            Assert.True(alice.Client.SendChatMessage(alice.Peer, "hello"));
            Assert.True(alice.Client.SendBinaryMessage(alice.Peer, ref bytes));
            // Handle 99 matches no peer in this conference, so the send returns false and Bob
            // records nothing more.
            Assert.False(alice.Client.SendChatMessage(99, "nobody"));

            Assert.Equal(new[] { bob.Peer + " alert ring", bob.Peer + " chat hello", bob.Peer + " binary" }, seen);
            Assert.Equal(new byte[] { 1, 2, 250 }, received);
        }

        [Fact]
        public void TalkBeginsWhenAcceptedIsRefusedOtherwiseAndEnds()
        {
            Member alice = new Member("talk", "alice");
            Member bob = new Member("talk", "bob");
            List<string> seen = new List<string>();
            alice.Events.OnTalkRefused += (handle, code) => seen.Add("alice refused by " + handle);

            // Bob has no OnTalkInvited handler yet, so the invitation is not accepted and Alice
            // gets OnTalkRefused with her handle for Bob.
            Assert.False(alice.Client.BeginTalk(alice.Peer));
            Assert.Equal(new[] { "alice refused by " + alice.Peer }, seen);

            seen.Clear();
            // Setting okay to true accepts the invitation, which BeginTalk needs in order to
            // return true.
            bob.Events.OnTalkInvited += (int handle, ref bool okay) => okay = true;
            alice.Events.OnTalkBegan += handle => seen.Add("alice began with " + handle);
            bob.Events.OnTalkBegan += handle => seen.Add("bob began with " + handle);
            alice.Events.OnTalkEnded += handle => seen.Add("alice ended with " + handle);
            bob.Events.OnTalkEnded += handle => seen.Add("bob ended with " + handle);
            bob.Events.OnRemoteFrame += (int handle, ref object data) => seen.Add("bob frame from " + handle);
            bob.Events.OnWavePlayed += (int handle, ref object data) => seen.Add("bob wave from " + handle);

            Assert.True(alice.Client.BeginTalk(alice.Peer));
            // On the invited side, GetCaller gives Bob's handle for Alice.
            Assert.Equal(bob.Peer, bob.Client.GetCaller());
            Assert.Equal(1, alice.Client.GetTalkerCount());
            Assert.Equal(alice.Peer, alice.Client.GetTalker(0));
            Assert.Equal(1, alice.Client.GetTalkState(alice.Peer));
            Assert.Equal(1, bob.Client.GetTalkState(bob.Peer));
            alice.Client.EndTalk();
            Assert.Equal(0, alice.Client.GetTalkState(alice.Peer));

            // Both sides report the start, then Bob gets one wave and one frame, then EndTalk on
            // Alice's side ends the talk on both sides.
            Assert.Equal(new[]
            {
                "alice began with " + alice.Peer, "bob began with " + bob.Peer,
                "bob wave from " + bob.Peer, "bob frame from " + bob.Peer,
                "alice ended with " + alice.Peer, "bob ended with " + bob.Peer,
            }, seen);

            // A talk ends when the peer leaves the session.
            Assert.True(alice.Client.BeginTalk(alice.Peer));
            // Bob leaving the session ends Alice's talk without EndTalk, and empties her talker
            // list.
            Assert.True(bob.Client.CloseSession());
            Assert.Equal(0, alice.Client.GetTalkerCount());
            Assert.Equal(0, alice.Client.GetTalkState(alice.Peer));
        }

        [Fact]
        public void FilesAreCopiedRefusedAndCancelled()
        {
            Member alice = new Member("files", "alice");
            Member bob = new Member("files", "bob");
            // The source is a 10000-byte temporary file, and the received copy goes next to it.
            string source = Path.GetTempFileName(), target = source + ".received";
            File.WriteAllBytes(source, new byte[10000]);
            bool accept = true, cancel = false;
            long lastCount = 0, lastSize = 0;
            string sending = null;
            List<string> done = new List<string>();
            // Bob is offered only the file name. He redirects the transfer to target, and the
            // accept flag decides whether he takes it.
            bob.Events.OnInFileRequested += (int handle, ref string path, ref bool okay) =>
            {
                Assert.Equal(Path.GetFileName(source), path);
                path = target;
                okay = accept;
            };
            alice.Events.OnOutFileProgress += (handle, countLo, countHi, sizeLo, sizeHi) =>
            {
                // The 64-bit count comes as two ints, and the low half is cast to uint so its sign
                // is not extended. For example, hi 0 and lo 10000 give 10000, while a low half of
                // -1 gives 4294967295 rather than -1.
                lastCount = (long)countHi << 32 | (uint)countLo;
                lastSize = (long)sizeHi << 32 | (uint)sizeLo;
                // While a transfer runs, GetOutgoingFile for the handle gives the source path.
                // Once it is done it gives null.
                sending = alice.Client.GetOutgoingFile(handle);
                // Cancelling from inside the progress handler stops the transfer before it
                // completes.
                if (cancel)
                    alice.Client.CancelOutFile(handle);
            };
            alice.Events.OnOutFileDone += (handle, code) => done.Add("out " + code);
            bob.Events.OnInFileDone += (handle, code) => done.Add("in " + code);

            Assert.True(alice.Client.RequestOutFile(alice.Peer, source));
            // The sender's done event comes before the receiver's, and both have code 0 on
            // success.
            Assert.Equal(new[] { "out 0", "in 0" }, done);
            Assert.Equal(10000, new FileInfo(target).Length);
            Assert.Equal(10000, lastCount);
            Assert.Equal(10000, lastSize);
            Assert.Equal(source, sending);
            Assert.Null(alice.Client.GetOutgoingFile(alice.Peer));

            File.Delete(target);
            done.Clear();
            accept = false;
            // A refused request still returns true. Only the sender reports completion, and with a
            // non-zero code.
            Assert.True(alice.Client.RequestOutFile(alice.Peer, source));
            Assert.Single(done);
            Assert.NotEqual("out 0", done[0]);

            done.Clear();
            accept = cancel = true;
            Assert.True(alice.Client.RequestOutFile(alice.Peer, source));
            // After a cancel both sides report a non-zero code and the partly written target is
            // removed.
            Assert.Equal(2, done.Count);
            Assert.DoesNotContain("out 0", done);
            Assert.DoesNotContain("in 0", done);
            Assert.False(File.Exists(target));

            // A target that can't be created fails the request and leaves no transfer behind.
            target = Path.Combine(source + ".missing", "received");
            cancel = false;
            // The failure comes out of RequestOutFile as an exception rather than a false result,
            // and no outgoing file remains for the handle.
            Assert.ThrowsAny<System.Exception>(() => alice.Client.RequestOutFile(alice.Peer, source));
            Assert.Null(alice.Client.GetOutgoingFile(alice.Peer));
            File.Delete(source);
        }

        [Fact]
        public void DevicesAndCaptureFormats()
        {
            VideoClient client = new Member().Client;
            int width, height;

            Assert.NotEmpty(client.GetRecordingDeviceName(0));
            Assert.NotEmpty(client.GetPlaybackDeviceName(0));
            Assert.NotEmpty(client.GetCaptureDeviceName(0));
            // No capture formats are listed until FindCaptureCapabilities has run.
            Assert.Equal(0, client.GetFormatCount());

            client.FindCaptureCapabilities();
            Assert.True(client.GetFormatCount() > 0);
            Assert.True(client.GetFormatSize(0, out width, out height));
            Assert.True(width > 0 && height > 0);
            // The index equal to the format count is one past the end, so GetFormatSize returns
            // false.
            Assert.False(client.GetFormatSize(client.GetFormatCount(), out width, out height));
        }
    }
}
