/*
 * Chooses and moves between current-measuring resistor ranges for a step, based on the charger
 * type of the step's controller and the size of the current. DetermineCurrentRange and
 * FetchMaxCurrentFromCurrent pick a range from a current value. RangeCheck counts consecutive
 * readings above or below the active resistor's thresholds and, at a configured count, calls
 * RangeUp or RangeDown, which switch ranges by setting the step's current to the neighbouring
 * resistor's maximumEntryCurrent. OscillatingRangeUp disables low ranges on the channel before
 * ranging up, and OnRangeChange resets the per-step counters. The rest converts between range
 * values, labels and accuracy strings.
 */
using UHPC_Control.Models;
using UHPC_Control.Services;
using UHPC_Control.Step_Classes;
using System;
using System.Linq;

namespace UHPC_Control.Utilites
{
    /// <summary>
    /// Holds no state besides the singleton; every method reads or writes state on the UHPCStep
    /// passed in and on ConfigurationModel.LoadedConfiguration.
    /// </summary>
    class DynamicCurrentUtils
    {
        private DynamicCurrentUtils() { }

        /// <summary>
        /// The single shared instance; the private constructor above prevents any other.
        /// </summary>
        public static DynamicCurrentUtils INSTANCE = new DynamicCurrentUtils();

        public DynamicResistor DetermineCurrentRange(UHPCStep step, double I)
        {
            // A null step yields null rather than an exception.
            if (step == null)
            {
                return null;
            }

            // The charger type is read from the step's master controller on every call; each
            // branch below is a fixed ladder of that charger's resistors.
            if (step.MyChannel.masterController.charger == Charger.TwoAmp)
            {
                // Example: with a TwoAmp charger, I = 0.002 exactly passes the 0.002 test and
                // returns TwoMilliAmpResistor, while 0.0021 returns TwentyMilliAmpResistor.
                if (Math.Abs(I) <= 0.0002)
                {
                    return step.TwoHundredMicroAmpResistor;
                }
                else if (Math.Abs(I) <= 0.002)
                {
                    return step.TwoMilliAmpResistor;
                }
                else if (Math.Abs(I) <= 0.02)
                {
                    return step.TwentyMilliAmpResistor;
                }
                else if (Math.Abs(I) <= 0.2)
                {
                    return step.TwoHundredMilliAmpResistor;
                }
                else
                {
                    return step.TwoAmpResistor;
                }
            }
            else if (step.MyChannel.masterController.charger == Charger.TenAmp)
            {
                // Example: with a TenAmp charger, I = -0.05 gives 0.05, which fails the 0.01 test
                // and passes the 0.1 test, so OneHundredMilliAmpResistor is returned; 1.5 exceeds
                // the 1 A bound and returns TenAmpResistor.
                if (Math.Abs(I) <= 0.0001)
                {
                    return step.OneHundredMicroAmpResistor;
                }
                else if (Math.Abs(I) <= 0.001)
                {
                    return step.OneMilliAmpResistor;
                }
                else if (Math.Abs(I) <= 0.01)
                {
                    return step.TenMilliAmpResistor;
                }
                else if (Math.Abs(I) <= 0.1)
                {
                    return step.OneHundredMilliAmpResistor;
                }
                else if (Math.Abs(I) <= 1)
                {
                    return step.OneAmpResistor;
                }
                else
                {
                    return step.TenAmpResistor;
                }
            }
            else if (step.MyChannel.masterController.charger == Charger.TwentyAmp)
            {
                // A TwentyAmp charger has only two ranges, split at 2 A.
                if (Math.Abs(I) <= 2)
                {
                    return step.TwoAmpResistor;
                }
                else
                {
                    return step.TwentyAmpResistor;
                }

            } else if (step.MyChannel.masterController.charger == Charger.OneAmp)
            {
                // Same thresholds as the TwoAmp charger, except that the top range is
                // OneAmpResistor.
                if (Math.Abs(I) <= 0.0002)
                {
                    return step.TwoHundredMicroAmpResistor;
                }
                else if (Math.Abs(I) <= 0.002)
                {
                    return step.TwoMilliAmpResistor;
                }
                else if (Math.Abs(I) <= 0.02)
                {
                    return step.TwentyMilliAmpResistor;
                }
                else if (Math.Abs(I) <= 0.2)
                {
                    return step.TwoHundredMilliAmpResistor;
                }
                else
                {
                    return step.OneAmpResistor;
                }
            }

            // Throw exception if we get here because that means the charger is something invalid
            throw new Exception("Charger/Resistor not found for current: " + I.ToString());
        }

