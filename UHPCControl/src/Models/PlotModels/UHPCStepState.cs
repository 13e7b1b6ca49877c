namespace UHPC_Control.Models.PlotModels
{
    /// <summary>
    /// The step position column of a data file as the plot reader reads it; the values are those of
    /// StepPosition (Start, End, Trip).
    /// </summary>
    public enum UHPCStepState
    {
        CALC_START = StepPosition.Start,
        CALC_END = StepPosition.End,
        CALC_TRIP = StepPosition.Trip
    }
}
