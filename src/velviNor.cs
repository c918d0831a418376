/*
 * Declares how a program talks to a native COM component and hears back from it, with nothing here
 * having a body. IVideoClient holds the calls made into the component: sessions opened with host,
 * port, user name and password, peers addressed by int handles, messages, talk, file transfer, and
 * device and format queries. IVideoClientEvents holds the callbacks the component raises. The
 * VideoClient interface joins the two, so that new VideoClient() gives one object whose methods
 * reach the native code and whose .NET events are wired through the provider named in
 * ComEventInterface. Each event method has a delegate of the same parameters and marshalling, and
 * IVideoClientEvents_Event declares one event per delegate.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System;

namespace velviNor
{
    /// <summary>
    /// With no InterfaceType attribute, this ComImport interface is dual, and managed calls go
    /// through the vtable. The order of the methods below, not their DispIds, fixes which native
    /// slot each call reaches, so reordering or inserting a method sends every later call to the
    /// wrong slot. DispIds only matter to late-bound IDispatch callers, which is why RequestOutFile
    /// (305) can sit before CancelOutFile (304).
    /// </summary>
    [Guid("BFB8586C-0737-4C86-832A-BF5BE9356699")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IVideoClient
    {
        /// <summary>
        /// No method of this interface carries PreserveSig, so a failing HRESULT surfaces as an
        /// exception and the declared return value is the native out-retval. bool parameters and
        /// returns cross as VARIANT_BOOL. Both keys come back as BSTRs that the marshaller copies
        /// into .NET strings and frees.
        /// </summary>
        [DispId(202)]
        bool GenerateKeypair([MarshalAs(UnmanagedType.BStr)] out string aPublicKey, [MarshalAs(UnmanagedType.BStr)] out string aPrivateKey);

        /// <summary>
        /// A string parameter with no MarshalAs still crosses as a BSTR, the default for strings on
        /// COM interface methods, so this matches the explicit BStr settings used elsewhere.
        /// </summary>
        [DispId(203)]
        string TakeFingerprint([In] string aPublicKey);

        [DispId(204)]
        int GetMoniker([In] int aHandle);

        [DispId(205)]
        void SetMoniker([In] int aHandle, [In] int aMoniker);

        [DispId(206)]
        bool OpenSession([In] string aHost, [In] int aPort, [In] string aUsername, [In] string aPassword);

        [DispId(207)]
        bool CloseSession();

        [DispId(208)]
        bool DisconnectPeer([In] int aHandle);

        [DispId(209)]
        string GetPeerName([In] int aHandle);

        [DispId(216)]
        bool SendAlertMessage([In] int aHandle, [In] string aMessage);

        [DispId(217)]
        bool SendChatMessage([In] int aHandle, [In] string aMessage);

        [DispId(300)]
        bool BeginTalk([In] int aHandle);

        [DispId(302)]
        void EndTalk();

        [DispId(305)]
        bool RequestOutFile([In] int aHandle, [In] string aFile);

        [DispId(304)]
        bool CancelOutFile([In] int aHandle);

        [DispId(306)]
        bool CancelInFile([In] int aHandle);

        [DispId(307)]
        string GetOutgoingFile([In] int aHandle);

        [DispId(223)]
        int GetRecordingDeviceCount();

        [DispId(224)]
        string GetRecordingDeviceName([In] int aIndex);

        [DispId(225)]
        int GetPlaybackDeviceCount();

        [DispId(226)]
        string GetPlaybackDeviceName([In] int aIndex);

        [DispId(227)]
        int GetCaptureDeviceCount();

        [DispId(228)]
        string GetCaptureDeviceName([In] int aIndex);

        [DispId(230)]
        int GetFormatCount();

        /// <summary>
        /// Width and height come back only through the two out ints, and the bool return is a
        /// separate result.
        /// </summary>
        [DispId(231)]
        bool GetFormatSize([In] int aIndex, out int aWidth, out int aHeight);

        [DispId(233)]
        void FindCaptureCapabilities();

        [DispId(218)]
        int GetCaller();

        [DispId(247)]
        int GetTalkerCount();

        [DispId(256)]
        int GetTalker([In] int aIndex);

        [DispId(257)]
        int GetSessionState();

        [DispId(259)]
        int GetTalkState([In] int aHandle);

        /// <summary>
        /// aBytes crosses as a VARIANT, so it must be a local object variable passed with ref. A
        /// boxed byte[] goes out as a SAFEARRAY of unsigned bytes (VT_ARRAY | VT_UI1).
        /// </summary>
        [DispId(308)]
        bool SendBinaryMessage([In] int aHandle, [In][MarshalAs(UnmanagedType.Struct)] ref object aBytes);
    }

    /// <summary>
    /// Marked IDispatch-only, so the component raises each event through IDispatch::Invoke by
    /// DispId. Here each method's DispId, not its position, must match the component. These DispIds
    /// are numbered apart from IVideoClient's, so the same values (202 to 209, 216, 217) appear in
    /// both without clashing.
    /// </summary>
    [Guid("06C22E0E-D5C4-415F-B649-3590D079919F")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IVideoClientEvents
    {
        [DispId(242)]
        void OnActivate();

        [DispId(201)]
        [PreserveSig]
        void OnSessionOpen();

        [DispId(202)]
        [PreserveSig]
        void OnSessionClosed();

        [DispId(203)]
        [PreserveSig]
        void OnSessionRejected([In] int aCode);

        [DispId(204)]
        [PreserveSig]
        void OnPeerConnected([In] int aHandle);

        [DispId(205)]
        [PreserveSig]
        void OnPeerDisconnected([In] int aHandle);

        [DispId(206)]
        [PreserveSig]
        void OnAlertMessage([In] int aHandle, [In][MarshalAs(UnmanagedType.BStr)] string aText);

        [DispId(207)]
        [PreserveSig]
        void OnChatMessage([In] int aHandle, [In][MarshalAs(UnmanagedType.BStr)] string aText);

        /// <summary>
        /// aOkay is in/out: the component passes a starting value and reads back whatever the
        /// handler leaves in it. The handler's assignment is therefore the reply the component
        /// receives.
        /// </summary>
        [DispId(208)]
        void OnTalkInvited([In] int aHandle, [In][Out] ref bool aOkay);

        [DispId(209)]
        void OnTalkBegan([In] int aHandle);

        [DispId(211)]
        void OnTalkRefused([In] int aHandle, [In] int aCode);

        [DispId(212)]
        void OnTalkEnded([In] int aHandle);

        [DispId(213)]
        void OnWaveRecorded([In][MarshalAs(UnmanagedType.Struct)] ref object aData);

        [DispId(214)]
        void OnWavePlayed([In] int aHandle, [In][MarshalAs(UnmanagedType.Struct)] ref object aData);

        [DispId(215)]
        void OnStartRecording();

        [DispId(216)]
        void OnStopRecording();

        [DispId(219)]
        void OnStartEcho();

        [DispId(220)]
        void OnStopEcho();

        /// <summary>
        /// These are plain 32-bit ints, so joining a Lo/Hi pair into one long needs Lo cast through
        /// uint. For Lo = -1 and Hi = 0, ((long)Hi &lt;&lt; 32) | (uint)Lo gives 4294967295,
        /// whereas | Lo would sign-extend to -1.
        /// </summary>
        [DispId(221)]
        void OnOutFileProgress([In] int aHandle, [In] int aCountLo, [In] int aCountHi, [In] int aSizeLo, [In] int aSizeHi);

        [DispId(223)]
        void OnOutFileDone([In] int aHandle, [In] int aCode);

        /// <summary>
        /// Both aPath and aOkay are in/out, so a handler can replace the path string and set the
        /// flag. The component reads both back once the call returns.
        /// </summary>
        [DispId(222)]
        void OnInFileRequested([In] int aHandle, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string aPath, [In][Out] ref bool aOkay);

        [DispId(224)]
        void OnInFileProgress([In] int aHandle, [In] int aCountLo, [In] int aCountHi, [In] int aSizeLo, [In] int aSizeHi);

        [DispId(225)]
        void OnInFileDone([In] int aHandle, [In] int aCode);

        [DispId(228)]
        void OnError([In] int aCode);

        /// <summary>
        /// aData is a VARIANT whose content the component chooses; handlers get it boxed as object
        /// and must check its runtime type before using it.
        /// </summary>
        [DispId(229)]
        void OnLocalFrame([In][MarshalAs(UnmanagedType.Struct)] ref object aData);

        [DispId(230)]
        void OnRemoteFrame([In] int aHandle, [In][MarshalAs(UnmanagedType.Struct)] ref object aData);

        [DispId(210)]
        void OnTalkJoined([In] int aHandle);

        [DispId(301)]
        [PreserveSig]
        void OnBinaryMessage([In] int aHandle, [In][MarshalAs(UnmanagedType.Struct)] ref object aMessage);

        [DispId(217)]
        void OnTalkFailed([In] int aHandle, [In] int aCode);
    }

    /// <summary>
    /// The delegates mirror the event methods one for one, with the same parameters and MarshalAs
    /// settings, so each event can be handed the arguments exactly as received.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnActivateEventHandler();

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnAlertMessageEventHandler([In] int aHandle, [In][MarshalAs(UnmanagedType.BStr)] string aText);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnBinaryMessageEventHandler([In] int aHandle, [In][MarshalAs(UnmanagedType.Struct)] ref object aMessage);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnChatMessageEventHandler([In] int aHandle, [In][MarshalAs(UnmanagedType.BStr)] string aText);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnErrorEventHandler([In] int aCode);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnInFileDoneEventHandler([In] int aHandle, [In] int aCode);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnInFileProgressEventHandler([In] int aHandle, [In] int aCountLo, [In] int aCountHi, [In] int aSizeLo, [In] int aSizeHi);

    /// <summary>
    /// With several handlers, aPath and aOkay pass along the invocation list, so a later handler
    /// sees and may overwrite the path and flag set by an earlier one.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnInFileRequestedEventHandler([In] int aHandle, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string aPath, [In][Out] ref bool aOkay);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnLocalFrameEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object aData);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnOutFileDoneEventHandler([In] int aHandle, [In] int aCode);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnOutFileProgressEventHandler([In] int aHandle, [In] int aCountLo, [In] int aCountHi, [In] int aSizeLo, [In] int aSizeHi);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnPeerConnectedEventHandler([In] int aHandle);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnPeerDisconnectedEventHandler([In] int aHandle);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnRemoteFrameEventHandler([In] int aHandle, [In][MarshalAs(UnmanagedType.Struct)] ref object aData);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnSessionClosedEventHandler();

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnSessionOpenEventHandler();

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnSessionRejectedEventHandler([In] int aCode);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnStartEchoEventHandler();

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnStartRecordingEventHandler();

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnStopEchoEventHandler();

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnStopRecordingEventHandler();

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnTalkBeganEventHandler([In] int aHandle);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnTalkEndedEventHandler([In] int aHandle);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnTalkFailedEventHandler([In] int aHandle, [In] int aCode);

    /// <summary>
    /// With several handlers on one event, a ref parameter is shared along the invocation list:
    /// each handler sees the value left by the one before, and the last value is what goes back. If
    /// the first handler sets aOkay = true and the second sets it to false, false is returned.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnTalkInvitedEventHandler([In] int aHandle, [In][Out] ref bool aOkay);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnTalkJoinedEventHandler([In] int aHandle);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnTalkRefusedEventHandler([In] int aHandle, [In] int aCode);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnWavePlayedEventHandler([In] int aHandle, [In][MarshalAs(UnmanagedType.Struct)] ref object aData);

    [ComVisible(false)]
    public delegate void IVideoClientEvents_OnWaveRecordedEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object aData);

    /// <summary>
    /// The coclass interface that users create with new VideoClient(). It shares the Guid of
    /// IVideoClient, and CoClass points the runtime at VideoClientClass.
    /// </summary>
    [ComImport]
    [Guid("BFB8586C-0737-4C86-832A-BF5BE9356699")]
    [CoClass(typeof(VideoClientClass))]
    public interface VideoClient : IVideoClient, IVideoClientEvents_Event
    {
    }

    /// <summary>
    /// One .NET event per event method. The runtime forwards += and -= to the event provider that
    /// ComEventInterface names, and ComVisible(false) keeps this interface out of what is exposed
    /// to COM, as with the delegates.
    /// </summary>
    [ComEventInterface(typeof(IVideoClientEvents), typeof(IVideoClientEvents_EventProvider))]
    [ComVisible(false)]
    public interface IVideoClientEvents_Event
    {
        /// <summary>
        /// Events share names and parameter lists with the IVideoClientEvents methods, so each
        /// event here answers to the event method of the same name.
        /// </summary>
        event IVideoClientEvents_OnActivateEventHandler OnActivate;
        event IVideoClientEvents_OnSessionOpenEventHandler OnSessionOpen;
        event IVideoClientEvents_OnSessionClosedEventHandler OnSessionClosed;
        event IVideoClientEvents_OnSessionRejectedEventHandler OnSessionRejected;
        event IVideoClientEvents_OnPeerConnectedEventHandler OnPeerConnected;
        event IVideoClientEvents_OnPeerDisconnectedEventHandler OnPeerDisconnected;
        event IVideoClientEvents_OnAlertMessageEventHandler OnAlertMessage;
        event IVideoClientEvents_OnChatMessageEventHandler OnChatMessage;
        /// <summary>
        /// OnTalkInvited and OnInFileRequested are the only events with parameters marked
        /// [In][Out], so only their handlers hand values back to the component.
        /// </summary>
        event IVideoClientEvents_OnTalkInvitedEventHandler OnTalkInvited;
        event IVideoClientEvents_OnTalkBeganEventHandler OnTalkBegan;
        event IVideoClientEvents_OnTalkRefusedEventHandler OnTalkRefused;
        event IVideoClientEvents_OnTalkEndedEventHandler OnTalkEnded;
        event IVideoClientEvents_OnWaveRecordedEventHandler OnWaveRecorded;
        event IVideoClientEvents_OnWavePlayedEventHandler OnWavePlayed;
        event IVideoClientEvents_OnStartRecordingEventHandler OnStartRecording;
        event IVideoClientEvents_OnStopRecordingEventHandler OnStopRecording;
        event IVideoClientEvents_OnStartEchoEventHandler OnStartEcho;
        event IVideoClientEvents_OnStopEchoEventHandler OnStopEcho;
        event IVideoClientEvents_OnOutFileProgressEventHandler OnOutFileProgress;
        event IVideoClientEvents_OnOutFileDoneEventHandler OnOutFileDone;
        event IVideoClientEvents_OnInFileRequestedEventHandler OnInFileRequested;
        event IVideoClientEvents_OnInFileProgressEventHandler OnInFileProgress;
        event IVideoClientEvents_OnInFileDoneEventHandler OnInFileDone;
        event IVideoClientEvents_OnErrorEventHandler OnError;
        event IVideoClientEvents_OnLocalFrameEventHandler OnLocalFrame;
        event IVideoClientEvents_OnRemoteFrameEventHandler OnRemoteFrame;
        event IVideoClientEvents_OnTalkJoinedEventHandler OnTalkJoined;
        /// <summary>
        /// aMessage arrives as a VARIANT boxed into object; a payload sent as a SAFEARRAY of
        /// unsigned bytes shows up as byte[].
        /// </summary>
        event IVideoClientEvents_OnBinaryMessageEventHandler OnBinaryMessage;
        event IVideoClientEvents_OnTalkFailedEventHandler OnTalkFailed;
    }
}
