using BaseCommonLibrary;
using System;
using Devart.Data.Oracle;
using ZENDALOR;
using Zentenor.Navigation;

namespace MapLoader
{
    class Program
    {
        static void Main(string[] args)
        {
            // loading configuration file for load from Oracle DB
            Utils.LoadSettings((string[])null);
            RunSettings.Settings.DetermineOptions();

            bool mapLoading = true; // set to true to load airspaces and points from Oracle DB
            bool typesLoading = true; // set to true to load airclaft types from Oracle DB
            bool comLoading = true; // set to true to load companies database from Oracle DB
            bool gridSave = false; // set to true to store a grid into a map file

            // One timestamp is taken once and shared by the company load, the airspace load and
            // the map file name, so all of them refer to the same moment.
            DateTime currentDateTime = DateTime.Now;

            // NHibernate ModelManager initialization
            NHModelManager modelManager = new NHModelManager();
            modelManager.Open();


            if (comLoading)
            {
                modelManager.LoadCompanies(currentDateTime);
                Company.SaveCompanies();
            }

            if (typesLoading)
            {
                OracleDBAConnection oracleConnection = new OracleDBAConnection();
                // The aircraft import reuses the connection opened by the model manager above, so
                // Open must run before this step.
                oracleConnection.Connection = modelManager.GetConnection();
                oracleConnection.ImportAircrafts();

                AircraftType.SaveTypes();
            }

            if (mapLoading)
            {
                // loading an airspaces and waypoint database from Oracle
                Manager.LoadMap();

                // Manager.LoadMap may leave Map null, so an empty Map is created here so that
                // LoadAirspaceStructure always receives an instance to fill.
                if (object.ReferenceEquals(null, Manager.Map))
                {
                    Manager.Map = new Map();
                }

                
                modelManager.LoadAirspaceStructure(Manager.Map, currentDateTime);

                // saving a loaded map structure into a file
                string fileName = Utils.ExtendPathToLocalData("map_" + currentDateTime.ToString("yyMMdd") + ".dat");
                Manager.SaveMap(fileName);

                if (gridSave)
                {
                    // loading the map and creating the grid structure from current map
                    Manager.LoadMap();
                    Manager.Map.CreateGrid();

                    // saving a new map structure with grid to a default file
                    Manager.SaveMap();
                }
            }
        }
    }
}