        /// <summary>
        /// Called per reading. It counts consecutive readings that call for a range change and acts
        /// only once DynamicCurrentConsecutivePointsThreshhold is reached. Ranging up needs both
        /// the new current's magnitude above the active resistor's rangeUpAboveCurrent and the
        /// step's ActualStepCurrent magnitude above its maximumEntryCurrent. Ranging down needs the
        /// new current's magnitude below exitCurrent. A reading that fits neither clears both
        /// counters.
        /// </summary>
        public void RangeCheck(UHPCStep step, double lastSetCurrentValue, double newCurrent, double ActualStepVoltage, double newVoltage, bool isCharging, bool isDischarging)
        {
            // A step with no active resistor, or a call claiming both charging and discharging, is
            // ignored before any counter changes.
            if (step == null || step.currentResistor == null || (isCharging && isDischarging)) // can't range check if they are both True!
            {
                return;
            }

            // OnRangeChange loads this counter from configuration; while it is above zero no
            // reading is counted, and nothing in this class lowers it.
            if (step.IgnoreRangeChangeCounter > 0)
            {
                return;
            }

            // A zero set point counts toward neither direction and leaves both counters as they
            // are.
            if (newCurrent == 0)
            {
                return;
            }

            if ((Math.Abs(newCurrent) > Math.Abs(step.currentResistor.rangeUpAboveCurrent)) && (Math.Abs(step.ActualStepCurrent) > Math.Abs(step.currentResistor.maximumEntryCurrent)))
            {
                // Only the up counter changes here; the down counter keeps its value, and a run is
                // broken only by a reading that reaches the final else. Example with a threshold
                // of 3: three qualifying readings call RangeUp on the third, and each later
                // qualifying reading calls it again unless the counters are reset or
                // IgnoreRangeChangeCounter blocks the check.
                step.DynamicRangeUpConsecutivePoints++;
                if (step.DynamicRangeUpConsecutivePoints >= ConfigurationModel.LoadedConfiguration.DynamicCurrentConsecutivePointsThreshhold)
                {
                    RangeUp(step, lastSetCurrentValue, isCharging, isDischarging);
                }
            }
            else if (Math.Abs(newCurrent) < Math.Abs(step.currentResistor.exitCurrent))
            {
                // Mirror of the up case, for readings whose magnitude is below the active
                // resistor's exitCurrent.
                step.DynamicRangeDownConsecutivePoints++;
                if (step.DynamicRangeDownConsecutivePoints >= ConfigurationModel.LoadedConfiguration.DynamicCurrentConsecutivePointsThreshhold)
                {
                    RangeDown(step, newCurrent, isCharging, isDischarging);
                }
            } else
            {
                step.DynamicRangeUpConsecutivePoints = 0;
                step.DynamicRangeDownConsecutivePoints = 0;
            }
        }

        /// <summary>
        /// Unless the set point already equals ActualStepCurrent, logs the oscillation, disables
        /// the active resistor on the channel (and the lowest one too when on the second-lowest
        /// range), then ranges up. Disabled EnabledResistors flags are honoured by RangeDown and
        /// FetchMaxCurrentFromCurrent, so the step cannot range back into them;
        /// DetermineCurrentRange and RangeUp do not check them.
        /// </summary>
        public void OscillatingRangeUp(UHPCStep step, double lastSetCurrentValue, bool isCharging, bool isDischarging)
        {
            if (step == null || step.currentResistor == null || (isCharging && isDischarging)) // can't range check if they are both True!
            {
                return;
            }

            // With the set point equal to ActualStepCurrent, RangeUp would return without acting,
            // so the case is only logged and nothing is disabled.
            if (lastSetCurrentValue == step.ActualStepCurrent)
            {
                LogService.WriteToErrorLog("DynamicCurrentUtils", "OscillatingRangeUp", "Oscillation Error", "Oscillation was detected on channel: " + step.MyChannel.ChannelNumber + ". Could not range up due to low current set point. Consider a higher current or contact VALTELIN for assistance.");
                return;
            }

            // This message goes through SendErrorMessage with the controller's system name,
            // separate from the error log used above.
            LogService.SendErrorMessage(step.MyChannel.masterController.GetSystemName(), "Oscillation was detected on channel: " + step.MyChannel.ChannelNumber + ". Ranging up to avoid issues. Consider enabling 'Reduce System Noise' in Startup Configuration or contact VALTELIN for assistance.");

            try
            {
                // Disable the current resistor and those below it as they are causing oscillation issues
                if (step.MyChannel.masterController.charger == Charger.TwoAmp)
                {
                    // Only the two lowest ranges are handled; on any higher range nothing is
                    // disabled, and a TwentyAmp charger has no branch, so only the range up
                    // happens.
                    switch (step.currentResistor.currentRangeResistor)
                    {
                        case CurrentRangeResistor.TwoHundredMicroAmp:
                            step.MyChannel.EnabledResistors.EnableTwoHundredMicroAmpResistor = false;
                            break;
                        case CurrentRangeResistor.TwoMilliAmp:
                            step.MyChannel.EnabledResistors.EnableTwoMilliAmpResistor = false;
                            step.MyChannel.EnabledResistors.EnableTwoHundredMicroAmpResistor = false;
                            break;
                        default:
                            break;
                    }
                }
                else if (step.MyChannel.masterController.charger == Charger.TenAmp)
                {
                    switch (step.currentResistor.currentRangeResistor)
                    {
                        case CurrentRangeResistor.OneHundredMicroAmp:
                            step.MyChannel.EnabledResistors.EnableOneHundredMicroAmpResistor = false;
                            break;
                        case CurrentRangeResistor.OneMilliAmp:
                            step.MyChannel.EnabledResistors.EnableOneMilliAmpResistor = false;
                            step.MyChannel.EnabledResistors.EnableOneHundredMicroAmpResistor = false;
                            break;
                        default:
                            break;
                    }
                }
                else if (step.MyChannel.masterController.charger == Charger.OneAmp)
                {
                    switch (step.currentResistor.currentRangeResistor)
                    {
                        case CurrentRangeResistor.TwoHundredMicroAmp:
                            step.MyChannel.EnabledResistors.EnableTwoHundredMicroAmpResistor = false;
                            break;
                        case CurrentRangeResistor.TwoMilliAmp:
                            step.MyChannel.EnabledResistors.EnableTwoMilliAmpResistor = false;
                            step.MyChannel.EnabledResistors.EnableTwoHundredMicroAmpResistor = false;
                            break;
                        default:
                            break;
                    }
                }
            } catch (Exception ex)
            {
                // A failure while disabling is logged and does not stop the range up below.
                LogService.WriteToErrorLog("DynamicCurrentUtils", "OscillatingRangeUp", "Oscillation Error Exception Occurred", ex.Message + ". " + ex.StackTrace);
            }

            // Range up regardless
            RangeUp(step, lastSetCurrentValue, isCharging, isDischarging);
        }

