/*
 * STAND-IN, not the instrument's software. The impedance measurement of the managed instrument
 * stand-in (see TalvovioPstatStandIn.cs, which it is built with under TalvaRoStandIn=true):
 * Measure(frequency, amplitude) works in the background like the instrument and then raises
 * OnDataAvailable and OnDataDone on a worker thread, with the results of the simulated RC cell.
 * The amplitude is an AC current (A) in galvanostatic mode and an AC voltage (V) in potentiostatic
 * mode. The first measurement after Init reports ReadZStatusRetry (the ranges settling), so a
 * sweep always goes through the retry path once; later ones report ReadZStatusOk. A measurement
 * on a closed instrument or with the cell off reports ReadZStatusError. Stop() drops a pending
 * measurement without events. Members the program never calls throw NotSupportedException.
 */
namespace TalvaRo
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public class TalvovioReadZStandIn : TalvovioReadZ
    {
        private const int MeasureMilliseconds = 5;

        private TalvovioPstatStandIn pstat;
        private bool settled;
        private int measurement;
        private string statusMessage = string.Empty;
        private float zfreq, zreal, zimag, zmod, zphz, imod, vmod, idc, vdc;
        private int ieRange;

        public event _ITalvovioReadZEvents_OnDataAvailableEventHandler OnDataAvailable;
        public event _ITalvovioReadZEvents_OnDataDoneEventHandler OnDataDone;

        public void Init(TalvovioPstat PSTAT)
        {
            pstat = PSTAT as TalvovioPstatStandIn;
            if (pstat == null)
                throw new ArgumentException("The stand-in measures only through the stand-in instrument.", nameof(PSTAT));
            settled = false;
        }

        public void Measure(float Frequency, float Amplitude)
        {
            if (pstat == null)
                throw new InvalidOperationException("ReadZ is not initialized.");
            pstat.CheckOpen();
            int current = Interlocked.Increment(ref measurement);
            Task.Run(() =>
            {
                Thread.Sleep(MeasureMilliseconds);
                gcREADZSTATUS status = Sample(Frequency, Amplitude);
                if (current != Volatile.Read(ref measurement))
                    return;
                OnDataAvailable?.Invoke();
                OnDataDone?.Invoke(status);
            });
        }

        private gcREADZSTATUS Sample(float frequency, float amplitude)
        {
            if (!pstat.TestIsOpen() || pstat.Cell() != gcCELLSTATE.CellOn)
            {
                statusMessage = "Cell is not on.";
                return gcREADZSTATUS.ReadZStatusError;
            }
            if (!settled)
            {
                settled = true;
                statusMessage = "Ranges settling.";
                return gcREADZSTATUS.ReadZStatusRetry;
            }
            double zr, zi;
            TalvovioPstatStandIn.CellImpedance(frequency, out zr, out zi);
            double z = Math.Sqrt(zr * zr + zi * zi);
            bool galvanostatic = pstat.CtrlMode() == gcCTRLMODE.GstatMode;
            zfreq = frequency;
            zreal = (float)zr;
            zimag = (float)zi;
            zmod = (float)z;
            zphz = (float)(Math.Atan2(zi, zr) * 180 / Math.PI);
            imod = (float)(galvanostatic ? amplitude : amplitude / z);
            vmod = (float)(galvanostatic ? amplitude * z : amplitude);
            idc = (float)pstat.DcCurrent();
            vdc = (float)pstat.DcVoltage();
            ieRange = pstat.IERange();
            statusMessage = string.Empty;
            return gcREADZSTATUS.ReadZStatusOk;
        }

        public void Stop() { Interlocked.Increment(ref measurement); }
        public string StatusMessage() => statusMessage;
        /// <summary>The simulation keeps no raw samples (the program discards them): no points.</summary>
        public void Cook(ref int NumPoints, out Array Data) { NumPoints = 0; Data = new float[0]; }
        public float Zfreq() => zfreq;
        public float Zreal() => zreal;
        public float Zimag() => zimag;
        public float Zmod() => zmod;
        public float Zphz() => zphz;
        public float Zsig() => 1f;
        public float Imod() => imod;
        public float Vmod() => vmod;
        public float Idc() => idc;
        public float Vdc() => vdc;
        public int IERange() => ieRange;
        // The simulated measurement is exact: speed, gain, noise and the expected DC current do not change it.
        public void SetSpeed(gcREADZSPEED Speed) { }
        public void SetGain(float Gain) { }
        public void SetINoise(float INoise) { }
        public void SetVNoise(float VNoise) { }
        public void SetIENoise(float IENoise) { }
        public void SetIdc(float Idc) { }
        /// <summary>The expected |Z|: what Zmod() reports until a point has been measured.</summary>
        public void SetZmod(float Zmod) { zmod = Zmod; }

        // Not used by the program.
        public void SetCycleLim(int Min, int Max) => throw TalvovioPstatStandIn.NotSimulated();
        public float Vreal() => throw TalvovioPstatStandIn.NotSimulated();
        public float Vimag() => throw TalvovioPstatStandIn.NotSimulated();
        public float Vsig() => throw TalvovioPstatStandIn.NotSimulated();
        public float Ireal() => throw TalvovioPstatStandIn.NotSimulated();
        public float Iimag() => throw TalvovioPstatStandIn.NotSimulated();
        public float Isig() => throw TalvovioPstatStandIn.NotSimulated();
        public float Iphz() => throw TalvovioPstatStandIn.NotSimulated();
        public float Vphz() => throw TalvovioPstatStandIn.NotSimulated();
        public float Gain() => throw TalvovioPstatStandIn.NotSimulated();
        public float VNoise() => throw TalvovioPstatStandIn.NotSimulated();
        public float INoise() => throw TalvovioPstatStandIn.NotSimulated();
        public float IENoise() => throw TalvovioPstatStandIn.NotSimulated();
        public void EnableDriftCor(bool Enable) => throw TalvovioPstatStandIn.NotSimulated();
        public bool DriftCor() => throw TalvovioPstatStandIn.NotSimulated();
        public float ZrealDrift() => throw TalvovioPstatStandIn.NotSimulated();
        public float ZimagDrift() => throw TalvovioPstatStandIn.NotSimulated();
        public float ZmodDrift() => throw TalvovioPstatStandIn.NotSimulated();
        public float ZphzDrift() => throw TalvovioPstatStandIn.NotSimulated();
        public Array HarmonicCurrentReal() => throw TalvovioPstatStandIn.NotSimulated();
        public Array HarmonicCurrentImag() => throw TalvovioPstatStandIn.NotSimulated();
        public Array HarmonicVoltageReal() => throw TalvovioPstatStandIn.NotSimulated();
        public Array HarmonicVoltageImag() => throw TalvovioPstatStandIn.NotSimulated();
        public int HarmonicsCount() => throw TalvovioPstatStandIn.NotSimulated();
        public void EnableTHD(bool Enable) => throw TalvovioPstatStandIn.NotSimulated();
        public bool THD() => throw TalvovioPstatStandIn.NotSimulated();
        public float Ithd() => throw TalvovioPstatStandIn.NotSimulated();
        public float Vthd() => throw TalvovioPstatStandIn.NotSimulated();
    }
}
