/*
 * Declares a COM interface brought into .NET with no managed implementation, so every call crosses
 * interop into an object created outside managed code. The members cover opening and closing with
 * a fit mode, starting and stopping scans, setting frequency, calibration, amplitude and damping
 * values, and reading back timing, fit and resonance results. Spectrum returns four arrays in one
 * call.
 */
namespace TalvaRo {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is how the runtime asks a COM object for this interface when casting to it, so
    /// changing it makes that cast fail. For an imported interface, the declaration order sets the
    /// vtable slots, so members must not be reordered, removed or inserted.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("A4B99FC1-BED5-475E-88D6-A1DF9B1F3E78")]
    [TypeLibTypeAttribute(4288)]
    public interface ITalvovioQcm {
        
        /// <summary>
        /// Late-bound IDispatch calls find a member by this DispId, so each value must stay paired
        /// with its method.
        /// </summary>
        [DispId(1610743808)]
        void Init();
        
        [DispId(1610743809)]
        void Open([InAttribute()] gcQCM_FITMODE Fitmode);
        
        [DispId(1610743810)]
        void Close();
        
        /// <summary>
        /// The interop marshaler turns the returned BSTR into a managed string and frees the native
        /// copy.
        /// </summary>
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SerialNo();
        
        [DispId(1610743812)]
        void StartScan([InAttribute()] gcQCM_SCANMODE Scanmode);
        
        [DispId(1610743813)]
        void StopScan();
        
        [DispId(1610743814)]
        double SetAreaOfOverlap([InAttribute()] double Area);
        
        [DispId(1610743815)]
        double SetCenterFrequency([InAttribute()] double Hz);
        
        [DispId(1610743816)]
        double SetFrequencyWidth([InAttribute()] double Hz);
        
        [DispId(1610743817)]
        double SetFrequencyStep([InAttribute()] double Hz);
        
        [DispId(1610743818)]
        double SetCalibration([InAttribute()] double CalibrationFactor);
        
        [DispId(1610743819)]
        short SetAmplitude([InAttribute()] short Percentage);
        
        [DispId(1610743820)]
        short SetDamping([InAttribute()] short DampingLevel);
        
        [DispId(1610743821)]
        double SeriesResonanceFrequency();
        
        [DispId(1610743822)]
        double ParallelResonanceFrequency();
        
        [DispId(1610743823)]
        double AcquisitionTime();
        
        [DispId(1610743824)]
        double FitTime();
        
        [DispId(1610743825)]
        double FitChiSquared();
        
        [DispId(1610743826)]
        bool FitAcceptable();
        
        [DispId(1610743827)]
        bool ScanError();
        
        [DispId(1610743828)]
        double CenterFrequency();
        
        [DispId(1610743829)]
        double FrequencyWidth();
        
        [DispId(1610743830)]
        double FrequencyStart();
        
        [DispId(1610743831)]
        double FrequencyEnd();
        
        /// <summary>
        /// Each out parameter arrives as a SAFEARRAY marshaled to System.Array. The signature fixes
        /// neither element type nor rank, so callers must cast the elements before use.
        /// </summary>
        [DispId(1610743832)]
        void Spectrum(out System.Array Frequency, out System.Array Magnitude, out System.Array FrequencyFit, out System.Array MagnitudeFit);
    }
}