        /// <summary>
        /// Moves the step one range higher on its charger's ladder, without checking enabled flags.
        /// Nothing happens when the set point equals ActualStepCurrent, when already on the top
        /// range, when the active resistor is not on this charger's ladder, or when the charger is
        /// none of the four handled types, since rangeResistor then stays null.
        /// </summary>
        public void RangeUp(UHPCStep step, double lastSetCurrentValue, bool isCharging, bool isDischarging)
        {
            if (step == null || step.currentResistor == null || (isCharging && isDischarging)) // can't range check if they are both True!
            {
                return;
            }

            // An equal set point and actual current gives no reason to range up;
            // OscillatingRangeUp makes the same test first.
            if (lastSetCurrentValue == step.ActualStepCurrent)
            {
                return;
            }

            DynamicResistor rangeResistor = null;

            // Each case maps the active resistor to its neighbour one decade up on the 2A ladder:
            // 200uA to 2mA to 20mA to 200mA to 2A.
            if (step.MyChannel.masterController.charger == Charger.TwoAmp)
            {
                switch (step.currentResistor.currentRangeResistor)
                {
                    case CurrentRangeResistor.TwoAmp:
                        rangeResistor = null; // Unable to range up from the highest resistor
                        break;
                    case CurrentRangeResistor.TwoHundredMilliAmp:
                        rangeResistor = step.TwoAmpResistor;
                        break;
                    case CurrentRangeResistor.TwentyMilliAmp:
                        rangeResistor = step.TwoHundredMilliAmpResistor;
                        break;
                    case CurrentRangeResistor.TwoMilliAmp:
                        rangeResistor = step.TwentyMilliAmpResistor;
                        break;
                    case CurrentRangeResistor.TwoHundredMicroAmp:
                        rangeResistor = step.TwoMilliAmpResistor;
                        break;
                    default:
                        return; // Should not get to this point unless there is a code problem
                }
            }
            else if (step.MyChannel.masterController.charger == Charger.TwentyAmp)
            {
                switch (step.currentResistor.currentRangeResistor)
                {
                    case CurrentRangeResistor.TwoAmp:
                        rangeResistor = step.TwentyAmpResistor;
                        break;
                    case CurrentRangeResistor.TwentyAmp:
                        rangeResistor = null; // Unable to range up from the highest resistor
                        break;
                    default:
                        return; // Should not hit this if branch
                }
            } else if (step.MyChannel.masterController.charger == Charger.TenAmp)
            {
                switch (step.currentResistor.currentRangeResistor)
                {
                    case CurrentRangeResistor.TenAmp:
                        rangeResistor = null; // Unable to range up from the highest resistor
                        break;
                    case CurrentRangeResistor.OneAmp:
                        rangeResistor = step.TenAmpResistor;
                        break;
                    case CurrentRangeResistor.OneHundredMilliAmp:
                        rangeResistor = step.OneAmpResistor;
                        break;
                    case CurrentRangeResistor.TenMilliAmp:
                        rangeResistor = step.OneHundredMilliAmpResistor;
                        break;
                    case CurrentRangeResistor.OneMilliAmp:
                        rangeResistor = step.TenMilliAmpResistor;
                        break;
                    case CurrentRangeResistor.OneHundredMicroAmp:
                        rangeResistor = step.OneMilliAmpResistor;
                        break;
                    default:
                        return;
                }
            } else if (step.MyChannel.masterController.charger == Charger.OneAmp)
            {
                // The OneAmp ladder matches the TwoAmp one, except that 200mA steps up to 1A.
                switch (step.currentResistor.currentRangeResistor)
                {
                    case CurrentRangeResistor.OneAmp:
                        rangeResistor = null; // Unable to range up from the highest resistor
                        break;
                    case CurrentRangeResistor.TwoHundredMilliAmp:
                        rangeResistor = step.OneAmpResistor;
                        break;
                    case CurrentRangeResistor.TwentyMilliAmp:
                        rangeResistor = step.TwoHundredMilliAmpResistor;
                        break;
                    case CurrentRangeResistor.TwoMilliAmp:
                        rangeResistor = step.TwentyMilliAmpResistor;
                        break;
                    case CurrentRangeResistor.TwoHundredMicroAmp:
                        rangeResistor = step.TwoMilliAmpResistor;
                        break;
                    default:
                        return; // Should not get to this point unless there is a code problem
                }
            }

            if (rangeResistor == null)
            {
                return;
            }

            // The switch is made by setting the current to the target resistor's
            // maximumEntryCurrent, positive when charging and negated when discharging; with
            // neither flag set no current is set. Example: a TenAmp charger on OneHundredMilliAmp
            // while discharging calls SetCurrent with minus OneAmpResistor's maximumEntryCurrent.
            if (isCharging)
            {
                step.SetCurrent(rangeResistor.maximumEntryCurrent);
            }
            else if (isDischarging)
            {
                step.SetCurrent(-1 * rangeResistor.maximumEntryCurrent);
            }
        }

