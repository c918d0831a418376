/*
 * Declares a managed wrapper for a COM coclass, identified by the class GUID, that the runtime can
 * create directly with `new` because of `ComImport` and `FCanCreate`. Every method is an `extern`
 * `InternalCall` with no managed body, so each call goes straight to the COM object through the
 * runtime, and failed HRESULTs come back as exceptions. Events raised on `IVideoClientEvents` are
 * exposed through `IVideoClientEvents_Event`. Most methods take an `int` handle, and the same
 * handle values flow between the peer, talk, file and messaging calls.
 */
namespace velviNor
{

    /// <summary>
    /// COM class 'VideoClient', interface 'IVideoClient'.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("velviNor.IVideoClientEvents\0\0")]
    [System.Runtime.InteropServices.Guid("65C7A677-36B7-41B4-BB79-8F09F82DE9E6")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public partial class VideoClientClass : IVideoClient, VideoClient, IVideoClientEvents_Event
    {

        /// <summary>
        /// Both keys come back as BSTRs that the marshaler turns into managed strings. The `bool`
        /// result arrives from the same call, and no managed code checks it, so callers must look
        /// at it themselves before using the strings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GenerateKeypair([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string aPublicKey, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string aPrivateKey);

        /// <summary>
        /// The `In` attribute keeps the key one-way. A string of the same form as `aPublicKey` from
        /// `GenerateKeypair` can be passed here, and the returned BSTR becomes a new managed
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string TakeFingerprint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aPublicKey);

        /// <summary>
        /// The result is a raw `int` for the given handle, and the managed side applies no range or
        /// validity check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetMoniker([System.Runtime.InteropServices.In()] int aHandle);

        /// <summary>
        /// Writes the value that `GetMoniker` reads for the same handle. Both arguments are
        /// in-only, so nothing is copied back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMoniker([System.Runtime.InteropServices.In()] int aHandle, [System.Runtime.InteropServices.In()] int aMoniker);

        /// <summary>
        /// All four arguments are in-only. `aPort` is passed as a plain `int` without any managed
        /// range check, so a value outside the port range reaches the COM object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OpenSession([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aHost, [System.Runtime.InteropServices.In()] int aPort, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aUsername, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aPassword);

        /// <summary>
        /// Takes no handle, so it acts on the whole object rather than on a single peer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(207)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CloseSession();

        /// <summary>
        /// Only the handle crosses the boundary, and the `bool` reports what the COM object
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DisconnectPeer([System.Runtime.InteropServices.In()] int aHandle);

        /// <summary>
        /// Returns a BSTR converted to a managed string for the given handle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPeerName([System.Runtime.InteropServices.In()] int aHandle);

        /// <summary>
        /// Shares its signature with `SendChatMessage` and differs only by dispatch ID (216 against
        /// 217). Late-bound callers pick the method by ID, so swapping the IDs would silently swap
        /// the two behaviours.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SendAlertMessage([System.Runtime.InteropServices.In()] int aHandle, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aMessage);

        /// <summary>
        /// Same shape as `SendAlertMessage`, and only the dispatch ID 217 tells the two apart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SendChatMessage([System.Runtime.InteropServices.In()] int aHandle, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aMessage);

        /// <summary>
        /// Opens talk for one handle. `EndTalk` takes no handle, so the two calls are not
        /// symmetric.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool BeginTalk([System.Runtime.InteropServices.In()] int aHandle);

        /// <summary>
        /// Returns nothing, so a failure can surface only as a COM exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void EndTalk();

        /// <summary>
        /// The dispatch IDs in this group are not in declaration order: 305 comes before 304. Only
        /// the ID, not the position in the file, ties a member to its native method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(305)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool RequestOutFile([System.Runtime.InteropServices.In()] int aHandle, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aFile);

        /// <summary>
        /// Takes only the handle, with no file name, unlike `RequestOutFile`.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(304)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CancelOutFile([System.Runtime.InteropServices.In()] int aHandle);

        /// <summary>
        /// Carries dispatch ID 306, which sits between `RequestOutFile` (305) and `GetOutgoingFile`
        /// (307).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(306)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CancelInFile([System.Runtime.InteropServices.In()] int aHandle);

        /// <summary>
        /// Returns the outgoing file name as a managed string for the handle, the same value type
        /// that `RequestOutFile` takes as `aFile`.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(307)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetOutgoingFile([System.Runtime.InteropServices.In()] int aHandle);

        /// <summary>
        /// Returns a count that callers can use to choose the indexes passed to
        /// `GetRecordingDeviceName`. Nothing on the managed side keeps the two calls consistent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(223)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetRecordingDeviceCount();

        /// <summary>
        /// The index is passed through unchecked, so any out-of-range handling is up to the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(224)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetRecordingDeviceName([System.Runtime.InteropServices.In()] int aIndex);

        /// <summary>
        /// Forms the playback count-and-name pair with `GetPlaybackDeviceName`, following the same
        /// pattern as the recording pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(225)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetPlaybackDeviceCount();

        /// <summary>
        /// Passes the index through unchecked and returns the device name as a BSTR converted to a
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(226)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPlaybackDeviceName([System.Runtime.InteropServices.In()] int aIndex);

        /// <summary>
        /// Forms the capture count-and-name pair with `GetCaptureDeviceName`, using dispatch IDs
        /// 227 and 228.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(227)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetCaptureDeviceCount();

        /// <summary>
        /// Passes the index through unchecked, in the same way as the other device-name calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(228)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetCaptureDeviceName([System.Runtime.InteropServices.In()] int aIndex);

        /// <summary>
        /// Returns a count for indexing `GetFormatSize`.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(230)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetFormatCount();

        /// <summary>
        /// Width and height return as out `int`s alongside a `bool`. Callers should read all three
        /// together, because the marshaler assigns the outs whatever the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(231)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetFormatSize([System.Runtime.InteropServices.In()] int aIndex, out int aWidth, out int aHeight);

        /// <summary>
        /// Has no arguments and no return value, so its effect can show only through other calls or
        /// as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FindCaptureCapabilities();

        /// <summary>
        /// Returns a bare `int` with no marshaling attributes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetCaller();

        /// <summary>
        /// Returns a count, and `GetTalker` takes an index paired with it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(247)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetTalkerCount();

        /// <summary>
        /// The index crosses as a plain in-only `int` and the result returns as a bare `int`, with
        /// no managed check on either.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetTalker([System.Runtime.InteropServices.In()] int aIndex);

        /// <summary>
        /// Returns the state as an undocumented `int`, which callers compare as a raw number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetSessionState();

        /// <summary>
        /// Same as `GetSessionState` but for a single handle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetTalkState([System.Runtime.InteropServices.In()] int aHandle);

        /// <summary>
        /// `aBytes` is marshaled as a VARIANT (`UnmanagedType.Struct`) and passed by `ref`, so the
        /// COM object may replace the referenced value and the caller sees that change after the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(308)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SendBinaryMessage([System.Runtime.InteropServices.In()] int aHandle, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object aBytes);
    }
}
