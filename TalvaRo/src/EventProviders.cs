/*
 * Bridges COM connection-point notifications from the instrument library to .NET handlers, with
 * one provider class per outgoing event interface. Each provider keeps a connection point
 * container from its constructor. On the first handler added, it looks up one connection point and
 * starts a list of sink helpers. Every add advises a new helper holding one delegate and the
 * cookie Advise returned. Removing a handler unadvises the matching helper by that cookie, and
 * removing the last helper of any event kind releases the connection point and drops the list, so
 * the next add looks them up again. All add and remove calls on one provider are serialized by
 * locking the provider object itself.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    #region Events

    internal sealed partial class _ITalvovioDeviceListEvents_EventProvider : _ITalvovioDeviceListEvents_Event, IDisposable
    {
        /// <summary>
        /// The container passed to the constructor. It is read only in Init, and it is kept for the
        /// provider's whole lifetime so Init can run again after a full teardown.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler, in the order they were added. It is null before
        /// the first add and again after the last helper is removed, and remove_ checks for that
        /// before searching.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection point is currently held. add_ uses this to decide whether to
        /// call Init, and remove_ sets it back to null after releasing it.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only under the lock and only while m_ConnectionPoint is null, so it runs at the
        /// first add and again at the first add after everything was removed. It always starts a
        /// new empty helper list, which loses nothing because teardown has already dropped the old
        /// one.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The interface id selects which outgoing interface's connection point the container
            // returns. Each provider passes its own id, and the sink helper it advises must
            // implement that same interface.
            Guid tmp_iid = new Guid(new byte[] { 0xE9, 5, 0x84, 0x37, 5, 0x11, 0x80, 0x49, 0x9F, 0xEB, 0x12, 0xF5, 0xE9, 0x6C, 0x6B, 0x84 });
            // The connection point is assigned only after this call returns. If the lookup fails,
            // the fields below stay unset, and the next add tries Init again because
            // m_ConnectionPoint is still null.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_iid, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Methods
        public void add_OnDeviceListChanged(_ITalvovioDeviceListEvents_OnDeviceListChangedEventHandler h)
        {
            // Every call advises a new sink, even for a delegate that is already registered.
            // Adding the same handler twice gives two helpers with two cookies, and each one must
            // be removed by its own remove_ call.
            _ITalvovioDeviceListEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            // Monitor.Enter with a ref flag sets the flag to true only once the lock is really
            // taken. The finally block therefore releases the lock only when this call holds it.
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioDeviceListEvents_SinkHelper();
                tmp_dwCookie = 0;
                // The connection point keeps the sink and returns a cookie that identifies this
                // one subscription, and that cookie is the only handle for unadvising it later. If
                // Advise throws, the helper never reaches the list, but the connection point found
                // by Init stays set for later adds.
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_EventSinkHelper.m_OnDeviceListChangedDelegate = h;
                // Helpers join the list only after Advise succeeds, so every listed helper has a
                // real cookie for remove_ to pass to Unadvise.
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Removes the first helper whose delegate for this event equals h. Delegate equality
        /// compares target and method, so a separately created delegate for the same method on the
        /// same object still matches. A handler that was never added, or a call made while the list
        /// is null, changes nothing.
        /// </summary>
        public void remove_OnDeviceListChanged(_ITalvovioDeviceListEvents_OnDeviceListChangedEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioDeviceListEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is read once before the loop. That is enough because the loop
                    // always breaks right after RemoveAt, so it never indexes into the shortened
                    // list with a stale bound.
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioDeviceListEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnDeviceListChangedDelegate != null) && tmp_EventSinkHelper.m_OnDeviceListChangedDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie saved by add_ to detach exactly this sink.
                            // Any other helpers on the same connection point stay subscribed.
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // tmp_Count is the count before removal, so a value above 1 means
                            // other helpers remain and the connection point must stay open.
                            // Example: with two handlers added, the count is 2, so removing one
                            // breaks here, and only removing the second reaches the release below.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            // Reached only when the removed helper was the last one. Releasing the
                            // connection point and nulling both fields returns the provider to its
                            // state before the first add, so a later add runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Only stores the container, so constructing a provider advises nothing until the first
        /// add. The cast asks the COM object for the container interface and throws
        /// InvalidCastException if it is missing. A null container passes the cast and fails only
        /// at the first add, when Init uses it.
        /// </summary>
        public _ITalvovioDeviceListEvents_EventProvider(object container)
            : base()
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs the finalizer logic directly, then tells the garbage collector to skip finalizing
        /// this object, so that logic does not run a second time after Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class _ITalvovioReadZEvents_EventProvider : _ITalvovioReadZEvents_Event, IDisposable
    {
        /// <summary>
        /// The container from the constructor; Init reads it each time the connection point has to
        /// be looked up again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// OnDataAvailable and OnDataDone helpers share this one list and one connection point.
        /// add_ sets only one delegate per helper, so a helper belongs to exactly one of the two
        /// events.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs on the first add of either event, whichever comes first, and again after the last
        /// helper of both kinds has been removed.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // This provider's interface id. Both of its events arrive through the single
            // connection point found with it.
            Guid tmp_iid = new Guid(new byte[] { 0x58, 0x91, 0x9F, 0x0A, 0xB8, 0x61, 0xB4, 0x40, 0x85, 0x4B, 0xDD, 0x32, 0x80, 0x89, 0xF7, 0xE3 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_iid, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Methods
        public void add_OnDataAvailable(_ITalvovioReadZEvents_OnDataAvailableEventHandler h)
        {
            _ITalvovioReadZEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            bool toLockOrNotToLock = false;
            try
            {
                // Takes the same lock on this provider as the OnDataDone accessors, so adds and
                // removes of both events never interleave on the shared list.
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioReadZEvents_SinkHelper();
                tmp_dwCookie = 0;
                // Each advise registers a separate sink with the impedance-reading source, even
                // when an OnDataDone helper is already registered on the same connection point.
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_EventSinkHelper.m_OnDataAvailableDelegate = h;
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Looks only at OnDataAvailable delegates. OnDataDone helpers fail the null check and are
        /// passed over, even when they wrap the same method.
        /// </summary>
        public void remove_OnDataAvailable(_ITalvovioReadZEvents_OnDataAvailableEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioReadZEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioReadZEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnDataAvailableDelegate != null) && tmp_EventSinkHelper.m_OnDataAvailableDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // Counts helpers of both events together. Example: with one
                            // OnDataAvailable and one OnDataDone handler, removing OnDataAvailable
                            // sees 2 and breaks, keeping the connection point open for OnDataDone.
                            // Removing OnDataDone then sees 1 and releases it.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            // Releasing here ends all subscriptions of this interface, which is
                            // correct only because the count check above proved no helper of
                            // either event is left.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Like add_OnDataAvailable, but it stores the delegate in the OnDataDone slot, which is
        /// what lets remove_OnDataDone find this helper later.
        /// </summary>
        public void add_OnDataDone(_ITalvovioReadZEvents_OnDataDoneEventHandler h)
        {
            _ITalvovioReadZEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioReadZEvents_SinkHelper();
                tmp_dwCookie = 0;
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                // Only this slot is set, so remove_OnDataAvailable can never match or remove this
                // helper by mistake.
                tmp_EventSinkHelper.m_OnDataDoneDelegate = h;
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Removes one OnDataDone subscription per call, the earliest one added, and does nothing
        /// if no helper holds an equal delegate.
        /// </summary>
        public void remove_OnDataDone(_ITalvovioReadZEvents_OnDataDoneEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioReadZEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioReadZEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnDataDoneDelegate != null) && tmp_EventSinkHelper.m_OnDataDoneDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // Uses the same rule as the other remove_: the release below happens
                            // only when this helper was the only one left of either event kind.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Like the other providers, it defers any connection point work until a handler is first
        /// added.
        /// </summary>
        public _ITalvovioReadZEvents_EventProvider(object container)
            : base()
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Same dispose pattern as the other providers: finalizer logic now, then finalization
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class _ITalvovioPstatEvents_EventProvider : _ITalvovioPstatEvents_Event, IDisposable
    {
        /// <summary>
        /// Kept after teardown so a later add of either potentiostat event can look the connection
        /// point up again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by OnPstatUnavailable and OnPstatClosed helpers; null whenever no handler of
        /// either event is registered.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Not null exactly while at least one potentiostat helper is advised, apart from the
        /// window inside an add_ between Init and a failing Advise.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The interface id for the potentiostat events. It must match the interface the
            // potentiostat sink helper implements, or Advise will not accept the sink.
            Guid tmp_iid = new Guid(new byte[] { 0x67, 190, 0x7D, 0x5F, 0xD8, 0xB3, 0x4A, 0x42, 0x90, 0x7D, 0x6A, 0x81, 0xCD, 0x6A, 0xB6, 0x6F });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_iid, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Methods
        public void add_OnPstatUnavailable(_ITalvovioPstatEvents_OnPstatUnavailableEventHandler h)
        {
            _ITalvovioPstatEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            bool toLockOrNotToLock = false;
            try
            {
                // The lock covers Init, Advise and the list update together, so two threads adding
                // handlers at once cannot both run Init or race on the list.
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioPstatEvents_SinkHelper();
                tmp_dwCookie = 0;
                // The cookie returned here is copied into the helper on the next line, because
                // remove_ reads it from the helper and not from this call.
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_EventSinkHelper.m_OnPstatUnavailableDelegate = h;
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Matches on the OnPstatUnavailable slot only, and skips helpers created by
        /// add_OnPstatClosed because their slot for this event is null.
        /// </summary>
        public void remove_OnPstatUnavailable(_ITalvovioPstatEvents_OnPstatUnavailableEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioPstatEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioPstatEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnPstatUnavailableDelegate != null) && tmp_EventSinkHelper.m_OnPstatUnavailableDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // Example: one OnPstatUnavailable handler alone gives a count of 1, so
                            // its removal falls through and releases the connection point. Adding
                            // an OnPstatClosed handler first would keep it open.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            // After this, the next add of either potentiostat event performs a new
                            // lookup and gets a new list.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Registers a handler for the closed notification through the same connection point and
        /// list as OnPstatUnavailable.
        /// </summary>
        public void add_OnPstatClosed(_ITalvovioPstatEvents_OnPstatClosedEventHandler h)
        {
            _ITalvovioPstatEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioPstatEvents_SinkHelper();
                tmp_dwCookie = 0;
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                // Only the closed slot is filled, and remove_OnPstatClosed compares against this
                // field.
                tmp_EventSinkHelper.m_OnPstatClosedDelegate = h;
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Removes at most one helper per call, so a handler added twice needs two calls before its
        /// second sink is unadvised.
        /// </summary>
        public void remove_OnPstatClosed(_ITalvovioPstatEvents_OnPstatClosedEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioPstatEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioPstatEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnPstatClosedDelegate != null) && tmp_EventSinkHelper.m_OnPstatClosedDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // A count above 1 before removal leaves the shared connection point in
                            // place for the remaining potentiostat helpers.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            // Reached only when this was the final potentiostat helper of either
                            // kind.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// The potentiostat source object must expose the connection point container interface, or
        /// this cast throws.
        /// </summary>
        public _ITalvovioPstatEvents_EventProvider(object container)
            : base()
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// The same pattern as the other providers: it runs the finalizer logic and then suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class _ITalvovioDtaqEvents_EventProvider : _ITalvovioDtaqEvents_Event, IDisposable
    {
        /// <summary>
        /// The container queried by Init; it is stored once and never replaced.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Both acquisition events keep their helpers here. Its order decides which helper is
        /// removed first when the same delegate was added twice.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The interface id for the acquisition events, shared by OnDataAvailable and
            // OnDataDone.
            Guid tmp_iid = new Guid(new byte[] { 0xD9, 150, 0x66, 0xB0, 0xF3, 0x67, 0xBC, 0x4B, 0xA2, 250, 0x41, 8, 14, 0x74, 0x25, 0x68 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_iid, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Methods
        public void add_OnDataAvailable(_ITalvovioDtaqEvents_OnDataAvailableEventHandler h)
        {
            _ITalvovioDtaqEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            bool toLockOrNotToLock = false;
            try
            {
                // As in the other providers, lock release in the finally block depends on the
                // flag, so an exception from Init or Advise still leaves the provider unlocked.
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioDtaqEvents_SinkHelper();
                tmp_dwCookie = 0;
                // Advise is called on the connection point found by Init, and the helper becomes a
                // registered sink from this point on.
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_EventSinkHelper.m_OnDataAvailableDelegate = h;
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Removes the earliest acquisition OnDataAvailable helper equal to h, and leaves
        /// OnDataDone helpers and the connection point alone unless nothing else remains.
        /// </summary>
        public void remove_OnDataAvailable(_ITalvovioDtaqEvents_OnDataAvailableEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioDtaqEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioDtaqEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnDataAvailableDelegate != null) && tmp_EventSinkHelper.m_OnDataAvailableDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // The count includes OnDataDone helpers, so pending done handlers keep
                            // the connection point open here.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            // Full teardown: the connection point reference is released and both
                            // fields are cleared, so no helper is left to unadvise later.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Shares Init, the lock and the helper list with add_OnDataAvailable of this provider, and
        /// differs only in the delegate slot it fills.
        /// </summary>
        public void add_OnDataDone(_ITalvovioDtaqEvents_OnDataDoneEventHandler h)
        {
            _ITalvovioDtaqEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioDtaqEvents_SinkHelper();
                tmp_dwCookie = 0;
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                // Filling only the done slot keeps this helper invisible to
                // remove_OnDataAvailable.
                tmp_EventSinkHelper.m_OnDataDoneDelegate = h;
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// A call with a handler that was never added walks the whole list, finds no match and
        /// changes nothing.
        /// </summary>
        public void remove_OnDataDone(_ITalvovioDtaqEvents_OnDataDoneEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioDtaqEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioDtaqEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnDataDoneDelegate != null) && tmp_EventSinkHelper.m_OnDataDoneDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // Example: with three acquisition helpers registered, the count is 3,
                            // so this removal unadvises one sink and leaves two still advised on
                            // the open connection point.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// The provider starts with no connection point and no list, and both stay null until the
        /// first add.
        /// </summary>
        public _ITalvovioDtaqEvents_EventProvider(object container)
            : base()
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Follows the same dispose sequence as the other providers.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class _ITalvovioQcmEvents_EventProvider : _ITalvovioQcmEvents_Event, IDisposable
    {
        /// <summary>
        /// The microbalance source's container, used only by Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds microbalance OnDataAvailable and OnDataDone helpers together, and is null while
        /// none are registered.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // The interface id for the microbalance events; both of this provider's events use the
            // connection point it selects.
            Guid tmp_iid = new Guid(new byte[] { 0xE5, 0xD0, 0x61, 0x52, 0x97, 0x84, 0xED, 0x44, 0xBF, 0x36, 0xFD, 0xE0, 0x75, 0xF2, 0x95, 0xD0 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_iid, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Methods
        public void add_OnDataAvailable(_ITalvovioQcmEvents_OnDataAvailableEventHandler h)
        {
            _ITalvovioQcmEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            bool toLockOrNotToLock = false;
            try
            {
                // Serializes this add against every other add and remove on the microbalance
                // provider, including those for OnDataDone.
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioQcmEvents_SinkHelper();
                tmp_dwCookie = 0;
                // Registers a new sink for microbalance data. A failure here leaves the list
                // unchanged, and the lock is still released by the finally block.
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                tmp_EventSinkHelper.m_OnDataAvailableDelegate = h;
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Matches only OnDataAvailable slots and removes the first equal one, skipping OnDataDone
        /// helpers.
        /// </summary>
        public void remove_OnDataAvailable(_ITalvovioQcmEvents_OnDataAvailableEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioQcmEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioQcmEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnDataAvailableDelegate != null) && tmp_EventSinkHelper.m_OnDataAvailableDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // As elsewhere, more than one helper before removal means the
                            // connection point is still needed by the ones left.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            // Releases the microbalance connection point once no helper of either
                            // event remains.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// The done counterpart of add_OnDataAvailable, using the same lazy Init and the same
        /// shared list.
        /// </summary>
        public void add_OnDataDone(_ITalvovioQcmEvents_OnDataDoneEventHandler h)
        {
            _ITalvovioQcmEvents_SinkHelper tmp_EventSinkHelper;
            int tmp_dwCookie;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                //  Init if needed. 
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }

                // Create new SinkHelper to save the delegate and the cookie and advise the COM event source of the new connection. 
                tmp_EventSinkHelper = new _ITalvovioQcmEvents_SinkHelper();
                tmp_dwCookie = 0;
                this.m_ConnectionPoint.Advise(tmp_EventSinkHelper, out tmp_dwCookie);
                tmp_EventSinkHelper.m_dwCookie = tmp_dwCookie;
                // The done slot alone is set, pairing this helper with remove_OnDataDone.
                tmp_EventSinkHelper.m_OnDataDoneDelegate = h;
                this.m_aEventSinkHelpers.Add(tmp_EventSinkHelper);
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Undoes one add_OnDataDone per call, and unadvises the sink by the cookie stored in its
        /// helper.
        /// </summary>
        public void remove_OnDataDone(_ITalvovioQcmEvents_OnDataDoneEventHandler h)
        {
            int i;
            int tmp_Count;
            _ITalvovioQcmEvents_SinkHelper tmp_EventSinkHelper;
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_aEventSinkHelpers != null)
                {
                    tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < tmp_Count); i++)
                    {
                        tmp_EventSinkHelper = ((_ITalvovioQcmEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tmp_EventSinkHelper.m_OnDataDoneDelegate != null) && tmp_EventSinkHelper.m_OnDataDoneDelegate.Equals(h)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                            // Example: one OnDataDone handler and no OnDataAvailable handlers
                            // gives a count of 1, so this falls through to release the connection
                            // point.
                            if ((tmp_Count > 1))
                            {
                                break;
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            return;
        }

        /// <summary>
        /// Connection point lookup is deferred to the first add, exactly as in the other four
        /// providers.
        /// </summary>
        public _ITalvovioQcmEvents_EventProvider(object container)
            : base()
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Ends with GC.SuppressFinalize so the finalizer logic just run is not repeated when the
        /// object is collected.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
