// Stand-in for the COM plumbing that Windows and the .NET Framework runtime give the component:
// its connection point, its class factory and their registration with the ole32 stand-in, and the
// runtime's part of ComEventInterface that Mono lacks (creating the event provider for a client).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IConnectionPoint = System.Runtime.InteropServices.ComTypes.IConnectionPoint;
using IEnumConnections = System.Runtime.InteropServices.ComTypes.IEnumConnections;
using IConnectionPointContainerOfLibrary = System.Runtime.InteropServices.ComTypes.IConnectionPointContainer;

namespace velviNor.Stubs
{
    /// <summary>
    /// IConnectionPointContainer as the component implements it: the connection point goes out as
    /// a pointer, so that the native forwarding object of the ole32 stand-in can be handed out.
    /// </summary>
    [ComImport]
    [Guid("B196B284-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectionPointContainer
    {
        void EnumConnectionPoints(out IntPtr enumerator);

        void FindConnectionPoint(ref Guid riid, out IntPtr connectionPoint);
    }

    [ComImport]
    [Guid("00000001-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClassFactory
    {
        void CreateInstance(IntPtr outer, ref Guid riid, out IntPtr instance);

        void LockServer(bool locked);
    }

    /// <summary>
    /// The component's connection point for IVideoClientEvents: keeps the advised sinks by cookie.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class StandInConnectionPoint : IConnectionPoint
    {
        private readonly SortedDictionary<int, IVideoClientEvents> sinks = new SortedDictionary<int, IVideoClientEvents>();
        private int lastCookie;

        /// <summary>The advised sinks in the order they came, copied so that a handler may unadvise.</summary>
        public IVideoClientEvents[] Sinks
        {
            get { return sinks.Values.ToArray(); }
        }

        public void Advise(object sink, out int cookie)
        {
            cookie = ++lastCookie;
            sinks.Add(cookie, (IVideoClientEvents)sink);
        }

        public void Unadvise(int cookie)
        {
            sinks.Remove(cookie);
        }

        public void GetConnectionInterface(out Guid iid)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainerOfLibrary container)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections connections)
        {
            throw new NotImplementedException();
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class StandInClassFactory : IClassFactory
    {
        public void CreateInstance(IntPtr outer, ref Guid riid, out IntPtr instance)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(new StandInVideoClient());
            try
            {
                Marshal.ThrowExceptionForHR(Marshal.QueryInterface(unknown, ref riid, out instance));
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public void LockServer(bool locked)
        {
        }
    }

    public static class StandIn
    {
        private const uint CLSCTX_INPROC_SERVER = 1;
        private const uint REGCLS_MULTIPLEUSE = 1;

        [DllImport("ole32")]
        private static extern int CoRegisterClassObject(ref Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] object factory, uint context, uint flags, out uint cookie);

        [DllImport("ole32")]
        internal static extern IntPtr WrapConnectionPoint(IntPtr connectionPoint);

        /// <summary>Registers the stand-in component's class factory under the CLSID of VideoClientClass.</summary>
        public static void Register()
        {
            Guid clsid = typeof(VideoClientClass).GUID;
            uint cookie;
            Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref clsid, new StandInClassFactory(), CLSCTX_INPROC_SERVER, REGCLS_MULTIPLEUSE, out cookie));
        }

        /// <summary>
        /// What the .NET Framework runtime does for += and -= on the coclass: creates the event
        /// provider that ComEventInterface names, with the component object.
        /// </summary>
        public static IVideoClientEvents_Event Events(object client)
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)typeof(IVideoClientEvents_Event)
                .GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
            return (IVideoClientEvents_Event)Activator.CreateInstance(attribute.EventProvider, client);
        }
    }
}
