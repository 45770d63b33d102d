using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Coordinates;
using ZENDALOR.NHibernateModel;

namespace ZENDALOR
{
    /// <summary>
    /// Маршрут в РПЛ состоит из точки входа в воздушное пространство, маршрута и точки выхода 
    /// из воздушного пространства – ВП, по которому управляет РЦ.
    /// Маршрут в РПЛ содержит как минимум 2 точки (в частности, аэродром).
    /// </summary>
    public class RPLRoute : AirspaceElement
    {
        /// <summary>
        /// Owner flight of RPLRoute
        /// </summary>
        public RPLFlight RPLOwner;
        /// <summary>
        /// holds data about db object 
        /// </summary>
        SchedRplRoute _DB_RPLRouteSource;
        /// <summary>
        /// current route start point
        /// </summary>
        PointInOut _PointIn;
        /// <summary>
        /// current route end point
        /// </summary>
        PointInOut _PointOut;
        /// <summary>
        /// Gateway for input route.
        /// </summary>
        Gateway _GatewayIn;
        /// <summary>
        /// Gateway for output route.
        /// </summary>
        Gateway _GatewayOut;
        /// <summary>
        /// Airpors of landings of technical point
        /// </summary>
        List<Airport> _AirportsOfTechLanding;

        /// <summary>
        /// Route code for output label mark
        /// </summary>
        public const string RPLROUTE_HEIGHTLABELMARK_M1_100 = "м 1:10";
        /// <summary>
        /// Route code for output label mark
        /// </summary>
        public const string RPLROUTE_SPEEDLABELMARK_KM_PER_HOUR = "км/ч";

        /// <summary>
        /// Initialize default new RPLRoute
        /// <th>Note</th>
        /// -Initialize RPL_DB_RPLRoute structure.
        /// </summary>
        public RPLRoute()
            : base()
        {
            // The default constructor always creates the source record and the airport list, so
            // Id, IsMainRoute and the code properties can use them right away.
            DB_RPLRouteSource = new SchedRplRoute();
            _AirportsOfTechLanding = new List<Airport>();
        }

        /// <summary>
        /// Create instance from iarm model
        /// </summary>
        /// <param name="DB_RPLRoute"></param>
        public RPLRoute(ZENDALOR.NHibernateModel.SchedRplRoute DB_RPLRoute)
        {
            // if DB object - null
            if (DB_RPLRoute == null) { return; }

            // Only the scalar columns below are copied; the point, gateway and airport objects are
            // rebuilt by the copy constructor, which reads them from the source route.
            DB_RPLRouteSource = new SchedRplRoute();
            _AirportsOfTechLanding = new List<Airport>();

            // The copy starts with id 0 rather than the source's id, so it is a separate route row
            // and not an alias of the original.
            DB_RPLRouteSource.RplRouteId = 0;
            DB_RPLRouteSource.RplId = DB_RPLRoute.RplId;
            DB_RPLRouteSource.RouteMsg = DB_RPLRoute.RouteMsg;
            DB_RPLRouteSource.Ismainroute = DB_RPLRoute.Ismainroute;
            DB_RPLRouteSource.Isdelete = DB_RPLRoute.Isdelete;
            DB_RPLRouteSource.Username = DB_RPLRoute.Username;
            DB_RPLRouteSource.Updatedate = DB_RPLRoute.Updatedate;
            DB_RPLRouteSource.Isvalid = DB_RPLRoute.Isvalid;
            DB_RPLRouteSource.Eet = DB_RPLRoute.Eet;
            DB_RPLRouteSource.Flylevel = DB_RPLRoute.Flylevel;
            DB_RPLRouteSource.Flylevelunitmark = DB_RPLRoute.Flylevelunitmark;
            DB_RPLRouteSource.Speed = DB_RPLRoute.Speed;
            DB_RPLRouteSource.Speedunitmark = DB_RPLRoute.Speedunitmark;
            DB_RPLRouteSource.PnthistInId = DB_RPLRoute.PnthistInId;
            DB_RPLRouteSource.TimeIn = DB_RPLRoute.TimeIn;
            DB_RPLRouteSource.PnthistOutId = DB_RPLRoute.PnthistOutId;
            DB_RPLRouteSource.TimeOut = DB_RPLRoute.TimeOut;
            DB_RPLRouteSource.GatewayInId = DB_RPLRoute.GatewayInId;
            DB_RPLRouteSource.GatewayOutId = DB_RPLRoute.GatewayOutId;
            DB_RPLRouteSource.ListZC = DB_RPLRoute.ListZC;
            DB_RPLRouteSource.RouteComment = DB_RPLRoute.RouteComment;
            DB_RPLRouteSource.RouteWarning = DB_RPLRoute.RouteWarning;

        }

