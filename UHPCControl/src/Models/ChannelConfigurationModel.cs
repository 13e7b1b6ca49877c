/*
 * Defines two settings types: a per-channel configuration record with its own field-by-field
 * Equals, and a map from each Charger value to a LimitType. The channel record is filled through
 * its setters or through one of three constructors, and none of its setters validate input or
 * raise notifications. The map is filled at construction from system-level or global-level limit
 * reads. It also creates any missing entry the first time that entry is read, so its indexer
 * always returns a LimitType.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using UHPC_Control.Models.EISModels;

namespace UHPC_Control.Models
{
    public class ChannelConfigurationModel
    {
        #region Class Properties

        /// <summary>
        /// Stays -1 unless the setter or a constructor that takes a channel number assigns it.
        /// </summary>
        private int channelNumber = -1;
        public int ChannelNumber
        {
            get { return channelNumber; }
            set
            {
                channelNumber = value;
            }
        }
        private String chamberName = String.Empty;
        public String ChamberName
        {
            get { return chamberName; }
            set
            {
                chamberName = value;
            }
        }
        private EISDeviceInfoModel eisDevice;
        public EISDeviceInfoModel EisDevice
        {
            get { return eisDevice; }
            set
            {
                eisDevice = value;
            }
        }
        private bool isEnabled = true;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
            }
        }
        private String channelNotes = "Edit channel Notes...";
        public String ChannelNotes
        {
            get { return channelNotes; }
            set
            {
                channelNotes = value;
            }
        }
        private bool disableTemperatureLimits = false;
        public bool DisableTemperatureLimits
        {
            get { return disableTemperatureLimits; }
            set
            {
                disableTemperatureLimits = value;
            }
        }
        private bool isTempAnchor;
        public Boolean IsTempAnchor
        {
            get { return isTempAnchor; }
            set
            {
                isTempAnchor = value;
            }
        }
        private String tempColorString = string.Empty;
        public String TempColorString
        {
            get { return tempColorString; }
            set
            {
                tempColorString = value;
            }
        }
        private ObservableCollection<int> linkedTempChannelList = new ObservableCollection<int>();
        public ObservableCollection<int> LinkedTempChannelList
        {
            get { return linkedTempChannelList; }
            set
            {
                linkedTempChannelList = value;
            }
        }
        #endregion

        /// <summary>
        /// The parameterless constructor keeps every default, including channel number -1 and the
        /// placeholder notes text.
        /// </summary>
        public ChannelConfigurationModel() { }

        public ChannelConfigurationModel(int channelNumber) {
            this.channelNumber = channelNumber;
        }

        public ChannelConfigurationModel(int channelNumber, String chamberName, EISDeviceInfoModel eisDevice) {
            this.channelNumber = channelNumber;
            this.chamberName = chamberName;
            this.eisDevice = eisDevice;
        }

        /// <summary>
        /// Compares eight properties but not LinkedTempChannelList, so two models that differ only
        /// in their linked temperature channels are equal. A null argument, or one that is not a
        /// ChannelConfigurationModel, gives false through the as cast.
        /// </summary>
        public override bool Equals(object obj)
        {
            var model = obj as ChannelConfigurationModel;
            return model != null &&
                   ChannelNumber == model.ChannelNumber &&
                   ChamberName == model.ChamberName &&
                   EisDevice == model.EisDevice &&
                   isEnabled == model.IsEnabled &&
                   ChannelNotes == model.ChannelNotes &&
                   DisableTemperatureLimits == model.DisableTemperatureLimits &&
                   IsTempAnchor == model.IsTempAnchor &&
                   TempColorString == model.TempColorString;
        }
    }

    public class ChargerToLimitsMap
    {
        private LimitLevel limitLevel;
        private readonly IDictionary<Charger, LimitType> limitsDictionary = new Dictionary<Charger, LimitType>();
        /// <summary>
        /// The level is stored before setDefaults runs because setDefaults switches on it.
        /// </summary>
        public ChargerToLimitsMap(LimitLevel limitLevel)
        {
            this.limitLevel = limitLevel;
            setDefaults();
        }

        /// <summary>
        /// Fills one entry for each Charger value except NOT_SET. Only the SYSTEM and GLOBAL levels
        /// read limits; for any other level the dictionary starts empty and the indexer creates
        /// each entry on first read.
        /// </summary>
        private void setDefaults()
        {
            foreach (Charger c in Enum.GetValues(typeof(Charger)))
            {
                if (c == Charger.NOT_SET) continue;
                switch (limitLevel)
                {
                    case LimitLevel.SYSTEM:
                        limitsDictionary[c] = HelperMethods.ReadSystemLimits(c);
                        break;
                    case LimitLevel.GLOBAL:
                        limitsDictionary[c] = HelperMethods.ReadGlobalLimits(c);
                        break;
                }
            }
        }

        /// <summary>
        /// Reading a missing key, such as NOT_SET, creates a new LimitType for this map's level,
        /// stores it and returns it, so later reads of that key return the same stored instance.
        /// The setter overwrites without any checks.
        /// </summary>
        public LimitType this[Charger key]
        {
            get
            {
                if (!limitsDictionary.ContainsKey(key))
                {
                    limitsDictionary[key] = new LimitType(limitLevel);
                }
                return limitsDictionary[key];
            }

            set { limitsDictionary[key] = value; }
        }
    }
}
