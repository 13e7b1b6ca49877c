using System;

namespace UHPC_Control.Models.PlotModels
{
  /// <summary>
  /// UHPCCycleSumary is a data class containing a summary of the battery stats for one complete charge and discharage cycle. Note that a complete cycle does not ever self-heal. If you 
  /// have a cycle that discharges and charges in a cycle it will be followed immediately by another cycle that starts with discharge
  /// any 'slippage' in the number of amp hours will be recorded in the start of the next cycle.
  /// </summary>
  class UHPCCycleSummary
  {
    internal int MyFirstPoint, MyLastPoint;
    internal int ChargeStartPoint, ChargeTripPoint, ChargeEndPoint;
    internal double ChargeStartCapacity, ChargeTripCapacity, ChargeEndCapacity, ChargeStartTime, ChargeTripTime, ChargeEndTime,ChargeStartEnergy,ChargeTripEnergy,DischargeStartEnergy,ChargeEndEnergy,DischargeEndEnergy,DischargeTripEnergy;
    internal int DischargeStartPoint, DischargeTripPoint, DischargeEndPoint;
    internal double DischargeStartCapacity, DischargeTripCapacity, DischargeEndCapacity, DischargeStartTime, DischargeTripTime, DischargeEndTime;
    internal bool StartsOnDischarge;
    internal double ChargeOver, DischargeOver, ChargeCapacity, DischargeCapacity, CE;
    internal double ChargeOverE, DischargeOverE, ChargeEnergy, DischargeEnergy, EE;
    internal double ChargeSlippage, DischargeSlippage, InterCycleFade, ChargeFade, DischargeFade;
    internal double AverageChargeVoltage, AverageDischargeVoltage, ChargeEndPointCapacity, DischargeEndPointCapacity;
    internal int CycleNumber;
    internal double CycleStartTime, CycleEndTime;
    /// <summary>
    /// Calculates the energies. Treating those expended in charging and discharging as if they were independent of each other. We do this since, significant coulombic inefficiencies can
    /// be measured in the capacities differences between the end of charge and front of discharge (ChargeOver, and DischargeOver). But then we have to do Energy integration for discharge
    /// with respect to time. Which has a time resolution issue that produces energy inefficiencies greater than 100% which is not physical.
    /// </summary>
    /// <param name="LastCycle">The last cycle.</param>
    internal void CalculateEnergies(UHPCCycleSummary LastCycle)
    {
      ChargeOverE = Math.Abs(ChargeEndEnergy - ChargeTripEnergy);
      DischargeOverE = Math.Abs(DischargeEndEnergy - DischargeTripEnergy);
      if (StartsOnDischarge)
      {
        CalculateEnergiesDischargeCharge(ref LastCycle);
      }
      else
      {
        CalculateEnergiesChargeDischarge(ref LastCycle);
      }
      if (ChargeEnergy == 0)
        EE = 0;
      else
        EE = DischargeEnergy / ChargeEnergy;
    }

    private void CalculateEnergiesDischargeCharge(ref UHPCCycleSummary LastCycle)
    {
      double AdjustChargeEnergy = 0;
      double AdjustDischargeEnergy = 0;
      if (LastCycle != null)
      {
        AdjustChargeEnergy = LastCycle.ChargeOverE;
        AdjustDischargeEnergy = LastCycle.DischargeOverE;
      }
      //Overshoot in discharge is lowered by the capacity remaining in RTE batteries
      DischargeEnergy = Math.Abs(DischargeTripEnergy - DischargeStartEnergy) - AdjustChargeEnergy;
      ChargeEnergy = Math.Abs(ChargeTripEnergy - ChargeStartEnergy) - DischargeOverE;
    }

    private void CalculateEnergiesChargeDischarge(ref UHPCCycleSummary LastCycle)
    {
      double AdjustChargeEnergy = 0;
      double AdjustDischargeEnergy = 0;
      if (LastCycle != null)
      {
        AdjustChargeEnergy = LastCycle.ChargeOverE;
        AdjustDischargeEnergy = LastCycle.DischargeOverE;
      }
      //Overshoot in charge is lowered by the capacity remaining in RTE batteries
      ChargeEnergy = Math.Abs(ChargeTripEnergy - ChargeStartEnergy) - AdjustDischargeEnergy;
      DischargeEnergy = Math.Abs(DischargeTripEnergy - DischargeStartEnergy) - ChargeOverE;
    }

