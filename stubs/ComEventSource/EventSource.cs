// Stand-in for the event side of a COM server (the native controls and components of the interop
// libraries can't be had here). A managed object that is its own connection point container and
// connection point, for one source interface: it answers FindConnectionPoint for that interface's
// id only, keeps the sinks that Advise hands it, drops them on Unadvise, and Fire calls every
// advised sink through the source interface, as the server does when it raises an event.
// It implements System.Runtime.InteropServices.ComTypes and the older UCOMI* interfaces (SoldeRio's
// provider uses those).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace ComEventSource
{
    public sealed class EventSource : ComTypes.IConnectionPointContainer, ComTypes.IConnectionPoint,
        UCOMIConnectionPointContainer, UCOMIConnectionPoint
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);

        readonly Type sourceInterface;
        readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        int lastCookie;

        public EventSource(Type sourceInterface)
        {
            this.sourceInterface = sourceInterface;
        }

        /// <summary>The event interface T_Event over this object, as the runtime makes it for a
        /// coclass: the provider named by T's ComEventInterface attribute, given this container.</summary>
        public T Events<T>()
        {
            var a = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            return (T)Activator.CreateInstance(a.EventProvider, new object[] { this });
        }

        /// <summary>Calls every advised sink through the source interface TSource.</summary>
        public void Fire<TSource>(Action<TSource> call)
        {
            foreach (object sink in sinks.Values.ToList())
                call((TSource)sink);
        }

        public void FindConnectionPoint(ref Guid riid, out ComTypes.IConnectionPoint ppCP)
        {
            Find(riid);
            ppCP = this;
        }

        void UCOMIConnectionPointContainer.FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            Find(riid);
            ppCP = this;
        }

        void Find(Guid riid)
        {
            if (riid != sourceInterface.GUID)
                throw new COMException("no connection point for " + riid, CONNECT_E_NOCONNECTION);
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            if (!sourceInterface.IsInstanceOfType(pUnkSink))
                throw new COMException("sink does not implement " + sourceInterface.Name, CONNECT_E_CANNOTCONNECT);
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!sinks.Remove(dwCookie))
                throw new COMException("no sink with cookie " + dwCookie, CONNECT_E_NOCONNECTION);
        }

        public void GetConnectionInterface(out Guid pIID) => pIID = sourceInterface.GUID;
        public void GetConnectionPointContainer(out ComTypes.IConnectionPointContainer ppCPC) => ppCPC = this;
        public void EnumConnectionPoints(out ComTypes.IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
        public void EnumConnections(out ComTypes.IEnumConnections ppEnum) => throw new NotSupportedException();

        void UCOMIConnectionPoint.GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) => ppCPC = this;
        void UCOMIConnectionPointContainer.EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) => throw new NotSupportedException();
        void UCOMIConnectionPoint.EnumConnections(out UCOMIEnumConnections ppEnum) => throw new NotSupportedException();
    }
}
