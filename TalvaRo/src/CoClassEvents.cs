/*
 * The events of the classes that raise them: the events of their _I...Events_Event interface,
 * served by the runtime through that interface's event provider (EventInterfaces.cs).
 */
namespace TalvaRo
{
    using System.Runtime.CompilerServices;

    public partial class TalvovioDeviceListClass
    {
        /// <summary>
        /// The method: target places MethodImpl on the add_ and remove_ accessors generated for
        /// this extern event, not on the event itself. InternalCall with MethodCodeType.Runtime
        /// tells the runtime to supply both accessor bodies, which the C# declaration does not
        /// have. Being virtual, the accessors can be overridden by a derived class.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDeviceListEvents_OnDeviceListChangedEventHandler OnDeviceListChanged;
    }

    public partial class TalvovioDtaqChronoClass
    {
        /// <summary>
        /// Every Dtaq class in this file declares its two events with the same _ITalvovioDtaqEvents
        /// handler types. One handler method can therefore be attached to any of them. The name and
        /// handler type must stay identical to the matching member of _ITalvovioDtaqEvents_Event,
        /// which the coclass interface derives from.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        /// <summary>
        /// OnDataDone has its own accessor pair, separate from OnDataAvailable's, so a caller
        /// subscribes to each event on its own. The provider keeps a sink helper holding a cookie
        /// for what is advised. Its Finalize passes each listed cookie to Unadvise, so a handler
        /// never removed stays advised until then.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqCiivClass
    {
        /// <summary>
        /// An extern event has no backing delegate field. Code in this class therefore cannot raise
        /// OnDataAvailable or read its invocation list. Calls only reach subscribers through the
        /// runtime-supplied accessors and whatever the connection point delivers.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        /// <summary>
        /// If this attribute is removed from one event, that event's accessors have no
        /// implementation for the runtime to bind. The compiler only warns about an attribute-less
        /// extern accessor, so the attribute must stay on each event.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqCiivAeClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqCpivClass
    {
        /// <summary>
        /// The Cpiv pair repeats the Dtaq pattern with no differences. Any change to a Dtaq handler
        /// signature has to land in every one of these partial classes at once, or the class no
        /// longer matches _ITalvovioDtaqEvents_Event.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqCpivAeClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqEfmClass
    {
        /// <summary>
        /// The runtime provides add and remove, but the partial class does not declare the
        /// interface being implemented. So these events are reached through the class type, while
        /// the coclass interface reaches the same names through _ITalvovioDtaqEvents_Event.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqEisClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqEisAeClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqEsa2Class
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqIvClass
    {
        /// <summary>
        /// Adding the first handler to either Dtaq event on an object is what makes the runtime
        /// create the _ITalvovioDtaqEvents_EventProvider for it. Objects that never get a handler
        /// never create a provider or a connection.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqIvtClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqIvtAeClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqOcvClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqOcvAeClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqPvClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqPwrClass
    {
        /// <summary>
        /// A handler removed with a different delegate instance than the one added still depends on
        /// delegate equality inside the provider's remove_ method. Keep the same delegate, or an
        /// equal one, to detach.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqPwrAeClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqRcvClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqRcvAeClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqSqwvClass
    {
        /// <summary>
        /// The Sqwv and Univ pairs close the Dtaq group. All twenty Dtaq classes shown use the two
        /// _ITalvovioDtaqEvents handler types, and none declares a third event.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioDtaqUnivClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioPC5PstatClass
    {
        /// <summary>
        /// The three Pstat classes share the _ITalvovioPstatEvents handler types. One handler for
        /// OnPstatUnavailable or OnPstatClosed can be attached to a PC5, PC6 or plain Pstat object
        /// alike.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioPstatEvents_OnPstatUnavailableEventHandler OnPstatUnavailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioPstatEvents_OnPstatClosedEventHandler OnPstatClosed;
    }

    public partial class TalvovioPC6PstatClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioPstatEvents_OnPstatUnavailableEventHandler OnPstatUnavailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioPstatEvents_OnPstatClosedEventHandler OnPstatClosed;
    }

    public partial class TalvovioPstatClass
    {
        /// <summary>
        /// When the library is built with TALVARO_STANDIN, new TalvovioPstat() creates
        /// TalvovioPstatStandIn instead of this class. These runtime accessors are then used only
        /// where TalvovioPstatClass itself is in play, not through new on the interface.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioPstatEvents_OnPstatUnavailableEventHandler OnPstatUnavailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioPstatEvents_OnPstatClosedEventHandler OnPstatClosed;
    }

    public partial class TalvovioQcmClass
    {
        /// <summary>
        /// Qcm uses its own _ITalvovioQcmEvents handler types. A delegate built for the Dtaq
        /// OnDataAvailable cannot be attached here, even though the event names match, and the
        /// reverse fails as well.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioQcmEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioQcmEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioReadZClass
    {
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioReadZEvents_OnDataAvailableEventHandler OnDataAvailable;
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioReadZEvents_OnDataDoneEventHandler OnDataDone;
    }

    public partial class TalvovioReadZAeClass
    {
        /// <summary>
        /// The coclass for TalvovioReadZAe is not switched by TALVARO_STANDIN. In every build, new
        /// TalvovioReadZAe() reaches these runtime-supplied accessors and the _ITalvovioReadZEvents
        /// provider.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioReadZEvents_OnDataAvailableEventHandler OnDataAvailable;
        /// <summary>
        /// The OnDataDone subscription persists like the others until it is removed or the
        /// provider's Finalize runs. That Finalize unadvises every listed helper, releases the
        /// connection point and nulls both fields. A second call therefore does nothing, and
        /// failures in it are swallowed.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern event _ITalvovioReadZEvents_OnDataDoneEventHandler OnDataDone;
    }
}
