using System.Collections.Generic;

namespace UHPC_Control.Models.PlotModels
{
    /// <summary>
    /// One rest period of a data file: its first point is the last point before the rest, the
    /// others are the rest's points.
    /// </summary>
    internal class VDrop
    {
        internal List<double> Times = new List<double>();
        internal List<double> Voltages = new List<double>();

        /// <summary>
        /// The voltage change from the last point before the rest to the first point of the rest.
        /// </summary>
        internal double VDropSet()
        {
            return Voltages.Count > 1 ? Voltages[1] - Voltages[0] : 0;
        }

        /// <summary>
        /// The voltage change from the last point before the rest to the end of the rest.
        /// </summary>
        internal double VDropActual()
        {
            return Voltages.Count > 1 ? Voltages[Voltages.Count - 1] - Voltages[0] : 0;
        }

        /// <summary>
        /// The time of the point, or -1 past the last point.
        /// </summary>
        internal double TheTime(int point)
        {
            return point < Times.Count ? Times[point] : -1;
        }

        internal double TheVolt(int point)
        {
            return Voltages[point];
        }
    }
}
