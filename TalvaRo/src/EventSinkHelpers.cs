/*
 * Five sink classes receive callbacks through COM event interfaces and pass each one to a matching
 * public delegate field. Each callback method checks its field and, when a delegate is set,
 * invokes it with the same arguments; with no delegate it returns and the callback has no effect.
 * A sink starts with all delegates null and m_dwCookie at zero, so callbacks that arrive before a
 * delegate is assigned are dropped. The classes share no state with one another.
 */
namespace TalvaRo
{
	
	
	/// <summary>
	///The coclass _ITalvovioDeviceListEvents_SinkHelper provides an event sink for interface _ITalvovioDeviceListEvents.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class @_ITalvovioDeviceListEvents_SinkHelper : _ITalvovioDeviceListEvents
	{
		/// <summary>
		/// Whatever delegate is stored here receives every OnDeviceListChanged call; because this
		/// is a plain field, assigning it replaces the previous value rather than adding to it.
		/// </summary>
		public _ITalvovioDeviceListEvents_OnDeviceListChangedEventHandler m_OnDeviceListChangedDelegate;
		
		/// <summary>
		/// Set to zero by the constructor and not read by any method shown here.
		/// </summary>
		public int m_dwCookie;
		
		#region Implementation of _ITalvovioDeviceListEvents
		public void OnDeviceListChanged()
		{
			// The null check turns a callback with no handler into a no-op instead of a
			// NullReferenceException.
			if (m_OnDeviceListChangedDelegate != null) 
			{
				this.m_OnDeviceListChangedDelegate();
				return;
			}
		}
		#endregion
		
		/// <summary>
		/// Internal, so only code in this assembly can create a sink; with ClassInterfaceType.None
		/// no class interface is generated, so COM reaches the object only through the event
		/// interface it implements.
		/// </summary>
		internal _ITalvovioDeviceListEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnDeviceListChangedDelegate = null;
		}
	}
	
	
	/// <summary>
	///The coclass _ITalvovioReadZEvents_SinkHelper provides an event sink for interface _ITalvovioReadZEvents.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class @_ITalvovioReadZEvents_SinkHelper : _ITalvovioReadZEvents
	{
		/// <summary>
		/// The ReadZ sink has two independent delegates, one per event, and either may be left null
		/// without affecting the other.
		/// </summary>
		public _ITalvovioReadZEvents_OnDataAvailableEventHandler m_OnDataAvailableDelegate;
		
		public _ITalvovioReadZEvents_OnDataDoneEventHandler m_OnDataDoneDelegate;
		
		public int m_dwCookie;
		
		#region Implementation of _ITalvovioReadZEvents
		public void OnDataAvailable()
		{
			if (m_OnDataAvailableDelegate != null) 
			{
				this.m_OnDataAvailableDelegate();
				return;
			}
		}
		/// <summary>
		/// The gcREADZSTATUS value is forwarded to the delegate unchanged, and it is discarded when
		/// no delegate is set.
		/// </summary>
		public void OnDataDone(gcREADZSTATUS a)
		{
			if (m_OnDataDoneDelegate != null) 
			{
				this.m_OnDataDoneDelegate(a);
				return;
			}
		}
		#endregion
		
		internal _ITalvovioReadZEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnDataAvailableDelegate = null;
			this.m_OnDataDoneDelegate = null;
		}
	}
	
	
	/// <summary>
	///The coclass _ITalvovioPstatEvents_SinkHelper provides an event sink for interface _ITalvovioPstatEvents.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class @_ITalvovioPstatEvents_SinkHelper : _ITalvovioPstatEvents
	{
		/// <summary>
		/// Receives OnPstatUnavailable; OnPstatClosed goes to the separate field below, so a
		/// handler for one never sees the other.
		/// </summary>
		public _ITalvovioPstatEvents_OnPstatUnavailableEventHandler m_OnPstatUnavailableDelegate;
		
		public _ITalvovioPstatEvents_OnPstatClosedEventHandler m_OnPstatClosedDelegate;
		
		public int m_dwCookie;
		
		#region Implementation of _ITalvovioPstatEvents
		public void OnPstatUnavailable()
		{
			if (m_OnPstatUnavailableDelegate != null) 
			{
				this.m_OnPstatUnavailableDelegate();
				return;
			}
		}
		public void OnPstatClosed()
		{
			if (m_OnPstatClosedDelegate != null) 
			{
				this.m_OnPstatClosedDelegate();
				return;
			}
		}
		#endregion
		
		/// <summary>
		/// Same starting state as the other sinks: zero cookie and both delegates null until the
		/// creating code assigns them.
		/// </summary>
		internal _ITalvovioPstatEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnPstatUnavailableDelegate = null;
			this.m_OnPstatClosedDelegate = null;
		}
	}
	
	
	/// <summary>
	///The coclass _ITalvovioDtaqEvents_SinkHelper provides an event sink for interface _ITalvovioDtaqEvents.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class @_ITalvovioDtaqEvents_SinkHelper : _ITalvovioDtaqEvents
	{
		public _ITalvovioDtaqEvents_OnDataAvailableEventHandler m_OnDataAvailableDelegate;
		
		public _ITalvovioDtaqEvents_OnDataDoneEventHandler m_OnDataDoneDelegate;
		
		public int m_dwCookie;
		
		#region Implementation of _ITalvovioDtaqEvents
		public void OnDataAvailable()
		{
			if (m_OnDataAvailableDelegate != null) 
			{
				this.m_OnDataAvailableDelegate();
				return;
			}
		}
		/// <summary>
		/// Unlike the ReadZ sink's OnDataDone, this callback carries no status, so its delegate is
		/// invoked with no arguments.
		/// </summary>
		public void OnDataDone()
		{
			if (m_OnDataDoneDelegate != null) 
			{
				this.m_OnDataDoneDelegate();
				return;
			}
		}
		#endregion
		
		internal _ITalvovioDtaqEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnDataAvailableDelegate = null;
			this.m_OnDataDoneDelegate = null;
		}
	}
	
	
	/// <summary>
	///The coclass _ITalvovioQcmEvents_SinkHelper provides an event sink for interface _ITalvovioQcmEvents.
	///</summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class @_ITalvovioQcmEvents_SinkHelper : _ITalvovioQcmEvents
	{
		public _ITalvovioQcmEvents_OnDataAvailableEventHandler m_OnDataAvailableDelegate;
		
		/// <summary>
		/// Pairs with m_OnDataAvailableDelegate; both are read only when their own callback fires.
		/// </summary>
		public _ITalvovioQcmEvents_OnDataDoneEventHandler m_OnDataDoneDelegate;
		
		public int m_dwCookie;
		
		#region Implementation of _ITalvovioQcmEvents
		public void OnDataAvailable()
		{
			if (m_OnDataAvailableDelegate != null) 
			{
				this.m_OnDataAvailableDelegate();
				return;
			}
		}
		/// <summary>
		/// With no delegate assigned this returns immediately, so a missed completion is not
		/// recorded anywhere in the sink.
		/// </summary>
		public void OnDataDone()
		{
			if (m_OnDataDoneDelegate != null) 
			{
				this.m_OnDataDoneDelegate();
				return;
			}
		}
		#endregion
		
		internal _ITalvovioQcmEvents_SinkHelper()
		{
			// Resets the cookie and both delegates, giving a fresh sink no handlers until the
			// creating code sets them.
			this.m_dwCookie = 0;
			this.m_OnDataAvailableDelegate = null;
			this.m_OnDataDoneDelegate = null;
		}
	}
}
