// Stand-in for the native VideoClient component, which can't be had here. One process is the
// whole "network": clients that open a session on the same host and port meet in one in-process
// conference, and the stand-in devices send silent audio and blank frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace velviNor.Stubs
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class StandInVideoClient : IVideoClient, IConnectionPointContainer
    {
        private const int BadArguments = 1, NameTaken = 2, NoSuchPeer = 3, Refused = 4, Cancelled = 5;
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private const int ChunkSize = 4096;
        private static readonly int[,] Formats = { { 640, 480 }, { 320, 240 }, { 160, 120 } };

        private sealed class Conference
        {
            public int NextHandle = 1;
            public readonly List<StandInVideoClient> Members = new List<StandInVideoClient>();
        }

        private sealed class Transfer
        {
            public string Source;
            public bool Cancelled;
        }

        private static readonly Dictionary<string, Conference> Conferences = new Dictionary<string, Conference>();

        private readonly StandInConnectionPoint events = new StandInConnectionPoint();
        private readonly Dictionary<int, int> monikers = new Dictionary<int, int>();
        private readonly List<int> talkers = new List<int>();
        private readonly Dictionary<int, Transfer> outgoing = new Dictionary<int, Transfer>();
        private readonly Dictionary<int, Transfer> incoming = new Dictionary<int, Transfer>();
        private Conference conference;
        private int handle;
        private string user;
        private int caller;
        private bool echo;
        private bool formatsKnown;

        private void Raise(Action<IVideoClientEvents> call)
        {
            foreach (IVideoClientEvents sink in events.Sinks)
                call(sink);
        }

        private StandInVideoClient Peer(int aHandle)
        {
            return conference == null ? null : conference.Members.FirstOrDefault(member => member.handle == aHandle);
        }

        /// <summary>
        /// Throws, where a container's EnumConnectionPoints returns an enumerator over its
        /// connection points.
        /// </summary>
        public void EnumConnectionPoints(out IntPtr enumerator)
        {
            throw new NotImplementedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IntPtr connectionPoint)
        {
            if (riid != typeof(IVideoClientEvents).GUID)
                throw new COMException("No connection point for this interface.", CONNECT_E_NOCONNECTION);
            connectionPoint = StandIn.WrapConnectionPoint(Marshal.GetComInterfaceForObject(events, typeof(System.Runtime.InteropServices.ComTypes.IConnectionPoint)));
        }

        public bool GenerateKeypair(out string aPublicKey, out string aPrivateKey)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
            {
                aPublicKey = rsa.ToXmlString(false);
                aPrivateKey = rsa.ToXmlString(true);
            }
            return true;
        }

        public string TakeFingerprint(string aPublicKey)
        {
            using (SHA256 sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(aPublicKey)).Select(b => b.ToString("x2")));
        }

        public int GetMoniker(int aHandle)
        {
            int moniker;
            return monikers.TryGetValue(aHandle, out moniker) ? moniker : 0;
        }

        public void SetMoniker(int aHandle, int aMoniker)
        {
            monikers[aHandle] = aMoniker;
        }

        public bool OpenSession(string aHost, int aPort, string aUsername, string aPassword)
        {
            if (string.IsNullOrEmpty(aHost) || string.IsNullOrEmpty(aUsername) || aPort < 1 || aPort > 65535)
            {
                Raise(sink => sink.OnSessionRejected(BadArguments));
                return false;
            }
            Conference joined;
            if (!Conferences.TryGetValue(aHost + ":" + aPort, out joined))
                Conferences.Add(aHost + ":" + aPort, joined = new Conference());
            if (joined.Members.Any(member => member.user == aUsername))
            {
                Raise(sink => sink.OnSessionRejected(NameTaken));
                return false;
            }
            conference = joined;
            handle = joined.NextHandle++;
            user = aUsername;
            joined.Members.Add(this);
            Raise(sink => sink.OnSessionOpen());
            foreach (StandInVideoClient member in joined.Members.Where(other => other != this))
            {
                member.Raise(sink => sink.OnPeerConnected(handle));
                Raise(sink => sink.OnPeerConnected(member.handle));
            }
            return true;
        }

        /// <summary>Ends this member's talks, tells the others while it is still known, then drops it.</summary>
        private void Leave()
        {
            EndTalk();
            StandInVideoClient[] others = conference.Members.Where(other => other != this).ToArray();
            foreach (StandInVideoClient member in others)
                member.Raise(sink => sink.OnPeerDisconnected(handle));
            conference.Members.Remove(this);
            conference = null;
            Raise(sink => sink.OnSessionClosed());
        }

        public bool CloseSession()
        {
            if (conference == null)
                return false;
            Leave();
            return true;
        }

        public bool DisconnectPeer(int aHandle)
        {
            StandInVideoClient peer = Peer(aHandle);
            if (peer == null)
                return false;
            peer.Leave();
            return true;
        }

        public string GetPeerName(int aHandle)
        {
            StandInVideoClient peer = Peer(aHandle);
            return peer == null ? null : peer.user;
        }

        private bool Send(int aHandle, Action<IVideoClientEvents> call)
        {
            StandInVideoClient peer = Peer(aHandle);
            if (peer == null)
                return false;
            peer.Raise(call);
            return true;
        }

        public bool SendAlertMessage(int aHandle, string aMessage)
        {
            return Send(aHandle, sink => sink.OnAlertMessage(handle, aMessage));
        }

        public bool SendChatMessage(int aHandle, string aMessage)
        {
            return Send(aHandle, sink => sink.OnChatMessage(handle, aMessage));
        }

        public bool SendBinaryMessage(int aHandle, ref object aBytes)
        {
            object copy = ((Array)aBytes).Clone();
            return Send(aHandle, sink => sink.OnBinaryMessage(handle, ref copy));
        }

        public bool BeginTalk(int aHandle)
        {
            StandInVideoClient peer = Peer(aHandle);
            if (peer == null)
            {
                Raise(sink => sink.OnTalkFailed(aHandle, NoSuchPeer));
                return false;
            }
            if (peer == this)
            {
                echo = true;
                Raise(sink => sink.OnStartEcho());
                return true;
            }
            peer.caller = handle;
            bool okay = false;
            peer.Raise(sink => sink.OnTalkInvited(handle, ref okay));
            if (!okay)
            {
                Raise(sink => sink.OnTalkRefused(aHandle, Refused));
                return false;
            }
            foreach (int talker in talkers)
                Peer(talker)?.Raise(sink => sink.OnTalkJoined(aHandle));
            Begin(peer);
            peer.Begin(this);
            SendMedia(peer);
            peer.SendMedia(this);
            return true;
        }

        private void Begin(StandInVideoClient other)
        {
            talkers.Add(other.handle);
            Raise(sink => sink.OnTalkBegan(other.handle));
            if (talkers.Count == 1)
                Raise(sink => sink.OnStartRecording());
        }

        /// <summary>One silent audio buffer and one blank frame of the first capture format.</summary>
        private void SendMedia(StandInVideoClient to)
        {
            object wave = new byte[320];
            object frame = new byte[Formats[0, 0] * Formats[0, 1] * 3];
            Raise(sink => sink.OnWaveRecorded(ref wave));
            Raise(sink => sink.OnLocalFrame(ref frame));
            to.Raise(sink => sink.OnWavePlayed(handle, ref wave));
            to.Raise(sink => sink.OnRemoteFrame(handle, ref frame));
        }

        public void EndTalk()
        {
            foreach (int talker in talkers.ToArray())
            {
                End(talker);
                Peer(talker)?.End(handle);
            }
            if (echo)
            {
                echo = false;
                Raise(sink => sink.OnStopEcho());
            }
        }

        private void End(int other)
        {
            talkers.Remove(other);
            Raise(sink => sink.OnTalkEnded(other));
            if (talkers.Count == 0)
                Raise(sink => sink.OnStopRecording());
        }

        public int GetCaller()
        {
            return caller;
        }

        public int GetTalkerCount()
        {
            return talkers.Count;
        }

        public int GetTalker(int aIndex)
        {
            return aIndex >= 0 && aIndex < talkers.Count ? talkers[aIndex] : 0;
        }

        public int GetSessionState()
        {
            return conference == null ? 0 : 1;
        }

        public int GetTalkState(int aHandle)
        {
            return talkers.Contains(aHandle) ? 1 : 0;
        }

        public bool RequestOutFile(int aHandle, string aFile)
        {
            StandInVideoClient peer = Peer(aHandle);
            if (peer == null || !File.Exists(aFile))
                return false;
            string path = Path.GetFileName(aFile);
            bool okay = false;
            peer.Raise(sink => sink.OnInFileRequested(handle, ref path, ref okay));
            if (!okay)
            {
                Raise(sink => sink.OnOutFileDone(aHandle, Refused));
                return true;
            }
            Transfer transfer = new Transfer { Source = aFile };
            outgoing[aHandle] = transfer;
            peer.incoming[handle] = transfer;
            try
            {
                using (FileStream from = File.OpenRead(aFile))
                using (FileStream to = File.Create(path))
                {
                    long size = from.Length, count = 0;
                    byte[] buffer = new byte[ChunkSize];
                    int read;
                    while (!transfer.Cancelled && (read = from.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        to.Write(buffer, 0, read);
                        count += read;
                        Raise(sink => sink.OnOutFileProgress(aHandle, (int)count, (int)(count >> 32), (int)size, (int)(size >> 32)));
                        peer.Raise(sink => sink.OnInFileProgress(handle, (int)count, (int)(count >> 32), (int)size, (int)(size >> 32)));
                    }
                }
            }
            finally
            {
                outgoing.Remove(aHandle);
                peer.incoming.Remove(handle);
            }
            int code = transfer.Cancelled ? Cancelled : 0;
            if (transfer.Cancelled)
                File.Delete(path);
            Raise(sink => sink.OnOutFileDone(aHandle, code));
            peer.Raise(sink => sink.OnInFileDone(handle, code));
            return true;
        }

        private static bool Cancel(Dictionary<int, Transfer> transfers, int aHandle)
        {
            Transfer transfer;
            if (!transfers.TryGetValue(aHandle, out transfer))
                return false;
            transfer.Cancelled = true;
            return true;
        }

        public bool CancelOutFile(int aHandle)
        {
            return Cancel(outgoing, aHandle);
        }

        public bool CancelInFile(int aHandle)
        {
            return Cancel(incoming, aHandle);
        }

        public string GetOutgoingFile(int aHandle)
        {
            Transfer transfer;
            return outgoing.TryGetValue(aHandle, out transfer) ? transfer.Source : null;
        }

        private static string Device(int aIndex, string name)
        {
            return aIndex == 0 ? name : null;
        }

        public int GetRecordingDeviceCount()
        {
            return 1;
        }

        public string GetRecordingDeviceName(int aIndex)
        {
            return Device(aIndex, "Stand-in microphone");
        }

        public int GetPlaybackDeviceCount()
        {
            return 1;
        }

        public string GetPlaybackDeviceName(int aIndex)
        {
            return Device(aIndex, "Stand-in speaker");
        }

        public int GetCaptureDeviceCount()
        {
            return 1;
        }

        public string GetCaptureDeviceName(int aIndex)
        {
            return Device(aIndex, "Stand-in camera");
        }

        public int GetFormatCount()
        {
            return formatsKnown ? Formats.GetLength(0) : 0;
        }

        public bool GetFormatSize(int aIndex, out int aWidth, out int aHeight)
        {
            bool known = aIndex >= 0 && aIndex < GetFormatCount();
            aWidth = known ? Formats[aIndex, 0] : 0;
            aHeight = known ? Formats[aIndex, 1] : 0;
            return known;
        }

        public void FindCaptureCapabilities()
        {
            formatsKnown = true;
        }
    }
}
