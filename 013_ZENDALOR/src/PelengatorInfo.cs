/*
 * Maps a direction-finder code to its frequency text and display color, held in one static list.
 * The static constructor fills the list with eight built-in entries. LoadPelengatorInfo replaces
 * them with the contents of PelengatorInfo.xml in shared data and falls back to the built-in set
 * when nothing was loaded, and SavePelengatorInfo writes the list back. GetPelengatorInfo never
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BaseCommonLibrary;
using ZENDALOR.Common;

namespace ZENDALOR
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public class PelengatorInfo
    {
        #region Fields

        private int _code;
        private string _frequencies;
        /// <summary>
        /// Orange is the color of instances made by the parameterless constructor.
        /// </summary>
        private Color _color = Color.Orange;
        private static readonly EventedList<PelengatorInfo> _pelengatorInfo;

        #endregion

        #region Properties

        public static EventedList<PelengatorInfo> PelengatorInfos
        {
            get
            {
                return _pelengatorInfo;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends entries for codes 0 to 7 without clearing first. Both callers reach it only with
        /// an empty list. Codes 2 and 4 carry the same frequency text.
        /// </summary>
        private static void DefaultInitializePelengatorInfo()
        {
            _pelengatorInfo.List.AddRange(
                new PelengatorInfo[]
                    {
                        new PelengatorInfo(0, "120,7", Color.Orange),
                        new PelengatorInfo(1, "128,5", Color.Gray),
                        new PelengatorInfo(2, "124,0", Color.Gray),
                        new PelengatorInfo(3, "132,6", Color.Gray),
                        new PelengatorInfo(4, "124,0", Color.Gray),
                        new PelengatorInfo(5, "134,3", Color.Gray),
                        new PelengatorInfo(6, "121,5", Color.Red),
                        new PelengatorInfo(7, "128,0", Color.Gray)
                    }
                );
        }

        /// <summary>
        /// Returns the first entry with the code, or else a new gray entry whose frequency text is
        /// the code itself (code 9 gives "9"). That entry is not added to the list, so each miss
        /// creates a fresh object.
        /// </summary>
        public static PelengatorInfo GetPelengatorInfo(int code)
        {
            PelengatorInfo pelengatorInfo = _pelengatorInfo.Find(p => p.Code == code);
            if (object.ReferenceEquals(null, pelengatorInfo))
            {
                pelengatorInfo = new PelengatorInfo(code, code.ToString(), Color.Gray);
            }
            return pelengatorInfo;
        }

        public static void SavePelengatorInfo()
        {
            string pelengatorInfoFileName = Utils.ExtendPathToSharedData("PelengatorInfo.xml");
            Utils.SaveWithBackup(pelengatorInfoFileName, SavePelengatorInfo);
        }

        public static bool SavePelengatorInfo(string fileName)
        {
            try
            {
                // Writes the evented list object as a whole, which LoadPelengatorInfo(string)
                // reads back as the same type.
                StaticSerializer.SerializeToXml(fileName, _pelengatorInfo);
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }

        /// <summary>
        /// Clears the list, lets Utils.LoadFromBackupAsNeed call the file overload, and refills the
        /// eight defaults when nothing was loaded. A failed or empty file therefore never leaves
        /// the list empty.
        /// </summary>
        public static void LoadPelengatorInfo()
        {
            _pelengatorInfo.Clear();
            string pelengatorInfoFileName = Utils.ExtendPathToSharedData("PelengatorInfo.xml");
            Utils.LoadFromBackupAsNeed(pelengatorInfoFileName, LoadPelengatorInfo);
            if (_pelengatorInfo.Count == 0)
            {
                DefaultInitializePelengatorInfo();
            }
        }

        public static bool LoadPelengatorInfo(string fileName)
        {
            try
            {
                // Clearing here too means each call starts from an empty list, and a failed read
                // leaves it empty for the caller to refill.
                _pelengatorInfo.List.Clear();
                _pelengatorInfo.List.AddRange(StaticSerializer.DeserializeFromXml<EventedList<PelengatorInfo>>(fileName));
                return true;
            }
            catch (Exception ex)
            {
                Utils.Log.Add(ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// PelengatorInfos holds the eight defaults before any load.
        /// </summary>
        static PelengatorInfo()
        {
            _pelengatorInfo = new EventedList<PelengatorInfo>();

            DefaultInitializePelengatorInfo();
        }

        public PelengatorInfo()
        {
        }

        public PelengatorInfo(int code, string frequencies, Color color)
        {
            _frequencies = frequencies;
            _code = code;
            _color = color;
        }


        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Frequencies
        {
            get { return _frequencies; }
            set { _frequencies = value; }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
    }
}
