/*
 * Holds an RPL file's flight list with its syntax-parse result and its logic errors, each error
 * pairing a flight with a message. Either constructor starts an empty flight list and sets only
 * its own source, a path or a stored record, so the other source stays null.
 */
using System;
using System.Collections.Generic;
using ZENDALOR.RPLFileParse;

namespace ZENDALOR
{
    public class RPLFile
    {
        protected string _FullFileName;
        protected ZENDALOR.NHibernateModel.SchedRplFile _SchedRPlFile;
        
        public ZENDALOR.RPLFileParse.RPLFile_SyntaxAnalizeData AnalizeData_SyntaxParseData;
        public List<Tuple<RPLFlight, string>> AnalizeData_LogicErrors;
        public List<RPLFlight> RPLFlights;

        public string FullFileName
        {
            get { return _FullFileName; }
        }

        public string FileName
        {
            get
            {
                // This reads as empty until the parse result is assigned, whatever path was given
                // to the constructor.
                if (!object.ReferenceEquals(AnalizeData_SyntaxParseData, null))
                    return AnalizeData_SyntaxParseData.FileName;
                return "";
            }
        }

        public RPLFile(string FullRPLFileName)
        {
            _FullFileName = FullRPLFileName;
            RPLFlights = new List<RPLFlight>();
        }

        public RPLFile(ZENDALOR.NHibernateModel.SchedRplFile SchedRPlFile)
        {
            _SchedRPlFile = SchedRPlFile;
            RPLFlights = new List<RPLFlight>();
        }

    }
}
