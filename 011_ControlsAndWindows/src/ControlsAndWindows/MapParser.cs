/*
 * Walks every sheet of an open map, reads each object by sheet and number, converts it with
 * MapObjectParser and collects results in ZENDALOR.GisMap batches written as binary .dat files
 * into the folder. Object counts for all sheets are read first, keyed by 1-based sheet number. An
 * optional BackgroundWorker gets progress and can cancel between objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace ControlsAndWindows
{
    /// <summary>
    /// Расшифровщик карты
    /// </summary>
    public static class MapParser
    {
        /// <summary>
        /// Количество добавленных элементов
        /// </summary>
        public static int AddedCount = 0;

        /// <summary>
        /// Разобрать карту
        /// </summary>
        public static void Parser(int hmap, string folder, BackgroundWorker worker = null)
        {
            string fileName;
            var mapName = ControlsAndWindows.MapAccess.netGetMapName(hmap);
            var listCount = ControlsAndWindows.MapAccess.mapGetListCount(hmap);
            var objectCountDictionary = new Dictionary<int, int>();
            for (var i = 1; i <= listCount; i++)
            {
                var objectCount = ControlsAndWindows.MapAccess.mapGetObjectCount(hmap, i);
                objectCountDictionary.Add(i, objectCount);
            }

            var errorCount = 0;
            for (var i = 1; i <= listCount; i++)
            {
                var map = new ZENDALOR.GisMap();
                var lastBatch = 0;
                for (var j = 1; j <= objectCountDictionary[i]; j++)
                {
                    // Cancelling returns at once, so objects gathered since this sheet's last
                    // written batch are not saved.
                    if (!ReferenceEquals(null, worker) && worker.CancellationPending) return;
                    var hobj = ControlsAndWindows.MapAccess.mapCreateObject(hmap, i, 0x7FFEFFFD, 0);
                    hobj = ControlsAndWindows.MapAccess.mapReadObjectByNumber(hmap, 0, hobj, i, j);
                    // A handle of 0 or 1 is treated as a failed read; the object is only counted
                    // in errorCount.
                    if (hobj == 0 || hobj == 1)
                    {
                        errorCount++;
                        continue;
                    }
                    ZENDALOR.GisMapObject obj = null;
                    try
                    {
                        obj = MapObjectParser.Parse(hmap, hobj, i, false);
                    }
                    catch
                    {
                        continue;
                    }
                    if (map.Add(obj))
                        AddedCount++;

                    // The map is replaced after each save, so this fires once per 10000 added
                    // objects; the name uses the current j, which exceeds 10000 if objects were
                    // skipped.
                    if (map.Objects.Count > 0 && map.Objects.Count % 10000 == 0)
                    {
                        fileName = string.Format("{0}list {1}object {2}.dat", mapName, i, j);
                        BaseCommonLibrary.StaticSerializer.SerializeToBinary(System.IO.Path.Combine(folder, fileName), map);
                        lastBatch = j;
                        map = new ZENDALOR.GisMap();
                    }
                    if (j % 1000 == 0)
                    {
                        var info = string.Format("Обработано: {0}/{1}; Добавлено: {2}", j, objectCountDictionary[i], AddedCount);
                        if (!ReferenceEquals(null, worker))
                            worker.ReportProgress(Math.Min((100), j * 100 / objectCountDictionary[i]), info);
                    }
                }
                // The remainder is named after the sheet's total object count. It is written even
                // when it holds no objects, unless the last batch already used that name.
                fileName = string.Format("{0}list {1}object {2}.dat", mapName, i, objectCountDictionary[i]);
                // For example, 20000 objects all added on one sheet give batches at j 10000 and
                // 20000; lastBatch equals the count, so nothing more is written.
                if (lastBatch != objectCountDictionary[i])
                    BaseCommonLibrary.StaticSerializer.SerializeToBinary(System.IO.Path.Combine(folder, fileName), map);
            }
        }
    }
}
