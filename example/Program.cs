// Two users meet on a host and port, chat, talk, send a file, list the devices and leave.
// Usage: example.exe [host] [port] [file]   (defaults: localhost 5000 no file)
using System;
using System.IO;
using velviNor;
using velviNor.Stubs;

internal static class Program
{
    /// <summary>
    /// Set by the OnPeerConnected handlers in Main: aliceSeesBob is the handle alice uses to
    /// address bob, and bobSeesAlice is the reverse. Each stays 0 until that event fires, and a
    /// later firing overwrites the earlier value.
    /// </summary>
    private static int aliceSeesBob, bobSeesAlice;

    private static int Main(string[] args)
    {
        string host = args.Length > 0 ? args[0] : "localhost";
        // int.Parse throws for a port that is not a number, which ends the program before any
        // client is created.
        int port = args.Length > 1 ? int.Parse(args[1]) : 5000;
        string file = args.Length > 2 ? args[2] : null;

        // The runtime's part: the component is registered, and += goes to the event provider.
        StandIn.Register();
        VideoClient alice = new VideoClient();
        VideoClient bob = new VideoClient();
        IVideoClientEvents_Event aliceEvents = StandIn.Events(alice);
        IVideoClientEvents_Event bobEvents = StandIn.Events(bob);

        // The logging handlers are attached to both clients before either session opens, so events
        // raised during OpenSession are not missed.
        Print("alice", aliceEvents);
        Print("bob", bobEvents);
        aliceEvents.OnPeerConnected += handle => aliceSeesBob = handle;
        bobEvents.OnPeerConnected += handle => bobSeesAlice = handle;
        // Bob accepts every talk invitation by writing true into okay; the invitation handler
        // added by Print leaves okay as it is, so acceptance depends on this handler alone.
        bobEvents.OnTalkInvited += (int handle, ref bool okay) => okay = true;
        // Bob accepts every incoming file and redirects it into the temp folder: an offered name
        // notes.txt becomes received-notes.txt under Path.GetTempPath().
        bobEvents.OnInFileRequested += (int handle, ref string path, ref bool okay) =>
        {
            path = Path.Combine(Path.GetTempPath(), "received-" + path);
            okay = true;
        };

        Console.WriteLine("alice OpenSession: " + alice.OpenSession(host, port, "alice", "alice-password"));
        Console.WriteLine("bob OpenSession: " + bob.OpenSession(host, port, "bob", "bob-password"));
        // Runs right after both OpenSession calls, so a side whose OnPeerConnected has not fired
        // by then still shows handle 0.
        Console.WriteLine("alice sees " + alice.GetPeerName(aliceSeesBob) + " as " + aliceSeesBob + ", bob sees " + bob.GetPeerName(bobSeesAlice) + " as " + bobSeesAlice);

        Console.WriteLine("alice SendChatMessage: " + alice.SendChatMessage(aliceSeesBob, "Hello, bob."));
        Console.WriteLine("bob SendChatMessage: " + bob.SendChatMessage(bobSeesAlice, "Hello, alice."));

        // Bob's OnTalkInvited handler answers true; the talker count and bob's caller are read on
        // the next line, before EndTalk, while the talk is still open.
        Console.WriteLine("alice BeginTalk: " + alice.BeginTalk(aliceSeesBob));
        Console.WriteLine("alice talks with " + alice.GetTalkerCount() + " member(s), first " + alice.GetTalker(0) + "; bob's caller is " + bob.GetCaller());
        alice.EndTalk();

        if (file != null)
            Console.WriteLine("alice RequestOutFile " + file + ": " + alice.RequestOutFile(aliceSeesBob, file));

        for (int index = 0; index < alice.GetRecordingDeviceCount(); index++)
            Console.WriteLine("recording device " + index + ": " + alice.GetRecordingDeviceName(index));
        for (int index = 0; index < alice.GetPlaybackDeviceCount(); index++)
            Console.WriteLine("playback device " + index + ": " + alice.GetPlaybackDeviceName(index));
        for (int index = 0; index < alice.GetCaptureDeviceCount(); index++)
            Console.WriteLine("capture device " + index + ": " + alice.GetCaptureDeviceName(index));
        alice.FindCaptureCapabilities();
        for (int index = 0; index < alice.GetFormatCount(); index++)
        {
            int width, height;
            // The return value of GetFormatSize is ignored, so width and height are printed as
            // written even when the call reports failure.
            alice.GetFormatSize(index, out width, out height);
            Console.WriteLine("capture format " + index + ": " + width + " x " + height);
        }

        // Bob closes first and alice second; Main returns 0 whatever these calls and the earlier
        // ones returned.
        Console.WriteLine("bob CloseSession: " + bob.CloseSession());
        Console.WriteLine("alice CloseSession: " + alice.CloseSession());
        return 0;
    }

