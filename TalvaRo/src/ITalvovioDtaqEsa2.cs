/*
 * Declares a COM interop interface for an acquisition object that shares the six leading control
 * members with its siblings. Its Init takes two frequencies, a filter switch and a
 * gcESA2FILTERTYPE, and later setters adjust interpolation, lookback and history decay. Member
 * order sets the vtable slots, so it must stay as declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalvaRo
{
	[Guid("2CF63B4B-6446-41C2-84F4-DCB844C208D5")]
	[TypeLibType(4160)]
	[ComImport]
	public interface ITalvovioDtaqEsa2 : ITalvovioDtaq
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		void Stop();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void Run([In] bool AutoRun = true);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Cook([In] [Out] ref int NumPoints, out Array Data);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void ManualPoint();

		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Pause();

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Continue();

		/// <summary>
		/// AcqFilterEnable and FilterType are separate arguments, so a filter type is sent even
		/// when the flag is false.
		/// </summary>
		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float FreqSample, [In] float FreqOut, [In] bool AcqFilterEnable, [In] gcESA2FILTERTYPE FilterType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809345)]
		float FilterDelay();

		/// <summary>
		/// Both interpolation setters take an int Count rather than a bool.
		/// </summary>
		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetVfInterpolateEnable([In] int Count);

		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetImInterpolateEnable([In] int Count);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809348)]
		void SetLookbackLength([In] int Length);

		[DispId(1610809349)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetHistoryDecay([In] float Decay);
	}
}
