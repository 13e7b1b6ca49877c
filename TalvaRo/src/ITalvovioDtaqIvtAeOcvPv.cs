namespace TalvaRo {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Die ITalvovioDtaqIvtAe-Schnittstelle.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("CFF4E15B-DBB7-430E-9CB1-7F47527B2E13")]
    public interface ITalvovioDtaqIvtAe : ITalvovioDtaq {
        
        // Die Stop-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020000)))]
        void Stop();
        
        // Die Run-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020001)))]
        void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        // Die Cook-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020002)))]
        void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        // Die ManualPoint-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020003)))]
        void ManualPoint();
        
        // Die Pause-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020004)))]
        void Pause();
        
        // Die Continue-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020005)))]
        void Continue();
        
        // Die Init-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030000)))]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
        
        // Die SetThreshIMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030001)))]
        void SetThreshIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshIMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030002)))]
        void SetThreshIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030003)))]
        void SetThreshVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030004)))]
        void SetThreshVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshAMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030005)))]
        void SetThreshAMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshAMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030006)))]
        void SetThreshAMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopIMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030007)))]
        void SetStopIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopIMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030008)))]
        void SetStopIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030009)))]
        void SetStopVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000a)))]
        void SetStopVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopAMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000b)))]
        void SetStopAMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopAMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000c)))]
        void SetStopAMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopAtDelayIMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000d)))]
        void SetStopAtDelayIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetStopAtDelayIMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000e)))]
        void SetStopAtDelayIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetStopAtDelayVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000f)))]
        void SetStopAtDelayVMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetStopAtDelayVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030010)))]
        void SetStopAtDelayVMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetStopAtDelayAMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030011)))]
        void SetStopAtDelayAMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetStopAtDelayAMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030012)))]
        void SetStopAtDelayAMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die AeSetThreshIMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030013)))]
        void AeSetThreshIMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetThreshIMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030014)))]
        void AeSetThreshIMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetThreshVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030015)))]
        void AeSetThreshVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetThreshVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030016)))]
        void AeSetThreshVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetThreshTMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030017)))]
        void AeSetThreshTMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetThreshTMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030018)))]
        void AeSetThreshTMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030019)))]
        void AeSetStopVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003001a)))]
        void AeSetStopVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopDVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003001b)))]
        void AeSetStopDVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopDVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003001c)))]
        void AeSetStopDVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopADVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003001d)))]
        void AeSetStopADVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopADVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003001e)))]
        void AeSetStopADVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopAtDelayVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003001f)))]
        void AeSetStopAtDelayVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die AeSetStopAtDelayVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030020)))]
        void AeSetStopAtDelayVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die AeSetStopAtDelayDVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030021)))]
        void AeSetStopAtDelayDVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die AeSetStopAtDelayDVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030022)))]
        void AeSetStopAtDelayDVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die AeSetStopAtDelayADVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030023)))]
        void AeSetStopAtDelayADVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die AeSetStopAtDelayADVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030024)))]
        void AeSetStopAtDelayADVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die RunControl-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030025)))]
        void RunControl(
                    [System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_LOCATION RunLocation, 
                    [System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_COMMAND Command, 
                    [System.Runtime.InteropServices.InAttribute()] TalvaRo.gcDTAQ_RUNCONTROL_DATA Data);
    }
    
    /// <summary>
    /// Die ITalvovioDtaqOcv-Schnittstelle.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("A8AFE9AC-851D-42FE-8698-9D23462D3D22")]
    public interface ITalvovioDtaqOcv : ITalvovioDtaq {
        
        // Die Stop-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020000)))]
        void Stop();
        
        // Die Run-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020001)))]
        void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        // Die Cook-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020002)))]
        void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        // Die ManualPoint-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020003)))]
        void ManualPoint();
        
        // Die Pause-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020004)))]
        void Pause();
        
        // Die Continue-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020005)))]
        void Continue();
        
        // Die Init-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030000)))]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
        
        // Die SetStopADVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030001)))]
        void SetStopADVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopADVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030002)))]
        void SetStopADVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
    }
    
    /// <summary>
    /// Die ITalvovioDtaqOcvAe-Schnittstelle.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("A6972B7E-35D3-40DA-9892-A51E2771E970")]
    public interface ITalvovioDtaqOcvAe : ITalvovioDtaq {
        
        // Die Stop-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020000)))]
        void Stop();
        
        // Die Run-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020001)))]
        void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        // Die Cook-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020002)))]
        void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        // Die ManualPoint-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020003)))]
        void ManualPoint();
        
        // Die Pause-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020004)))]
        void Pause();
        
        // Die Continue-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020005)))]
        void Continue();
        
        // Die Init-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030000)))]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
        
        // Die SetStopADVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030001)))]
        void SetStopADVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopADVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030002)))]
        void SetStopADVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopADVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030003)))]
        void AeSetStopADVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopADVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030004)))]
        void AeSetStopADVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die AeSetStopAtDelayADVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030005)))]
        void AeSetStopAtDelayADVMin([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die AeSetStopAtDelayADVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030006)))]
        void AeSetStopAtDelayADVMax([System.Runtime.InteropServices.InAttribute()] int Channel, [System.Runtime.InteropServices.InAttribute()] int Value);
    }
    
    /// <summary>
    /// Die ITalvovioDtaqPv-Schnittstelle.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("B5B07C83-E274-4F2A-A827-D95E9952E51B")]
    public interface ITalvovioDtaqPv : ITalvovioDtaq {
        
        // Die Stop-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020000)))]
        void Stop();
        
        // Die Run-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020001)))]
        void Run([System.Runtime.InteropServices.InAttribute()] bool AutoRun = true);
        
        // Die Cook-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020002)))]
        void Cook([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int NumPoints, out System.Array Data);
        
        // Die ManualPoint-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020003)))]
        void ManualPoint();
        
        // Die Pause-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020004)))]
        void Pause();
        
        // Die Continue-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60020005)))]
        void Continue();
        
        // Die Init-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030000)))]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] TalvaRo.TalvovioPstat PSTAT);
        
        // Die SetThreshIMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030001)))]
        void SetThreshIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshIMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030002)))]
        void SetThreshIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030003)))]
        void SetThreshVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030004)))]
        void SetThreshVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshTMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030005)))]
        void SetThreshTMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetThreshTMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030006)))]
        void SetThreshTMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopIMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030007)))]
        void SetStopIMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopIMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030008)))]
        void SetStopIMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x60030009)))]
        void SetStopVMin([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000a)))]
        void SetStopVMax([System.Runtime.InteropServices.InAttribute()] bool Enable, [System.Runtime.InteropServices.InAttribute()] float Value = ((float)(0)));
        
        // Die SetStopAtDelayIMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000b)))]
        void SetStopAtDelayIMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetStopAtDelayIMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000c)))]
        void SetStopAtDelayIMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetStopAtDelayVMin-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000d)))]
        void SetStopAtDelayVMin([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetStopAtDelayVMax-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000e)))]
        void SetStopAtDelayVMax([System.Runtime.InteropServices.InAttribute()] int Value);
        
        // Die SetReverseDifference-Methode.
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6003000f)))]
        void SetReverseDifference([System.Runtime.InteropServices.InAttribute()] bool Reverse);
    }
}