    /// <summary>Rebuilds a byte count from its two 32-bit halves.</summary>
    private static long Bytes(int lo, int hi)
    {
        // The uint cast keeps lo from being sign-extended. For example, lo = -1 and hi = 1 give
        // 0x100000000 | 0xFFFFFFFF = 8589934591; without the cast, -1 would widen to all ones and
        // hide hi, and the result would be -1.
        return (long)hi << 32 | (uint)lo;
    }

    /// <summary>
    /// Attaches a console logger, prefixed with the client's name, to one client's events;
    /// OnActivate, OnAlertMessage, OnStartEcho, OnStopEcho, OnError, OnTalkJoined, OnBinaryMessage
    /// and OnTalkFailed get no handler here, so they print nothing.
    /// </summary>
    private static void Print(string name, IVideoClientEvents_Event events)
    {
        events.OnSessionOpen += () => Console.WriteLine(name + ": OnSessionOpen");
        events.OnSessionClosed += () => Console.WriteLine(name + ": OnSessionClosed");
        events.OnSessionRejected += code => Console.WriteLine(name + ": OnSessionRejected(" + code + ")");
        events.OnPeerConnected += handle => Console.WriteLine(name + ": OnPeerConnected(" + handle + ")");
        events.OnPeerDisconnected += handle => Console.WriteLine(name + ": OnPeerDisconnected(" + handle + ")");
        events.OnChatMessage += (handle, text) => Console.WriteLine(name + ": OnChatMessage(" + handle + ", \"" + text + "\")");
        // Only logs: okay is left as it is, unlike bob's own handler in Main.
        events.OnTalkInvited += (int handle, ref bool okay) => Console.WriteLine(name + ": OnTalkInvited(" + handle + ")");
        events.OnTalkRefused += (handle, code) => Console.WriteLine(name + ": OnTalkRefused(" + handle + ", " + code + ")");
        events.OnTalkBegan += handle => Console.WriteLine(name + ": OnTalkBegan(" + handle + ")");
        events.OnTalkEnded += handle => Console.WriteLine(name + ": OnTalkEnded(" + handle + ")");
        events.OnStartRecording += () => Console.WriteLine(name + ": OnStartRecording");
        events.OnStopRecording += () => Console.WriteLine(name + ": OnStopRecording");
        // These media handlers cast data to byte[] to print its length, so they expect byte
        // arrays; any other object makes the cast throw.
        events.OnWaveRecorded += (ref object data) => Console.WriteLine(name + ": OnWaveRecorded(" + ((byte[])data).Length + " bytes)");
        events.OnWavePlayed += (int handle, ref object data) => Console.WriteLine(name + ": OnWavePlayed(" + handle + ", " + ((byte[])data).Length + " bytes)");
        events.OnLocalFrame += (ref object data) => Console.WriteLine(name + ": OnLocalFrame(" + ((byte[])data).Length + " bytes)");
        events.OnRemoteFrame += (int handle, ref object data) => Console.WriteLine(name + ": OnRemoteFrame(" + handle + ", " + ((byte[])data).Length + " bytes)");
        // Only logs; path and okay are left to bob's handler in Main.
        events.OnInFileRequested += (int handle, ref string path, ref bool okay) => Console.WriteLine(name + ": OnInFileRequested(" + handle + ", " + path + ")");
        // Progress arrives as four ints, the two halves of the count and the two halves of the
        // size, and Bytes joins each pair into one long.
        events.OnOutFileProgress += (handle, countLo, countHi, sizeLo, sizeHi) =>
            Console.WriteLine(name + ": OnOutFileProgress(" + handle + ", " + Bytes(countLo, countHi) + " of " + Bytes(sizeLo, sizeHi) + " bytes)");
        events.OnInFileProgress += (handle, countLo, countHi, sizeLo, sizeHi) =>
            Console.WriteLine(name + ": OnInFileProgress(" + handle + ", " + Bytes(countLo, countHi) + " of " + Bytes(sizeLo, sizeHi) + " bytes)");
        events.OnOutFileDone += (handle, code) => Console.WriteLine(name + ": OnOutFileDone(" + handle + ", " + code + ")");
        events.OnInFileDone += (handle, code) => Console.WriteLine(name + ": OnInFileDone(" + handle + ", " + code + ")");
    }
}
