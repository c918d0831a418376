/*
 * Lets handlers be attached and detached through the IVideoClientEvents_Event interface, and
 * clears the connection state the class keeps. Each explicit event accessor passes the caller's
 * delegate unchanged to the class's own add_ or remove_ method for that event, so no bookkeeping
 * happens in the accessors themselves. Finalize works on the connection point in m_ConnectionPoint
 * and the helper list in m_aEventSinkHelpers. Under lock(this) it unadvises each helper by its
 * cookie, releases the connection point and clears both fields, so a repeated call finds nothing
 * left to do.
 */
using System.Runtime.InteropServices;

namespace velviNor
{
    internal sealed partial class IVideoClientEvents_EventProvider
    {
        /// <summary>
        /// Each event of IVideoClientEvents_Event is implemented explicitly and hands its handler
        /// to the matching add_ or remove_ method.
        /// </summary>
        event IVideoClientEvents_OnActivateEventHandler IVideoClientEvents_Event.OnActivate
        {
            // Nothing is checked here: a null handler, or one that was never added, still reaches
            // add_OnActivate or remove_OnActivate, and those methods decide what happens.
            add { add_OnActivate(value); }
            remove { remove_OnActivate(value); }
        }

        /// <summary>
        /// Because these events are implemented explicitly, they can be reached only through a
        /// reference typed as IVideoClientEvents_Event, as in aliceEvents.OnSessionOpen += ...; a
        /// variable typed as this class has no OnSessionOpen to add to.
        /// </summary>
        event IVideoClientEvents_OnSessionOpenEventHandler IVideoClientEvents_Event.OnSessionOpen
        {
            add { add_OnSessionOpen(value); }
            remove { remove_OnSessionOpen(value); }
        }

        event IVideoClientEvents_OnSessionClosedEventHandler IVideoClientEvents_Event.OnSessionClosed
        {
            add { add_OnSessionClosed(value); }
            remove { remove_OnSessionClosed(value); }
        }

        event IVideoClientEvents_OnSessionRejectedEventHandler IVideoClientEvents_Event.OnSessionRejected
        {
            add { add_OnSessionRejected(value); }
            remove { remove_OnSessionRejected(value); }
        }

        event IVideoClientEvents_OnPeerConnectedEventHandler IVideoClientEvents_Event.OnPeerConnected
        {
            add { add_OnPeerConnected(value); }
            remove { remove_OnPeerConnected(value); }
        }

        event IVideoClientEvents_OnPeerDisconnectedEventHandler IVideoClientEvents_Event.OnPeerDisconnected
        {
            add { add_OnPeerDisconnected(value); }
            remove { remove_OnPeerDisconnected(value); }
        }

        event IVideoClientEvents_OnAlertMessageEventHandler IVideoClientEvents_Event.OnAlertMessage
        {
            add { add_OnAlertMessage(value); }
            remove { remove_OnAlertMessage(value); }
        }

        event IVideoClientEvents_OnChatMessageEventHandler IVideoClientEvents_Event.OnChatMessage
        {
            add { add_OnChatMessage(value); }
            remove { remove_OnChatMessage(value); }
        }

        event IVideoClientEvents_OnTalkInvitedEventHandler IVideoClientEvents_Event.OnTalkInvited
        {
            add { add_OnTalkInvited(value); }
            remove { remove_OnTalkInvited(value); }
        }

        event IVideoClientEvents_OnTalkBeganEventHandler IVideoClientEvents_Event.OnTalkBegan
        {
            add { add_OnTalkBegan(value); }
            remove { remove_OnTalkBegan(value); }
        }

        event IVideoClientEvents_OnTalkRefusedEventHandler IVideoClientEvents_Event.OnTalkRefused
        {
            add { add_OnTalkRefused(value); }
            remove { remove_OnTalkRefused(value); }
        }

        event IVideoClientEvents_OnTalkEndedEventHandler IVideoClientEvents_Event.OnTalkEnded
        {
            add { add_OnTalkEnded(value); }
            remove { remove_OnTalkEnded(value); }
        }

        event IVideoClientEvents_OnWaveRecordedEventHandler IVideoClientEvents_Event.OnWaveRecorded
        {
            add { add_OnWaveRecorded(value); }
            remove { remove_OnWaveRecorded(value); }
        }

        event IVideoClientEvents_OnWavePlayedEventHandler IVideoClientEvents_Event.OnWavePlayed
        {
            add { add_OnWavePlayed(value); }
            remove { remove_OnWavePlayed(value); }
        }

