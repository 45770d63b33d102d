using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace ControlsAndWindows
{
    #region cs
    public partial class FlightTimetableWindowGC: FlightTimetableWindowParent
    {
        private System.ComponentModel.IContainer components = null;

        private void button1_Click(object sender, EventArgs e)
        {
            ZENDALOR.RPLFlight PTARPLFlight = new ZENDALOR.RPLFlight();
            PTARPLFlight.DB_RPLData.RplId = 0;
            PTARPLFlight.DB_RPLData.BeginAprthistId = null;
            PTARPLFlight.DB_RPLData.RplRplId = null;
            PTARPLFlight.DB_RPLData.RplHistId = null;
            PTARPLFlight.DB_RPLData.Planstatus = "08";
            PTARPLFlight.DB_RPLData.DepAprthistId = 8271;
            PTARPLFlight.DB_RPLData.DestAprthistId = 8759;
            PTARPLFlight.DB_RPLData.AirlhistId = 6380;
            PTARPLFlight.DB_RPLData.AcfthistId = 3;
            PTARPLFlight.DB_RPLData.StatesId = null;
            PTARPLFlight.DB_RPLData.FlightCode = "УБ123";
            PTARPLFlight.DB_RPLData.FlightCodeBack = null;
            PTARPLFlight.DB_RPLData.Isinterflight = false;
            PTARPLFlight.DB_RPLData.Istransit = false;
            PTARPLFlight.DB_RPLData.Iszonein = false;
            PTARPLFlight.DB_RPLData.PrdRplID = 15;
            PTARPLFlight.DB_RPLData.DepDays = "1234567";
            PTARPLFlight.DB_RPLData.FromDate = DateTime.Now;
            PTARPLFlight.DB_RPLData.UntilDate = DateTime.Now;
            PTARPLFlight.DB_RPLData.FlyTime = "0110";
            PTARPLFlight.DB_RPLData.DepTimePlan = "2000";
            PTARPLFlight.DB_RPLData.Remarks = "1";
            PTARPLFlight.DB_RPLData.Rplsource = null;
            PTARPLFlight.DB_RPLData.Planprocess = null;
            PTARPLFlight.DB_RPLData.Codebreak = null;
            PTARPLFlight.DB_RPLData.Commentplan = "comment";
            PTARPLFlight.DB_RPLData.Istemporal = false;
            PTARPLFlight.DB_RPLData.Equipment = null;
            PTARPLFlight.DB_RPLData.Rplcat = null;
            PTARPLFlight.DB_RPLData.Flyorder = null;
            PTARPLFlight.DB_RPLData.Begindate = DateTime.Now;
            PTARPLFlight.DB_RPLData.Enddate = DateTime.Now;
            PTARPLFlight.DB_RPLData.RplUpdatedate = DateTime.Now;
            PTARPLFlight.DB_RPLData.IsRestricted = false;
            PTARPLFlight.DB_RPLData.Isdelete = false;
            PTARPLFlight.DB_RPLData.Username = "TestUser";
            PTARPLFlight.DB_RPLData.Updatedate = DateTime.Now;

            PTARPLFlight.FlightLitera = ZENDALOR.Litera.FindLiter(PTARPLFlight.DB_RPLData.Planstatus);
            PTARPLFlight.WeekDays = PTARPLFlight.DB_RPLData.DepDays;
            PTARPLFlight.AircraftType = null;
            PTARPLFlight.BackFlight = null;
            PTARPLFlight.DB_RPLData.NavigationPeriod = null;

            PTARPLFlight.DB_RPLData.AcfthistId = 5;
            if (PTARPLFlight.AirCompany != null)
                PTARPLFlight.DB_RPLData.AirlhistId = PTARPLFlight.AirCompany.Id;
            PTARPLFlight.ID_AirportDeparture = PTARPLFlight.ID_AirportDeparture;
            PTARPLFlight.ID_AirportDestination = PTARPLFlight.ID_AirportDestination;

            ZENDALOR.Manager.DAL_RPL.SaveOrUpdateRPL(PTARPLFlight);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion
}
