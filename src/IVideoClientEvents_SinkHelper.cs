/*
 * Receives callbacks through the IVideoClientEvents interface and passes each one on to a matching
 * public delegate field, doing nothing when that field is null. Each callback method checks only
 * its own field, calls that delegate with the same arguments in the same order, and then returns,
 * so handlers for different events never affect one another. Parameters declared by ref are handed
 * on by ref, so any value a handler writes into them flows back to whoever called the interface
 * method. Because the fields are public, code holding an instance can attach, replace or clear
 * handlers at any time.
 */
namespace velviNor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None, no class interface is generated for COM, so COM clients reach
    /// this object only through the interfaces it implements, here IVideoClientEvents; FHidden
    /// marks the type as hidden in type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IVideoClientEvents_SinkHelper : IVideoClientEvents
    {
        public int m_dwCookie = 0;
        /// <summary>
        /// There is one delegate field per interface method, and a null field means that event is
        /// ignored. Assigning with = replaces any earlier handler, while += combines handlers into
        /// a single multicast delegate whose targets run in the order they were added.
        /// </summary>
        public IVideoClientEvents_OnActivateEventHandler m_OnActivateDelegate = null;
        public IVideoClientEvents_OnSessionOpenEventHandler m_OnSessionOpenDelegate = null;
        public IVideoClientEvents_OnSessionClosedEventHandler m_OnSessionClosedDelegate = null;
        public IVideoClientEvents_OnSessionRejectedEventHandler m_OnSessionRejectedDelegate = null;
        public IVideoClientEvents_OnPeerConnectedEventHandler m_OnPeerConnectedDelegate = null;
        public IVideoClientEvents_OnPeerDisconnectedEventHandler m_OnPeerDisconnectedDelegate = null;
        public IVideoClientEvents_OnAlertMessageEventHandler m_OnAlertMessageDelegate = null;
        public IVideoClientEvents_OnChatMessageEventHandler m_OnChatMessageDelegate = null;
        public IVideoClientEvents_OnTalkInvitedEventHandler m_OnTalkInvitedDelegate = null;
        public IVideoClientEvents_OnTalkBeganEventHandler m_OnTalkBeganDelegate = null;
        public IVideoClientEvents_OnTalkRefusedEventHandler m_OnTalkRefusedDelegate = null;
        public IVideoClientEvents_OnTalkEndedEventHandler m_OnTalkEndedDelegate = null;
        public IVideoClientEvents_OnWaveRecordedEventHandler m_OnWaveRecordedDelegate = null;
        public IVideoClientEvents_OnWavePlayedEventHandler m_OnWavePlayedDelegate = null;
        public IVideoClientEvents_OnStartRecordingEventHandler m_OnStartRecordingDelegate = null;
        public IVideoClientEvents_OnStopRecordingEventHandler m_OnStopRecordingDelegate = null;
        public IVideoClientEvents_OnStartEchoEventHandler m_OnStartEchoDelegate = null;
        public IVideoClientEvents_OnStopEchoEventHandler m_OnStopEchoDelegate = null;
        public IVideoClientEvents_OnOutFileProgressEventHandler m_OnOutFileProgressDelegate = null;
        public IVideoClientEvents_OnOutFileDoneEventHandler m_OnOutFileDoneDelegate = null;
        public IVideoClientEvents_OnInFileRequestedEventHandler m_OnInFileRequestedDelegate = null;
        public IVideoClientEvents_OnInFileProgressEventHandler m_OnInFileProgressDelegate = null;
        public IVideoClientEvents_OnInFileDoneEventHandler m_OnInFileDoneDelegate = null;
        public IVideoClientEvents_OnErrorEventHandler m_OnErrorDelegate = null;
        public IVideoClientEvents_OnLocalFrameEventHandler m_OnLocalFrameDelegate = null;
        public IVideoClientEvents_OnRemoteFrameEventHandler m_OnRemoteFrameDelegate = null;
        public IVideoClientEvents_OnTalkJoinedEventHandler m_OnTalkJoinedDelegate = null;
        public IVideoClientEvents_OnBinaryMessageEventHandler m_OnBinaryMessageDelegate = null;
        public IVideoClientEvents_OnTalkFailedEventHandler m_OnTalkFailedDelegate = null;

        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create instances;
        /// the delegate fields start out null, so a new instance forwards nothing until handlers
        /// are assigned.
        /// </summary>
        internal IVideoClientEvents_SinkHelper()
        {
        }

        public void OnActivate()
        {
            // This check is needed because invoking a null delegate throws NullReferenceException
            // into the caller of OnActivate; every other callback below repeats the same guard for
            // its own field.
            if (m_OnActivateDelegate != null)
            {
                m_OnActivateDelegate();
                return;
            }
        }

        public void OnSessionOpen()
        {
            if (m_OnSessionOpenDelegate != null)
            {
                m_OnSessionOpenDelegate();
                return;
            }
        }

        public void OnSessionClosed()
        {
            if (m_OnSessionClosedDelegate != null)
            {
                m_OnSessionClosedDelegate();
                return;
            }
        }

        /// <summary>
        /// The integer is passed on unchanged; this class neither checks nor interprets its value.
        /// </summary>
        public void OnSessionRejected(int a)
        {
            if (m_OnSessionRejectedDelegate != null)
            {
                m_OnSessionRejectedDelegate(a);
                return;
            }
        }

        public void OnPeerConnected(int a)
        {
            if (m_OnPeerConnectedDelegate != null)
            {
                m_OnPeerConnectedDelegate(a);
                return;
            }
        }

        public void OnPeerDisconnected(int a)
        {
            if (m_OnPeerDisconnectedDelegate != null)
            {
                m_OnPeerDisconnectedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Both the integer and the string go to the handler as given, and a null string is passed
        /// on as null.
        /// </summary>
        public void OnAlertMessage(int a, string b)
        {
            if (m_OnAlertMessageDelegate != null)
            {
                m_OnAlertMessageDelegate(a, b);
                return;
            }
        }

        public void OnChatMessage(int a, string b)
        {
            if (m_OnChatMessageDelegate != null)
            {
                m_OnChatMessageDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// The flag is passed by ref, so the value a handler assigns becomes the caller's result.
        /// If no handler is set, the flag keeps whatever value the caller supplied.
        /// </summary>
        public void OnTalkInvited(int a, ref bool b)
        {
            if (m_OnTalkInvitedDelegate != null)
            {
                m_OnTalkInvitedDelegate(a, ref b);
                return;
            }
        }

        public void OnTalkBegan(int a)
        {
            if (m_OnTalkBeganDelegate != null)
            {
                m_OnTalkBeganDelegate(a);
                return;
            }
        }

        /// <summary>
        /// The two integers reach the handler in the same order they arrive.
        /// </summary>
        public void OnTalkRefused(int a, int b)
        {
            if (m_OnTalkRefusedDelegate != null)
            {
                m_OnTalkRefusedDelegate(a, b);
                return;
            }
        }

        public void OnTalkEnded(int a)
        {
            if (m_OnTalkEndedDelegate != null)
            {
                m_OnTalkEndedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// The object reference is passed by ref, so a handler can replace it with another object
        /// and the caller sees the replacement. With no handler, the caller's reference is left
        /// untouched.
        /// </summary>
        public void OnWaveRecorded(ref object a)
        {
            if (m_OnWaveRecordedDelegate != null)
            {
                m_OnWaveRecordedDelegate(ref a);
                return;
            }
        }

        /// <summary>
        /// The integer is passed by value and the object by ref, so a handler can swap out the
        /// object but any change to the integer stays local.
        /// </summary>
        public void OnWavePlayed(int a, ref object b)
        {
            if (m_OnWavePlayedDelegate != null)
            {
                m_OnWavePlayedDelegate(a, ref b);
                return;
            }
        }

        public void OnStartRecording()
        {
            if (m_OnStartRecordingDelegate != null)
            {
                m_OnStartRecordingDelegate();
                return;
            }
        }

        public void OnStopRecording()
        {
            if (m_OnStopRecordingDelegate != null)
            {
                m_OnStopRecordingDelegate();
                return;
            }
        }

        public void OnStartEcho()
        {
            if (m_OnStartEchoDelegate != null)
            {
                m_OnStartEchoDelegate();
                return;
            }
        }

        public void OnStopEcho()
        {
            if (m_OnStopEchoDelegate != null)
            {
                m_OnStopEchoDelegate();
                return;
            }
        }

        /// <summary>
        /// All five integers are forwarded positionally, so a handler must read them in this same
        /// order, a through e. Any reordering here would silently mix up the values.
        /// </summary>
        public void OnOutFileProgress(int a, int b, int c, int d, int e)
        {
            if (m_OnOutFileProgressDelegate != null)
            {
                m_OnOutFileProgressDelegate(a, b, c, d, e);
                return;
            }
        }

        public void OnOutFileDone(int a, int b)
        {
            if (m_OnOutFileDoneDelegate != null)
            {
                m_OnOutFileDoneDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// Both the string and the flag are ref parameters, so one handler call can supply a new
        /// string and a new flag together, and both go back to the caller. When no handler is set,
        /// both keep the caller's values.
        /// </summary>
        public void OnInFileRequested(int a, ref string b, ref bool c)
        {
            if (m_OnInFileRequestedDelegate != null)
            {
                m_OnInFileRequestedDelegate(a, ref b, ref c);
                return;
            }
        }

        /// <summary>
        /// This mirrors OnOutFileProgress, with five integers forwarded in their original order.
        /// </summary>
        public void OnInFileProgress(int a, int b, int c, int d, int e)
        {
            if (m_OnInFileProgressDelegate != null)
            {
                m_OnInFileProgressDelegate(a, b, c, d, e);
                return;
            }
        }

        public void OnInFileDone(int a, int b)
        {
            if (m_OnInFileDoneDelegate != null)
            {
                m_OnInFileDoneDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// The single integer is passed through as is, and no handler means the call has no effect.
        /// </summary>
        public void OnError(int a)
        {
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(a);
                return;
            }
        }

        /// <summary>
        /// As in OnWaveRecorded, a handler may replace the referenced object, and the caller
        /// observes the new reference.
        /// </summary>
        public void OnLocalFrame(ref object a)
        {
            if (m_OnLocalFrameDelegate != null)
            {
                m_OnLocalFrameDelegate(ref a);
                return;
            }
        }

        /// <summary>
        /// The object goes by ref and the integer by value, the same pattern as OnWavePlayed.
        /// </summary>
        public void OnRemoteFrame(int a, ref object b)
        {
            if (m_OnRemoteFrameDelegate != null)
            {
                m_OnRemoteFrameDelegate(a, ref b);
                return;
            }
        }

        public void OnTalkJoined(int a)
        {
            if (m_OnTalkJoinedDelegate != null)
            {
                m_OnTalkJoinedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// The object is passed by ref alongside an integer, so a handler's replacement object
        /// returns to the caller.
        /// </summary>
        public void OnBinaryMessage(int a, ref object b)
        {
            if (m_OnBinaryMessageDelegate != null)
            {
                m_OnBinaryMessageDelegate(a, ref b);
                return;
            }
        }

        /// <summary>
        /// The last callback follows the same rule as the others: forward both integers if a
        /// handler exists, otherwise return with no effect.
        /// </summary>
        public void OnTalkFailed(int a, int b)
        {
            if (m_OnTalkFailedDelegate != null)
            {
                m_OnTalkFailedDelegate(a, b);
                return;
            }
        }

    }
}
