/*
 * The event side of the outgoing interfaces. Each _I...Events_Event interface lists the events of
 * one outgoing interface as .NET events; ComEventInterface names the provider class that the
 * runtime creates for a COM object when a handler is first added to one of those events. The
 * providers' add_/remove_ methods are in EventProviders.cs; the part here maps the interface
 * events onto them and gives them the Finalize that Dispose calls.
 */
namespace TalvaRo
{
    using System;
    using System.Runtime.InteropServices;

    [ComEventInterface(typeof(_ITalvovioDeviceListEvents), typeof(_ITalvovioDeviceListEvents_EventProvider)), ComVisible(false), TypeLibType(16)]
    public interface _ITalvovioDeviceListEvents_Event
    {
        event _ITalvovioDeviceListEvents_OnDeviceListChangedEventHandler OnDeviceListChanged;
    }

    [ComEventInterface(typeof(_ITalvovioReadZEvents), typeof(_ITalvovioReadZEvents_EventProvider)), ComVisible(false), TypeLibType(16)]
    public interface _ITalvovioReadZEvents_Event
    {
        event _ITalvovioReadZEvents_OnDataAvailableEventHandler OnDataAvailable;
        event _ITalvovioReadZEvents_OnDataDoneEventHandler OnDataDone;
    }

    [ComEventInterface(typeof(_ITalvovioPstatEvents), typeof(_ITalvovioPstatEvents_EventProvider)), ComVisible(false), TypeLibType(16)]
    public interface _ITalvovioPstatEvents_Event
    {
        event _ITalvovioPstatEvents_OnPstatUnavailableEventHandler OnPstatUnavailable;
        event _ITalvovioPstatEvents_OnPstatClosedEventHandler OnPstatClosed;
    }

    [ComEventInterface(typeof(_ITalvovioDtaqEvents), typeof(_ITalvovioDtaqEvents_EventProvider)), ComVisible(false), TypeLibType(16)]
    public interface _ITalvovioDtaqEvents_Event
    {
        event _ITalvovioDtaqEvents_OnDataAvailableEventHandler OnDataAvailable;
        event _ITalvovioDtaqEvents_OnDataDoneEventHandler OnDataDone;
    }

    [ComEventInterface(typeof(_ITalvovioQcmEvents), typeof(_ITalvovioQcmEvents_EventProvider)), ComVisible(false), TypeLibType(16)]
    public interface _ITalvovioQcmEvents_Event
    {
        event _ITalvovioQcmEvents_OnDataAvailableEventHandler OnDataAvailable;
        event _ITalvovioQcmEvents_OnDataDoneEventHandler OnDataDone;
    }

    internal sealed partial class _ITalvovioDeviceListEvents_EventProvider
    {
        event _ITalvovioDeviceListEvents_OnDeviceListChangedEventHandler _ITalvovioDeviceListEvents_Event.OnDeviceListChanged
        {
            add { this.add_OnDeviceListChanged(value); }
            remove { this.remove_OnDeviceListChanged(value); }
        }

