/*
 * Loads scheduled flight plans selected by a date or by ids given after the mode argument; ids
 * take precedence when they were parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENDALOR;

namespace MessageProcessingServer
{
    public class SchedLoader : BaseLoader
    {
        public List<int> Ids;
        public DateTime loadDate;

        public SchedLoader(NHModelManager nHManager, string[] args)
            : base(nHManager, args)
        {
            _args = args;
			// A dot in the second argument marks it as a date; if parsing fails, loadDate stays
			// DateTime.MinValue.
			if (args[1].Contains('.'))
			{
				DateTime.TryParse(args[1],out loadDate);
			}
			else { Ids = ParseInputArgs(args); }
        }
		public override List<FlightInfo> LoadFlightsInfo()
        {
			if (!ReferenceEquals(null, Ids))
				return _nHManager.GetSchedRPLInfo(Ids);
			return _nHManager.GetSchedRPLInfo(loadDate);

        }

        public List<int> ParseInputArgs(string[] args)
        {
            _args = args;
            var Ids = new List<int>(args.Length);
            int n;
            // Skips the mode argument and drops non-integers, e.g. {"RPL","12","x","40"} gives
            // [12, 40].
            foreach (var arg in args.Skip(1))
            {
                if (int.TryParse(arg, out n))
                    Ids.Add(n);
            }
            return Ids;
        }
    }
}
