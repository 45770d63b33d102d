/*
 * Collects the airspace volumes a route passes through. Each pair of neighbouring route points
 * forms a segment, and the map grid cells that segment crosses are looked up. The volumes
 * registered for those cells in Map.Current.VolumesByGrid are gathered once each, by reference, in
 * the order they are first met.
 */
using System.Collections.Generic;

using BaseCommonLibrary;

namespace ZENDALOR
{
    public class LevelsManager
    {
        public List<AirspaceVolume> GetVolumesByRoute(List<Coordinate> routePoints)
        {
            // Stays empty when routePoints has fewer than two points, since the segment loop then
            // never runs.
            List<AirspaceVolume> result = new List<AirspaceVolume>();
            //
            // Перебор всех сегментов юлшрута
            for (int i = 0; i < routePoints.Count - 1; i++)
            {
                Coordinate first = routePoints[i];
                Coordinate second = routePoints[i + 1];
                //
                // Получить все ячейки сектора по которым проходит 
                //  сегмент маршрута
                List<MapGridCell> cells = GetMapGridCells(first, second);
                //
                // Перебор всех ячеек
                foreach (MapGridCell cell in cells)
                {
                    // Получить оружочающие объемы сектора
                    List<AirspaceVolume> volumes = Map.Current.VolumesByGrid[cell];
                    //
                    // Перебор всех объетов
                    for (int vi = 0; vi < volumes.Count; vi++)
                    {
                        // ContainsByRE compares by reference, so a volume shared by several cells
                        // or segments is added only once.
                        if (!(result.ContainsByRE(volumes[vi])))
                            result.Add(volumes[vi]);
                    }
                }
            }
            //
            return result;
        }

        public static List<MapGridCell> GetMapGridCells(Coordinate first, Coordinate second)
        {
            return new List<MapGridCell>();
        }
    }
}
