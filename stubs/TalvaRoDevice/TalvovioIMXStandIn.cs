/*
 * STAND-IN, not the instrument's software. The IMX8 multiplexer of the managed instrument stand-in
 * (see TalvovioPstatStandIn.cs), built into TalvaRo under TalvaRoStandIn=true. Open() fails for an
 * empty section name; OffMode(channel) fails unless it is open and the channel is 0..7.
 */
namespace TalvaRo
{
    using System;

    public class TalvovioIMXStandIn : TalvovioIMX
    {
        private const int ChannelCount = 8;

        private string section = string.Empty;
        private bool isOpen;

        public void Init(string Section) { section = Section ?? string.Empty; }

        public void Open()
        {
            if (string.IsNullOrEmpty(section))
                throw new InvalidOperationException("No multiplexer section given to Init.");
            isOpen = true;
        }

        public void Close(short Safe) { isOpen = false; }

        public void OffMode(short Channel)
        {
            if (!isOpen)
                throw new InvalidOperationException("Multiplexer " + section + " is not open.");
            if (Channel < 0 || Channel >= ChannelCount)
                throw new ArgumentOutOfRangeException(nameof(Channel));
        }
    }
}
