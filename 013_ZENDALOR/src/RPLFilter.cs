/*
 * Builds the SQL WHERE text that selects repetitive-plan flights from filter options. One
 * condition is made per filled option: two substring masks and an optional date period. The
 * conditions are joined with AND, and columns are qualified with the given table prefixes. Single
 * quotes in the masks are doubled inside the LIKE literals, and with no options the result is an
 * empty string.
 */
using System;
using System.Text;

namespace ZENDALOR
{
    public class RPLFilterOptions
    {
        /// <summary>Маска для выборки рейсов по фильтру</summary>
        public string FlightNumberMask;
        /// <summary>Маска для выборки рейсов по фильтру</summary>
        public string CraftTypeMask;
        /// <summary>Пустое дата-время</summary>
        public static readonly DateTime NullDateValue = new DateTime(1900, 01, 01);
        /** Фильтр для выборки рейсов по периодичности */
        /// <summary>Дата начала отрезка </summary>
        public DateTime? RPLFlight_ActualBegin;
        /// <summary>Дата окончания отрезка </summary>
        public DateTime? RPLFlight_ActualEnd;

        /// <summary>
        /// Masks are reset to empty strings rather than null, because BuildWhereClauseFromFilter
        /// reads their Length.
        /// </summary>
        public void Clear()
        {
            FlightNumberMask = "";
            CraftTypeMask = "";
            RPLFlight_ActualBegin = null;
            RPLFlight_ActualEnd = null;
        }
    }
    
    public class RPLFilter
    {
        /// <summary>Формирование условия по 
        /// фильтру для формирования списка общих РПЛ рейсов, регулируемых пунктом</summary>
        public static string BuildWhereClauseFromFilter(RPLFilterOptions FilterOptions, string RPLPrefix, string AcftHistPrefix )
        {
            StringBuilder wherePart = new StringBuilder("") ;
            int FiltersCount = 0;
            // Both masks must be non-null, and an empty mask adds no condition. The mask is
            // wrapped in % on both sides, so it matches any flight code that contains it.
            if (FilterOptions.FlightNumberMask.Length > 0)
            {
                wherePart.Append(" (").Append(RPLPrefix).Append(".FLIGHTCODE LIKE '%").Append(FilterOptions.FlightNumberMask.Replace("'", "''")).Append("%') ");
                FiltersCount++;
            }
            // AND is written only between two conditions; FiltersCount tracks whether one already
            // exists.
            if ((FiltersCount > 0)&&(FilterOptions.CraftTypeMask.Length > 0))
            {
                wherePart.Append(" AND ");
            }
            if (FilterOptions.CraftTypeMask.Length > 0)
            {
                wherePart.Append(" ((");
                // The aircraft mask matches either the ICAOLAT4 or the TACFT_TYPE column.
                wherePart.Append(" (").Append(AcftHistPrefix).Append(".ICAOLAT4 LIKE '%").Append(FilterOptions.CraftTypeMask.Replace("'", "''")).Append("%') ");
                wherePart.Append(")").Append("OR").Append("(");
                wherePart.Append(" (").Append(AcftHistPrefix).Append(".TACFT_TYPE LIKE '%").Append(FilterOptions.CraftTypeMask.Replace("'", "''")).Append("%') ");
                wherePart.Append(")) ");
                FiltersCount++;
            }

            if (FiltersCount > 0)
            {
                if ((FilterOptions.RPLFlight_ActualBegin.HasValue)||(FilterOptions.RPLFlight_ActualEnd.HasValue))
                {
                    wherePart.Append(" AND ");
                }
            }
            // With both dates, a row is kept when its Begindate to Enddate period overlaps the
            // filter period. Example: filter 1 to 31 March and row 15 February to 5 March; neither
            // Enddate before 1 March nor 31 March before Begindate holds, so the row stays.
            if ((FilterOptions.RPLFlight_ActualBegin.HasValue)&&(FilterOptions.RPLFlight_ActualEnd.HasValue))
            {
                wherePart.Append("( NOT( ").Append(RPLPrefix).Append(".Enddate < '").Append(FilterOptions.RPLFlight_ActualBegin.Value.ToString("dd.MM.yyyy")).Append("' OR '");
                wherePart.Append(FilterOptions.RPLFlight_ActualEnd.Value.ToString("dd.MM.yyyy")).Append("' < ").Append(RPLPrefix).Append(".Begindate").Append(") ) ");	    
                FiltersCount++;
            }
            else if (FilterOptions.RPLFlight_ActualBegin.HasValue)
            {
                // With only a begin date, rows whose period ends on or after that date are kept.
                wherePart.Append("( NOT( ").Append(RPLPrefix).Append(".Enddate < '").Append(FilterOptions.RPLFlight_ActualBegin.Value.ToString("dd.MM.yyyy")).Append("') ) ");	    
                FiltersCount++;
            }
            else if (FilterOptions.RPLFlight_ActualEnd.HasValue)
            {
                // With only an end date, rows that start strictly before it are kept, whereas the
                // two-date case also keeps a row starting on the end date.
                wherePart.Append("( NOT( ").Append(RPLPrefix).Append(".Begindate >= '").Append(FilterOptions.RPLFlight_ActualEnd.Value.ToString("dd.MM.yyyy")).Append("') ) ");	    
                FiltersCount++;
            }
            
            string result = "";
            if (FiltersCount > 0)
            {
                // The result carries its own leading " WHERE " keyword.
                result = " WHERE " + wherePart.ToString();
            }
            return result;
        }
    }
}
