/*
 * Loader for TACTIC that parses a date or an id list from the arguments as SchedLoader does, but
 * LoadFlightsInfo returns null, so no plans are loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENDALOR;

namespace MessageProcessingServer
{
    public class TacticLoader : BaseLoader
    {
        public TacticLoader(NHModelManager nHManager, string[] args)
            : base(nHManager, args)
        {
			if (args[1].Contains('.'))
			{
				DateTime.TryParse(args[1],out loadDate);
			}
			else { ParseInputArgs(args); }
        }

        DateTime loadDate;

        public List<int> Ids;

        public List<int> ParseInputArgs(string[] args)
        {
            _args = args;
            // Fills the Ids field directly, so the constructor can ignore the return value.
            Ids = new List<int>(args.Length);
            int n;
            foreach (var arg in args.Skip(1))
            {
                if (int.TryParse(arg, out n))
                    Ids.Add(n);
            }
            return Ids;
        }

        public override List<FlightInfo> LoadFlightsInfo()
        {
            return null;
        }
    }
}