        /// <summary>
        /// Moves the step to the next lower usable range. A lower resistor is usable only when its
        /// channel EnabledResistors flag is true and, for the TwoAmp, TenAmp and OneAmp chargers,
        /// its configuration Disable flag is false. An unusable one is skipped with goto case,
        /// which tests the next range down as if the step were already on the skipped one.
        /// </summary>
        private void RangeDown(UHPCStep step, double newCurrent, bool isCharging, bool isDischarging)
        {
            if (step == null || step.currentResistor == null || (isCharging && isDischarging)) // can't range check if they are both True!
            {
                return;
            }

            DynamicResistor rangeResistor = null;

            if (step.MyChannel.masterController.charger == Charger.TwoAmp)
            {
                switch (step.currentResistor.currentRangeResistor)
                {
                    // Range down to the two hundred milliamp resistor unless it has been disabled via the startup configuration
                    case CurrentRangeResistor.TwoAmp:
                        // Example: a TwoAmp charger on 2A with 200mA and 20mA disabled fails this
                        // test, jumps to the 200mA case, fails the 20mA test, jumps to the 20mA
                        // case and picks 2mA. If every lower range is disabled the chain ends at
                        // 200uA, which sets null and leaves the current unchanged.
                        if (step.MyChannel.EnabledResistors.EnableTwoHundredMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoHundredMilliAmpResistor)
                        {
                            rangeResistor = step.TwoHundredMilliAmpResistor;
                        }
                        else
                        {
                            goto case CurrentRangeResistor.TwoHundredMilliAmp; // goes to this case if the two hundred milliamp resistor was disabled
                        }
                        break;
                    case CurrentRangeResistor.TwoHundredMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableTwentyMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwentyMilliAmpResistor)
                        {
                            rangeResistor = step.TwentyMilliAmpResistor;
                        }
                        else
                        {
                            goto case CurrentRangeResistor.TwentyMilliAmp; // goes to this case if the twenty milliamp resistor was disabled
                        }
                        break;
                    case CurrentRangeResistor.TwentyMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableTwoMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoMilliAmpResistor)
                        {
                            rangeResistor = step.TwoMilliAmpResistor;
                        } else
                        {
                            goto case CurrentRangeResistor.TwoMilliAmp; // goes to this case if the two milliamp resistor was disabled
                        }
                        break;
                    case CurrentRangeResistor.TwoMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableTwoHundredMicroAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoHundredMicroAmpResistor)
                        {
                            rangeResistor = step.TwoHundredMicroAmpResistor;
                        }
                        else
                        {
                            goto case CurrentRangeResistor.TwoHundredMicroAmp; // goes to this case if the two hundred microamp resistor was disabled
                        }
                        break;
                    case CurrentRangeResistor.TwoHundredMicroAmp:
                        rangeResistor = null; // Unable to range down from the lowest resistor
                        break;
                    default:
                        return;
                }
            }
            else if (step.MyChannel.masterController.charger == Charger.TwentyAmp)
            {
                switch (step.currentResistor.currentRangeResistor)
                {
                    // 2A is the bottom range on a TwentyAmp charger; the step from 20A down to 2A
                    // checks only the channel flag, not a configuration flag.
                    case CurrentRangeResistor.TwoAmp:
                        return; // Unable to range down from the lowest resistor
                    case CurrentRangeResistor.TwentyAmp:
                        if (step.MyChannel.EnabledResistors.EnableTwoAmpResistor)
                        {
                            rangeResistor = step.TwoAmpResistor;
                        } else
                        {
                            return;
                        }
                        break;
                    default:
                        return; // Should not hit this if branch
                }
            } else if (step.MyChannel.masterController.charger == Charger.TenAmp)
            {
                switch (step.currentResistor.currentRangeResistor)
                {
                    // Same skip chain as the TwoAmp charger, over six ranges; if all lower ones
                    // are disabled the chain ends at OneHundredMicroAmp and returns.
                    case CurrentRangeResistor.TenAmp:
                        if (step.MyChannel.EnabledResistors.EnableOneAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableOneAmpResistor)
                        {
                            rangeResistor = step.OneAmpResistor;
                        }
                        else
                        {
                            goto case CurrentRangeResistor.OneAmp;
                        }
                        break;
                    case CurrentRangeResistor.OneAmp:
                        if (step.MyChannel.EnabledResistors.EnableOneHundredMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableOneHundredMilliAmpResistor)
                        {
                            rangeResistor = step.OneHundredMilliAmpResistor;
                        } else
                        {
                            goto case CurrentRangeResistor.OneHundredMilliAmp;
                        }
                        break;
                    case CurrentRangeResistor.OneHundredMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableTenMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTenMilliAmpResistor)
                        {
                            rangeResistor = step.TenMilliAmpResistor;
                        } else
                        {
                            goto case CurrentRangeResistor.TenMilliAmp;
                        }
                        break;
                    case CurrentRangeResistor.TenMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableOneMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableOneMilliAmpResistor)
                        {
                            rangeResistor = step.OneMilliAmpResistor;
                        } else
                        {
                            goto case CurrentRangeResistor.OneMilliAmp;
                        }
                        break;
                    case CurrentRangeResistor.OneMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableOneHundredMicroAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableOneHundredMicroAmpResistor)
                        {
                            rangeResistor = step.OneHundredMicroAmpResistor;
                        } else
                        {
                            goto case CurrentRangeResistor.OneHundredMicroAmp;
                        }
                        break;
                    case CurrentRangeResistor.OneHundredMicroAmp:
                        return; // Unable to range lower from the lowest resistor
                    default:
                        return; // Should not get to this point unless there is a code problem
                }
            } else if (step.MyChannel.masterController.charger == Charger.OneAmp)
            {
                switch (step.currentResistor.currentRangeResistor)
                {
                    // Same chain as the TwoAmp charger, starting from 1A instead of 2A.
                    case CurrentRangeResistor.OneAmp:
                        if (step.MyChannel.EnabledResistors.EnableTwoHundredMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoHundredMilliAmpResistor)
                        {
                            rangeResistor = step.TwoHundredMilliAmpResistor;
                        }
                        else
                        {
                            goto case CurrentRangeResistor.TwoHundredMilliAmp; // goes to this case if the two hundred milliamp resistor was disabled
                        }
                        break;
                    case CurrentRangeResistor.TwoHundredMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableTwentyMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwentyMilliAmpResistor)
                        {
                            rangeResistor = step.TwentyMilliAmpResistor;
                        }
                        else
                        {
                            goto case CurrentRangeResistor.TwentyMilliAmp; // goes to this case if the twenty milliamp resistor was disabled
                        }
                        break;
                    case CurrentRangeResistor.TwentyMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableTwoMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoMilliAmpResistor)
                        {
                            rangeResistor = step.TwoMilliAmpResistor;
                        }
                        else
                        {
                            goto case CurrentRangeResistor.TwoMilliAmp; // goes to this case if the two milliamp resistor was disabled
                        }
                        break;
                    case CurrentRangeResistor.TwoMilliAmp:
                        if (step.MyChannel.EnabledResistors.EnableTwoHundredMicroAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoHundredMicroAmpResistor)
                        {
                            rangeResistor = step.TwoHundredMicroAmpResistor;
                        }
                        else
                        {
                            goto case CurrentRangeResistor.TwoHundredMicroAmp; // goes to this case if the two hundred microamp resistor was disabled
                        }
                        break;
                    case CurrentRangeResistor.TwoHundredMicroAmp:
                        rangeResistor = null; // Unable to range down from the lowest resistor
                        break;
                    default:
                        return;
                }
            }

            if (rangeResistor == null)
            {
                return;
            }

            // As in RangeUp, the new current is the lower resistor's maximumEntryCurrent with its
            // sign taken from the charging flags, not newCurrent.
            if (isCharging)
            {
                step.SetCurrent(rangeResistor.maximumEntryCurrent);
            }
            else if (isDischarging)
            {
                step.SetCurrent(-1 * rangeResistor.maximumEntryCurrent);
            }
        }

        /// <summary>
        /// Returns the maximumEntryCurrent of the smallest usable resistor whose
        /// maximumEntryCurrent is at least currentInRange, testing upward from the lowest range;
        /// each charger's top range is the fallback and is returned without checking its flags.
        /// Comparisons use the signed value, not its magnitude. Example, TwoAmp charger: a value
        /// above the 2mA resistor's maximumEntryCurrent but not above the 20mA one returns the 20mA
        /// value, or the 200mA value if 20mA is disabled.
        /// </summary>
        public double FetchMaxCurrentFromCurrent(double currentInRange, UHPCStep step)
        {
            if (step == null)
            {
                LogService.WriteToErrorLog("DynamicCurrentUtils", "FetchMaxCurrentFromCurrent", "Error State", "Step was null for current: " + currentInRange.ToString());
                // A null step returns the input unchanged after logging.
                return currentInRange;
            }

            // With dynamic current off, the step keeps its own ActualStepCurrent.
            if (ConfigurationModel.LoadedConfiguration.DisableDynamicCurrent)
            {
                return step.ActualStepCurrent;
            }

            try
            { // Make sure to not try and dynamic set current or else it will oscillate!
                if (step.MyChannel.masterController.charger == Charger.TwoAmp)
                {
                    // Each test needs the value to fit under the resistor's maximumEntryCurrent,
                    // the channel to have it enabled and the configuration not to disable it; a
                    // failed flag moves the search to the next larger resistor.
                    if (currentInRange <= step.TwoHundredMicroAmpResistor.maximumEntryCurrent && step.MyChannel.EnabledResistors.EnableTwoHundredMicroAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoHundredMicroAmpResistor)
                    {
                        return step.TwoHundredMicroAmpResistor.maximumEntryCurrent;
                    }
                    else if (currentInRange <= step.TwoMilliAmpResistor.maximumEntryCurrent && step.MyChannel.EnabledResistors.EnableTwoMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoMilliAmpResistor)
                    {
                        return step.TwoMilliAmpResistor.maximumEntryCurrent;
                    }
                    else if (currentInRange <= step.TwentyMilliAmpResistor.maximumEntryCurrent && step.MyChannel.EnabledResistors.EnableTwentyMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwentyMilliAmpResistor)
                    {
                        return step.TwentyMilliAmpResistor.maximumEntryCurrent;
                    }
                    else if (currentInRange <= step.TwoHundredMilliAmpResistor.maximumEntryCurrent && step.MyChannel.EnabledResistors.EnableTwoHundredMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoHundredMilliAmpResistor)
                    {
                        return step.TwoHundredMilliAmpResistor.maximumEntryCurrent;
                    }
                    else
                    {
                        return step.TwoAmpResistor.maximumEntryCurrent;
                    }
                }
                else if (step.MyChannel.masterController.charger == Charger.TwentyAmp)
                {
                    // A TwentyAmp charger consults only the channel flag for 2A, not a
                    // configuration flag.
                    if ((currentInRange <= step.TwoAmpResistor.maximumEntryCurrent) && step.MyChannel.EnabledResistors.EnableTwoAmpResistor)
                    {
                        return step.TwoAmpResistor.maximumEntryCurrent;
                    }
                    else
                    {
                        return step.TwentyAmpResistor.maximumEntryCurrent;
                    }
                } else if (step.MyChannel.masterController.charger == Charger.TenAmp)
                {
                    if ((currentInRange <= step.OneHundredMicroAmpResistor.maximumEntryCurrent) && step.MyChannel.EnabledResistors.EnableOneHundredMicroAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableOneHundredMicroAmpResistor)
                    {
                        return step.OneHundredMicroAmpResistor.maximumEntryCurrent;
                    }
                    else if ((currentInRange <= step.OneMilliAmpResistor.maximumEntryCurrent) && step.MyChannel.EnabledResistors.EnableOneMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableOneMilliAmpResistor)
                    {
                        return step.OneMilliAmpResistor.maximumEntryCurrent;
                    }
                    else if ((currentInRange <= step.TenMilliAmpResistor.maximumEntryCurrent) && step.MyChannel.EnabledResistors.EnableTenMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTenMilliAmpResistor)
                    {
                        return step.TenMilliAmpResistor.maximumEntryCurrent;
                    }
                    else if ((currentInRange <= step.OneHundredMilliAmpResistor.maximumEntryCurrent) && step.MyChannel.EnabledResistors.EnableOneHundredMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableOneHundredMilliAmpResistor)
                    {
                        return step.OneHundredMilliAmpResistor.maximumEntryCurrent;
                    }
                    else if ((currentInRange <= step.OneAmpResistor.maximumEntryCurrent) && step.MyChannel.EnabledResistors.EnableOneAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableOneAmpResistor)
                    {
                        return step.OneAmpResistor.maximumEntryCurrent;
                    }
                    else
                    {
                        return step.TenAmpResistor.maximumEntryCurrent;
                    }
                } else if (step.MyChannel.masterController.charger == Charger.OneAmp)
                {
                    if (currentInRange <= step.TwoHundredMicroAmpResistor.maximumEntryCurrent && step.MyChannel.EnabledResistors.EnableTwoHundredMicroAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoHundredMicroAmpResistor)
                    {
                        return step.TwoHundredMicroAmpResistor.maximumEntryCurrent;
                    }
                    else if (currentInRange <= step.TwoMilliAmpResistor.maximumEntryCurrent && step.MyChannel.EnabledResistors.EnableTwoMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoMilliAmpResistor)
                    {
                        return step.TwoMilliAmpResistor.maximumEntryCurrent;
                    }
                    else if (currentInRange <= step.TwentyMilliAmpResistor.maximumEntryCurrent && step.MyChannel.EnabledResistors.EnableTwentyMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwentyMilliAmpResistor)
                    {
                        return step.TwentyMilliAmpResistor.maximumEntryCurrent;
                    }
                    else if (currentInRange <= step.TwoHundredMilliAmpResistor.maximumEntryCurrent && step.MyChannel.EnabledResistors.EnableTwoHundredMilliAmpResistor && !ConfigurationModel.LoadedConfiguration.DisableTwoHundredMilliAmpResistor)
                    {
                        return step.TwoHundredMilliAmpResistor.maximumEntryCurrent;
                    }
                    else
                    {
                        return step.OneAmpResistor.maximumEntryCurrent;
                    }
                }
            } catch (Exception ex)
            {
                // Any exception is logged and the method falls through to ActualStepCurrent below.
                LogService.WriteToErrorLog("DynamicCurrentUtils", "FetchMaxCurrentFromCurrent", "Exception Occurred", ex.Message + ". " + ex.StackTrace);
            }

            // Reached after an exception or when the charger is none of the four handled types.
            return step.ActualStepCurrent;
        }

        /// <summary>
        /// Resets the step after a range switch. Both consecutive-point counters go to zero, so a
        /// new run must build up from the start, and three ignore counters are loaded from
        /// configuration. IgnoreRangeChangeCounter blocks RangeCheck while above zero; the end-step
        /// and save counters are not read in this class.
        /// </summary>
        public void OnRangeChange(UHPCStep step)
        {
            if (step == null)
            {
                return;
            }

            step.DynamicRangeDownConsecutivePoints = 0;
            step.DynamicRangeUpConsecutivePoints = 0;
            step.IgnoreRangeChangeCounter = ConfigurationModel.LoadedConfiguration.IgnoreRangeChangeAfterRangeChange;
            step.IgnoreEndStepCounter = ConfigurationModel.LoadedConfiguration.IgnoreEndStepAfterRangeChange;
            step.IgnoreSaveAfterRangeChangeCounter = ConfigurationModel.LoadedConfiguration.IgnoreSaveAfterRangeChange;
        }

        /// <summary>
        /// Parses a range label by exact, case-sensitive comparison: the first block covers 20A
        /// down to 200uA, the second 10A down to 100uA. Null, empty or unknown input is logged and
        /// mapped to TwoAmp, so "10MA" yields TwoAmp while "10mA" yields TenMilliAmp.
        /// </summary>
        public CurrentRangeResistor FetchRangeResistorFromString(string rangeResistorString)
        {
            if (string.IsNullOrEmpty(rangeResistorString))
            {
                LogService.WriteToErrorLog("DynamicCurrentUtils", "FetchRangeResistorFromString", "String is null or empty", "Error converting string to CurrentRangeResistor");
                return CurrentRangeResistor.TwoAmp;
            }

            if (rangeResistorString == "20A") { return CurrentRangeResistor.TwentyAmp; }
            else if (rangeResistorString == "2A") { return CurrentRangeResistor.TwoAmp; }
            else if (rangeResistorString == "200mA") { return CurrentRangeResistor.TwoHundredMilliAmp; }
            else if (rangeResistorString == "20mA") { return CurrentRangeResistor.TwentyMilliAmp; }
            else if (rangeResistorString == "2mA") { return CurrentRangeResistor.TwoMilliAmp; }
            else if (rangeResistorString == "200uA") { return CurrentRangeResistor.TwoHundredMicroAmp; }

            if (rangeResistorString == "10A") { return CurrentRangeResistor.TenAmp; }
            else if (rangeResistorString == "1A") { return CurrentRangeResistor.OneAmp; }
            else if (rangeResistorString == "100mA") { return CurrentRangeResistor.OneHundredMilliAmp; }
            else if (rangeResistorString == "10mA") { return CurrentRangeResistor.TenMilliAmp; }
            else if (rangeResistorString == "1mA") { return CurrentRangeResistor.OneMilliAmp; }
            else if (rangeResistorString == "100uA") { return CurrentRangeResistor.OneHundredMicroAmp; }

            LogService.WriteToErrorLog("DynamicCurrentUtils", "FetchRangeResistorFromString", "Resistor String not found", "Error converting string to CurrentRangeResistor for string: " + rangeResistorString);
            return CurrentRangeResistor.TwoAmp;
        }

        /// <summary>
        /// Null or empty input gets the eight-decimal string directly; other strings go through
        /// FetchRangeResistorFromString, so an unknown label also gets the TwoAmp result.
        /// </summary>
        public string GetCurrentAccuracyFromResistor(string resistor)
        {
            if (string.IsNullOrEmpty(resistor))
            {
                return "0.00000000";
            }

            return GetCurrentAccuracyFromResistor(FetchRangeResistorFromString(resistor));
        }

        /// <summary>
        /// Returns a zero-pattern string whose decimal places grow as the range shrinks: eight for
        /// amp ranges, eleven for milliamp ranges and fourteen for microamp ranges. Unlisted values
        /// get eight.
        /// </summary>
        public string GetCurrentAccuracyFromResistor(CurrentRangeResistor resistor)
        {
            switch (resistor)
            {
                case CurrentRangeResistor.TwentyAmp:
                    return "0.00000000";
                case CurrentRangeResistor.TwoAmp:
                    return "0.00000000";
                case CurrentRangeResistor.TwoHundredMilliAmp:
                    return "0.00000000000";
                case CurrentRangeResistor.TwentyMilliAmp:
                    return "0.00000000000";
                case CurrentRangeResistor.TwoMilliAmp:
                    return "0.00000000000";
                case CurrentRangeResistor.TwoHundredMicroAmp:
                    return "0.00000000000000";
                case CurrentRangeResistor.TenAmp:
                    return "0.00000000";
                case CurrentRangeResistor.OneAmp:
                    return "0.00000000";
                case CurrentRangeResistor.OneHundredMilliAmp:
                    return "0.00000000000";
                case CurrentRangeResistor.TenMilliAmp:
                    return "0.00000000000";
                case CurrentRangeResistor.OneMilliAmp:
                    return "0.00000000000";
                case CurrentRangeResistor.OneHundredMicroAmp:
                    return "0.00000000000000";
                default:
                    return "0.00000000";
            }
        }

        /// <summary>
        /// Inverse of FetchRangeResistorFromString: each of the twelve listed values maps to the
        /// label that parses back to it. Any other value gives an empty string, which that parser
        /// would log and turn into TwoAmp.
        /// </summary>
        public string FetchRangeString(CurrentRangeResistor currentRangeResistor)
        {
            switch (currentRangeResistor)
            {
                case CurrentRangeResistor.TwentyAmp:
                    return "20A";
                case CurrentRangeResistor.TwoAmp:
                    return "2A";
                case CurrentRangeResistor.TwoHundredMilliAmp:
                    return "200mA";
                case CurrentRangeResistor.TwentyMilliAmp:
                    return "20mA";
                case CurrentRangeResistor.TwoMilliAmp:
                    return "2mA";
                case CurrentRangeResistor.TwoHundredMicroAmp:
                    return "200uA";
                case CurrentRangeResistor.TenAmp:
                    return "10A";
                case CurrentRangeResistor.OneAmp:
                    return "1A";
                case CurrentRangeResistor.OneHundredMilliAmp:
                    return "100mA";
                case CurrentRangeResistor.TenMilliAmp:
                    return "10mA";
                case CurrentRangeResistor.OneMilliAmp:
                    return "1mA";
                case CurrentRangeResistor.OneHundredMicroAmp:
                    return "100uA";
                default:
                    return string.Empty;
            }
        }
    }
}
