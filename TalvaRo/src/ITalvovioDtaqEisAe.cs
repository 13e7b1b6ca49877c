/*
 * Declares a COM interop interface through which managed code drives an acquisition object. It
 * runs, pauses and stops the object, sets it up through Init and the cycle limits, then reads
 * results per channel index as float, short, bool or array values. The interface is ComImport and
 * its members are InternalCall, so none has a managed body: each call goes through the
 * runtime-callable wrapper to the COM object. The six control members at the top share their
 * DispIds with the sibling interfaces. Declaration order sets the vtable slots, so inserting,
 * removing or reordering members routes calls to the wrong native method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalvaRo
{
	/// <summary>
	/// Casting a COM object to this interface makes the runtime query it for this Guid; an object
	/// that doesn't support it makes the cast throw InvalidCastException.
	/// </summary>
	[Guid("CFC8D703-550C-40B7-BD12-9CC5F0962116")]
	[ComImport]
	[TypeLibType(4160)]
	public interface ITalvovioDtaqEisAe : ITalvovioDtaq
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		void Stop();

		/// <summary>
		/// The default of true is compiled into each C# call site, so Run() with no argument passes
		/// true.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Run([In] bool AutoRun = true);

		/// <summary>
		/// NumPoints is sent in and may come back changed by the COM object. Data comes back as a
		/// SAFEARRAY marshalled to System.Array, and this signature doesn't fix its element type or
		/// rank, so callers must cast it and check its bounds.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Cook([In] [Out] ref int NumPoints, out Array Data);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ManualPoint();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void Pause();

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Continue();

		/// <summary>
		/// Init opens the second DispId block, which the setup and read members below continue.
		/// PSTAT is passed as a COM interface pointer.
		/// </summary>
		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT, [In] float Frequency, [In] float Amplitude, [In] float Precision, [In] int OnChannels);

		/// <summary>
		/// SetCycleMin, SetCycleMax and SetCycleLim are three separate entry points, so setting
		/// both bounds can be done in one call or two.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809345)]
		void SetCycleMin([In] int CycleMin);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809346)]
		void SetCycleMax([In] int CycleMax);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809347)]
		void SetFilterOverride([In] bool FilterOverride);

		/// <summary>
		/// Each getter that takes a Channel index returns one value for that channel, and the COM
		/// object decides which indexes are valid.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809348)]
		float Vreal([In] int Channel);

		[DispId(1610809349)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Vimag([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809350)]
		float Vsig([In] int Channel);

		[DispId(1610809351)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Vdc([In] int Channel);

		[DispId(1610809352)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Ireal([In] int Channel);

		[DispId(1610809353)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Iimag([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809354)]
		float Isig([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809355)]
		float Idc([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809356)]
		float Zreal([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809357)]
		float Zimag([In] int Channel);

		[DispId(1610809358)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Zsig([In] int Channel);

		/// <summary>
		/// Unlike the getters around it, Zfreq takes no channel and returns a single float.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809359)]
		float Zfreq();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809360)]
		void SetCycleLim([In] int Min, [In] int Max);

		[DispId(1610809361)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Imod([In] int Channel);

		[DispId(1610809362)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Iphz([In] int Channel);

		[DispId(1610809363)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Vmod([In] int Channel);

		[DispId(1610809364)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Vphz([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809365)]
		float Zmod([In] int Channel);

		[DispId(1610809366)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Zphz([In] int Channel);

		/// <summary>
		/// Result returns a short per channel rather than a float like its neighbours.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809367)]
		short Result([In] int Channel);

		/// <summary>
		/// OverIac and the three Over* queries after it each return one bool per channel.
		/// </summary>
		[DispId(1610809368)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool OverIac([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809369)]
		bool OverIdc([In] int Channel);

		[DispId(1610809370)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool OverVac([In] int Channel);

		[DispId(1610809371)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool OverVdc([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809372)]
		void EnableDriftCor([In] bool Enable);

		/// <summary>
		/// DriftCor takes no channel and returns a bool, next to the EnableDriftCor setter above
		/// it.
		/// </summary>
		[DispId(1610809373)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DriftCor();

		[DispId(1610809374)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float ZrealDrift([In] int Channel);

		[DispId(1610809375)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float ZimagDrift([In] int Channel);

		[DispId(1610809376)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float ZmodDrift([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809377)]
		float ZphzDrift([In] int Channel);

		/// <summary>
		/// IHr and the three harmonic getters after it return a System.Array per channel; as with
		/// Cook, callers must cast the result and check its length.
		/// </summary>
		[DispId(1610809378)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Array IHr([In] int Channel);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809379)]
		Array IHi([In] int Channel);

		[DispId(1610809380)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Array VHr([In] int Channel);

		[DispId(1610809381)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Array VHi([In] int Channel);

		/// <summary>
		/// HarmonicsCount takes no channel and returns an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809382)]
		int HarmonicsCount();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809383)]
		float Ithd([In] int Channel);

		[DispId(1610809384)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		float Vthd([In] int Channel);
	}
}
