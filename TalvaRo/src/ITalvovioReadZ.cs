/*
 * Declares a second imported COM interface, with the same interop rules as the QCM one: there is
 * no managed body, and declaration order defines vtable slots. Init receives a TalvovioPstat
 * object; Measure takes a frequency and amplitude. The remaining members set speed, cycle limits,
 * gain and noise values, and read back voltage, current and impedance parts, drift-corrected
 * values, harmonic arrays and distortion figures. Nearly all values are 32-bit floats rather than
 * doubles.
 */
namespace TalvaRo {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Casting a COM object to this interface succeeds only if that object answers to this GUID.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("47790267-164B-4BF1-8353-1F5416D02A89")]
    public interface ITalvovioReadZ {
        
        /// <summary>
        /// The PSTAT argument is passed as a COM interface pointer, so it must be a COM object or a
        /// COM-visible managed object.
        /// </summary>
        [DispId(1610743808)]
        void Init([InAttribute()] [MarshalAs(UnmanagedType.Interface)] TalvovioPstat PSTAT);
        
        /// <summary>
        /// Arguments are 32-bit singles, so values carry only about seven significant digits.
        /// </summary>
        [DispId(1610743809)]
        void Measure([InAttribute()] float Frequency, [InAttribute()] float Amplitude);
        
        /// <summary>
        /// NumPoints travels both ways: the caller's value goes in and the callee's value replaces
        /// it on return. Data arrives as a SAFEARRAY typed only as System.Array.
        /// </summary>
        [DispId(1610743810)]
        void Cook([InAttribute()] [OutAttribute()] ref int NumPoints, out System.Array Data);
        
        [DispId(1610743811)]
        void SetSpeed([InAttribute()] gcREADZSPEED Speed);
        
        [DispId(1610743812)]
        void SetCycleLim([InAttribute()] int Min, [InAttribute()] int Max);
        
        [DispId(1610743813)]
        void SetZmod([InAttribute()] float Zmod);
        
        /// <summary>
        /// Each getter is declared as a method, so every read is a separate call across the COM
        /// boundary.
        /// </summary>
        [DispId(1610743814)]
        float Vreal();
        
        [DispId(1610743815)]
        float Vimag();
        
        [DispId(1610743816)]
        float Vsig();
        
        [DispId(1610743817)]
        float Vdc();
        
        [DispId(1610743818)]
        float Ireal();
        
        [DispId(1610743819)]
        float Iimag();
        
        [DispId(1610743820)]
        float Isig();
        
        [DispId(1610743821)]
        float Idc();
        
        [DispId(1610743822)]
        float Zreal();
        
        [DispId(1610743823)]
        float Zimag();
        
        [DispId(1610743824)]
        float Zsig();
        
        [DispId(1610743825)]
        float Zfreq();
        
        [DispId(1610743826)]
        float Imod();
        
        [DispId(1610743827)]
        float Iphz();
        
        [DispId(1610743828)]
        float Vmod();
        
        [DispId(1610743829)]
        float Vphz();
        
        [DispId(1610743830)]
        float Zmod();
        
        [DispId(1610743831)]
        float Zphz();
        
        [DispId(1610743832)]
        float Gain();
        
        [DispId(1610743833)]
        float VNoise();
        
        [DispId(1610743834)]
        float INoise();
        
        [DispId(1610743835)]
        float IENoise();
        
        [DispId(1610743836)]
        int IERange();
        
        [DispId(1610743837)]
        void SetGain([InAttribute()] float Gain);
        
        [DispId(1610743838)]
        void SetVNoise([InAttribute()] float VNoise);
        
        [DispId(1610743839)]
        void SetINoise([InAttribute()] float INoise);
        
        [DispId(1610743840)]
        void SetIENoise([InAttribute()] float IENoise);
        
        [DispId(1610743841)]
        void SetIdc([InAttribute()] float Idc);
        
        [DispId(1610743842)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StatusMessage();
        
        [DispId(1610743843)]
        void Stop();
        
        /// <summary>
        /// By default, bool parameters on COM interop methods marshal as VARIANT_BOOL. DriftCor is
        /// the matching getter.
        /// </summary>
        [DispId(1610743844)]
        void EnableDriftCor([InAttribute()] bool Enable);
        
        [DispId(1610743845)]
        bool DriftCor();
        
        [DispId(1610743846)]
        float ZrealDrift();
        
        [DispId(1610743847)]
        float ZimagDrift();
        
        [DispId(1610743848)]
        float ZmodDrift();
        
        [DispId(1610743849)]
        float ZphzDrift();
        
        /// <summary>
        /// Each harmonic array comes back as an untyped SAFEARRAY, and HarmonicsCount is a separate
        /// call. The declaration does not tie that count to these arrays' lengths.
        /// </summary>
        [DispId(1610743850)]
        System.Array HarmonicCurrentReal();
        
        [DispId(1610743851)]
        System.Array HarmonicCurrentImag();
        
        [DispId(1610743852)]
        System.Array HarmonicVoltageReal();
        
        [DispId(1610743853)]
        System.Array HarmonicVoltageImag();
        
        [DispId(1610743854)]
        int HarmonicsCount();
        
        /// <summary>
        /// THD is the matching getter for this switch; Ithd and Vthd follow it.
        /// </summary>
        [DispId(1610743855)]
        void EnableTHD([InAttribute()] bool Enable);
        
        [DispId(1610743856)]
        bool THD();
        
        [DispId(1610743857)]
        float Ithd();
        
        [DispId(1610743858)]
        float Vthd();
    }
}
