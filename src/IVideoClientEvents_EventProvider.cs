/*
 * Connects managed event handlers to a COM object's outgoing event interface through the standard
 * connection-point mechanism. The constructor keeps the object's connection-point container. The
 * first add_ call looks up one connection point by interface identifier and creates the shared
 * helper list. Each add_ call then advises a new sink helper on that point, stores the returned
 * cookie and the single handler in it, and appends it. Each remove_ call unadvises and drops the
 * first helper holding an equal handler for its event. When the last helper of any event kind
 * goes, the connection point is released and both shared fields return to null, so a later add_
 * starts over through Init.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace velviNor
{
    internal sealed partial class IVideoClientEvents_EventProvider
        : IVideoClientEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Init asks it for the connection point, so it must be
        /// non-null before any add_ call reaches Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
            m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add_ call, with helpers for all event kinds mixed
        /// in one list. It is null before the first add_ and again after the last helper is
        /// removed. Its total Count, not a per-event count, decides when the connection point is
        /// released.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The connection point that every helper is advised on; null means no subscription is
        /// active. The add_ methods test it to decide whether to run Init, and the remove_ methods
        /// reset it to null together with the helper list.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint
            m_ConnectionPoint;

        /// <summary>
        /// Looks up the event connection point and starts an empty helper list. It is called only
        /// from add_ methods, inside their lock, when m_ConnectionPoint is null, so it runs again
        /// after a remove_ has torn everything down.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint
                tempconnectionpoint = null;
            // Interface identifier of the outgoing event interface, built from its sixteen raw
            // bytes. It must match an identifier the container supports, or the lookup below
            // fails.
            System.Guid
                tempguid = new System.Guid(new byte[] { 0x0e,0x2e,0xc2,0x06,0xc4,0xd5,0x5f,0x41,0xb6,0x49,0x35,0x90,0xd0,0x79,0x91,0x9f });
            // Returns the matching connection point through the out parameter. A failing HRESULT
            // surfaces as an exception, which leaves both fields unassigned, so the next add_
            // tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(
                ref tempguid,
                out tempconnectionpoint);
            // Written through a local, so the field is set only once the lookup has returned.
            m_ConnectionPoint = tempconnectionpoint;
            // The list is already null whenever Init runs, because the constructor leaves it unset
            // and every teardown in a remove_ method clears it together with the connection point.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one OnActivate handler with its own sink helper and its own Advise cookie.
        /// Adding the same handler twice creates two helpers and two COM connections, and each
        /// needs its own remove_OnActivate.
        /// </summary>
        public void add_OnActivate(
            IVideoClientEvents_OnActivateEventHandler handler)
        {
            // Locks on the provider itself, so concurrent add_ and remove_ calls for any event see
            // a consistent pair of connection point and helper list.
            lock (this)
            {
                // Lazy setup: the first subscription of any event kind, or the first after a full
                // teardown, triggers the connection-point lookup.
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink with the COM object and returns a cookie
                // that identifies this one connection. If Advise throws, nothing has been added to
                // the list yet.
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                // The cookie is kept on the helper because remove_OnActivate needs it for
                // Unadvise. It is the only link from the helper back to its COM connection.
                eventSinkHelper.m_dwCookie = cookie;
                // Only the OnActivate slot is set here; remove_OnActivate later skips any helper
                // whose OnActivate slot is null.
                eventSinkHelper.m_OnActivateDelegate = handler;
                // Appended only after Advise returned, so each list entry carries the cookie of a
                // connection that was made.
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one OnActivate handler by unadvising and removing the first helper whose
        /// OnActivate delegate equals the given one. A handler that was never added leaves
        /// everything unchanged. Delegate equality compares target and method, so a new delegate
        /// over the same instance method matches.
        /// </summary>
        public void remove_OnActivate(
            IVideoClientEvents_OnActivateEventHandler handler)
        {
            lock (this)
            {
                // A null list means nothing is subscribed, either because no add_ has run yet or
                // because the last helper was removed. Returning here avoids touching the null
                // connection point.
                if (m_aEventSinkHelpers == null)
                    return;
                // Read once, this count includes helpers of every event kind, not only OnActivate.
                // With one OnActivate helper and two OnError helpers it is 3.
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // Helpers for other events have no OnActivate delegate and fail the null test.
                    // A helper for this event with a different handler fails Equals.
                    if (eventSinkHelper.m_OnActivateDelegate == null || !eventSinkHelper.m_OnActivateDelegate.Equals(handler))
                        continue;
                    // Removing an entry shifts the later entries down. This works only because the
                    // loop breaks right after the match instead of carrying on with the stale
                    // helpercount.
                    m_aEventSinkHelpers.RemoveAt(index);
                    // Disconnects this one sink using the cookie saved by add_OnActivate. Other
                    // helpers on the same connection point stay advised.
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    // helpercount is the size before the removal, so 1 means the list is now
                    // empty. A lone OnActivate helper gives 1, and the point is released. One
                    // OnActivate helper plus one OnTalkEnded helper gives 2, and the point is
                    // kept.
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    // Only the first match is removed. With two equal handlers added, a second
                    // remove_OnActivate call is needed for the other.
                    break;
                }
            }
        }

        /// <summary>
        /// Follows the same subscription path as add_OnActivate but fills the OnSessionOpen slot.
        /// The helper shares the single connection point with helpers of every other event, so its
        /// presence also keeps that point from being released.
        /// </summary>
        public void add_OnSessionOpen(
            IVideoClientEvents_OnSessionOpenEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnSessionOpenDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Matches only helpers whose OnSessionOpen slot equals the handler. Example: with the list
        /// [OnSessionOpen A, OnSessionOpen B], removing B sees helpercount 2, removes index 1 and
        /// unadvises B's cookie. The connection point is kept for A.
        /// </summary>
        public void remove_OnSessionOpen(
            IVideoClientEvents_OnSessionOpenEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnSessionOpenDelegate == null || !eventSinkHelper.m_OnSessionOpenDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Registers an OnSessionClosed handler through a new advised helper. Called after a full
        /// teardown, it first reruns Init, which looks up the connection point again and starts a
        /// new list.
        /// </summary>
        public void add_OnSessionClosed(
            IVideoClientEvents_OnSessionClosedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnSessionClosedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// When the list holds only this OnSessionClosed helper, helpercount is 1. The helper is
        /// unadvised, Marshal.ReleaseComObject drops the wrapper reference to the connection point,
        /// and both shared fields become null.
        /// </summary>
        public void remove_OnSessionClosed(
            IVideoClientEvents_OnSessionClosedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnSessionClosedDelegate == null || !eventSinkHelper.m_OnSessionClosedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Each call advises once and appends once. The list length therefore equals successful
        /// add_ calls minus successful removes, counted across all events.
        /// </summary>
        public void add_OnSessionRejected(
            IVideoClientEvents_OnSessionRejectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnSessionRejectedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Scans from index 0 and stops at the first equal OnSessionRejected handler, so with
        /// duplicates the earliest-added helper is the one unadvised.
        /// </summary>
        public void remove_OnSessionRejected(
            IVideoClientEvents_OnSessionRejectedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnSessionRejectedDelegate == null || !eventSinkHelper.m_OnSessionRejectedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnPeerConnected handler. The delegate is stored as given, so removing it
        /// later needs a delegate that compares equal to it.
        /// </summary>
        public void add_OnPeerConnected(
            IVideoClientEvents_OnPeerConnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnPeerConnectedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// If the list is non-empty but holds no OnPeerConnected helper with this handler, the loop
        /// runs to helpercount without a match. Nothing is unadvised or released.
        /// </summary>
        public void remove_OnPeerConnected(
            IVideoClientEvents_OnPeerConnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnPeerConnectedDelegate == null || !eventSinkHelper.m_OnPeerConnectedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Gives the OnPeerDisconnected handler its own COM connection. The cookie written to the
        /// helper pairs it with that connection for the later Unadvise.
        /// </summary>
        public void add_OnPeerDisconnected(
            IVideoClientEvents_OnPeerDisconnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnPeerDisconnectedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Example with helpercount 4 and the match at index 2: index 2 is removed and its cookie
        /// unadvised. Because 4 is above 1 the connection point stays, and the loop breaks before
        /// reading the shortened list.
        /// </summary>
        public void remove_OnPeerDisconnected(
            IVideoClientEvents_OnPeerDisconnectedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnPeerDisconnectedDelegate == null || !eventSinkHelper.m_OnPeerDisconnectedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Runs entirely under the provider lock, so a concurrent remove_ of the last helper cannot
        /// null m_ConnectionPoint between the Init check and Advise.
        /// </summary>
        public void add_OnAlertMessage(
            IVideoClientEvents_OnAlertMessageEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnAlertMessageDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// The early return on a null list makes this call a no-op rather than an error. Removing
        /// an OnAlertMessage handler before any add_, or after teardown, has no effect.
        /// </summary>
        public void remove_OnAlertMessage(
            IVideoClientEvents_OnAlertMessageEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnAlertMessageDelegate == null || !eventSinkHelper.m_OnAlertMessageDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnChatMessage handler through a new helper that holds the delegate and its
        /// Advise cookie. The helper stays in the shared list until a matching
        /// remove_OnChatMessage.
        /// </summary>
        public void add_OnChatMessage(
            IVideoClientEvents_OnChatMessageEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnChatMessageDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Release depends on the list size across all events. With helpers [OnChatMessage,
        /// OnError], removing the chat handler sees 2 and keeps the point. Removing the OnError
        /// handler afterwards sees 1 and tears it down.
        /// </summary>
        public void remove_OnChatMessage(
            IVideoClientEvents_OnChatMessageEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnChatMessageDelegate == null || !eventSinkHelper.m_OnChatMessageDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnTalkInvited subscription. If Init or Advise throws, the exception leaves the
        /// lock and nothing is appended.
        /// </summary>
        public void add_OnTalkInvited(
            IVideoClientEvents_OnTalkInvitedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnTalkInvitedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Only the OnTalkInvited slot is compared. A helper created by add_OnTalkBegan with the
        /// same delegate object still fails the null test here, because its OnTalkInvited slot was
        /// never set.
        /// </summary>
        public void remove_OnTalkInvited(
            IVideoClientEvents_OnTalkInvitedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnTalkInvitedDelegate == null || !eventSinkHelper.m_OnTalkInvitedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnTalkBegan handler. The new helper is appended at the end of the list,
        /// after the helpers of every earlier add_ call.
        /// </summary>
        public void add_OnTalkBegan(
            IVideoClientEvents_OnTalkBeganEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnTalkBeganDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Example: [OnTalkBegan X] plus two other-event helpers gives helpercount 3. X is found at
        /// index 0, removed and unadvised, and the connection point stays for the remaining two.
        /// </summary>
        public void remove_OnTalkBegan(
            IVideoClientEvents_OnTalkBeganEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnTalkBeganDelegate == null || !eventSinkHelper.m_OnTalkBeganDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Creates an advised helper for an OnTalkRefused handler. A second subscription of a
        /// different handler gets a separate helper and a separate cookie.
        /// </summary>
        public void add_OnTalkRefused(
            IVideoClientEvents_OnTalkRefusedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnTalkRefusedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes the first OnTalkRefused helper equal to the handler and unadvises its cookie.
        /// When that helper was the only entry of any kind, the connection point is released as
        /// well.
        /// </summary>
        public void remove_OnTalkRefused(
            IVideoClientEvents_OnTalkRefusedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnTalkRefusedDelegate == null || !eventSinkHelper.m_OnTalkRefusedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnTalkEnded handler. The provider holds one list entry and one COM
        /// connection per such call.
        /// </summary>
        public void add_OnTalkEnded(
            IVideoClientEvents_OnTalkEndedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnTalkEndedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// The loop bound is fixed before any removal. That is why the loop must break at the
        /// match: after RemoveAt, index helpercount minus 1 no longer exists.
        /// </summary>
        public void remove_OnTalkEnded(
            IVideoClientEvents_OnTalkEndedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnTalkEndedDelegate == null || !eventSinkHelper.m_OnTalkEndedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnWaveRecorded handler, running Init first if no connection point is held.
        /// </summary>
        public void add_OnWaveRecorded(
            IVideoClientEvents_OnWaveRecordedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnWaveRecordedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// A null OnWaveRecorded slot marks a helper of another event and is skipped before Equals
        /// is called.
        /// </summary>
        public void remove_OnWaveRecorded(
            IVideoClientEvents_OnWaveRecordedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnWaveRecordedDelegate == null || !eventSinkHelper.m_OnWaveRecordedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Registers an OnWavePlayed handler through one Advise call, storing the returned cookie
        /// on the new helper.
        /// </summary>
        public void add_OnWavePlayed(
            IVideoClientEvents_OnWavePlayedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnWavePlayedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// With two helpers for the same OnWavePlayed handler at indexes 0 and 1, one call removes
        /// index 0 only and leaves the one now at index 0 advised.
        /// </summary>
        public void remove_OnWavePlayed(
            IVideoClientEvents_OnWavePlayedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnWavePlayedDelegate == null || !eventSinkHelper.m_OnWavePlayedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnStartRecording handler. The helper is created, advised and then filled
        /// with cookie and delegate, all before it is appended.
        /// </summary>
        public void add_OnStartRecording(
            IVideoClientEvents_OnStartRecordingEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnStartRecordingDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Unadvise uses the cookie kept on the helper that matched, so only the OnStartRecording
        /// connection belonging to this handler is closed.
        /// </summary>
        public void remove_OnStartRecording(
            IVideoClientEvents_OnStartRecordingEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnStartRecordingDelegate == null || !eventSinkHelper.m_OnStartRecordingDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnStopRecording handler on the shared connection point, creating that point on
        /// first use.
        /// </summary>
        public void add_OnStopRecording(
            IVideoClientEvents_OnStopRecordingEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnStopRecordingDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Teardown here covers the whole provider, not just OnStopRecording. Once helpercount was
        /// 1, no event of any kind remains advised and the next add_ reruns Init.
        /// </summary>
        public void remove_OnStopRecording(
            IVideoClientEvents_OnStopRecordingEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnStopRecordingDelegate == null || !eventSinkHelper.m_OnStopRecordingDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnStartEcho handler with a dedicated helper and cookie.
        /// </summary>
        public void add_OnStartEcho(
            IVideoClientEvents_OnStartEchoEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnStartEchoDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Example with helpercount 2, where index 0 is an OnStopEcho helper and index 1 holds this
        /// OnStartEcho handler: index 0 is skipped by the null test, index 1 is removed, and the
        /// point is kept because 2 is above 1.
        /// </summary>
        public void remove_OnStartEcho(
            IVideoClientEvents_OnStartEchoEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnStartEchoDelegate == null || !eventSinkHelper.m_OnStartEchoDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnStopEcho handler. The lock keeps the Init check, the Advise and the Add
        /// together as one step.
        /// </summary>
        public void add_OnStopEcho(
            IVideoClientEvents_OnStopEchoEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnStopEchoDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes the earliest OnStopEcho helper equal to the handler. Other OnStopEcho handlers
        /// stay advised.
        /// </summary>
        public void remove_OnStopEcho(
            IVideoClientEvents_OnStopEchoEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnStopEchoDelegate == null || !eventSinkHelper.m_OnStopEchoDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnOutFileProgress handler by advising a new helper and keeping its cookie.
        /// </summary>
        public void add_OnOutFileProgress(
            IVideoClientEvents_OnOutFileProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnOutFileProgressDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// After the match, m_ConnectionPoint is still needed for Unadvise. It is released only
        /// afterwards, and only when helpercount was 1.
        /// </summary>
        public void remove_OnOutFileProgress(
            IVideoClientEvents_OnOutFileProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnOutFileProgressDelegate == null || !eventSinkHelper.m_OnOutFileProgressDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnOutFileDone handler on the shared connection point.
        /// </summary>
        public void add_OnOutFileDone(
            IVideoClientEvents_OnOutFileDoneEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnOutFileDoneDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// A handler that compares unequal to every stored OnOutFileDone delegate leaves the list,
        /// the cookies and the connection point as they were.
        /// </summary>
        public void remove_OnOutFileDone(
            IVideoClientEvents_OnOutFileDoneEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnOutFileDoneDelegate == null || !eventSinkHelper.m_OnOutFileDoneDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Registers an OnInFileRequested handler, creating a new helper whose only filled delegate
        /// slot is the one set here.
        /// </summary>
        public void add_OnInFileRequested(
            IVideoClientEvents_OnInFileRequestedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnInFileRequestedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnInFileRequested helper. The list entry is dropped before Unadvise is
        /// called with its cookie.
        /// </summary>
        public void remove_OnInFileRequested(
            IVideoClientEvents_OnInFileRequestedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnInFileRequestedDelegate == null || !eventSinkHelper.m_OnInFileRequestedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnInFileProgress handler. Each call costs one Advise round trip to the COM
        /// object.
        /// </summary>
        public void add_OnInFileProgress(
            IVideoClientEvents_OnInFileProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnInFileProgressDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Example: a list of one OnInFileProgress helper gives helpercount 1. After the removal
        /// both shared fields are null, and a later remove_ of any event returns at the null check.
        /// </summary>
        public void remove_OnInFileProgress(
            IVideoClientEvents_OnInFileProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnInFileProgressDelegate == null || !eventSinkHelper.m_OnInFileProgressDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnInFileDone handler via its own advised helper.
        /// </summary>
        public void add_OnInFileDone(
            IVideoClientEvents_OnInFileDoneEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnInFileDoneDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one OnInFileDone handler by delegate equality, searching helpers of all
        /// event kinds but acting only on this slot.
        /// </summary>
        public void remove_OnInFileDone(
            IVideoClientEvents_OnInFileDoneEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnInFileDoneDelegate == null || !eventSinkHelper.m_OnInFileDoneDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnError handler. Like every add_, it creates the connection point on
        /// demand.
        /// </summary>
        public void add_OnError(
            IVideoClientEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes the first OnError helper equal to the handler. The connection point is released
        /// only if that helper was the list's sole entry.
        /// </summary>
        public void remove_OnError(
            IVideoClientEvents_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnErrorDelegate == null || !eventSinkHelper.m_OnErrorDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnLocalFrame handler with a new helper and cookie appended to the shared list.
        /// </summary>
        public void add_OnLocalFrame(
            IVideoClientEvents_OnLocalFrameEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnLocalFrameDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Matching uses the OnLocalFrame slot. Example: with helpercount 5 and no match, all five
        /// entries are examined and the method returns with nothing changed.
        /// </summary>
        public void remove_OnLocalFrame(
            IVideoClientEvents_OnLocalFrameEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnLocalFrameDelegate == null || !eventSinkHelper.m_OnLocalFrameDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnRemoteFrame handler through one Advise call on the shared point.
        /// </summary>
        public void add_OnRemoteFrame(
            IVideoClientEvents_OnRemoteFrameEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnRemoteFrameDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Dropping an OnRemoteFrame handler unadvises only its own helper's cookie. Any other
        /// frame or message subscriptions keep their connections.
        /// </summary>
        public void remove_OnRemoteFrame(
            IVideoClientEvents_OnRemoteFrameEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnRemoteFrameDelegate == null || !eventSinkHelper.m_OnRemoteFrameDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnTalkJoined handler, initialising the connection point and list if a previous
        /// teardown cleared them.
        /// </summary>
        public void add_OnTalkJoined(
            IVideoClientEvents_OnTalkJoinedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnTalkJoinedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes one OnTalkJoined helper. With helpercount 1 it also releases the connection
        /// point and clears the list.
        /// </summary>
        public void remove_OnTalkJoined(
            IVideoClientEvents_OnTalkJoinedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnTalkJoinedDelegate == null || !eventSinkHelper.m_OnTalkJoinedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Subscribes an OnBinaryMessage handler with its own helper and Advise cookie.
        /// </summary>
        public void add_OnBinaryMessage(
            IVideoClientEvents_OnBinaryMessageEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnBinaryMessageDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Example: the list [OnBinaryMessage H, OnBinaryMessage H] gives helpercount 2. One call
        /// removes index 0 and keeps the point. A second call then sees 1, removes the remaining
        /// helper and releases the point.
        /// </summary>
        public void remove_OnBinaryMessage(
            IVideoClientEvents_OnBinaryMessageEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnBinaryMessageDelegate == null || !eventSinkHelper.m_OnBinaryMessageDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an OnTalkFailed handler. The new helper joins the single list shared by all event
        /// kinds.
        /// </summary>
        public void add_OnTalkFailed(
            IVideoClientEvents_OnTalkFailedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                IVideoClientEvents_SinkHelper eventSinkHelper =
                    new IVideoClientEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_OnTalkFailedDelegate = handler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Removes the first OnTalkFailed helper equal to the handler, unadvises it, and tears down
        /// the connection point when no helpers remain.
        /// </summary>
        public void remove_OnTalkFailed(
            IVideoClientEvents_OnTalkFailedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int helpercount = m_aEventSinkHelpers.Count;
                for (int index = 0; index < helpercount; index++)
                {
                    IVideoClientEvents_SinkHelper eventSinkHelper =
                      (IVideoClientEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (eventSinkHelper.m_OnTalkFailedDelegate == null || !eventSinkHelper.m_OnTalkFailedDelegate.Equals(handler))
                        continue;
                    m_aEventSinkHelpers.RemoveAt(index);
                    m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    if (helpercount <= 1)
                    {
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Takes the COM object whose events are wanted. No connection is made here, so a provider
        /// that never gets an add_ call never looks up a connection point.
        /// </summary>
        public IVideoClientEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer, so a wrong argument fails at construction rather than at
            // the first add_.
            m_ConnectionPointContainer =
                (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs Finalize at once, then calls GC.SuppressFinalize so the garbage collector does not
        /// finalize this object again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            // Placed after the Finalize call, so if Finalize throws, the object stays registered
            // for finalization.
            GC.SuppressFinalize(this);
        }
    }
}
