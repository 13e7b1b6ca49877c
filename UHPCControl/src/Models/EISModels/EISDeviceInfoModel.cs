using System;
using System.Collections.Generic;

namespace UHPC_Control.Models.EISModels
{
    public class EISDeviceInfoModel
    {
        public string DeviceName { get; set; }
        public string PairedIMX8DeviceName { get; set; } = string.Empty;// Variable representing the name of the connected IMX8 (for example; the IMX8 within an EISS1 enclosure). Needed for devices like the EISM boards that have limited IO access. The EISM board communicates with the host PC through an intermediary board that controls the SIP (signal isolation power) architecture. The intermediary board is paired with the EISM so that all EIS commands are steered from the EISM through the intermediary device. EIS readings coming back to the host PC are received by the paired intermediary device (IMX8) and then forwarded onto the host PC.
        public int EISChannelNumber { get; set; } = -1;// Variable representing the device's EIS channel number (e.g. for the EISM board, this value would be set to 0). Really only needed for determining a device's EIS channel for single isolated pairs architecture (e.g. EISM boards).
        public EISDeviceInfoModel(string deviceName, int eISChannelNumber, string pairedIMX8DeviceName)
        {
            DeviceName = deviceName;
            EISChannelNumber = eISChannelNumber;
            PairedIMX8DeviceName = pairedIMX8DeviceName;
        }

        public override bool Equals(object obj)
        {
            var other = obj as EISDeviceInfoModel;

            return other != null && DeviceName.Equals(other.DeviceName) && EISChannelNumber == other.EISChannelNumber &&
                   ((PairedIMX8DeviceName != null && PairedIMX8DeviceName.Equals(other.PairedIMX8DeviceName)) ||
                    (PairedIMX8DeviceName == null && other.PairedIMX8DeviceName == null));
        }

        public override int GetHashCode()
        {
            var hashCode = 18920122;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DeviceName);
            hashCode = hashCode * -1521134295 + EISChannelNumber.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PairedIMX8DeviceName);
            return hashCode;
        }
    }
}
