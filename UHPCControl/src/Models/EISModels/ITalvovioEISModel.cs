/*
 * Describes settings for an EIS run: its type, frequency range and points per decade, optional
 * conditioning and initial delay stages each with an enable flag, text options, and an error
 * fallback choice.
 */
namespace UHPC_Control.Models.EISModels
{
    public interface ITalvovioEISModel
    {
        EIS_TYPE EISType { get; set; }
        string TestIdentifier { get; set; }
        string OutputFile { get; set; }
        string ExperimentNotes { get; set; }
        double InitialFrequency { get; set; }
        double FinalFrequency { get; set; }
        double PointsToDecade { get; set; }
        double Area { get; set; }
        double EstimatedZ { get; set; }
        bool IsConditioningEnabled { get; set; }
        double ConditioningTime { get; set; }
        double ConditioningE { get; set; }
        bool IsInitialDelayEnabled { get; set; }
        double InitialDelayTime { get; set; }
        double InitialDelayStab { get; set; }
        string OptimizedFor { get; set; }
        string THD { get; set; }
        string DriftCorrection { get; set; }
        EIS_ERROR_FALLBACK ErrorFallback { get; set; }
        /// <summary>
        /// Returns the interface type, so callers copy without naming a concrete class.
        /// </summary>
        ITalvovioEISModel Copy();
    }
}
