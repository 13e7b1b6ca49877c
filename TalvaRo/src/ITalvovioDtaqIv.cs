/*
 * Declares the smallest COM interop view of an acquisition object: the six shared control members
 * plus an Init that takes only the TalvovioPstat object. Member order sets the vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalvaRo
{
	[Guid("EF7C1BFF-02BC-48DA-AF06-F56518BFB417")]
	[ComImport]
	[TypeLibType(4160)]
	public interface ITalvovioDtaqIv : ITalvovioDtaq
	{
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Stop();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void Run([In] bool AutoRun = true);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void Cook([In] [Out] ref int NumPoints, out Array Data);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void ManualPoint();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void Pause();

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Continue();

		/// <summary>
		/// This Init uses DispId 1 rather than the block its siblings use, which matters to
		/// late-bound callers.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
	}
}
