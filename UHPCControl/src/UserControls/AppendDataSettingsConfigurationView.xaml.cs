/*
 * Edits which test details are written into data files, along with the remember-choice setting.
 * The constructor copies a saved AppendDataSettingsModel into plain properties, and the checkboxes
 * and combo box bind two-way to those properties. GetAppendDataSettings packs the current values
 * into a new model when the caller is ready to save. The passed model itself is never written to.
 */
using FirstFloor.ModernUI.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using UHPC_Control.Models;
using System.Runtime.CompilerServices;

namespace UHPC_Control.UserControls
{
    /// <summary>
    /// AppendDataSettingsConfigurationView
    /// </summary>
    public partial class AppendDataSettingsConfigurationView : UserControl
    {
        /// <summary>
        /// These initializers are the values shown when no saved settings are passed: Prompt, with
        /// run time, capacity and custom variables on and the rest off.
        /// </summary>
        private FeatureState rememberAppendData = FeatureState.Prompt;
        private bool appendRunTime = true;
        private bool appendCapacity = true;
        private bool appendCycleNumber;
        private bool appendStepNumber;
        private bool appendCellMass;
        private bool appendCellCapacity;
        private bool appendProtocolFile;
        private bool appendCustomVariables = true;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// InitializeComponent runs first here because the combo box it creates is filled further
        /// down in this constructor.
        /// </summary>
        public AppendDataSettingsConfigurationView(AppendDataSettingsModel appendDataSettings)
        {
            // Update only on Save button click
            this.InitializeComponent();
            // A null model keeps the field defaults instead of throwing.
            if (appendDataSettings != null)
            {
                this.RememberAppendData = appendDataSettings.RememberAppendData;
                this.AppendRunTime = appendDataSettings.AppendRunTime;
                this.AppendCapacity = appendDataSettings.AppendCapacity;
                this.AppendCycleNumber = appendDataSettings.AppendCycleNumber;
                this.AppendStepNumber = appendDataSettings.AppendStepNumber;
                this.AppendCellMass = appendDataSettings.AppendCellMass;
                this.AppendCellCapacity = appendDataSettings.AppendCellCapacity;
                this.AppendProtocolFile = appendDataSettings.AppendProtocolFile;
                this.AppendCustomVariables = appendDataSettings.AppendCustomVariables;
            }
            // The combo box lists every FeatureState value in the order Enum.GetValues returns
            // them, so a new enum member appears in the list without changes here.
            List<FeatureState> states = new List<FeatureState>();
            foreach (FeatureState state in Enum.GetValues(typeof(FeatureState)))
            {
                states.Add(state);
            }
            RememberAppendDataCB.ItemsSource = states;

            // DataContext is assigned last, after the properties and the item list are set. This
            // way the bindings first read the loaded values, and the combo box can match
            // RememberAppendData to one of its items.
            this.DataContext = this;
        }

        /// <summary>
        /// The setters in this class store the value and raise no change event. A value set from
        /// code therefore shows in a control only when its binding is evaluated, as happens when
        /// DataContext is assigned.
        /// </summary>
        public FeatureState RememberAppendData
        {
            set
            {
                if (value == this.rememberAppendData)
                    return;

                this.rememberAppendData = value;
            }
            get
            {
                return this.rememberAppendData;
            }
        }

        public bool AppendRunTime
        {
            set
            {
                if (value == this.appendRunTime)
                    return;

                this.appendRunTime = value;
            }
            get
            {
                return this.appendRunTime;
            }
        }

        public bool AppendCapacity
        {
            set
            {
                if (value == this.appendCapacity)
                    return;

                this.appendCapacity = value;
            }
            get
            {
                return this.appendCapacity;
            }
        }

        public bool AppendCycleNumber
        {
            set
            {
                if (value == this.appendCycleNumber)
                    return;

                this.appendCycleNumber = value;
            }
            get
            {
                return this.appendCycleNumber;
            }
        }

        public bool AppendStepNumber
        {
            set
            {
                if (value == this.appendStepNumber)
                    return;

                this.appendStepNumber = value;
            }
            get
            {
                return this.appendStepNumber;
            }
        }

        public bool AppendCellMass
        {
            set
            {
                if (value == this.appendCellMass)
                    return;

                this.appendCellMass = value;
            }
            get
            {
                return this.appendCellMass;
            }
        }

        public bool AppendCellCapacity
        {
            set
            {
                if (value == this.appendCellCapacity)
                    return;

                this.appendCellCapacity = value;
            }
            get
            {
                return this.appendCellCapacity;
            }
        }

        public bool AppendProtocolFile
        {
            set
            {
                if (value == this.appendProtocolFile)
                    return;

                this.appendProtocolFile = value;
            }
            get
            {
                return this.appendProtocolFile;
            }
        }

        public bool AppendCustomVariables
        {
            set
            {
                if (value == this.appendCustomVariables)
                    return;

                this.appendCustomVariables = value;
            }
            get
            {
                return this.appendCustomVariables;
            }
        }

        /// <summary>
        /// Returns a new model on every call, so later edits in the view do not change a model that
        /// was already handed out.
        /// </summary>
        public AppendDataSettingsModel GetAppendDataSettings()
        {
            return new AppendDataSettingsModel()
            {
                RememberAppendData = RememberAppendData,
                AppendRunTime = AppendRunTime,
                AppendCapacity = AppendCapacity,
                AppendCycleNumber = AppendCycleNumber,
                AppendStepNumber = AppendStepNumber,
                AppendCellMass = AppendCellMass,
                AppendCellCapacity = AppendCellCapacity,
                AppendProtocolFile = AppendProtocolFile,
                AppendCustomVariables = AppendCustomVariables
            };
        }
    }
}
