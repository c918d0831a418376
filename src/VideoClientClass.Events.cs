/*
 * Gives the coclass one event for each explicit event of IVideoClientEvents_EventProvider,
 * matching it name for name and delegate type for delegate type, in the same order, so a handler
 * that fits one fits the other. The events have no bodies; because they are virtual, a derived
 * class may override them.
 */
namespace velviNor
{

    /// <summary>
    /// The events of IVideoClientEvents_Event. Like the methods, they are extern: the runtime
    /// forwards += and -= to the event provider.
    /// </summary>
    public partial class VideoClientClass
    {
        public virtual extern event IVideoClientEvents_OnActivateEventHandler OnActivate;

        public virtual extern event IVideoClientEvents_OnSessionOpenEventHandler OnSessionOpen;

        public virtual extern event IVideoClientEvents_OnSessionClosedEventHandler OnSessionClosed;

        public virtual extern event IVideoClientEvents_OnSessionRejectedEventHandler OnSessionRejected;

        public virtual extern event IVideoClientEvents_OnPeerConnectedEventHandler OnPeerConnected;

        public virtual extern event IVideoClientEvents_OnPeerDisconnectedEventHandler OnPeerDisconnected;

        public virtual extern event IVideoClientEvents_OnAlertMessageEventHandler OnAlertMessage;

        public virtual extern event IVideoClientEvents_OnChatMessageEventHandler OnChatMessage;

        /// <summary>
        /// Handlers get an int and a ref bool that they answer through; Program's handler for bob
        /// answers by setting the bool to true.
        /// </summary>
        public virtual extern event IVideoClientEvents_OnTalkInvitedEventHandler OnTalkInvited;

        public virtual extern event IVideoClientEvents_OnTalkBeganEventHandler OnTalkBegan;

        public virtual extern event IVideoClientEvents_OnTalkRefusedEventHandler OnTalkRefused;

        public virtual extern event IVideoClientEvents_OnTalkEndedEventHandler OnTalkEnded;

        /// <summary>
        /// Program treats the ref object data of this event and of the other wave and frame events
        /// as a byte array and prints its length.
        /// </summary>
        public virtual extern event IVideoClientEvents_OnWaveRecordedEventHandler OnWaveRecorded;

        public virtual extern event IVideoClientEvents_OnWavePlayedEventHandler OnWavePlayed;

        public virtual extern event IVideoClientEvents_OnStartRecordingEventHandler OnStartRecording;

        public virtual extern event IVideoClientEvents_OnStopRecordingEventHandler OnStopRecording;

        public virtual extern event IVideoClientEvents_OnStartEchoEventHandler OnStartEcho;

        public virtual extern event IVideoClientEvents_OnStopEchoEventHandler OnStopEcho;

        /// <summary>
        /// Program reads the last four ints of this event and of OnInFileProgress as a byte count
        /// and a total size, each split into a low and a high 32-bit half.
        /// </summary>
        public virtual extern event IVideoClientEvents_OnOutFileProgressEventHandler OnOutFileProgress;

        public virtual extern event IVideoClientEvents_OnOutFileDoneEventHandler OnOutFileDone;

        /// <summary>
        /// Handlers get an int, a ref string and a ref bool, so they can rewrite the path as well
        /// as answer; Program combines the path with the temp folder.
        /// </summary>
        public virtual extern event IVideoClientEvents_OnInFileRequestedEventHandler OnInFileRequested;

        public virtual extern event IVideoClientEvents_OnInFileProgressEventHandler OnInFileProgress;

        public virtual extern event IVideoClientEvents_OnInFileDoneEventHandler OnInFileDone;

        public virtual extern event IVideoClientEvents_OnErrorEventHandler OnError;

        public virtual extern event IVideoClientEvents_OnLocalFrameEventHandler OnLocalFrame;

        public virtual extern event IVideoClientEvents_OnRemoteFrameEventHandler OnRemoteFrame;

        public virtual extern event IVideoClientEvents_OnTalkJoinedEventHandler OnTalkJoined;

        public virtual extern event IVideoClientEvents_OnBinaryMessageEventHandler OnBinaryMessage;

        public virtual extern event IVideoClientEvents_OnTalkFailedEventHandler OnTalkFailed;
    }
}
