/*
 * Runs one impedance (EIS) frequency sweep at a time on a TalvaRo potentiostat, optionally routed
 * through a paired IMX8 multiplexer, and writes the points to a tab-separated .dta file. The
 * constructor starts opening both devices in the background. Multiplexer calls are queued onto one
 * dedicated thread. Connect converts a copy of the step's settings to instrument units, configures
 * the instrument, writes the file header and measures the first frequency. From then on
 * ReadZ_OnDataDone is called once per point: it writes a row, retries or skips failed readings,
 * steps the frequency logarithmically and calls Measure again. Cleanup(status) ends the sweep and
 * hands its outcome to the channel's step.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using UHPC_Control.Services;

namespace UHPC_Control.Models.EISModels
{
    public class EISDeviceComModel
    {
        public string DeviceName { get; set; }
        /// <summary>
        /// The settings of the sweep in progress, copied in Connect and converted to instrument
        /// units (A, V) by SelectedUnitsToExpectedUnits.
        /// </summary>
        public ITalvovioEISModel TalvovioEISModel { get; set; }
        public int ChannelNumber { get; set; }
        public Channel uhpcChannel { get; set; }
        public string PairedIMX8DeviceName { get; set; } = string.Empty;
        /// <summary>
        /// Reads as connected only when a potentiostat object exists and reports itself open. Any
        /// exception from the check is logged and reads as disconnected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    return pStat != null && pStat.TestIsOpen();
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.IsConnected), "IsConnected for EIS failed." + ex.Message, ex.StackTrace);
                    return false;
                }
            }
        }
        /// <summary>
        /// True at once when no multiplexer is paired. Otherwise it needs an opened multiplexer and
        /// a set channel (ChannelNumber not 0), and it proves the link by sending a real OffMode
        /// command. So every read of this property talks to the hardware, and any exception reads
        /// as not connected.
        /// </summary>
        public bool IsIMX8ConnectedIfConfigured
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(this.PairedIMX8DeviceName))
                        return true;
                    if (talvovioIMX == null || ChannelNumber == 0)
                        return false;
                    // The multiplexer counts channels from 0, so channel 1 here becomes 0.
                    talvovioIMX.OffMode((short)(ChannelNumber - 1));
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private System.IO.StreamWriter writer;
        /// <summary>
        /// MaxPoints is the number of points planned by CheckEISPoints, and CurrentPoint is the
        /// 0-based index of the point being measured. The sweep completes once CurrentPoint reaches
        /// MaxPoints.
        /// </summary>
        private long MaxPoints = 0;
        private long CurrentPoint = 0;
        /// <summary>
        /// Frequency in Hz of the point currently being measured. Retries re-measure this same
        /// value.
        /// </summary>
        private float CurrentFrequency = 0;
        private TalvaRo.TalvovioReadZ ReadZ = null;
        private TalvaRo.TalvovioPstat pStat = new TalvaRo.TalvovioPstat();
        private DataTable dataTable;
        /// <summary>
        /// Re-measure budget for failing readings. It is set back to 10 by Connect and by each good
        /// reading.
        /// </summary>
        private int retries = 10;
        /// <summary>
        /// Unix time in milliseconds when the first point was requested. The Time column is the
        /// seconds elapsed since then.
        /// </summary>
        private long StartTime { get; set; }
        private TalvaRo.TalvovioIMX talvovioIMX;
        /// <summary>
        /// Step in log10(Hz) between points: plus or minus 1/PointsToDecade, negative when the
        /// sweep runs downward.
        /// </summary>
        private float LogIncrement;
        public string AbsoluteFilePath { get; set; } = string.Empty;
        /// <summary>
        /// AC amplitude passed to every ReadZ.Measure call. For galvanostatic sweeps it is the AC
        /// current, for potentiostatic sweeps the AC voltage. For hybrid sweeps it is a current,
        /// recomputed after each point.
        /// </summary>
        private float Sac;
        public int LineNumber = -1;
        /// <summary>
        /// Makes a failed open log and notify only once. The next successful open then reports that
        /// the connection is back and clears the flag.
        /// </summary>
        private bool FailedToOpenConnectionDisplayed = false;
        public bool FailedToOpenMultiplexerConnectionDisplayed = false;
        private BackgroundWorker ConnectionWorker;

        /// <summary>
        /// Every multiplexer open and close runs on this one background thread. Callers queue work
        /// with ExecuteOnIMX8ConnectionThread and do not wait for it.
        /// </summary>
        private Thread IMX8ConnectionThread;
        /// <summary>
        /// Set when an action has been queued. The stop event, when set, ends the thread's loop.
        /// </summary>
        private ManualResetEvent IMX8ActionEvent = new ManualResetEvent(false);
        private ManualResetEvent IMX8StopEvent = new ManualResetEvent(false);
        private object IMX8LockObject = new object();
        /// <summary>
        /// Queued work, kept as one combined delegate so that several queued actions run together
        /// in the order they were added.
        /// </summary>
        private Action IMX8PendingAction;

        /// <summary>
        /// Starts the potentiostat open on a BackgroundWorker and starts the multiplexer thread, so
        /// the constructor returns before either device is open.
        /// </summary>
        public EISDeviceComModel(string DeviceName, string PairedIMX8DeviceName)
        {
            this.DeviceName = DeviceName;
            this.PairedIMX8DeviceName = PairedIMX8DeviceName;
            this.ConnectionWorker = new BackgroundWorker();
            this.ConnectionWorker.WorkerSupportsCancellation = true;
            this.ConnectionWorker.DoWork += this.Connect_DoWork;
            this.ConnectionWorker.RunWorkerAsync();
            StartIMX8ConnectionThread();
        }
        /// <summary>
        /// Opens the potentiostat synchronously on the calling thread. It skips the open while the
        /// constructor's background open is still running or the device is already open.
        /// </summary>
        public void OpenConnection()
        {
            if (ConnectionWorker.IsBusy || IsConnected)
                return;
            try
            {
                pStat = new TalvaRo.TalvovioPstat();
                pStat.Init(this.DeviceName);
                pStat.Open();
                if (FailedToOpenConnectionDisplayed)
                {
                    LogService.SendErrorMessage("EIS", "Connection for EIS device " + DeviceName + " re-established.");
                    FailedToOpenConnectionDisplayed = false;
                }
            }
            catch (Exception ex)
            {
                if (!FailedToOpenConnectionDisplayed)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.OpenConnection), "Failed to open connection to EIS Device: " + DeviceName + ". Error: " + ex.Message, ex.StackTrace);
                    LogService.SendErrorMessage("EIS", "Failed to open connection for EIS Device: " + DeviceName);
                }
                FailedToOpenConnectionDisplayed = true;
            }
        }

        /// <summary>
        /// Queues the open onto the multiplexer thread and returns at once. Callers that need the
        /// link poll IsIMX8ConnectedIfConfigured, as Connect does.
        /// </summary>
        public void OpenMultiplexerConnection()
        {
            ExecuteOnIMX8ConnectionThread(() =>
            {
                try
                {
                    // When the probe succeeds, either no multiplexer is paired or the existing one
                    // still answers, so it is not reopened.
                    if (IsIMX8ConnectedIfConfigured)
                        return;
                    if (!string.IsNullOrEmpty(PairedIMX8DeviceName))
                    {
                        this.talvovioIMX = new TalvaRo.TalvovioIMX();
                        this.talvovioIMX.Init(PairedIMX8DeviceName);
                        this.talvovioIMX.Open();
                        if (FailedToOpenMultiplexerConnectionDisplayed)
                        {
                            LogService.SendErrorMessage(MasterControllerService.INSTANCE.GetSelectedMasterController().GetSystemName(), "EIS connection for EIS multiplexer device " + PairedIMX8DeviceName + " re-established.");
                            FailedToOpenMultiplexerConnectionDisplayed = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (!FailedToOpenMultiplexerConnectionDisplayed)
                    {
                        LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.OpenMultiplexerConnection), "Failed to open connection to EIS Multiplexer: " + PairedIMX8DeviceName + ". Error: " + ex.Message, ex.StackTrace);
                        LogService.SendErrorMessage("EIS", "Failed to open EIS connection for EIS Multiplexer: " + PairedIMX8DeviceName);
                    }
                    FailedToOpenMultiplexerConnectionDisplayed = true;
                }
            });
        }

        /// <summary>
        /// Loops until the stop event is signalled. Each time an action is queued, it runs the
        /// whole pending delegate under the lock.
        /// </summary>
        public void StartIMX8ConnectionThread()
        {
            IMX8ConnectionThread = new Thread(() =>
            {
                while (true)
                {
                    // WaitAny returns the index of the handle that fired, and index 1 is the stop
                    // event.
                    if (WaitHandle.WaitAny(new WaitHandle[] { IMX8ActionEvent, IMX8StopEvent }) == 1)
                        break;
                    lock (IMX8LockObject)
                    {
                        // The event is reset inside the lock. An enqueuer blocked on the lock adds
                        // its action and sets the event only after this run has cleared the
                        // pending delegate, so that action is not lost.
                        IMX8ActionEvent.Reset();
                        try
                        {
                            IMX8PendingAction?.Invoke();
                        }
                        catch (Exception ex)
                        {
                            LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.StartIMX8ConnectionThread), ex.Message, ex.StackTrace);
                        }
                        finally
                        {
                            // Cleared even when an action threw, so a failing action is not run
                            // again on the next signal.
                            IMX8PendingAction = null;
                        }
                    }
                }
                CloseIMX8Connection();
            });

            IMX8ConnectionThread.IsBackground = true; // Ensures the thread stops when the application closes
            IMX8ConnectionThread.Start();
        }
        /// <summary>
        /// Queued like an open, so a close always follows any open queued before it.
        /// </summary>
        public void CloseIMX8Connection()
        {
            ExecuteOnIMX8ConnectionThread(() =>
            {
                talvovioIMX?.Close(1);
                talvovioIMX = null;
            });
        }

        private void ExecuteOnIMX8ConnectionThread(Action action)
        {
            lock (IMX8LockObject)
            {
                // Delegate combination appends, so an action queued while an earlier one is still
                // waiting runs after it in the same pass.
                IMX8PendingAction += action;
                IMX8ActionEvent.Set();
            }
        }
        /// <summary>
        /// Runs on the BackgroundWorker from the constructor. It opens the potentiostat and then
        /// queues the multiplexer open, whether or not the potentiostat open succeeded.
        /// </summary>
        private void Connect_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                pStat = new TalvaRo.TalvovioPstat();
                pStat.Init(this.DeviceName);
                pStat.Open();
                if (FailedToOpenConnectionDisplayed)
                {
                    LogService.SendErrorMessage("EIS", "EIS connection for EIS device " + DeviceName + " re-established.");
                    FailedToOpenConnectionDisplayed = false;
                }
            }
            catch (Exception ex)
            {
                if (!FailedToOpenConnectionDisplayed)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.Connect_DoWork), "Failed to open connection to EIS Device: " + DeviceName + ". Error: " + ex.Message, ex.StackTrace);
                    LogService.SendErrorMessage("EIS", "Failed to open EIS connection for EIS Device: " + DeviceName);
                }
                FailedToOpenConnectionDisplayed = true;
            }
            this.OpenMultiplexerConnection();
        }

        /// <summary>
        /// Waits at most five one-second steps, and stops early once the device is open or the
        /// background open has finished.
        /// </summary>
        private void WaitForConnection()
        {
            for (int i = 5; (i > 0) && !IsConnected && ConnectionWorker.IsBusy; i--)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Takes the EIS step of a channel on this device: sets up the instrument for the model's
        /// sweep, writes the .dta header to model.OutputFile and measures the first frequency; each
        /// point then comes back through ReadZ_OnDataDone.
        /// </summary>
        public void Connect(ITalvovioEISModel model, Channel channel, int line)
        {
            try
            {
                this.TalvovioEISModel = model.Copy(); // converted to the instrument's units below, the protocol step keeps what the user wrote
                this.uhpcChannel = channel;
                this.LineNumber = line;
                this.AbsoluteFilePath = model.OutputFile;
                this.ChannelNumber = channel.EisDevice.EISChannelNumber + 1; // 0 = not set; the multiplexer takes ChannelNumber - 1
                // If the background open is still running, OpenConnection does nothing and
                // WaitForConnection gives it up to 5 s to finish.
                if (!IsConnected)
                {
                    OpenConnection();
                    WaitForConnection();
                }
                OpenMultiplexerConnection();
                // The multiplexer opens on its own thread, so this polls for up to 50 × 100 ms = 5
                // s. Each poll sends an OffMode probe.
                for (int i = 50; (i > 0) && !IsIMX8ConnectedIfConfigured; i--)
                {
                    Thread.Sleep(100);
                }
                // The message's last argument carries the paired multiplexer name, which is empty
                // when none is paired.
                if (!IsConnected || !IsIMX8ConnectedIfConfigured)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.Connect), "EIS device " + DeviceName + " is not connected.", PairedIMX8DeviceName);
                    Cleanup(EIS_STEP_STATUS.FAILED);
                    return;
                }

                double channelCapacity;
                // If Cap does not parse, the capacity is left at 0, so a "C/xx" AC current becomes
                // 0 A.
                double.TryParse(channel.Cap, out channelCapacity);
                SelectedUnitsToExpectedUnits(channelCapacity);
                InitializeDataTable();
                // Order matters. SetReadZ builds ReadZ and resets the instrument before
                // SetEisTypeSpecficValues gives ReadZ its DC current, and WriteHeaders runs last
                // so the header records the settings just applied. The helpers that throw have
                // already set FAILED; this parameterless Cleanup releases the instrument.
                if (!SetReadZ() || !SetEisTypeSpecficValues() || !WriteHeaders())
                {
                    Cleanup();
                    return;
                }
                // ReadZ is a new object on each Connect, so these handlers belong to this sweep
                // only.
                ReadZ.OnDataDone += ReadZ_OnDataDone;
                ReadZ.OnDataAvailable += ReadZ_OnDataAvailable;

                // For example, 20000 Hz down to 1 Hz at 10 points per decade gives MaxPoints = 45
                // (see CheckEISPoints).
                MaxPoints = CheckEISPoints((float)model.InitialFrequency, (float)model.FinalFrequency);
                // For example, 10 points per decade downward gives −0.1, so point 1 is
                // 10^(log10(10000) − 0.1) ≈ 7943 Hz.
                LogIncrement = (float)((model.InitialFrequency > model.FinalFrequency ? -1.0 : 1.0) / model.PointsToDecade);
                CurrentPoint = 0;
                CurrentFrequency = (float)model.InitialFrequency;
                StartTime = DateTimeOffset.Now.ToUnixTimeMilliseconds();
                retries = 10;
                // CONNECTED is the state that Cleanup(status) and the retry fallback check, to
                // tell that a sweep is running.
                uhpcChannel.step.EisStepStatus = EIS_STEP_STATUS.CONNECTED;
                ReadZ.Measure(CurrentFrequency, Sac);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.Connect), ex.Message, ex.StackTrace);
                Cleanup(EIS_STEP_STATUS.FAILED);
            }
        }

        /// <summary>
        /// Estimates the AC and DC current and voltage the cell will see from EstimatedZ, picks the
        /// I/E range for them at the initial frequency, then sets the DC level, switches the cell
        /// on and gives ReadZ the measured DC current. On any exception the step is marked FAILED
        /// and false is returned.
        /// </summary>
        private bool SetEisTypeSpecficValues()
        {
            try
            {
                float Vac = 0.0f, Vbias = 0.0f, Iac = 0.0f, Ibias = 0.0f;
                switch (this.TalvovioEISModel.EISType)
                {
                    case EIS_TYPE.Galvanostatic_EIS:
                        var GalvanostaticEISModel4 = this.TalvovioEISModel as GalvanostaticEISModel;
                        Iac = (float)GalvanostaticEISModel4.ACCurrent;
                        Ibias = 0.0f;
                        // Expected AC voltage from Ohm's law. For example, 0.1 A into an estimated
                        // 0.05 Ω gives 0.005 V.
                        Vac = (float)(GalvanostaticEISModel4.ACCurrent * GalvanostaticEISModel4.EstimatedZ);
                        Vbias = 0.0f;
                        break;
                    case EIS_TYPE.Hybrid_EIS:
                        var HybridEISModel5 = this.TalvovioEISModel as HybridEISModel;
                        Iac = (float)(HybridEISModel5.ACVoltage / HybridEISModel5.EstimatedZ); // V / Z
                        Ibias = 0.0f;
                        Vac = (float)HybridEISModel5.ACVoltage;
                        Vbias = 0.0f;
                        break;
                    case EIS_TYPE.Potentiostatic_EIS:
                    default:
                        var PotentiostaticEISModel6 = this.TalvovioEISModel as PotentiostaticEISModel;
                        Iac = (float)(PotentiostaticEISModel6.ACVoltage / PotentiostaticEISModel6.EstimatedZ); // V / Z
                        Ibias = (float)(PotentiostaticEISModel6.DCVoltage / PotentiostaticEISModel6.EstimatedZ); // V / Z
                        Vac = (float)PotentiostaticEISModel6.ACVoltage;
                        Vbias = (float)PotentiostaticEISModel6.DCVoltage;
                        break;
                }
                // Figure out which IE range we'll need and set it.
                int IERange = pStat.TestIERangeAC(Iac, Vac, Ibias, Vbias, (float)this.TalvovioEISModel.InitialFrequency);
                // The same range is set again with SetIERange below, after the output levels have
                // been worked out.
                pStat.IEResistor(IERange);

                // Now calculate the Sv and Sac levels we'll need.
                float Sv;
                switch (this.TalvovioEISModel.EISType)
                {
                    case EIS_TYPE.Galvanostatic_EIS:
                        var GalvanostaticEISModel4 = this.TalvovioEISModel as GalvanostaticEISModel;
                        Sv = 0.0f;
                        Sac = (float)GalvanostaticEISModel4.ACCurrent;
                        break;
                    case EIS_TYPE.Hybrid_EIS:
                        var HybridEISModel5 = this.TalvovioEISModel as HybridEISModel;
                        Sv = 0.0f;
                        Sac = Iac;
                        break;
                    case EIS_TYPE.Potentiostatic_EIS:
                    default:
                        var PotentiostaticEISModel6 = this.TalvovioEISModel as PotentiostaticEISModel;
                        // A DC voltage given "vs Eref" is used as it is. For any other reference,
                        // the present measured cell voltage is added first: for example, 0.01 V
                        // with 3.7 V measured gives Sv = 3.71 V.
                        Sv = (float)PotentiostaticEISModel6.DCVoltage + (PotentiostaticEISModel6.DCVoltageVs.Equals("vs Eref") ? 0.0f : pStat.MeasureV());
                        Sac = (float)PotentiostaticEISModel6.ACVoltage;
                        break;
                }
                
                // Now finally update the IE Range and output levels
                pStat.SetIERange(IERange);
                pStat.SetVoltage(Sv);
                // The cell is only switched on after range and DC level are set. InitializePstat
                // had it off.
                pStat.SetCell(TalvaRo.gcCELLSTATE.CellOn);
                // ReadZ gets the DC current actually flowing once the cell is on.
                ReadZ.SetIdc(pStat.MeasureI());
                return true;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.SetEisTypeSpecficValues), ex.Message, ex.StackTrace);
                Cleanup(EIS_STEP_STATUS.FAILED);
                return false;
            }         
        }

        /// <summary>
        /// Rewrites the copied model in place, so that values and unit labels read as A or V. The
        /// unit labels written into the file header are the converted ones.
        /// </summary>
        private void SelectedUnitsToExpectedUnits(double channelCapacity)
        {
            switch (this.TalvovioEISModel.EISType)
            {
                case EIS_TYPE.Galvanostatic_EIS:
                    var GalvanostaticEISModel3 = this.TalvovioEISModel as GalvanostaticEISModel;
                    // Checked before "rms", so a label holding both takes this branch. For
                    // example, "mA rms" becomes "A rms" and 20 becomes 0.02.
                    if (GalvanostaticEISModel3.ACCurrentUnits.Contains("mA"))
                    {
                        GalvanostaticEISModel3.ACCurrent *= 0.001;
                        GalvanostaticEISModel3.ACCurrentUnits = GalvanostaticEISModel3.ACCurrentUnits.Replace("mA", "A");
                    }
                    else if (GalvanostaticEISModel3.ACCurrentUnits.Contains("rms"))
                    {
                        GalvanostaticEISModel3.ACCurrentUnits = "A";
                    }
                    else if (GalvanostaticEISModel3.ACCurrentUnits == "C/xx")
                    {
                        // The entered number is the divisor of the capacity. For example, capacity
                        // 2.0 with 4 gives 0.5 A.
                        GalvanostaticEISModel3.ACCurrent = channelCapacity / GalvanostaticEISModel3.ACCurrent;
                        GalvanostaticEISModel3.ACCurrentUnits = GalvanostaticEISModel3.ACCurrentUnits.Replace("C/xx", "A");
                    }
                    break;
                case EIS_TYPE.Hybrid_EIS:
                    var HybridEISModel4 = this.TalvovioEISModel as HybridEISModel;
                    if (HybridEISModel4.ACVoltageUnits.Contains("mV"))
                    {
                        HybridEISModel4.ACVoltage *= 0.001;
                        HybridEISModel4.ACVoltageUnits = HybridEISModel4.ACVoltageUnits.Replace("mV", "V");
                    }
                    break;
                case EIS_TYPE.Potentiostatic_EIS:
                default:
                    var PotentiostaticEISModel = this.TalvovioEISModel as PotentiostaticEISModel;
                    if (PotentiostaticEISModel.ACVoltageUnits.Contains("mV"))
                    {
                        PotentiostaticEISModel.ACVoltage *= 0.001;
                        PotentiostaticEISModel.ACVoltageUnits = PotentiostaticEISModel.ACVoltageUnits.Replace("mV", "V");
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates a ReadZ bound to the open potentiostat, resets the potentiostat through
        /// InitializePstat, and seeds ReadZ with the estimated impedance.
        /// </summary>
        private bool SetReadZ()
        {
            try
            {
                ReadZ = new TalvaRo.TalvovioReadZ();
                ReadZ.Init(this.pStat);              
                InitializePstat(); // Initialize for TALVOVIO instrument
                ReadZ.SetSpeed(TalvaRo.gcREADZSPEED.ReadZSpeedNorm);
                ReadZ.SetGain(1);
                ReadZ.SetINoise(0);
                ReadZ.SetVNoise(0);
                ReadZ.SetIENoise(0);
                ReadZ.SetZmod((float)this.TalvovioEISModel.EstimatedZ);
               
                return true;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.SetReadZ), ex.Message, ex.StackTrace);
                Cleanup(EIS_STEP_STATUS.FAILED);
                return false;
            }
        }

        /// <summary>
        /// The column order here matches the ZCURVE column lines in WriteHeaders. Rows from NewRow
        /// serve only to lay out a line of the file and are never added to the table.
        /// </summary>
        private void InitializeDataTable()
        {
            dataTable = new DataTable();
            dataTable.Columns.Add("Pt").Caption = "Point (#)";
            dataTable.Columns.Add("Time").Caption = "Time (s)";
            dataTable.Columns.Add("Freq").Caption = "Frequency (Hz)";
            dataTable.Columns.Add("Zreal").Caption = "Zreal (ohm)";
            dataTable.Columns.Add("Zimag").Caption = "Zimag (ohm)";
            dataTable.Columns.Add("Zsig").Caption = "Zsig (V)";
            dataTable.Columns.Add("Zmod").Caption = "Zmod (ohm)";
            dataTable.Columns.Add("Zphz").Caption = "Zphz (degrees)";
            dataTable.Columns.Add("Idc").Caption = "Idc (A)";
            dataTable.Columns.Add("Vdc").Caption = "Vdc (V)";
            dataTable.Columns.Add("IERange").Caption = "IE Range (#)";
            dataTable.Columns.Add("Imod").Caption = "Imod (A)";
            dataTable.Columns.Add("Vmod").Caption = "Vmod (V)";
            dataTable.Columns.Add("Temp").Caption = "Temperature (degC)";
        }

        /// <summary>
        /// Plans the number of points for the sweep: the number of decades spanned, times
        /// PointsToDecade, plus 0.5 and rounded, plus one more point unless both frequencies have
        /// whole-number log10 values. Reads PointsToDecade from TalvovioEISModel, so it must run
        /// after Connect has set the copy.
        /// </summary>
        public long CheckEISPoints(float InitFreq, float FinalFreq)
        {
            bool IsInitLogOnePointAboveZero = false;
            bool IsFinalLogOnePointAboveZero = false;
            // True when |log10| has no fractional part, meaning the frequency is an exact power of
            // ten such as 1, 10 or 0.1 Hz.
            if (Math.Abs(Math.Log10(InitFreq)) == (long)Math.Abs(Math.Log10(InitFreq)))
            {
                IsInitLogOnePointAboveZero = true;
            }
            if (Math.Abs(Math.Log10(FinalFreq)) == (long)Math.Abs(Math.Log10(FinalFreq)))
            {
                IsFinalLogOnePointAboveZero = true;
            }

            long points = 0;
            if (IsInitLogOnePointAboveZero & IsFinalLogOnePointAboveZero)
            {
                points = 0;
            }
            else { points = 1; }
            // For example, 20000 Hz to 1 Hz at 10 points per decade: log10(20000) ≈ 4.301 is not
            // whole, so the extra point is 1, and round(0.5 + 43.01) = 44, giving 45.
            return points + (long)Math.Round((0.5 + (Math.Abs(Math.Log10(FinalFreq) - Math.Log10(InitFreq)) * TalvovioEISModel.PointsToDecade)));
        }

        /// <summary>
        /// Called by ReadZ when a point finishes. It records the point or handles the failure, ends
        /// the sweep on completion, disconnection or error, and otherwise starts the next
        /// frequency, so the sweep runs as a chain of these callbacks.
        /// </summary>
        private void ReadZ_OnDataDone(TalvaRo.gcREADZSTATUS Status)
        {
            try
            {
                // A lost potentiostat or multiplexer ends the step as a user stop rather than a
                // failure.
                if (!IsConnected || !IsIMX8ConnectedIfConfigured || uhpcChannel == null)
                {
                    Cleanup(!IsConnected || !IsIMX8ConnectedIfConfigured ? EIS_STEP_STATUS.STOPPED_USER : EIS_STEP_STATUS.FAILED);
                    return;
                }
                switch (Status)
                {
                    case TalvaRo.gcREADZSTATUS.ReadZStatusOk:
                        // The writer is closed by Cleanup, so a callback arriving after the sweep
                        // ended stops here.
                        if (writer == null || writer.BaseStream == null)
                        {
                            LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.ReadZ_OnDataDone), "Writer is closed", String.Empty);
                            Cleanup(EIS_STEP_STATUS.FAILED);
                            return;
                        }
                        ReadZ.Zfreq();
                        ReadZ.Zreal();
                        ReadZ.Zmod();
                        ReadZ.Zimag();
                        ReadZ.Zphz();

                        DataRow row = dataTable.NewRow();
                        row["Pt"] = CurrentPoint;
                        // Milliseconds since StartTime, turned into seconds.
                        row["Time"] = (DateTimeOffset.Now.ToUnixTimeMilliseconds() - StartTime) * 0.001;
                        row["Freq"] = ReadZ.Zfreq();
                        row["Zreal"] = ReadZ.Zreal();
                        row["Zimag"] = ReadZ.Zimag();
                        row["Zsig"] = ReadZ.Zsig();
                        row["Zmod"] = ReadZ.Zmod();
                        row["Zphz"] = ReadZ.Zphz();
                        row["Idc"] = ReadZ.Idc();
                        row["Vdc"] = ReadZ.Vdc();
                        row["IERange"] = ReadZ.IERange();
                        var imod = ReadZ.Imod();
                        row["Imod"] = imod;
                        row["Vmod"] = ReadZ.Vmod();
                        row["Temp"] = pStat.MeasureT();

                        retries = 10;
                        // The leading tab and tab separators line the values up under the
                        // tab-indented column lines of the header. AutoFlush puts each point on
                        // disk at once.
                        writer?.WriteLine("\t{0}", string.Join("\t", row.ItemArray));
                        // With a paired multiplexer on a PC65000 model, a modulated current of 1 A
                        // or more ends the step as FAILED after the row has been written.
                        if (imod >= 1 && !string.IsNullOrEmpty(PairedIMX8DeviceName) && pStat?.ModelNo() == TalvaRo.gcMODELNO.PC65000)
                        {
                            LogService.SendErrorMessage(uhpcChannel.masterController.GetSystemName(), "Current over limit detected for Talvovio IMX8 + Interface 5000 on channel: " + uhpcChannel.MyChannelNumber + ". Frequency: " + imod + "A.");
                            LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.ReadZ_OnDataDone), "Current over limit detected for Talvovio IMX8 + Interface 5000", "Detected Frequency: " + imod + "A.");
                            Cleanup(EIS_STEP_STATUS.FAILED);
                            return;
                        }
                        break;
                    case TalvaRo.gcREADZSTATUS.ReadZStatusRetry:
                    case TalvaRo.gcREADZSTATUS.ReadZStatusError:
                        // The same frequency is measured again. The return leaves CurrentPoint
                        // unchanged, and the next callback reports the outcome.
                        if (retries > 0)
                        {
                            retries--;
                            ReadZ.Measure(CurrentFrequency, Sac);
                            string channel = uhpcChannel?.MyChannelNumber.ToString();
                            // Retry logging only happens with SaveAllData on, and never for the
                            // first frequency.
                            if (ConfigurationModel.LoadedConfiguration.SaveAllData && !string.IsNullOrEmpty(channel) && CurrentFrequency != TalvovioEISModel.InitialFrequency)
                            {
                                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.ReadZ_OnDataDone), "Retrying(" + (10 - retries) + ") frequency for channel " + channel + "-- Failed to read frequency:" + CurrentFrequency, ReadZ.StatusMessage());
                            }
                            return;
                        }
                        else if (uhpcChannel?.step?.EisStepStatus == EIS_STEP_STATUS.CONNECTED)
                        {
                            // Once the budget is used up during a running sweep, the step's
                            // ErrorFallback decides. Skip logs and falls through to advance to the
                            // next frequency without writing a row. Suspend and Stop end the step.
                            switch (TalvovioEISModel.ErrorFallback)
                            {
                                case EIS_ERROR_FALLBACK.Skip:
                                    LogService.SendErrorMessage(uhpcChannel.masterController.GetSystemName(), "Skipping frequency for channel " + uhpcChannel.MyChannelNumber + "-- Failed to read frequency:" + CurrentFrequency + ", " + ReadZ.StatusMessage());
                                    break;
                                case EIS_ERROR_FALLBACK.Suspend:
                                    LogService.SendErrorMessage(uhpcChannel.masterController.GetSystemName(), "Suspending channel " + uhpcChannel.MyChannelNumber + "-- Failed to read frequency:" + CurrentFrequency + ", " + ReadZ.StatusMessage());
                                    Cleanup(EIS_STEP_STATUS.SUSPENDED_ON_ERROR);
                                    return;
                                case EIS_ERROR_FALLBACK.Stop:
                                default:
                                    LogService.SendErrorMessage(uhpcChannel.masterController.GetSystemName(), "Stopping channel " + uhpcChannel.MyChannelNumber + "-- Failed to read frequency:" + CurrentFrequency + ", " + ReadZ.StatusMessage());
                                    Cleanup(EIS_STEP_STATUS.FAILED);
                                    return;
                            }
                        }
                        else
                        {
                            return;
                        }
                        break;
                    default:
                        break;
                }

                // Checked before the increment, so with MaxPoints = 45 the points numbered 0 to 45
                // are requested before completion.
                if (CurrentPoint >= MaxPoints)
                {
                    Cleanup(EIS_STEP_STATUS.COMPLETED);
                    return;
                }

                if (!IsConnected || !IsIMX8ConnectedIfConfigured)
                {
                    Cleanup(EIS_STEP_STATUS.STOPPED_USER);
                    return;
                }

                try
                {
                    if (ReadZ == null)
                    {
                        LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.ReadZ_OnDataDone), "ReadZ is closed", String.Empty);
                        Cleanup(EIS_STEP_STATUS.FAILED);
                        return;
                    }
                    CurrentPoint++;
                    // Computed from the initial frequency each time instead of stepped from the
                    // last one, so rounding does not add up over the sweep.
                    CurrentFrequency = (float)Math.Pow(10, Math.Log10(TalvovioEISModel.InitialFrequency) + (CurrentPoint * LogIncrement));

                    // Also ends the sweep when the next frequency would pass the final one,
                    // whichever way the sweep runs.
                    if ((TalvovioEISModel.InitialFrequency > TalvovioEISModel.FinalFrequency && CurrentFrequency < TalvovioEISModel.FinalFrequency) ||
                        (TalvovioEISModel.InitialFrequency < TalvovioEISModel.FinalFrequency && CurrentFrequency > TalvovioEISModel.FinalFrequency))
                    {
                        Cleanup(EIS_STEP_STATUS.COMPLETED);
                        return;
                    }
                    uhpcChannel?.SetStepDisplay("EIS (Freq: " + CurrentFrequency + " Hz)");

                    switch (TalvovioEISModel.EISType)
                    {
                        case EIS_TYPE.Hybrid_EIS:
                            var HybridEISModel4 = TalvovioEISModel as HybridEISModel;
                            // Hybrid sweeps drive current. Dividing the wanted AC voltage by the
                            // impedance just measured sets the next current amplitude: for
                            // example, 0.01 V over 0.02 Ω gives 0.5 A.
                            this.Sac = (float)HybridEISModel4.ACVoltage / ReadZ.Zmod(); // V / Z
                            break;
                    }

                    ReadZ?.Measure(CurrentFrequency, Sac);
                }
                catch (Exception ex)
                {
                    LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.ReadZ_OnDataDone), "Error occurred while Measuring next frequency:" + ex.Message, ex.StackTrace);
                    Cleanup(EIS_STEP_STATUS.FAILED);
                }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.ReadZ_OnDataDone), ex.Message, ex.StackTrace);
                Cleanup(EIS_STEP_STATUS.FAILED);
            }
        }
        /// <summary>
        /// Ends the step with the given outcome: shows a matching message, releases the instrument
        /// only while the step is still CONNECTED, then stores the new status. A second call
        /// therefore does not release the instrument again, but it does overwrite the status.
        /// Without a channel it does nothing.
        /// </summary>
        public void Cleanup(EIS_STEP_STATUS newStatus)
        {
            if (uhpcChannel == null)
                return;
            switch (newStatus)
            {
                case EIS_STEP_STATUS.SUSPENDED_ON_ERROR:
                    uhpcChannel.SetStepDisplay("EIS step suspended in error.");
                    break;
                case EIS_STEP_STATUS.COMPLETED:
                    uhpcChannel.SetStepDisplay("EIS step completing.");
                    break;
                case EIS_STEP_STATUS.FAILED:
                case EIS_STEP_STATUS.STOPPED_USER:
                default:
                    uhpcChannel.SetStepDisplay("EIS step Stopping.");
                    break;
            }
            if (uhpcChannel.step.EisStepStatus == EIS_STEP_STATUS.CONNECTED)
                Cleanup();
            if (uhpcChannel != null)
                uhpcChannel.step.EisStepStatus = newStatus;
        }

        /// <summary>
        /// Releases the hardware after a sweep: closes the file, stops ReadZ, switches the cell
        /// off, and either returns the built-in multiplexer to channel 0 or queues the IMX8 close.
        /// Next Connect reopens the IMX8.
        /// </summary>
        private void Cleanup()
        {
            try
            {
                writer?.Close();
                try
                {
                    if (ReadZ != null)
                        ReadZ.Stop();
                }
                catch (Exception) { }
                pStat?.SetCell(TalvaRo.gcCELLSTATE.CellOff);
                // Only done when no IMX8 is paired.
                if (string.IsNullOrEmpty(PairedIMX8DeviceName))
                    pStat?.SetMUXChannel(0);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.Cleanup), "Talvovio EIS Cleanup Error: " + ex.Message, ex.StackTrace);
            }
            try
            {
                if (!string.IsNullOrEmpty(this.PairedIMX8DeviceName))
                {
                    CloseIMX8Connection();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Skipped while either device is disconnected. Any error is logged and does not end the
        /// sweep.
        /// </summary>
        private void ReadZ_OnDataAvailable()
        {
            try
            {
                if (!IsConnected || !IsIMX8ConnectedIfConfigured)
                    return;
                // Buffer size passed to Cook, which may change it through ref.
                int npts = 1024;
                System.Array ReadZADC;
                ReadZ.Cook(ref npts, out ReadZADC);
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.ReadZ_OnDataAvailable), ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Puts the potentiostat into a fixed state before each sweep, with the cell off so that no
        /// settings change drives the cell. WriteHeaders later reads these settings back into the
        /// file.
        /// </summary>
        private void InitializePstat()
        {
            // Turn the cell off for now
            pStat.SetCell(TalvaRo.gcCELLSTATE.CellOff);

            // Set the control mode
            switch (this.TalvovioEISModel.EISType)
            {
                // Hybrid sweeps drive the cell in galvanostatic mode, with Sac worked out from the
                // wanted AC voltage.
                case EIS_TYPE.Galvanostatic_EIS:
                case EIS_TYPE.Hybrid_EIS:
                    pStat.SetCtrlMode(TalvaRo.gcCTRLMODE.GstatMode); break;
                case EIS_TYPE.Potentiostatic_EIS:
                default:
                    pStat.SetCtrlMode(TalvaRo.gcCTRLMODE.PstatMode); break;
            }

            pStat.SetIEStability(TalvaRo.gcIESTABILITY.StabilityFast);
            pStat.SetCASpeed(45000f);
            pStat.SetSenseSpeed(TalvaRo.gcSENSESPEED.SenseSlow);
            pStat.SetSenseSpeedMode(true);
            pStat.SetIConvention(TalvaRo.gcICONVENTION.Anodic);
            pStat.SetGround(TalvaRo.gcGROUND.Float);
            pStat.SetIchRange(3.0f);
            pStat.SetIchRangeMode(false);
            pStat.SetIchOffsetEnable(true);
            pStat.SetIchFilter(5.0f);
            pStat.SetVchRange(5f);
            pStat.SetVchRangeMode(false);
            pStat.SetVchOffsetEnable(true);
            pStat.SetVchFilter(5f);
            pStat.SetAchRange(3.0f);
            pStat.SetIERangeLowerLimit(0);
            pStat.SetIERange(0.030f);
            pStat.SetIERangeMode(false);
            pStat.SetAnalogOut(0);
            pStat.SetVoltage(0);
            pStat.SetPosFeedEnable(false);
            pStat.SetDDSEnable(false);
            // Turn iR Compensation off
            ((TalvaRo.ITalvovioPstat)pStat).SetIruptMode(TalvaRo.gcIRUPTMODE.IruptOff, TalvaRo.gcEUCALCMODE.EuNone, 0.0f, 0.0f, 1.0f);
        }

        private void CloseWriter()
        {
            try
            {
                writer?.Close();
            }
            catch { }
        }

        /// <summary>
        /// Creates or overwrites the output file and writes the header block, ending with the
        /// ZCURVE table heading that the point rows follow. Returns false without writing when no
        /// path is set.
        /// </summary>
        private bool WriteHeaders()
        {
            try
            {
                if (string.IsNullOrEmpty(this.AbsoluteFilePath))
                    return false;
                writer = new System.IO.StreamWriter(this.AbsoluteFilePath);
                // Each row is flushed as written, so a sweep that ends early still leaves every
                // recorded point in the file.
                writer.AutoFlush = true;
                writer.WriteLine("EXPLAIN");
                switch (this.TalvovioEISModel.EISType)
                {
                    case EIS_TYPE.Galvanostatic_EIS:
                        writer.WriteLine("TAG\tGALVEIS");
                        writer.WriteLine("IDCREQ\tQUANT\t{0}\tDC Current {1}", 0, (this.TalvovioEISModel as GalvanostaticEISModel)?.DCCurrentUnits);
                        writer.WriteLine("IACREQ\tQUANT\t{0}\tAC Current {1}", (this.TalvovioEISModel as GalvanostaticEISModel)?.ACCurrent, (this.TalvovioEISModel as GalvanostaticEISModel)?.ACCurrentUnits);
                        break;
                    case EIS_TYPE.Hybrid_EIS:
                        writer.WriteLine("TAG\tHYBRIDEIS");
                        writer.WriteLine("IDC\tQUANT\t{0}\tDC Current {1}", 0, (this.TalvovioEISModel as HybridEISModel)?.DCCurrentUnits);
                        writer.WriteLine("VAC\tQUANT\t{0}\tAC Voltage {1}", (this.TalvovioEISModel as HybridEISModel)?.ACVoltage, (this.TalvovioEISModel as HybridEISModel)?.ACVoltageUnits);
                        break;
                    case EIS_TYPE.Potentiostatic_EIS:
                    default:
                        writer.WriteLine("TAG\tEISPOT");
                        writer.WriteLine("VDC\tPOTEN\t{0}\tF\tDC Voltage {1}", (this.TalvovioEISModel as PotentiostaticEISModel)?.DCVoltage, (this.TalvovioEISModel as PotentiostaticEISModel)?.DCVoltageUnits);
                        writer.WriteLine("VAC\tQUANT\t{0}\tAC Voltage {1}", (this.TalvovioEISModel as PotentiostaticEISModel)?.ACVoltage, (this.TalvovioEISModel as PotentiostaticEISModel)?.ACVoltageUnits);
                        break;
                }
                writer.WriteLine("TITLE\tLABEL\t{0}\tTitle", this.TalvovioEISModel.TestIdentifier);
                // The number is the count of lines in the notes: the count of "\n" plus one. Every
                // following line is indented by a tab, so "a\r\nb" is written with count 2 as "a",
                // then "\tb".
                writer.WriteLine("NOTES\tNOTES\t{0}\tNotes\r\n\t{1}", this.TalvovioEISModel.ExperimentNotes.Length-this.TalvovioEISModel.ExperimentNotes.Replace("\n", "").Length+1, this.TalvovioEISModel.ExperimentNotes.Replace("\r\n", "\r\n\t"));
                writer.WriteLine("DATE\tLABEL\t{0}\tDate", DateTime.Today.ToShortDateString());
                writer.WriteLine("TIME\tLABEL\t{0}\tTime", DateTime.Now.ToShortTimeString());
                writer.WriteLine("PSTAT\tPSTAT\t{0}\tPotentiostat", pStat.Label());
                writer.WriteLine("FREQINIT\tQUANT\t{0}\tInitial Freq. (Hz)", this.TalvovioEISModel.InitialFrequency);
                writer.WriteLine("FREQFINAL\tQUANT\t{0}\tFinal Freq. (Hz)", this.TalvovioEISModel.FinalFrequency);
                writer.WriteLine("ZGUESS\tQUANT\t{0}\tEstimated Z (ohms)", this.TalvovioEISModel.EstimatedZ);
                writer.WriteLine("EOC\tQUANT\t0\tOpen Circuit (V)");
                writer.WriteLine("PSTATMODEL\tIQUANT\t{0}\tPstatModel", (int)pStat.ModelNo());
                writer.WriteLine("PSTATSECTION\tLABEL\t{0}\tPstat Section", pStat.Section());
                writer.WriteLine("PSTATSERIALNO\tLABEL\t{0}\tPstat SerialNo", pStat.SerialNo());
                writer.WriteLine("CTRLMODE\tIQUANT\t{0}\tControl Mode", (int)pStat.CtrlMode());
                writer.WriteLine("ELECTROMETER\tIQUANT\t{0}\tRE=0 or CS=1", (int)pStat.Electrometer());
                writer.WriteLine("IESTAB\tIQUANT\t{0}\tI/E Stability", (int)pStat.IEStability());
                writer.WriteLine("CASPEED\tIQUANT\t{0}\tControl Amp Speed", pStat.CASpeed());
                writer.WriteLine("CONVENTION\tIQUANT\t{0}\tCurrent Convention", (int)pStat.IConvention());
                writer.WriteLine("ICHRANGE\tIQUANT\t{0}\tIch Range", pStat.IchRange());
                writer.WriteLine("ICHRANGEMODE\tTOGGLE\t{0}\tIch Auto Range", pStat.IchRangeMode());
                writer.WriteLine("ICHOFFSETENABLE\tTOGGLE\t{0}\tIch Offset Enable", pStat.IchOffsetEnable());
                writer.WriteLine("ICHOFFSET\tQUANT\t{0}\tIch Offset (V)", pStat.IchOffset());
                writer.WriteLine("ICHFILTER\tIQUANT\t{0}\tIch Filter", pStat.IchFilter());
                writer.WriteLine("VCHRANGE\tIQUANT\t{0}\tVch Range", pStat.VchRange());
                writer.WriteLine("VCHRANGEMODE\tTOGGLE\t{0}\tVch Auto Range", pStat.VchRangeMode());
                writer.WriteLine("VCHOFFSETENABLE\tTOGGLE\t{0}\tVch Offset Enable", pStat.VchOffsetEnable());
                writer.WriteLine("VCHOFFSET\tQUANT\t{0}\tVch Offset (V)", pStat.VchOffset());
                writer.WriteLine("VCHFILTER\tIQUANT\t{0}\tVch Filter", pStat.VchFilter());
                writer.WriteLine("IERANGELOWERLIMIT\tIQUANT\t{0}\tI/E Range Lower Limit", pStat.IERangeLowerLimit());
                writer.WriteLine("IERANGEMODE\tTOGGLE\t{0}\tI/E AutoRange", pStat.IERangeMode());
                writer.WriteLine("IERANGE\tIQUANT\t{0}\tI/E Range", pStat.IERange());
                writer.WriteLine("ACHSELECT\tIQUANT\t{0}\tAch Select", (int)pStat.AchSelect());
                writer.WriteLine("ACHRANGE\tIQUANT\t{0}\tAch Range", pStat.AchRange());
                writer.WriteLine("ACHOFFSETENABLE\tTOGGLE\t{0}\tAch Offset Enable", pStat.AchOffsetEnable());
                writer.WriteLine("ACHOFFSET\tQUANT\t{0}\tAch Offset (V)", pStat.AchOffset());
                writer.WriteLine("ACHFILTER\tIQUANT\t{0}\tAch Filter", pStat.AchFilter());
                writer.WriteLine("SENSECABLEID\tIQUANT\t{0}\tSense Cable ID", pStat.CableId(TalvaRo.gcCABLEIDSELECT.CableIdSelectMain));
                writer.WriteLine("PWRCABLEID\tIQUANT\t{0}\tPower Cable ID", pStat.CableId(TalvaRo.gcCABLEIDSELECT.CableIdSelectPwr));
                writer.WriteLine("DCCALDATE\tLABEL\t{0}\tDC Calibration Date", pStat.CalDate(0));
                writer.WriteLine("ACCALDATE\tLABEL\t{0}\tAC Calibration Date", pStat.CalDate(1));
                writer.WriteLine("STARTTIME\tLABEL\t{0}\tStart Time", DateTime.Now);
                writer.WriteLine("ZCURVE\tTABLE");
                writer.WriteLine("\tPt\tTime\tFreq\tZreal\tZimag\tZsig\tZmod\tZphz\tIdc\tVdc\tIERange\tImod\tVmod\tTemp");
                writer.WriteLine("\t#\ts\tHz\tohm\tohm\tV\tohm\tdeg\tA\tV\t#\tA\tV\tdegC");
                return true;
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.WriteHeaders), "Failed to initialize writer: " + ex.Message, ex.StackTrace);
                Cleanup(EIS_STEP_STATUS.FAILED);
                return false;
            }
        }

        /// <summary>
        /// Ends any sweep and closes the potentiostat and the multiplexer for good. Failures are
        /// logged, not thrown.
        /// </summary>
        internal void Disconnect()
        {
            try
            {
                Cleanup();
                ((TalvaRo.ITalvovioPstat)this.pStat).Close(true);
                try
                {
                    if (!string.IsNullOrEmpty(this.PairedIMX8DeviceName))
                    {
                        CloseIMX8Connection();
                    }
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                LogService.WriteToErrorLog(this.GetType().ToString(), nameof(this.Disconnect), "Failed to disconnect Talvovio: " + ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Requires uhpcChannel to be set. A running sweep is stopped as a user stop, and the step
        /// is flagged as stopped either way.
        /// </summary>
        internal void SetRemovedFromQueue()
        {
            if (this.uhpcChannel.step.EisStepStatus == EIS_STEP_STATUS.CONNECTED)
                this.Cleanup(EIS_STEP_STATUS.STOPPED_USER);
            this.uhpcChannel.step.IsEisStopped = true;
        }

        /// <summary>
        /// Reads the model from the potentiostat object currently held, which throws when the
        /// device cannot answer.
        /// </summary>
        public TalvaRo.gcMODELNO GetTalvovioModelNumber()
        {
            return this.pStat.ModelNo();
        }
    }
}
