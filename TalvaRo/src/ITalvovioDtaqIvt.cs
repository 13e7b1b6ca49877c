/*
 * Declares a COM interop interface for an acquisition object that adds threshold and stop limits
 * on I, V and A to the six shared control members. After Init, each Min or Max limit is enabled
 * and given a value through its own setter. The stop-at-delay variants take a single int each, and
 * RunControl sends three enum values. Member order sets the vtable slots, so it must stay as
 * declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalvaRo
{
	[Guid("A8AE4C12-95E5-45A7-BE50-D72E7043E57E")]
	[TypeLibType(4160)]
	[ComImport]
	public interface ITalvovioDtaqIvt : ITalvovioDtaq
	{
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Stop();

		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Run([In] bool AutoRun = true);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void Cook([In] [Out] ref int NumPoints, out Array Data);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void ManualPoint();

		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Pause();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		void Continue();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809344)]
		void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);

		/// <summary>
		/// Each threshold setter pairs an Enable flag with a Value defaulting to 0f, so a disabling
		/// call can omit the value. The default is compiled into the caller.
		/// </summary>
		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetThreshIMin([In] bool Enable, [In] float Value = 0f);

		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetThreshIMax([In] bool Enable, [In] float Value = 0f);

		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetThreshVMin([In] bool Enable, [In] float Value = 0f);

		[DispId(1610809348)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetThreshVMax([In] bool Enable, [In] float Value = 0f);

		[DispId(1610809349)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetThreshAMin([In] bool Enable, [In] float Value = 0f);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809350)]
		void SetThreshAMax([In] bool Enable, [In] float Value = 0f);

		/// <summary>
		/// The SetStop setters use the same Enable-and-Value shape as the SetThresh setters, again
		/// with I, V and A Min and Max variants.
		/// </summary>
		[DispId(1610809351)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStopIMin([In] bool Enable, [In] float Value = 0f);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809352)]
		void SetStopIMax([In] bool Enable, [In] float Value = 0f);

		[DispId(1610809353)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStopVMin([In] bool Enable, [In] float Value = 0f);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809354)]
		void SetStopVMax([In] bool Enable, [In] float Value = 0f);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809355)]
		void SetStopAMin([In] bool Enable, [In] float Value = 0f);

		[DispId(1610809356)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStopAMax([In] bool Enable, [In] float Value = 0f);

		/// <summary>
		/// These six setters take a single int and no Enable flag, unlike the SetStop setters
		/// above.
		/// </summary>
		[DispId(1610809357)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStopAtDelayIMin([In] int Value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809358)]
		void SetStopAtDelayIMax([In] int Value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809359)]
		void SetStopAtDelayVMin([In] int Value);

		[DispId(1610809360)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStopAtDelayVMax([In] int Value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809361)]
		void SetStopAtDelayAMin([In] int Value);

		[DispId(1610809362)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStopAtDelayAMax([In] int Value);

		/// <summary>
		/// RunControl takes a location, a command and data as three enum values, and the COM object
		/// decides which combinations it accepts.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809363)]
		void RunControl([In] gcDTAQ_RUNCONTROL_LOCATION RunLocation, [In] gcDTAQ_RUNCONTROL_COMMAND Command, [In] gcDTAQ_RUNCONTROL_DATA Data);
	}
}
