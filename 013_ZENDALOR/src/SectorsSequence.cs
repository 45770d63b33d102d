/*
 * Keeps the sectors of a route in flight order and derives each sector's wanted exit altitude from
 * the entry altitude of the sector after it. ToString joins the sectors' texts with dashes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZENDALOR
{
    public class SectorsSequence
    {
        #region private quiz
        private readonly List<SectorInfo> _sectors = new List<SectorInfo>();
        #endregion //private quiz

        public SectorsSequence()
        {
        }

        #region Properties
        public List<SectorInfo> Sectors
        {
            get { return _sectors; }
        }
        #endregion //Properties

        public override string ToString()
        {
            string result = "";
            for (int i = 0; i < _sectors.Count; i++)
            {
                // No dash goes before the first item, so sectors A, B and C give "A-B-C" and an
                // empty list gives an empty string.
                result = result +
                    (i == 0 ? "" : "-") +
                            _sectors[i].ToString();
            }
            return result;
        }

        public bool CheckPossibility()
        {
            return true;
        }

        public void CalcDesireAltitudes()
        {
            // With no sectors there is nothing to do; with exactly one, the loop below does not
            // run and no exit altitude is set.
            if (_sectors.Count == 0)
                return;
            //
            double currentAlt = _sectors[_sectors.Count - 1].InAltitude;
            _sectors[_sectors.Count - 1].InAltitude = currentAlt;
            //
            currentAlt = _sectors[0].InAltitude;
            _sectors[0].InAltitude = currentAlt;
            //
            for (int i = _sectors.Count - 2; i >= 0; i--)
            {
                // Walks backwards from the second-to-last sector to the first. The last sector's
                // DesireOutAltitude is never set here, and every sector before it needs a non-null
                // Volume.
                SectorInfo current = _sectors[i];
                SectorInfo next = _sectors[i + 1];
                //
                currentAlt = next.InAltitude;
                //
                if (current.Volume.Bottom <= currentAlt &&
                    currentAlt <= current.Volume.Top)
                {
                    // The next sector's entry altitude lies within this volume, Bottom to Top
                    // inclusive, so it is used directly. With Bottom 100, Top 200 and a next entry
                    // of 150, the exit altitude is 150.
                    current.DesireOutAltitude = currentAlt;
                }
                else if (current.Volume.Bottom > currentAlt)
                {
                    // Below the volume's Bottom the altitude is passed through GetLevel with
                    // correct 1; above Top, in the next branch, it is passed with -1.
                    currentAlt = GetLevel(currentAlt, 1);
                    current.DesireOutAltitude = currentAlt;
                }
                else if (current.Volume.Top < currentAlt)
                {
                    currentAlt = GetLevel(currentAlt, -1);
                    current.DesireOutAltitude = currentAlt;
                }
            }
        }

        public static double GetLevel(double altitude, int correct)
        {
            return altitude;
        }

        public void CalcRoute()
        {
            for (int i = 0; i < _sectors.Count - 1; i++)
            {
                SectorInfo si = _sectors[i];
                SectorInfo nextSi = _sectors[i + 1];
                //
                double siIn = si.InAltitude;
                double siOut = si.DesireOutAltitude;
            }
        }
    }
}
