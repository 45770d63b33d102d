/*
 * Copies a received RPL record onto a FlightInfo that is marked as an RPL telegram. Along the way
 * it turns the day list and the departure time into strings. It also parses field 18 and the route
 * into field objects.
 */
using System.Linq;
using System.Text;
using ZENDALOR;

namespace RoutingService.Core
{
    public static class FlightInfoExtensions
    {
        public static void BuildFlightInfo(this FlightInfo info, RplEntity rpl)
        {
            info.TelegramType = TelegramType.RPL;
            info.IsRPL = true;
            info.AirCompany = rpl.airCompany;
            info.AirCompanyId = rpl.airCompanyId;
            info.ArrivialAirport = rpl.arrAprt;
            info.AircraftTypeCode = rpl.acType;
            info.RPLStart = rpl.beginDate;

            StringBuilder sb = new StringBuilder();
            // Days are joined with no separator, so days 1, 3 and 5 give "135".
            foreach (int day in rpl.days)
                sb.Append(day);

            info.RPLDays = sb.ToString();
            sb.Clear();

            info.DepartureAirport = rpl.depAprt;
            // Minutes are turned into HHMM: for 545, 545/60 = 9 and 545%60 = 5, which gives
            // "0905".
            info.DepartureTime = (rpl.depTime / 60).ToString("00") + (rpl.depTime % 60).ToString("00");

            info.RPLEnd = rpl.endDate;

            info.Field18 = Field.Create<Field18Field>(null, rpl.field18);
            info.FlightNumber = rpl.flight;
            info.FlyTime = rpl.flightTime.ToString();

            info.GatewayIn = rpl.inPass;
            info.PointIn = rpl.inPoint;

            info.GatewayOut = rpl.outPass;
            info.PointOut = rpl.outPoint;

            info.Route = rpl.routes;
            // parsed here, as field 18 above, so that the route's speed and level are checked
            info.Field15 = Field.Create<Field15Field>(null, rpl.routes);
        }
    }
}
