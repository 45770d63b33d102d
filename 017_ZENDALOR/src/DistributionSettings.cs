/*
 * Groups the distribution parameters of one airspace volume: the volume itself, how regularly and
 * over which channel messages are sent, their format and the address list. CreateDefaultSettings
 * builds a starting set from a volume. The copy constructor duplicates a set for editing. ToString
 * gives a one-line summary of channel, regularity and format.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using BaseCommonLibrary;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class DistributionSettings
    {
        public DistributionSettings()
        {
        }

        /// <summary>
        /// Copies field by field, and only the format settings get a new object, so the volume is
        /// shared with the source. other.FormatSettings must be non-null, because the nested copy
        /// reads its field.
        /// </summary>
        public DistributionSettings(DistributionSettings other)
        {
            this._zc = other._zc;
            this._distributionType = other._distributionType;
            this._channelType = other._channelType;
            this._formatSettings = new DistributionFormatSettings(other._formatSettings);
            this._mailingList = other._mailingList;
        }

        /// <summary>
        /// Defaults to the X25 channel, manual regularity and the ТС-95 format (UseAdexp false),
        /// with the addresses taken from zc.AftnAddr, so zc must not be null.
        /// </summary>
        public static DistributionSettings CreateDefaultSettings(AirspaceVolume zc)
        {
            return new DistributionSettings
                                                       {
                                                           Zc = zc,
                                                           ChannelType = ChannelType.X25,
                                                           DistributionType = DistributionType.Manual,
                                                           FormatSettings = new DistributionFormatSettings { UseAdexp = false },
                                                           MailingList = zc.AftnAddr,
                                                       };
        }

        private AirspaceVolume _zc;

        /// <summary>
        /// Browsable(false) keeps the volume out of the property grid, so only the other properties
        /// can be edited there.
        /// </summary>
        [Browsable(false)]
        public AirspaceVolume Zc
        {
            get
            {
                return _zc;
            }
            set
            {
                _zc = value;
            }
        }

        private DistributionType _distributionType;

        [Description("Регулярность рассылки")]
        [SDisplayName("Регулярность")]
        public DistributionType DistributionType
        {
            get
            {
                return _distributionType;
            }
            set
            {
                _distributionType = value;
            }
        }

        private ChannelType _channelType;

        [Description("Канал рассылки")]
        [SDisplayName("Канал")]
        public ChannelType ChannelType
        {
            get
            {
                return _channelType;
            }
            set
            {
                _channelType = value;
            }
        }

        private DistributionFormatSettings _formatSettings;

        [SDisplayName("Параметры сообщений")]
        [Description("Параметры формирования сообщений для рассылки")]
        public DistributionFormatSettings FormatSettings
        {
            get
            {
                return _formatSettings;
            }
            set
            {
                _formatSettings = value;
            }
        }

        private string _mailingList;

        [Description("Адреса рассылки")]
        [SDisplayName("Адреса")]
        public string MailingList
        {
            get
            {
                return _mailingList;
            }
            set
            {
                _mailingList = value;
            }
        }

        public override string ToString()
        {
            // Joins the GetEnumDescription text of channel and regularity with the format text,
            // separated by "; ". A null FormatSettings gives an empty last field, because
            // String.Format prints null as empty.
            return String.Format("{0}; {1}; {2}", _channelType.GetEnumDescription(), _distributionType.GetEnumDescription(), _formatSettings);
        }
    }
}
