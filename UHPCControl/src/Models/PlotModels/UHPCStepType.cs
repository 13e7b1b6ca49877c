namespace UHPC_Control.Models.PlotModels
{
    /// <summary>
    /// The step type column of a data file as the plot reader sorts it into charge and discharge.
    /// The values are the StepType numbers the steps write there: charge 1, 3, 7, 8 and discharge
    /// 2, 4, 9, 10.
    /// </summary>
    public enum UHPCStepType
    {
        CALC_CH = StepType.Charge,
        CALC_DCH = StepType.Discharge,
        CALC_HALF_CH = StepType.cccvCharge,
        CALC_HALF_DCH = StepType.cccvDischarge,
        CALC_RECHARGE = StepType.cccvChargeCurrent,
        CALC_RECHARGE_HV_STOP = StepType.cccvChargeHold,
        CALC_MODEL_DCH = StepType.cccvDischargeCurrent,
        CALC_DCH_CUTOFF = StepType.cccvDischargeHold
    }
}
