/*
 * Plain data holders that pair an integer id with Russian and Latin names for reference entities,
 * some with an extra short-code pair, plus PMessage, which round-trips a list of CForm1_1 forms
 * with a date, content and version through XML. The holder classes are filled once through their
 * constructors. PMessage is written and read with XmlSerializer, whose element names come from the
 * attributes on Forms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using ZENDALOR;

namespace DraviTia
{
    public class RCStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public string name4Lat { get; set; }
        public string name4Rus { get; set; }
        public int id{get;set;}
        /// <summary>
        /// Arguments run Russian before Latin, the reverse of the property order above, so callers
        /// must pass id, Russian name, Latin name, then the Russian and Latin 4 forms.
        /// </summary>
        public RCStat(int _id,string _strR, string _strL, string _str4R, string _str4L)
        {
            nameRus = _strR;
            nameLat = _strL;
            name4Rus = _str4R;
            name4Lat = _str4L;
            id = _id;
        }

    }
    public class ZCStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public string name4Lat { get; set; }
        public string name4Rus { get; set; }
        public int id { get; set; }
        public ZCStat(int _id, string _strR, string _strL, string _str4R, string _str4L)
        {
            nameRus = _strR;
            nameLat = _strL;
            name4Rus = _str4R;
            name4Lat = _str4L;
            id = _id;
        }
    }

    public class AKStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public string name { get; set; }
        public int id { get; set; }
        /// <summary>
        /// The first string goes to name, then the Russian and Latin names follow; AirportStat uses
        /// the same order.
        /// </summary>
        public AKStat(int _id, string _str, string _str3R, string _str3L)
        {
            nameRus = _str3R;
            nameLat = _str3L;
            name = _str;
            id = _id;
        }
    }

    public class AirportStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public string name { get; set; }
        public int id { get; set; }
        public AirportStat(int _id, string _str, string _str3R, string _str3L)
        {
            nameRus = _str3R;
            nameLat = _str3L;
            name = _str;
            id = _id;
        }
    }

    public class CityStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public int id { get; set; }
        /// <summary>
        /// Like the other holders, this class has no parameterless constructor, so XmlSerializer
        /// cannot create it the way it creates PMessage.
        /// </summary>
        public CityStat(int _id, string _strR, string _strL)
        {
            nameRus = _strR;
            nameLat = _strL;
            id = _id;
        }
    }

    public class CountryStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public int id { get; set; }
        public CountryStat(int _id, string _strR, string _strL)
        {
            nameRus = _strR;
            nameLat = _strL;
            id = _id;
        }
    }

    public class PointsStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public int id { get; set; }
        public PointsStat(int _id, string _strR, string _strL)
        {
            nameRus = _strR;
            nameLat = _strL;
            id = _id;
        }
    }

    public class InOutPointsStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public int id { get; set; }
        public InOutPointsStat(int _id, string _strR, string _strL)
        {
            nameRus = _strR;
            nameLat = _strL;
            id = _id;
        }
    }

    public class SegmentsStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public int id { get; set; }
        public SegmentsStat(int _id, string _strR, string _strL)
        {
            nameRus = _strR;
            nameLat = _strL;
            id = _id;
        }
    }

    public class SectorsStat
    {
        public string nameLat { get; set; }
        public string nameRus { get; set; }
        public string name6Lat { get; set; }
        public string name6Rus { get; set; }
        public int id { get; set; }
        /// <summary>
        /// Same Russian-then-Latin argument order, with the 6 variants last.
        /// </summary>
        public SectorsStat(int _id, string _strR, string _strL, string _str6R, string _str6L)
        {
            nameRus = _strR;
            nameLat = _strL;
            name6Rus = _str6R;
            name6Lat = _str6L;
            id = _id;
        }
    }

    public class PMessage
    {
        /// <summary>
        /// Serialized as a "forms" element containing one "form" element per entry.
        /// </summary>
        [XmlArray("forms"), XmlArrayItem("form")]
        public List<CForm1_1> Forms { get; set; }
        public DateTime Date { get; set; }
        public string Content { get; set; }
        public int Version { get; set; }
        /// <summary>
        /// Forms starts as an empty list, so callers can add forms without a null check; the
        /// parameterless constructor is also what XmlSerializer needs to create the object.
        /// </summary>
        public PMessage()
        {
            Forms = new List<CForm1_1>();
        }

        /// <summary>
        /// Writes this message as XML to the caller's writer; the caller still owns the writer and
        /// must flush and close it.
        /// </summary>
        public void Save(StreamWriter sw)
        {
            XmlSerializer formatter = new XmlSerializer(typeof(PMessage));
            formatter.Serialize(sw, this);
        }
        /// <summary>
        /// Reads one PMessage from the reader; malformed XML makes XmlSerializer throw
        /// InvalidOperationException instead of returning null.
        /// </summary>
        public static PMessage Load(StreamReader sr)
        {
            XmlSerializer formatter = new XmlSerializer(typeof(PMessage));
            return (PMessage)formatter.Deserialize(sr);
        }
    }
}
