/*
 * Describes one distribution run: begin and complete times, both DateTime.MinValue until set, a
 * period defaulting to Tomorrow, an incremental flag, a data type and the ZC volumes of the map.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;

using BaseCommonLibrary;

#endregion

namespace ZENDALOR
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class Distribution
	{
		private DateTime _beginTime = DateTime.MinValue;
		private DateTime _completeTime = DateTime.MinValue;
		private List<AirspaceVolume> _zcList = new List<AirspaceVolume>();
		private DistributionPeriod _period = DistributionPeriod.Tomorrow;
		private bool _incremental;
		private DistributionDataType _dataType;

		public Distribution()
		{
			// Filtering under a lock on the volume list keeps the list from changing during the
			// scan for code that locks it too. FindAll builds a new list, so later map changes do
			// not reach ZCList. Manager.Map must exist when this runs.
			lock (Manager.Map.Volumes)
			{
				_zcList = Manager.Map.Volumes.FindAll(v => v.Type == VolumeType.ZC);
			}
		}

		public DateTime BeginTime
		{
			get { return _beginTime; }
			set { _beginTime = value; }
		}

		public DateTime CompleteTime
		{
			get { return _completeTime; }
			set { _completeTime = value; }
		}

		public List<AirspaceVolume> ZCList
		{
			get { return _zcList; }
		}
		/// <summary>
		/// Тип периода рассылки
		/// </summary>
		public DistributionPeriod Period
		{
			get { return _period; }
			set { _period = value; }
		}

		public bool Incremental
		{
			get { return _incremental; }
			set { _incremental = value; }
		}

		public DistributionDataType DataType
		{
			get { return _dataType; }
			set { _dataType = value; }
		}

		public override string ToString()
		{
			return base.ToString();
		}
	}
}