        /// <summary>
        /// Create RPLRoute by Copy Constructor
        /// </summary>
        /// <param name="SrcRoute"></param>
        public RPLRoute(RPLRoute SrcRoute)
            : this(SrcRoute == null ? null : SrcRoute.DB_RPLRouteSource)
        {
            // if object - null
            if (SrcRoute == null) { return; }

            // PointIn
            if ((int)(SrcRoute.DB_RPLRouteSource.PnthistInId ?? 0) > 0 && SrcRoute.PointIn != null) // PointIn must present in any case
            {
                // The in and out points are copied only when the source holds a positive point id
                // and a point object, because a null or zero id means the point is unset. Only the id and the two
                // five-letter codes are carried over.
                this.PointIn = new PointInOut();
                // This chained assignment also writes the id back onto the source route's PointIn,
                // so the source object is modified as well as the copy.
                this.PointIn.DB_PntHist.PnthistId = (this.PointIn as AirspaceElement).Id = (SrcRoute.PointIn as AirspaceElement).Id =
                    (decimal)(int)(SrcRoute.DB_RPLRouteSource.PnthistInId ?? 0);
                this.PointIn.DB_PntHist.Icaorus5 = SrcRoute.PointIn.DB_PntHist.Icaorus5;
                this.PointIn.DB_PntHist.Icaolat5 = SrcRoute.PointIn.DB_PntHist.Icaolat5;
            }

            // PointOut
            if ((int)(SrcRoute.DB_RPLRouteSource.PnthistOutId ?? 0) > 0 && SrcRoute.PointOut != null) // PointOut must present in any case
            {
                this.PointOut = new PointInOut();
                this.PointOut.DB_PntHist.PnthistId = (this.PointOut as AirspaceElement).Id = (SrcRoute.PointOut as AirspaceElement).Id =
                    (decimal)(int)(SrcRoute.DB_RPLRouteSource.PnthistOutId ?? 0);
                this.PointOut.DB_PntHist.Icaorus5 = SrcRoute.PointOut.DB_PntHist.Icaorus5;
                this.PointOut.DB_PntHist.Icaolat5 = SrcRoute.PointOut.DB_PntHist.Icaolat5;
            }

            // GatewayIn
            if ((int)(SrcRoute.DB_RPLRouteSource.GatewayInId ?? 0) > 0 && SrcRoute.GatewayIn != null)
            {
                // Gateways are optional. When the source has no positive gateway id, the copy's
                // gateway stays null.
                this.GatewayIn = new Gateway();
                // As with the points, this writes the id onto the source's gateway object too.
                this.GatewayIn.DB_PntHist.PnthistId = (this.GatewayIn as AirspaceElement).Id = (SrcRoute.GatewayIn as AirspaceElement).Id =
                    (decimal)(int)(SrcRoute.DB_RPLRouteSource.GatewayInId ?? 0);
                this.GatewayIn.DB_PntHist.Icaorus5 = SrcRoute.GatewayIn.DB_PntHist.Icaorus5;
                this.GatewayIn.DB_PntHist.Icaolat5 = SrcRoute.GatewayIn.DB_PntHist.Icaolat5;
            }

            // GatewayOut
            if ((int)(SrcRoute.DB_RPLRouteSource.GatewayOutId ?? 0) > 0 && SrcRoute.GatewayOut != null)
            {
                this.GatewayOut = new Gateway();
                this.GatewayOut.DB_PntHist.PnthistId = (this.GatewayOut as AirspaceElement).Id = (SrcRoute.GatewayOut as AirspaceElement).Id =
                    (decimal)(int)(SrcRoute.DB_RPLRouteSource.GatewayOutId ?? 0);
                this.GatewayOut.DB_PntHist.Icaorus5 = SrcRoute.GatewayOut.DB_PntHist.Icaorus5;
                this.GatewayOut.DB_PntHist.Icaolat5 = SrcRoute.GatewayOut.DB_PntHist.Icaolat5;
            }

            // Airpors of landings of technical point
            foreach (Airport A in SrcRoute.AirportsOfTechLanding)
            {
                // Only the list is new; the Airport objects themselves are shared with the source
                // route.
                this.AirportsOfTechLanding.Add(A);
            }

        }

