namespace UHPC_Control.UserControls
{
    // Used to sort appropriately the values of a raw uhpc file
    internal enum RawUHPCColumns
    {
        Dates,
        Cycles,
        Steps,
        DateTimes,
        RunTimes,
        StepTimes,
        Currents,
        Voltages,
        Capacities,
        CrossCapacities,
        dVdQs,
        dQdVs,
        Temperatures,
        LocalTemperatures,
        Energies,
        StepPosition,
        ChamberTemperatures,
        StepNumber,
        Last,
    }

    // Used to sort appropriately the values of a summary uhpc file
    internal enum SumUHPCColumns
    {
        Cycles,
        Times,
        Qcs,
        Qds,
        CEs,
        CIEs,
        CIEhrs,
        CEndPts,
        CSlips,
        CEndPtsZeroed,
        DEndPts,
        DSlips,
        DEndPtsZeroed,
        InterCycleFades,
        VavgChg,
        VavgDis,
        DeltaV,
        EEs,
        Ecs,
        Eds,
        ECP,
        EDP,
        CDP,
        CECP,
        DECP,
        CSP,
        DSP,
        CCP,
        CFP,
        ChargeFades,
        DischargeFades,
        Last,
    }

    // Used to combine getters from each UHPC dataset
    public enum VQ
    {
        Cycle,
        V,
        Q,
        dVdQ,
        dQdV,
        RunTime,
        Last = RunTime,
    }

    public enum PresetVQ
    {
        QDV0,
        dQdV_Q_Cycle,
        dQdV_Q_Cycle_QcZero,
        dQdV_V_Cycle,
        dVdQ_Cycle,
        dVdQ_Cycle_QcZero,
        VDrop,
        dQdV_Q,
        dQdV_V,
        dVdQ,
        VQ,
        Last = VQ,
    }

    public enum ChargeDischargeCycleState
    {
        NONE,
        HALF_CYCLE_CHARGE,
        CHARGE,
        HALF_CYCLE_DISCHARGE,
        DISCHARGE
    }

    public enum QcQd
    {
        Qc,
        Qd,
        QcPercent,
        QdPercent,
        CE,
        CIE,
        CIEHr,
        SlipC,
        CEndPt,
        SlipCPercent,
        CEndPtPercent,
        SlipD,
        DEndPt,
        SlipDPercent,
        DEndPtPercent,
        DeltaV,
        VavgC,
        VAvgD,
        Ec,
        Ed,
        EcPercent,
        EdPercent,
        EE,
        InterCycleFade,
        ZeroedCendPt,
        ZeroedDendPt,
        CapacityFadePercent,
        Last,
    }
}