        event IVideoClientEvents_OnStartRecordingEventHandler IVideoClientEvents_Event.OnStartRecording
        {
            add { add_OnStartRecording(value); }
            remove { remove_OnStartRecording(value); }
        }

        event IVideoClientEvents_OnStopRecordingEventHandler IVideoClientEvents_Event.OnStopRecording
        {
            add { add_OnStopRecording(value); }
            remove { remove_OnStopRecording(value); }
        }

        event IVideoClientEvents_OnStartEchoEventHandler IVideoClientEvents_Event.OnStartEcho
        {
            add { add_OnStartEcho(value); }
            remove { remove_OnStartEcho(value); }
        }

        event IVideoClientEvents_OnStopEchoEventHandler IVideoClientEvents_Event.OnStopEcho
        {
            add { add_OnStopEcho(value); }
            remove { remove_OnStopEcho(value); }
        }

        event IVideoClientEvents_OnOutFileProgressEventHandler IVideoClientEvents_Event.OnOutFileProgress
        {
            add { add_OnOutFileProgress(value); }
            remove { remove_OnOutFileProgress(value); }
        }

        event IVideoClientEvents_OnOutFileDoneEventHandler IVideoClientEvents_Event.OnOutFileDone
        {
            add { add_OnOutFileDone(value); }
            remove { remove_OnOutFileDone(value); }
        }

        event IVideoClientEvents_OnInFileRequestedEventHandler IVideoClientEvents_Event.OnInFileRequested
        {
            add { add_OnInFileRequested(value); }
            remove { remove_OnInFileRequested(value); }
        }

        event IVideoClientEvents_OnInFileProgressEventHandler IVideoClientEvents_Event.OnInFileProgress
        {
            add { add_OnInFileProgress(value); }
            remove { remove_OnInFileProgress(value); }
        }

        event IVideoClientEvents_OnInFileDoneEventHandler IVideoClientEvents_Event.OnInFileDone
        {
            add { add_OnInFileDone(value); }
            remove { remove_OnInFileDone(value); }
        }

        event IVideoClientEvents_OnErrorEventHandler IVideoClientEvents_Event.OnError
        {
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        event IVideoClientEvents_OnLocalFrameEventHandler IVideoClientEvents_Event.OnLocalFrame
        {
            add { add_OnLocalFrame(value); }
            remove { remove_OnLocalFrame(value); }
        }

        event IVideoClientEvents_OnRemoteFrameEventHandler IVideoClientEvents_Event.OnRemoteFrame
        {
            add { add_OnRemoteFrame(value); }
            remove { remove_OnRemoteFrame(value); }
        }

        event IVideoClientEvents_OnTalkJoinedEventHandler IVideoClientEvents_Event.OnTalkJoined
        {
            add { add_OnTalkJoined(value); }
            remove { remove_OnTalkJoined(value); }
        }

        event IVideoClientEvents_OnBinaryMessageEventHandler IVideoClientEvents_Event.OnBinaryMessage
        {
            add { add_OnBinaryMessage(value); }
            remove { remove_OnBinaryMessage(value); }
        }

        event IVideoClientEvents_OnTalkFailedEventHandler IVideoClientEvents_Event.OnTalkFailed
        {
            add { add_OnTalkFailed(value); }
            remove { remove_OnTalkFailed(value); }
        }

        /// <summary>
        /// Unadvises every listed helper and releases the connection point, leaving both fields
        /// null, the starting state. Dispose calls it by name.
        /// </summary>
        public void Finalize()
        {
            // lock(this) makes a concurrent second call wait and then find m_ConnectionPoint null,
            // so the cookies are unadvised and the connection point is released once; any other
            // code that locks this instance is blocked for the same span.
            lock (this)
            {
                // Returns at once when there is no connection point, whether it was never set or
                // was cleared by an earlier call; without this check, a repeated call would run
                // the foreach over the null helper list that the earlier call left.
                if (m_ConnectionPoint == null)
                    return;
                // Unadvise takes the connection cookie stored in each helper's m_dwCookie. An
                // exception from Unadvise leaves the method before the release, with both fields
                // still set, so a later call walks the whole list again.
                foreach (IVideoClientEvents_SinkHelper eventSinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                // Comes after the loop because every Unadvise call goes through this
                // runtime-callable wrapper; ReleaseComObject lowers the wrapper's reference count,
                // and calls through it after the count reaches zero throw.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                // Clearing both fields is what sends a later call into the early return.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