    /// <summary>
    /// Calculates the capacities. These are tough because coulombs don't wait for discharge. Techncially the UHPC cycle should always be aligned so that it discharges first or last.
    /// </summary>
    /// <param name="LastCycle">The last cycle.</param>
    internal void CalculateCapacities(UHPCCycleSummary LastCycle)
    {
      
      
      ChargeOver = Math.Abs(ChargeEndCapacity - ChargeTripCapacity);
      DischargeOver = Math.Abs(DischargeEndCapacity - DischargeTripCapacity);
      if (StartsOnDischarge)
      {
        CalculateCapacitiesDischargeCharge(ref LastCycle);
      }
      else
      {
        CalculateCapacitiesChargeDischarge(ref LastCycle);
      }
      InterCycleFade = Math.Abs(ChargeSlippage - DischargeSlippage);
      ChargeFade = Math.Abs(LastCycle == null ? 0 : LastCycle.ChargeCapacity - ChargeCapacity);
      DischargeFade = Math.Abs(LastCycle == null ? 0 : LastCycle.DischargeCapacity - DischargeCapacity);
      if (ChargeCapacity == 0)
        CE = 0;
      else
        CE = DischargeCapacity / ChargeCapacity;
    }

    private void CalculateCapacitiesDischargeCharge(ref UHPCCycleSummary LastCycle)
    {
      double ChargeAdjust = 0;
      double DischargeAdjust = 0;
      double tempCapacity = 0;
      if (LastCycle != null)
      {
        ChargeAdjust = LastCycle.ChargeOver;
        DischargeAdjust = LastCycle.DischargeOver;
      }
       
      tempCapacity = Math.Abs(DischargeTripCapacity - DischargeStartCapacity);
      if (tempCapacity == 0)
      {
        DischargeCapacity = 0;
      }
      else
      {
        DischargeCapacity = tempCapacity - ChargeAdjust;
      }

      tempCapacity = Math.Abs(ChargeTripCapacity - ChargeStartCapacity);
      if (tempCapacity == 0)
      {
        ChargeCapacity = 0;
      }
      else
      {
        ChargeCapacity = tempCapacity - DischargeOver;
      }
      
      if (LastCycle == null)
      {
        DischargeEndPointCapacity = -DischargeCapacity;
        ChargeEndPointCapacity = ChargeCapacity + DischargeEndPointCapacity;
        ChargeSlippage = 0;
        DischargeSlippage = 0;
      }
      else
      {
        DischargeEndPointCapacity = LastCycle.ChargeEndPointCapacity - DischargeCapacity;
        ChargeEndPointCapacity = ChargeCapacity + DischargeEndPointCapacity;
        ChargeSlippage = ChargeEndPointCapacity - LastCycle.ChargeEndPointCapacity;
        DischargeSlippage = DischargeEndPointCapacity - LastCycle.DischargeEndPointCapacity;
      }
    }

    private void CalculateCapacitiesChargeDischarge(ref UHPCCycleSummary LastCycle)
    {
      double DischargeAdjust = 0;
      double ChargeAdjust = 0;
      double tempCapacity = 0;
      if (LastCycle != null)
      {
        ChargeAdjust = LastCycle.ChargeOver;
        DischargeAdjust = LastCycle.DischargeOver;
      }
      tempCapacity  = Math.Abs(ChargeTripCapacity - ChargeStartCapacity);
      if (tempCapacity == 0)
      {
        ChargeCapacity = 0;
      }
      else
      {
        ChargeCapacity = tempCapacity - DischargeAdjust;
      }
      tempCapacity = Math.Abs(DischargeTripCapacity - DischargeStartCapacity);
      if (tempCapacity == 0)
      {
        DischargeCapacity = 0;
      }
      else
      {
        DischargeCapacity = tempCapacity - ChargeOver;
      }
      if (LastCycle == null)
      {
        ChargeEndPointCapacity = ChargeCapacity;
        DischargeEndPointCapacity = ChargeCapacity - DischargeCapacity;
        ChargeSlippage = 0;
        DischargeSlippage = 0;
      }
      else
      {
        ChargeEndPointCapacity = LastCycle.DischargeEndPointCapacity + ChargeCapacity;
        DischargeEndPointCapacity = ChargeEndPointCapacity - DischargeCapacity;
        ChargeSlippage = ChargeEndPointCapacity - LastCycle.ChargeEndPointCapacity;
        DischargeSlippage = DischargeEndPointCapacity - LastCycle.DischargeEndPointCapacity;
      }
    }

    internal double CycleTime
    {
      get
      {
        return (CycleEndTime - CycleStartTime);
      }
    }
    internal int DischargeCount
    {
      get
      {
        return (DischargeEndPoint - DischargeStartPoint);
      }
    }

    internal int ChargeCount
    {
      get
      {
        return (ChargeEndPoint - ChargeStartPoint);
      }
    }



  }
}