        /// <summary>
        /// Unadvises every helper still listed, releases the connection point and drops both, so a
        /// second call finds nothing to do. Failures are swallowed: the source may already be gone
        /// when the provider is torn down.
        /// </summary>
#pragma warning disable CS0465 // a plain method named Finalize, called by Dispose
        public void Finalize()
#pragma warning restore CS0465
        {
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_ConnectionPoint != null)
                {
                    int tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tmp_Count); i++)
                    {
                        _ITalvovioDeviceListEvents_SinkHelper tmp_EventSinkHelper = ((_ITalvovioDeviceListEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                    }

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

    internal sealed partial class _ITalvovioReadZEvents_EventProvider
    {
        event _ITalvovioReadZEvents_OnDataAvailableEventHandler _ITalvovioReadZEvents_Event.OnDataAvailable
        {
            add { this.add_OnDataAvailable(value); }
            remove { this.remove_OnDataAvailable(value); }
        }

        event _ITalvovioReadZEvents_OnDataDoneEventHandler _ITalvovioReadZEvents_Event.OnDataDone
        {
            add { this.add_OnDataDone(value); }
            remove { this.remove_OnDataDone(value); }
        }

        /// <summary>
        /// Unadvises every helper still listed, releases the connection point and drops both, so a
        /// second call finds nothing to do. Failures are swallowed: the source may already be gone
        /// when the provider is torn down.
        /// </summary>
#pragma warning disable CS0465 // a plain method named Finalize, called by Dispose
        public void Finalize()
#pragma warning restore CS0465
        {
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_ConnectionPoint != null)
                {
                    int tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tmp_Count); i++)
                    {
                        _ITalvovioReadZEvents_SinkHelper tmp_EventSinkHelper = ((_ITalvovioReadZEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                    }

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

    internal sealed partial class _ITalvovioPstatEvents_EventProvider
    {
        event _ITalvovioPstatEvents_OnPstatUnavailableEventHandler _ITalvovioPstatEvents_Event.OnPstatUnavailable
        {
            add { this.add_OnPstatUnavailable(value); }
            remove { this.remove_OnPstatUnavailable(value); }
        }

        event _ITalvovioPstatEvents_OnPstatClosedEventHandler _ITalvovioPstatEvents_Event.OnPstatClosed
        {
            add { this.add_OnPstatClosed(value); }
            remove { this.remove_OnPstatClosed(value); }
        }

        /// <summary>
        /// Unadvises every helper still listed, releases the connection point and drops both, so a
        /// second call finds nothing to do. Failures are swallowed: the source may already be gone
        /// when the provider is torn down.
        /// </summary>
#pragma warning disable CS0465 // a plain method named Finalize, called by Dispose
        public void Finalize()
#pragma warning restore CS0465
        {
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_ConnectionPoint != null)
                {
                    int tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tmp_Count); i++)
                    {
                        _ITalvovioPstatEvents_SinkHelper tmp_EventSinkHelper = ((_ITalvovioPstatEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                    }

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

    internal sealed partial class _ITalvovioDtaqEvents_EventProvider
    {
        event _ITalvovioDtaqEvents_OnDataAvailableEventHandler _ITalvovioDtaqEvents_Event.OnDataAvailable
        {
            add { this.add_OnDataAvailable(value); }
            remove { this.remove_OnDataAvailable(value); }
        }

        event _ITalvovioDtaqEvents_OnDataDoneEventHandler _ITalvovioDtaqEvents_Event.OnDataDone
        {
            add { this.add_OnDataDone(value); }
            remove { this.remove_OnDataDone(value); }
        }

        /// <summary>
        /// Unadvises every helper still listed, releases the connection point and drops both, so a
        /// second call finds nothing to do. Failures are swallowed: the source may already be gone
        /// when the provider is torn down.
        /// </summary>
#pragma warning disable CS0465 // a plain method named Finalize, called by Dispose
        public void Finalize()
#pragma warning restore CS0465
        {
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_ConnectionPoint != null)
                {
                    int tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tmp_Count); i++)
                    {
                        _ITalvovioDtaqEvents_SinkHelper tmp_EventSinkHelper = ((_ITalvovioDtaqEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                    }

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

    internal sealed partial class _ITalvovioQcmEvents_EventProvider
    {
        event _ITalvovioQcmEvents_OnDataAvailableEventHandler _ITalvovioQcmEvents_Event.OnDataAvailable
        {
            add { this.add_OnDataAvailable(value); }
            remove { this.remove_OnDataAvailable(value); }
        }

        event _ITalvovioQcmEvents_OnDataDoneEventHandler _ITalvovioQcmEvents_Event.OnDataDone
        {
            add { this.add_OnDataDone(value); }
            remove { this.remove_OnDataDone(value); }
        }

        /// <summary>
        /// Unadvises every helper still listed, releases the connection point and drops both, so a
        /// second call finds nothing to do. Failures are swallowed: the source may already be gone
        /// when the provider is torn down.
        /// </summary>
#pragma warning disable CS0465 // a plain method named Finalize, called by Dispose
        public void Finalize()
#pragma warning restore CS0465
        {
            bool toLockOrNotToLock = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref toLockOrNotToLock);
                if (this.m_ConnectionPoint != null)
                {
                    int tmp_Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tmp_Count); i++)
                    {
                        _ITalvovioQcmEvents_SinkHelper tmp_EventSinkHelper = ((_ITalvovioQcmEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(tmp_EventSinkHelper.m_dwCookie);
                    }

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (toLockOrNotToLock)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }
}