        /// <summary>
        /// Идентификатор маршрута в ЕИС управления воздушным движением.
        /// </summary>
        public override decimal Id
        {
            get
            {
                // The id is stored in the source record, and the setter keeps the base
                // AirspaceElement id equal to it.
                return DB_RPLRouteSource.RplRouteId; 
            }
            set
            {
                this.DB_RPLRouteSource.RplRouteId = value;
                base.Id = value;
            }
        }
        /// <summary>
        /// Код точки входа (for display and print)
        /// For International print - use LHAASH-ICAOSECTOR
        /// </summary>
        public string PointIn_Code
        {
            get
            {
                // The code is read from the PnthistIn entity on the source record, not from the
                // PointIn object. It is empty when that entity is not loaded.
                if (this._DB_RPLRouteSource.PnthistIn != null)
                {
                    if (this.RPLOwner != null)
                    {
                        // International flights use the Latin code and all others use the Russian
                        // code. When the route has no owner, the Russian code is used.
                        if (!this.RPLOwner.IsInternational)
                        {
                            return this._DB_RPLRouteSource.PnthistIn.Icaorus5;
                        }
                        else
                        {
                            return this._DB_RPLRouteSource.PnthistIn.Icaolat5;
                        }
                    }
                    else
                    {
                        return this._DB_RPLRouteSource.PnthistIn.Icaorus5;
                    }
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Код точки выхода (for display and print)
        ///  For International print - use LHAASH-ICAOSECTOR
        /// </summary>
        public string PointOut_Code
        {
            get
            {
                // This follows the same rule as PointIn_Code: PnthistOut must be loaded,
                // international owners get the Latin code, and otherwise the Russian code is
                // returned.
                if (this._DB_RPLRouteSource.PnthistOut != null)
                {
                    if (this.RPLOwner != null)
                    {
                        if (!this.RPLOwner.IsInternational)
                        {
                            return this._DB_RPLRouteSource.PnthistOut.Icaorus5;
                        }
                        else
                        {
                            return this._DB_RPLRouteSource.PnthistOut.Icaolat5;
                        }
                    }
                    else
                    {
                        return this._DB_RPLRouteSource.PnthistOut.Icaorus5;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Source object model
        /// </summary>
        public SchedRplRoute DB_RPLRouteSource
        {
            get { return this._DB_RPLRouteSource; }
            set { this._DB_RPLRouteSource = value; }
        }
        /// <summary>
        /// Содержит информацию о пункте входа в сектор, а также о регистрационных параметрах этого входа
        /// </summary>
        public PointInOut PointIn
        {
            get { return this._PointIn; }
            set { this._PointIn = value; }
        }
        /// <summary>
        /// Содержит информацию о пункте выхода из сектора, а также о регистрационных параметрах этого выхода
        /// </summary>
        public PointInOut PointOut
        {
            get { return this._PointOut; }
            set { this._PointOut = value; }
        }

        /// <summary>
        /// Gateway for input route.
        /// </summary>
        public Gateway GatewayIn
        {
            get { return _GatewayIn; }
            set { _GatewayIn = value; }
        }
        /// <summary>
        /// Gateway for output route.
        /// </summary>
        public Gateway GatewayOut
        {
            get { return _GatewayOut; }
            set { _GatewayOut = value; }
        }

        /// <summary>
        /// Landings of technical points, specified in FPL
        /// </summary>
        public List<Airport> AirportsOfTechLanding
        {
            get { return _AirportsOfTechLanding; }
            set { _AirportsOfTechLanding = value; }
        }

        /// <summary>
        /// Is this route - main (not alternative)
        /// </summary>
        public bool IsMainRoute
        {
            get
            {
                // A null column counts as not main, so a route saved without the flag is treated
                // as alternative.
                if (this.DB_RPLRouteSource.Ismainroute == null)
                {
                    return false;
                }

                return this.DB_RPLRouteSource.Ismainroute.Value;
            }
            set
            {
                // Setting the property always writes a non-null value, so the column no longer
                // reads as unset.
                this.DB_RPLRouteSource.Ismainroute = value;
            }
        }


    }

}
