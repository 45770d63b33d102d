/*
 * Provides batch tools that read, change and write binary GisMap files, plus LoadMap(string),
 * which projects a map's stored coordinates into planar values. Every tool has the signature
 * (object sender, DoWorkEventArgs e) so it can run as a BackgroundWorker handler, and GetMethods
 * finds the tools by that signature. Each tool asks for its inputs through dialogs run via
 * GuiUtils.InvokeInMainThread. Most tools then deserialize maps with StaticSerializer, edit their
 * object lists, and either write results to files or return them through e.Result. Output files
 * usually sit next to the inputs with a suffix such as "-new.dat". A point is stored as two
 * consecutive floats in a flat list.
 */
using BaseCommonLibrary;
using ClipperLib;
using ControlsAndWindows.Common;
using LibTessDotNet;
using ZENDALOR;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    public static class GisMapObjectsService
    {
        #region Static Methods
        /// <summary>
        /// Загрузить карту из бинарного файла
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Карта</returns>
        public static GisMap LoadMap(string fileName)
        {
            // The file holds the stored coordinates, and everything below rewrites them in place
            // into projected values. The returned map therefore no longer holds the form the other
            // tools read and write.
            var map = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);

            var prj = Coordinate.Projection;
            // The lock on the shared Coordinate.Projection instance is held for the whole
            // conversion. Other code that locks the same object waits until every point of this
            // map is converted.
            lock (prj)
            {
                for (int i = 0; i < map.Objects.Count; i++)
                {
                    var gisMapObj = map.Objects[i];

                    //Список координат
                    for (int j = 0; j < gisMapObj.List.Count / 2; j++)
                    {
                        double x, y;
                        // The odd-index float goes in as the first argument and the even-index
                        // float as the second. The projected x and y then overwrite the pair in
                        // even, odd order. Count / 2 rounds down, so a trailing odd float is left
                        // unconverted. The double results are narrowed to float.
                        prj.FromGeographical(gisMapObj.List[j * 2 + 1], gisMapObj.List[j * 2], out x, out y);
                        gisMapObj.List[j * 2] = (float)x;
                        gisMapObj.List[j * 2 + 1] = (float)y;
                    }

                    //Сегменты
                    if (gisMapObj.Parts != null)
                    {
                        // Parts may be null and is then skipped. Each part is converted with the
                        // same pair rule as List.
                        for (int p = 0; p < gisMapObj.Parts.Count; p++)
                        {
                            for (int j = 0; j < gisMapObj.Parts[p].Count / 2; j++)
                            {
                                double x, y;
                                prj.FromGeographical(gisMapObj.Parts[p][j * 2 + 1], gisMapObj.Parts[p][j * 2], out x, out y);
                                gisMapObj.Parts[p][j * 2] = (float)x;
                                gisMapObj.Parts[p][j * 2 + 1] = (float)y;
                            }
                        }
                    }

                    //Подобъекты
                    for (int j = 0; j < gisMapObj.SubObjects.Count; j++)
                    {
                        // Sub-object lists get the same in-place conversion, so the outline and
                        // its sub-objects end up in one coordinate system.
                        for (int k = 0; k < gisMapObj.SubObjects[j].List.Count / 2; k++)
                        {
                            double x, y;
                            prj.FromGeographical(gisMapObj.SubObjects[j].List[k * 2 + 1], gisMapObj.SubObjects[j].List[k * 2], out x, out y);
                            gisMapObj.SubObjects[j].List[k * 2] = (float)x;
                            gisMapObj.SubObjects[j].List[k * 2 + 1] = (float)y;
                        }
                    }
                }
            }

            return map;
        }

        /// <summary>
        /// Получить перечень методов, помеченных атрибутом Attachment
        /// </summary>
        /// <returns>Перечень методов</returns>
        public static List<System.Reflection.MethodInfo> GetMethods()
        {
            var list = new List<System.Reflection.MethodInfo>();

            //Выбрать все методы с атрибутам Attachment
            var methods = typeof(GisMapObjectsService).GetMethods();
            // Type.GetMethods without flags returns public methods only, including those inherited
            // from object. The checks below keep public static void methods whose parameters are
            // exactly (object, DoWorkEventArgs). The Attachment attribute is never read, so the
            // signature alone decides. For example, ExecuteFullProcess (no parameters),
            // UnionParts(List<GisMapObject>) (returns int) and DischargePoints(List<float>,
            // double) are left out. LoadMap(object, DoWorkEventArgs) is kept while LoadMap(string)
            // is not.
            foreach (var method in methods)
            {
                if (method.IsStatic == false) continue;
                if (method.IsPublic == false) continue;

                if (method.ReturnType != typeof(void)) continue;

                //Параметры
                var pars = method.GetParameters();
                if (pars.Length != 2) continue;
                if (pars[0].ParameterType != typeof(object)) continue;
                if (pars[1].ParameterType != typeof(DoWorkEventArgs)) continue;
                list.Add(method);
            }
            return list;
        }

        /// <summary>Выполнить полный процесс обработки карт</summary>
        public static void ExecuteFullProcess()
        {
        }

        /// <summary>
        /// Конвертировать *.sxf в *.map
        /// </summary>
        ///
        [Attachment("Конвертировать *.sxf в *.map")]
        public static void ConvertSxfToMap(object sender, DoWorkEventArgs e)
        {
            // The notice is shown before any dialog. The export below runs only if the user
            // confirms all three file choices; cancelling any of them returns with nothing
            // written.
            MessageBoxWindow.Show("Перед началом преобразования типов карт, скопируйте в папку с картами файл shape.iml", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
            OpenFileDialog ofd = new OpenFileDialog();
            // dr is set inside each lambda and read right after each InvokeInMainThread call. This
            // flow therefore depends on that call finishing the dialog before it returns.
            DialogResult dr = DialogResult.None;

            GuiUtils.InvokeInMainThread(() =>
            {
                ofd.Title = "Выберите файл .sxf";
                ofd.Filter = "SXF Files (*.sxf)|*.sxf";
                dr = ofd.ShowDialog();
            });
            if (dr != DialogResult.OK)
            {
                return;
            }
            // One OpenFileDialog serves both picks, so FileName must be copied here before the
            // second ShowDialog replaces it.
            string sxfFileName = ofd.FileName;
            GuiUtils.InvokeInMainThread(() =>
            {
                ofd.Title = "Выберите файл классификатора .rsc";
                ofd.Filter = "RSC Files (*.rsc)|*.rsc";
                dr = ofd.ShowDialog();
            });
            if (dr != DialogResult.OK)
            {
                return;
            }
            string classifierFileName = ofd.FileName;

            SaveFileDialog sfd = new SaveFileDialog();
            GuiUtils.InvokeInMainThread(() =>
            {
                sfd.Title = "Выберите файл .map для сохранения";
                sfd.Filter = "MAP Files (*.map)|*.map";
                dr = sfd.ShowDialog();

            });
            if (dr != DialogResult.OK)
            {
                return;
            }
            string mapFileName = sfd.FileName;

            int result = MapAccess.mapCheckFile(sxfFileName);
            // LoadSxfToMap receives the .sxf source, the target .map path and the .rsc classifier
            // path, in that order.
            MapExports.LoadSxfToMap(sxfFileName, mapFileName, classifierFileName, 0);
        }

        /// <summary>
        /// Загрузить объекты карты для границ зоны
        /// </summary>
        [Attachment("Загрузить объекты карты для границ зоны")]
        public static void LoadGisMapObjectsForVolumeBounds(object sender, DoWorkEventArgs e)
        {
            // The volumes are gathered inside the main-thread lambda into this list. The worker
            // thread reads the list after the call returns.
            var volumes = new List<AirspaceVolume>();
            GuiUtils.InvokeInMainThread(() =>
            {
                var w = new GuidesWindow(GuidesListEnum.AirspaceVolume, null, null);
                // Several zones may be checked here, and their combined geographic extent becomes
                // GisMap.Bounds below.
                w.AllowMultipleChecking = true;
                w.ShowDialog(null, true, true, true, System.Windows.Forms.FormBorderStyle.Sizable, null, "GuidesWindow.AirspaceVolume", new System.Drawing.Size(700, 350));
                if (w.DialogResult == DialogResult.OK && w.SelectedItems.Count > 0)
                {
                    // ConvertAll with as does not drop a selected item that is not an
                    // AirspaceVolume; it turns that item into a null entry.
                    volumes.AddRange(w.SelectedItems.ConvertAll(v => v as AirspaceVolume));
                }
                // UnselectAll runs after SelectedItems has been copied, so the selection is
                // captured before it is cleared.
                w.UnselectAll();
            });

            if (volumes.Count == 0) return;

            // GisMap.Bounds is static and is set before the file dialogs. It keeps the new extent
            // even if the user cancels one of those dialogs afterwards.
            GisMap.Bounds = Map.GetGeoDimensions(volumes);

            OpenFileDialog ofd = new OpenFileDialog();
            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() =>
            {
                ofd.Title = "Выберите файл .map";
                ofd.Filter = "MAP Files (*.map)|*.map";
                dr = ofd.ShowDialog();
            });
            if (dr != DialogResult.OK)
            {
                return;
            }

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            GuiUtils.InvokeInMainThread(() =>
            {
                fbd.Description = "Выберите папку для сохранения результатов";
                dr = fbd.ShowDialog();
            });
            if (dr != DialogResult.OK)
            {
                return;
            }

            // The .map is opened as a numeric handle and parsed into the chosen folder, with the
            // BackgroundWorker passed on. The handle is closed once Parser returns.
            int hMap = MapAccess.mapOpenData(ofd.FileName, 0);
            MapParser.Parser(hMap, fbd.SelectedPath, sender as BackgroundWorker);
            MapAccess.mapCloseData(hMap);
        }

        /// <summary>
        /// Отобрать объекты карты по границе зоны
        /// </summary>
        [Attachment("Отобрать объекты карты по границе зоны")]
        public static void SelectsObjectsByVolumeBorder(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });
            if (dr != DialogResult.OK) return;

            var volumes = new List<AirspaceVolume>();
            GuiUtils.InvokeInMainThread(() =>
            {
                var w = new GuidesWindow(GuidesListEnum.AirspaceVolume, null, null);
                // Only one zone may be checked here, and volumes[0] alone supplies the border.
                w.AllowMultipleChecking = false;
                w.ShowDialog(null, true, true, true, System.Windows.Forms.FormBorderStyle.Sizable, null, "GuidesWindow.AirspaceVolume", new System.Drawing.Size(700, 350));
                if (w.DialogResult == DialogResult.OK && w.SelectedItems.Count > 0)
                {
                    volumes.AddRange(w.SelectedItems.ConvertAll(v => v as AirspaceVolume));
                }
                w.UnselectAll();
            });

            if (volumes.Count == 0) return;

            // GisMap.Border is static. It is assigned once before the parallel loop, so every
            // file's processing sees the same border list.
            GisMap.Border = volumes[0].Border.List;
            ParallelManager.For(
                (string fileName) =>
                {
                    var map = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                    var newMap = new GisMap();
                    for (int i = 0; i < map.Objects.Count; i++)
                    {
                        // Objects are passed one at a time to GisMap.Add instead of being appended
                        // with Objects.AddRange, so whatever Add does with each object applies
                        // here.
                        newMap.Add(map.Objects[i]);
                    }
                    // Only the extension is swapped, whatever its case. For example, "a.dat"
                    // becomes "a-new.dat".
                    StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-new.dat", newMap);
                },
                ofd.FileNames, "SelectMapObjectsByVolumeBorder");

            worker.ReportProgress(0, "Обработка завершена");
        }

        /// <summary>
        /// Рассортировать по группам
        /// </summary>
        [Attachment("Рассортировать по группам")]
        public static void SortByGroups(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });
            if (dr != DialogResult.OK) return;

            // Every group file goes into the folder of the first selected file.
            string folderName = Path.GetDirectoryName(ofd.FileNames[0]);
            var allGisMap = new GisMap();

            ParallelManager.For(
                (string fileName) =>
                {
                    var map = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                    // Appends to the shared allGisMap happen under a lock on it, so calls of this
                    // lambda never interleave their AddRange.
                    lock (allGisMap)
                    {
                        allGisMap.Objects.AddRange(map.Objects);
                    }
                },
                ofd.FileNames, "LoadDatFiles");
            GC.Collect(); //Очистка сборщика мусора

            // The second loop goes over the classifier's pairs and only reads allGisMap, so it
            // takes no lock. Each pair's First is the object type to collect.
            ParallelManager.For(
                (Pair<GisMapObjectType, string> pair) =>
                {
                    var groupMap = new GisMap();
                    groupMap.Objects.AddRange(allGisMap.Objects.FindAll(o => o.Type == pair.First));
                    // A type with no objects produces no file. File names come from the enum's
                    // ToString, so objects of GisMapObjectType.Isoline go to "Isoline.dat" in that
                    // folder.
                    if (groupMap.Objects.Count > 0)
                    {
                        StaticSerializer.SerializeToBinary(Path.Combine(folderName, pair.First.ToString() + ".dat"), groupMap);
                    }
                },
                GisClassifier.Current.TypeNamesSearchString, "Sort");

            worker.ReportProgress(0, "Обработка завершена");
        }

        /// <summary>
        /// Удалить бергштрихи
        /// </summary>
        [Attachment("Удалить Бергштрихи")]
        public static void RemoveHachures(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });
            if (dr != DialogResult.OK) return;

            // Files are processed one after another on the worker thread. Each is read, filtered
            // and written before the next is loaded.
            foreach (string fileName in ofd.FileNames)
            {
                var gisMap = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                // Name is compared with ==, an exact, case-sensitive match. Objects whose name
                // only contains the word, or differs in case, are kept.
                gisMap.Objects.RemoveAll(o => o.Name == "бергштрихи");
                StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-new.dat", gisMap);
            }

            worker.ReportProgress(0, "Обработка завершена");
        }

        /// <summary>
        /// Выделить бергштрихи в один объект
        /// </summary>
        [Attachment("Выделить Бергштрихи")]
        public static void SelectHachures(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });
            if (dr != DialogResult.OK) return;

            foreach (string fileName in ofd.FileNames)
            {
                var gisMap = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                gisMap.Objects.RemoveAll(o => o.Name != "бергштрихи");
                gisMap.Objects.TrimExcess();

                if (gisMap.Objects.Count > 0)
                {
                    // All remaining objects are folded into the first one. Its List stays the main
                    // outline, and every other object's List is added to its Parts by reference.
                    // The other objects' own Parts, SubObjects and remaining fields are dropped
                    // with them. For example, three such objects A, B and C become one object A
                    // whose Parts end with B.List and C.List.
                    var first = gisMap.Objects[0];
                    gisMap.Objects.RemoveAt(0);
                    if (first.Parts == null)
                    {
                        first.Parts = new List<List<float>>();
                    }
                    for (int i = 0; i < gisMap.Objects.Count; i++)
                    {
                        first.Parts.Add(gisMap.Objects[i].List);
                    }
                    gisMap.Objects.Clear();
                    gisMap.Objects.Add(first);
                }

                // This write also runs when no object matched, which gives a "-new.dat" with an
                // empty object list.
                StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-new.dat", gisMap);
            }

            worker.ReportProgress(0, "Обработка завершена");
        }

        /// <summary>
        /// Открыть файлы географической подложки
        /// </summary>
        [Attachment("Открыть файлы географической подложки")]
        public static void LoadMap(object sender, DoWorkEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "Dat Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });
            if (dr != DialogResult.OK) return;

            // All selected files are merged into one map returned through e.Result. As in
            // LoadMap(string), Parts are converted too.
            var gisMap = new GisMap();
            var prj = Coordinate.Projection;
            foreach (string fileName in ofd.FileNames)
            {
                var map = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                // The projection lock is taken once per file and released before the merge, so
                // other code that locks the same object can run between files.
                lock (prj)
                {
                    for (int i = 0; i < map.Objects.Count; i++)
                    {
                        var gisMapObj = map.Objects[i];

                        //Список координат
                        for (int j = 0; j < gisMapObj.List.Count / 2; j++)
                        {
                            double x, y;
                            prj.FromGeographical(gisMapObj.List[j * 2 + 1], gisMapObj.List[j * 2], out x, out y);
                            gisMapObj.List[j * 2] = (float)x;
                            gisMapObj.List[j * 2 + 1] = (float)y;
                        }

                        //Сегменты
                        if (gisMapObj.Parts != null)
                        {
                            for (int p = 0; p < gisMapObj.Parts.Count; p++)
                            {
                                var part = gisMapObj.Parts[p];
                                for (int j = 0; j < part.Count / 2; j++)
                                {
                                    double x, y;
                                    prj.FromGeographical(part[j * 2 + 1], part[j * 2], out x, out y);
                                    part[j * 2] = (float)x;
                                    part[j * 2 + 1] = (float)y;
                                }
                            }
                        }

                        //Подобъекты
                        for (int j = 0; j < gisMapObj.SubObjects.Count; j++)
                        {
                            var subObj = gisMapObj.SubObjects[j];
                            for (int k = 0; k < subObj.List.Count / 2; k++)
                            {
                                double x, y;
                                prj.FromGeographical(subObj.List[k * 2 + 1], subObj.List[k * 2], out x, out y);
                                subObj.List[k * 2] = (float)x;
                                subObj.List[k * 2 + 1] = (float)y;
                            }
                        }
                    }
                }

                // Objects move into the merged map, then the per-file container is cleared and
                // dropped before GC.Collect. After that, only the merged list keeps this file's
                // objects alive.
                gisMap.Objects.AddRange(map.Objects);
                map.Objects.Clear();
                map = null;
                GC.Collect(); //Очистка сборщика мусора
            }

            // e.Result carries the merged, projected map to the handler of the worker's
            // completion. When the dialog is cancelled, the method returns before this line and
            // e.Result is left as it was.
            e.Result = gisMap;
        }

        /// <summary>
        /// Получить список имен объектов географической подложки
        /// </summary>
        [Attachment("Получить список имен объектов географической подложки")]
        public static void LoadNames(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "Dat Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });
            if (dr != DialogResult.OK) return;

            // Each file fills its own three collections, which are merged only after the parallel
            // loop. The lambda therefore needs locks only around the three Add calls.
            var topScalesList = new List<List<double>>();
            var namesList = new List<Dictionary<string, int>>();
            var semanticsList = new List<List<string>>();

            ParallelManager.For(
                (string fileName) =>
                {
                    var topScales = new List<double>();
                    var names = new Dictionary<string, int>();
                    var semantics = new List<string>();

                    var map = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                    for (int i = 0; i < map.Objects.Count; i++)
                    {
                        // Cancellation stops only the current file's object loop. Whatever that
                        // file collected so far is still added below and merged.
                        if (worker.CancellationPending) break; //Отмена

                        var obj = map.Objects[i];
                        // List.Contains keeps the top scales distinct, so each equal double value
                        // appears once per file.
                        if (topScales.Contains(obj.TopScale) == false)
                        {
                            topScales.Add(obj.TopScale);
                        }

                        // names counts objects per Name within this file only. The per-file totals
                        // are summed after the loop.
                        if (names.ContainsKey(obj.Name))
                        {
                            names[obj.Name] = names[obj.Name] + 1;
                        }
                        else
                        {
                            names.Add(obj.Name, 1);
                        }

                        for (int j = 0; j < obj.Semantics.Count; j++)
                        {
                            if (semantics.Contains(obj.Semantics[j].SemanticName) == false)
                            {
                                semantics.Add(obj.Semantics[j].SemanticName);
                            }
                        }
                    }
                    map.Objects.Clear();
                    map = null;
                    GC.Collect(); //Очистка сборщика мусора

                    lock (topScalesList)
                    {
                        topScalesList.Add(topScales);
                    }
                    lock (namesList)
                    {
                        namesList.Add(names);
                    }
                    lock (semanticsList)
                    {
                        semanticsList.Add(semantics);
                    }
                },
                ofd.FileNames,
                "LoadNamesAndTopScales");

            var allTopScales = new List<double>();
            var allNames = new Dictionary<string, int>();
            var allSemantics = new List<string>();

            // Counts from all files are summed: a name seen 3 times in one file and 2 times in
            // another ends up as 5.
            foreach (var nameCounts in namesList)
            {
                foreach (var pair in nameCounts)
                {
                    if (allNames.ContainsKey(pair.Key))
                    {
                        allNames[pair.Key] = allNames[pair.Key] + pair.Value;
                    }
                    else
                    {
                        allNames.Add(pair.Key, pair.Value);
                    }
                }
            }

            // Top scales and semantic names are merged without duplicates, in the order the
            // per-file lists were added. That order depends on when each file finished.
            foreach (var scaleList in topScalesList)
            {
                foreach (double scale in scaleList)
                {
                    if (allTopScales.Contains(scale) == false)
                    {
                        allTopScales.Add(scale);
                    }
                }
            }

            foreach (var semanticList in semanticsList)
            {
                foreach (string semantic in semanticList)
                {
                    if (allSemantics.Contains(semantic) == false)
                    {
                        allSemantics.Add(semantic);
                    }
                }
            }

            // Only the top scales are sorted, in ascending order. Semantic names keep their merge
            // order, and names follow the dictionary's enumeration order.
            allTopScales.Sort();

            // The report has three sections, each headed by a separator line. The first lists one
            // top scale per line, the second one semantic name per line, and the third each name
            // and its total count separated by a tab. All lines end in CRLF.
            string txt = "// TopScales -------------------------------------------------------------\r\n\r\n" + String.Join("\r\n", allTopScales);
            txt = txt + "\r\n\r\n// Semantics -------------------------------------------------------------\r\n\r\n" + String.Join("\r\n", allSemantics);
            txt += "\r\n\r\n// Names -----------------------------------------------------------------\r\n\r\n";
            foreach (var pair in allNames)
            {
                txt += String.Format("{0}\t{1}\r\n", pair.Key, pair.Value);
            }

            e.Result = txt;
        }

        /// <summary>
        /// Загрузить все Dat файлы и перенести в один
        /// </summary>
        [Attachment("Объединить несколько файлов в один")]
        public static void SaveToOneFile(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });
            if (dr != DialogResult.OK) return;

            // The target file is chosen before any input is read, so cancelling the save dialog
            // ends the run with nothing loaded.
            SaveFileDialog sfd = new SaveFileDialog() { Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            GuiUtils.InvokeInMainThread(() => { dr = sfd.ShowDialog(); });
            if (dr != DialogResult.OK) return;
            var saveFileName = sfd.FileName;

            int progress = 0;

            GisMap gisMap = new GisMap();
            // Files are merged one by one in dialog order. For each file, the objects are
            // appended, the loaded container is cleared and released, and GC.Collect runs before
            // the next file. Only the growing merged map stays in memory.
            foreach (string fileName in ofd.FileNames)
            {
                worker.ReportProgress(0, String.Format("Обработка файла {0} / {1}", ++progress, ofd.FileNames.Length));

                var datMap = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                gisMap.Objects.AddRange(datMap.Objects);
                datMap.Objects.Clear();
                datMap = null;
                GC.Collect();
            }
            StaticSerializer.SerializeToBinary(saveFileName, gisMap);

            worker.ReportProgress(100, String.Format("Обработка завершена", ++progress, ofd.FileNames.Length));
        }

        /// <summary>
        /// Разбить карту на несколько кусков
        /// </summary>
        [Attachment("Разбить на несколько файлов")]
        public static void SplitFile(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });

            if (dr != DialogResult.OK) return;

            int count = 0;
            ParallelManager.For(
                (string fileName) =>
                {
                    // The shared counter is incremented atomically but read again for the message.
                    // With files running side by side, the number shown can already include other
                    // files.
                    Interlocked.Increment(ref count);
                    worker.ReportProgress(0, String.Format("Обработка файла {0} / {1}", count, ofd.FileNames.Length));

                    var map = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                    // The first half rounds down: 5 objects give 2 in "-01.dat" and 3 in
                    // "-02.dat". A file with a single object gives an empty "-01.dat".
                    int half = map.Objects.Count / 2;

                    GisMap map01 = new GisMap();
                    map01.Objects.AddRange(map.Objects.GetRange(0, half));
                    // After the first half is copied out, it is removed from the loaded map, which
                    // is then written as the second half. No object ends up held by both maps.
                    map.Objects.RemoveRange(0, half);
                    map.Objects.TrimExcess();
                    StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-01.dat", map01);
                    StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-02.dat", map);

                    map.Objects.Clear();
                    map = null;
                    map01.Objects.Clear();
                    map01 = null;
                    GC.Collect(); //Очистка сборщика мусора
                },
                ofd.FileNames, "Split");

            worker.ReportProgress(100, String.Format("Обработка завершена", ++count, ofd.FileNames.Length));
        }
        /// <summary>
        /// Идём по списку объектов Dat карты.
        /// Если у объекта нет координат на вершине объекта и на вершине подобъекта - удаляем объект
        /// </summary>
        [Attachment("Объединить сегменты")]
        public static void UnionParts(object sender, DoWorkEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "Dat Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });
            if (dr != DialogResult.OK) return;

            // Each file is read, joined and written before the next one, so the chunking below
            // works on one map at a time.
            foreach (var fileName in ofd.FileNames)
            {
                var map = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);

                int unionCount = 0;
                int progress = 0;
                int part = map.Objects.Count / 100;
                int totalDeleted = map.Objects.Count;

                // Objects that cannot be joined are dropped first: fewer than 2 floats in List,
                // and no sub-object with at least 2. The two-argument UnionParts indexes
                // List[0..1] and the last pair, so it skips objects whose List holds no
                // point.
                map.Objects.RemoveAll(o => o.List.Count < 2 && o.SubObjects.Find(so => so.List.Count >= 2) == null);
                totalDeleted -= map.Objects.Count;

                //Пробовать, если все потоки обработчика заняты,
                //запускаем процесс объединения в несколько потоков
                int threadCount = Environment.ProcessorCount;
                // A pass with at least one join repeats with the same threadCount. A pass without
                // joins decrements threadCount. The loop ends only after a pass with threadCount
                // 1, where all objects form one chunk, joins nothing. For example, with 4
                // processors the chunk count stays 4 until a pass joins nothing, then drops to 3,
                // 2 and 1.
                do
                {
                    List<List<GisMapObject>> unionList = new List<List<GisMapObject>>(threadCount);
                    // delta is the chunk size, rounded up so all objects fit into threadCount
                    // chunks: 10 objects and 4 threads give delta 3 and chunks of 3, 3, 3 and 1.
                    // With an empty map delta is 0, no chunk is made and the pass joins nothing.
                    int delta = (int)Math.Ceiling((double)map.Objects.Count / (double)threadCount);

                    // Objects are moved in order out of map.Objects into the chunks. map.Objects
                    // stays empty until the chunks are added back below.
                    while (map.Objects.Count > 0)
                    {
                        int length = Math.Min(delta, map.Objects.Count);
                        unionList.Add(map.Objects.GetRange(0, length));
                        map.Objects.RemoveRange(0, length);
                    }

                    var lockObj = new Object();
                    unionCount = 0;
                    ParallelManager.For(
                        (List<GisMapObject> list) =>
                        {
                            // Each chunk is joined on its own, so only objects in the same chunk
                            // can meet. The final one-chunk passes are what join objects that had
                            // landed in different chunks.
                            int c = UnionParts(list);
                            // Join counts are summed under lockObj, since several chunks may
                            // finish at the same time.
                            lock (lockObj) { unionCount += c; }
                        },
                        unionList,
                        "ExecuteUnionParts");
                    progress += unionCount;

                    //Собираем списки в один
                    for (int i = 0; i < unionList.Count; i++)
                    {
                        // Chunks go back in their original order. The next pass re-chunks the
                        // partly joined objects at new boundaries.
                        map.Objects.AddRange(unionList[i]);
                    }
                }
                while (unionCount > 0 || --threadCount >= 1);

                //Сохраняем
                StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-new.dat", map);

                // Clearing the list before GC.Collect releases this file's objects before the next
                // file is loaded.
                map.Objects.Clear();

                GC.Collect(); //Очистка сборщика мусора
            }
        }

        /// <summary>
        /// Объединить сегменты
        /// </summary>
        public static int UnionParts(List<GisMapObject> objects)
        {
            // Joins lines end to end within the list and returns the number of joins made. Each
            // joined object is removed from the list after its points are merged into the earlier
            // object's List.
            int count = 0;
            // objects.Count is reread on every iteration, because joins shrink the list.
            for (int i = 0; i < objects.Count - 1; i++)
            {
                var obj = objects[i];
                // An object with fewer than two floats, or with equal first and last points, never
                // acts as the growing line. Points are compared with exact float equality.
                if (obj.List.Count < 2) continue;
                PointF p1 = new PointF(obj.List[0], obj.List[1]);
                PointF p2 = new PointF(obj.List[obj.List.Count - 2], obj.List[obj.List.Count - 1]);
                if (p1 == p2) continue;
                // j advances only when no join happens. After RemoveAt(j), the next candidate has
                // moved into slot j.
                for (int j = i + 1; j < objects.Count; )
                {
                    var objNext = objects[j];
                    if (objNext.List.Count < 2) { j++; continue; }
                    PointF p3 = new PointF(objNext.List[0], objNext.List[1]);
                    PointF p4 = new PointF(objNext.List[objNext.List.Count - 2], objNext.List[objNext.List.Count - 1]);
                    if (p3 == p4) { j++; continue; } //SubObject не может быть одной точкой
                    // A candidate must match on Name, BottomScale, TopScale and the number of
                    // semantics before the semantics themselves are compared.
                    if (obj.Name != objNext.Name) { j++; continue; } //Объекты с одним названием
                    if (obj.BottomScale != objNext.BottomScale) { j++; continue; } //Объекты с одинаковыми минимальными высотами
                    if (obj.TopScale != objNext.TopScale) { j++; continue; } //Объекты с одинаковыми максимальными высотами
                    if (obj.Semantics.Count != objNext.Semantics.Count) { j++; continue; }

                    //Каждая семантика объекта ищется среди семантик следующего объекта
                    //Если хотя бы одна не найдена - объекты не объединяются
                    bool semanticMissing = false;
                    // Each semantic of obj must be Equals to some semantic of objNext. The check
                    // runs in this one direction only, with the counts already required to be
                    // equal.
                    for (int semCount = 0; semCount < obj.Semantics.Count; semCount++)
                    {
                        bool semanticFound = false;
                        for (int semNextCount = 0; semNextCount < objNext.Semantics.Count; semNextCount++)
                        {
                            if (obj.Semantics[semCount].Equals(objNext.Semantics[semNextCount]))
                            {
                                semanticFound = true;
                                break;
                            }
                        }

                        if (!semanticFound)
                        {
                            // A semantic of obj with no match rejects the candidate.
                            semanticMissing = true;
                            break;
                        }

                    }

                    if (semanticMissing) { j++; continue; }//Объекты с одинаковыми семантиками


                    // In an end-to-start join, the candidate's first point duplicates obj's last
                    // point and is skipped. For example, [0,0, 1,1] and [1,1, 2,2] give [0,0, 1,1,
                    // 2,2], and p2 moves to (2,2) so further candidates attach to the new end.
                    if (p2 == p3) //конец первого равен началу второго
                    {
                        obj.List.AddRange(objNext.List.GetRange(2, objNext.List.Count - 2));
                        p2 = p4;
                        count++;
                        // Only the candidate's List points survive in obj. Its Parts, SubObjects
                        // and semantics are not carried over.
                        objects.RemoveAt(j);
                    }
                    else if (p1 == p4) //конец второго равен началу первого
                    {
                        // Here the candidate goes in front of obj without its last point, which
                        // duplicates obj's first point, and p1 moves to the candidate's start. A
                        // candidate running the opposite way, such as [2,2, 1,1] after [0,0, 1,1],
                        // matches neither test and is not joined.
                        obj.List.InsertRange(0, objNext.List.GetRange(0, objNext.List.Count - 2));
                        p1 = p3;
                        count++;
                        objects.RemoveAt(j);
                    }
                    else
                    {
                        // The scan continues from j instead of restarting at i + 1. A candidate
                        // passed over before obj grew is reconsidered only in a later call, which
                        // is why the caller repeats passes until none joins.
                        j++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Удалить лишние семантики
        /// </summary>
        [Attachment("Удалить лишние семантики")]
        public static void ClearSemantics(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });

            if (dr != DialogResult.OK) return;

            // A semantic is kept if its name occurs anywhere in this joined text,
            // case-insensitively, not only if it equals a list entry. With a list joined as "ab |
            // cd", semantics named "AB", "b" and "b | c" are all kept, while "ac" is removed.
            var leaveStr = String.Join(" | ", GisMapObject.GoodSemantics);
            int count = 0;
            ParallelManager.For(
                (string fileName) =>
                {
                    Interlocked.Increment(ref count);
                    worker.ReportProgress(0, String.Format("Обработка файла {0} / {1}", count, ofd.FileNames.Length));

                    var gisMap = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                    for (int i = 0; i < gisMap.Objects.Count; i++)
                    {
                        // j advances only when the semantic stays, because RemoveAt shifts the
                        // next one into slot j.
                        for (int j = 0; j < gisMap.Objects[i].Semantics.Count;)
                        {
                            if (leaveStr.IndexOf(gisMap.Objects[i].Semantics[j].SemanticName, StringComparison.OrdinalIgnoreCase) == -1)
                            {
                                gisMap.Objects[i].Semantics.RemoveAt(j);
                            }
                            else
                            {
                                j++;
                            }
                        }
                        gisMap.Objects[i].Semantics.TrimExcess();

                        // Isoline objects lose every semantic, including those the filter kept.
                        if (gisMap.Objects[i].Type == GisMapObjectType.Isoline)
                        {
                            gisMap.Objects[i].Semantics.Clear();
                        }
                    }
                    StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-new.dat", gisMap);

                    gisMap.Objects.Clear();
                    GC.Collect(); //Очистка сборщика мусора
                },
                ofd.FileNames, "ClearSemantics");

            worker.ReportProgress(0, String.Format("Обработка завершена"));
        }

        /// <summary>
        /// Сортировать по типам объектов (площадные, линии, точки)
        /// </summary>
        [Attachment("Сортировать по типам объектов (площадные, линии, точки)")]
        public static void SortByTypes(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });

            if (dr != DialogResult.OK) return;

            // The three lists collect objects across all selected files and are written only after
            // the last file. Every object stays in memory until then; clearing each map's list
            // below drops only the container.
            var polygons = new List<GisMapObject>();
            var polylines = new List<GisMapObject>();
            var points = new List<GisMapObject>();

            int progress = 0;
            foreach (var fileName in ofd.FileNames)
            {

                worker.ReportProgress(0, String.Format("Обработка файла {0} / {1}", ++progress, ofd.FileNames.Length));

                var gisMap = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                for (int i = 0; i < gisMap.Objects.Count; i++)
                {
                    // Anything that is neither Polygon nor Polyline, Point included, goes into the
                    // points group.
                    if (gisMap.Objects[i].ShapeType == BaseShapeType.Polygon)
                    {
                        polygons.Add(gisMap.Objects[i]);
                    }
                    else if (gisMap.Objects[i].ShapeType == BaseShapeType.Polyline)
                    {
                        polylines.Add(gisMap.Objects[i]);
                    }
                    else
                    {
                        points.Add(gisMap.Objects[i]);
                    }
                }

                gisMap.Objects.Clear();
                GC.Collect(); //Очистка сборщика мусора
            }

            var map = new GisMap();
            map.Objects.AddRange(polygons);
            // All three files are named after the first selected file and are written even when a
            // group is empty.
            StaticSerializer.SerializeToBinary(Path.ChangeExtension(ofd.FileNames[0], null) + "-polygon.dat", map);

            map = new GisMap();
            map.Objects.AddRange(polylines);
            StaticSerializer.SerializeToBinary(Path.ChangeExtension(ofd.FileNames[0], null) + "-polyline.dat", map);

            map = new GisMap();
            map.Objects.AddRange(points);
            StaticSerializer.SerializeToBinary(Path.ChangeExtension(ofd.FileNames[0], null) + "-point.dat", map);


            worker.ReportProgress(0, String.Format("Обработка завершена"));
        }

        /// <summary>
        /// Разрядить точки
        /// </summary>
        [Attachment("Разрядить точки")]
        public static void DischargePoints(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });

            if (dr != DialogResult.OK) return;

            // degree goes to DischargePoints(List<float>, double), which squares it and compares
            // it with squared distances scaled by 1000. With 10, a point can go only when the
            // squared distances to both of its neighbours are below 0.1.
            double degree = 10;

            int count = 0;

            foreach (string fileName in ofd.FileNames)
            {
                worker.ReportProgress(0, String.Format("Обработка файла {0} / {1}", ++count, ofd.FileNames.Length));

                var gisMap = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                // Each call of the action edits only the lists of its own object, so objects are
                // thinned independently of each other.
                Action<GisMapObject> action = o =>
                {
                    //Действие выполняется параллельно
                    DischargePoints(o.List, degree);
                    // After thinning, the points are copied out, the list is cleared and its
                    // Capacity is set to the point count before they are copied back. The object
                    // ends up with a list no larger than its points.
                    var temp = new List<float>(o.List);
                    o.List.Clear();
                    o.List.Capacity = temp.Count;
                    o.List.AddRange(temp);

                    // Each sub-object's List gets the same thinning and trimming. Parts are not
                    // thinned.
                    for (int j = 0; j < o.SubObjects.Count; j++)
                    {
                        DischargePoints(o.SubObjects[j].List, degree);
                        temp = new List<float>(o.SubObjects[j].List);
                        o.SubObjects[j].List.Clear();
                        o.SubObjects[j].List.Capacity = temp.Count;
                        o.SubObjects[j].List.AddRange(temp);
                    }
                };
                ParallelManager.For(action, gisMap.Objects, "DischargePoints");
                StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-new.dat", gisMap);
            }
            worker.ReportProgress(0, String.Format("Обработка завершена") );

            System.Media.SystemSounds.Beep.Play();
        }

        /// <summary>
        /// Разрядить точки подлоджки над одной линией
        /// </summary>
        public static void DischargePoints(List<float> list, double degree = 50)
        {
            degree *= degree; //Возведение в квадрат для сравнения расстояний в квадрате
            int count;
            // Passes repeat until one removes nothing, since every removal gives the points around
            // it new neighbours to be tested against.
            do
            {
                count = 0;
                try
                {
                    // Only interior points are tested: i runs from the second point to the one
                    // before last. The endpoints are never removed, and lists with fewer than
                    // three points are left unchanged.
                    for (int i = 1; i < list.Count / 2 - 1; )
                    {
                        // The three points are rebuilt from the list on every step, odd-index
                        // float first, so after a removal the new neighbour is read at once.
                        Coordinate c1 = Coordinate.FromGeographical(list[(i - 1) * 2 + 1], list[(i - 1) * 2]);
                        Coordinate c2 = Coordinate.FromGeographical(list[(i + 0) * 2 + 1], list[(i + 0) * 2]);
                        Coordinate c3 = Coordinate.FromGeographical(list[(i + 1) * 2 + 1], list[(i + 1) * 2]);
                        // Squared distances are scaled by 1000 and compared with the squared
                        // degree. With the default 50, a point is removable only when both squared
                        // distances are below 2.5.
                        double dist = Coordinate.DistanceSquared(c1, c2) * 1000;
                        double distNext = Coordinate.DistanceSquared(c2, c3) * 1000;
                        double turn = Chart.OpenGL.Visualizer.GetTurn(c2.X, c2.Y, c1.X, c1.Y);
                        double turnNext = Chart.OpenGL.Visualizer.GetTurn(c2.X, c2.Y, c3.X, c3.Y);
                        // dif is the angle between the directions from the middle point to its two
                        // neighbours, folded to at most 180: turns of 350 and 10 give 340, folded
                        // to 20. A value above 150 means the neighbours lie almost opposite each
                        // other, so the middle point barely bends the line.
                        double dif = Math.Max(turn, turnNext) - Math.Min(turn, turnNext);
                        if (dif > 180)
                        {
                            dif = 360 - dif;
                        }

                        if (dif > 150 && dist < degree && distNext < degree)
                        {
                            // The x and y of point i sit at indexes 2i and 2i + 1, and removing
                            // index 2i twice takes both. i is not advanced, so the point that
                            // moved into slot i is tested next.
                            list.RemoveAt((i + 0) * 2);
                            list.RemoveAt((i + 0) * 2); //+ x взялся после удаленных элементов - снова удалить
                            count++;
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
                catch (Exception) { }
            }
            while (count > 0);
            list.TrimExcess();
        }

        /// <summary>
        /// Получить список координат объекта, как точек для расчета в Clipper
        /// </summary>
        public static List<IntPoint> GetIntPoints(IProjection prj, Axis axisX, Axis axisY, BaseGisMapObject obj)
        {
            // Each pair is projected with the given projection, mapped onto the axes' chart range
            // and rounded to the nearest long, giving the integer points Clipper works with.
            // Results must be mapped back with ValueFromChart on the same axes.
            List<IntPoint> list = new List<IntPoint>(obj.List.Count / 2);
            for (int j = 0; j < obj.List.Count / 2; j++)
            {
                double x, y;
                prj.FromGeographical(obj.List[j * 2 + 1], obj.List[j * 2], out x, out y);
                x = axisX.ValueToChart(x);
                y = axisY.ValueToChart(y);
                list.Add(new IntPoint((long)Math.Round(x), (long)Math.Round(y)));
            }
            return list;
        }

        /// <summary>
        /// Получить перечень ячеек для задачи ГИС-Объектов
        /// </summary>
        public static List<List<PointD>> GetCellsForGis(List<AirspaceVolume> volumes, bool reverse = true)
        {
            List<List<PointD>> cells = new List<List<PointD>>();

            double step = RunSettings.Settings.GridLatitudeStep; //Широта
            double step2 = RunSettings.Settings.GridLongitudeStep; //Долгота

            step = 0.5; //Широта
            step2 = 0.5; //Долгота

            // The grid covers the geographic extent of the whole map, or of the given volumes when
            // RunSettings.Settings.IsOBREREN is set.
            BaseCommonLibrary.Bounds bounds = Manager.Map.GetGeographicDimensions(false);

            if (RunSettings.Settings.IsOBREREN)
            {
                bounds = Map.GetGeoDimensions(volumes);
            }

            // The bounds are first widened to whole values: an extent of 30.2 to 31.7 becomes 30
            // to 32.
            bounds.MinX = Math.Floor(bounds.MinX);
            bounds.MaxX = Math.Ceiling(bounds.MaxX);
            bounds.MinY = Math.Floor(bounds.MinY);
            bounds.MaxY = Math.Ceiling(bounds.MaxY);

            //Сдвигаем, чтобы вокруг МДП были кроме границ
            bounds.MinX -= step2 / 4;
            // The shift moves the grid off the whole-value lines. With step 0.5, 30 to 32 becomes
            // 29.875 to 32.375. The loop below then starts columns at 29.875, 30.375 and so on up
            // to 31.875, five columns whose last ends exactly at 32.375.
            bounds.MaxX += 3 * step2 / 4;
            bounds.MinY -= step / 4;
            bounds.MaxY += 3 * step / 4;


            for (double x = bounds.MinX; x <= bounds.MaxX - step2; x += step2)
            {
                for (double y = bounds.MinY; y <= bounds.MaxY - step; y += step)
                {
                    // Each corner is built with y first and projected. The ring lists the corners
                    // in order and repeats c1 at the end to close it, so every cell holds five
                    // points.
                    Coordinate c1 = Coordinate.FromGeographical(y, x);
                    Coordinate c2 = Coordinate.FromGeographical(y + step, x);
                    Coordinate c3 = Coordinate.FromGeographical(y + step, x + step2);
                    Coordinate c4 = Coordinate.FromGeographical(y, x + step2);
                    List<PointD> points = new List<PointD>
                    {
                        new PointD(c1.X, c1.Y),
                        new PointD(c2.X, c2.Y),
                        new PointD(c3.X, c3.Y),
                        new PointD(c4.X, c4.Y),
                        new PointD(c1.X, c1.Y)
                    };
                    cells.Add(points);
                }
            }

            if (reverse)
            {
                //Переворачиваем список, чтобы сначала были более мелкие районы
                //Определение принадлежности ячейки к района идёт с первой
                //А для ГИС мелкие районы более точные
                cells.Reverse();
            }

            return cells;
        }

        /// <summary>
        /// Удалить лишние населенные пункты
        /// Удаляем все объекты Т-владки, если есть соотвествующий объект в объектах Р-владки с одинаковым именем
        /// </summary>
        [Attachment("Удалить лишние населенные пункты")]
        public static void RemoveSettlementsByQuarter(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "MAP Files (*.dat)|*.dat" };

            DialogResult dr = DialogResult.None;
            GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });

            if (dr != DialogResult.OK) return;

            int progress = 0;
            foreach (var fileName in ofd.FileNames)
            {
                worker.ReportProgress(0, String.Format("Обработка файла {0} / {1}", ++progress, ofd.FileNames.Length));

                var gisMap = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);
                int total = 0;
                int count;
                do
                {
                    // Each Captions object removes at most one Settlement with an equal
                    // caption per pass. Passes repeat until a pass removes nothing, so duplicate
                    // captions are removed one per pass.
                    var rObjs = gisMap.Objects.FindAll(o => o.Type == GisMapObjectType.Settlement);
                    // Both lists are rebuilt on every pass, so objects removed in the previous
                    // pass are never matched again.
                    var tObjs = gisMap.Objects.FindAll(o => o.Type == GisMapObjectType.Captions);
                    count = 0;
                    foreach (var obj in tObjs)
                    {
                        // Captions are compared with string ==, an exact, case-sensitive match.
                        var caption = obj.GetCaption();
                        for (int i = 0; i < rObjs.Count; i++)
                        {
                            // With one Captions object "X" and two Settlements "X", the first pass
                            // removes one Settlement and the second pass the other. A third pass
                            // removes nothing and ends the loop.
                            if (caption == rObjs[i].GetCaption())
                            {
                                count++;
                                // The matched Settlement's caption is cleared before it leaves the
                                // map. It is also dropped from rObjs, so later captions in this
                                // pass cannot match it again.
                                rObjs[i].SetCaption(null);
                                gisMap.Objects.Remove(rObjs[i]);
                                rObjs.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    total += count;
                }
                while (count != 0);
                gisMap.Objects.TrimExcess();

                StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-new.dat", gisMap);
            }
            worker.ReportProgress(0, String.Format("Обработка завершена"));

            System.Media.SystemSounds.Beep.Play();
        }

        /// <summary>
        /// Обрезать по границе
        /// </summary>
        [Attachment("Обрезать по границе")]
        public static void CutByBordersAndCells(object sender, DoWorkEventArgs e)
        {
            // An exception that escapes the per-object handling is logged by the outer catch and
            // ends the run. Files already written stay, and later files are not processed. Every
            // return inside the try, cancellation included, leaves before the beep at the end.
            try
            {
                var worker = sender as BackgroundWorker;
                OpenFileDialog ofd = new OpenFileDialog() { Multiselect = true, Title = "Выберите файл .dat", Filter = "Dat Files (*.dat)|*.dat" };

                DialogResult dr = DialogResult.None;
                GuiUtils.InvokeInMainThread(() => { dr = ofd.ShowDialog(); });

                if (dr != DialogResult.OK) return;

                var volumes = new List<AirspaceVolume>();
                GuiUtils.InvokeInMainThread(() =>
                {
                    var w = new GuidesWindow(GuidesListEnum.AirspaceVolume, null, null);
                    w.AllowMultipleChecking = true;
                    w.ShowDialog(null, true, true, true, System.Windows.Forms.FormBorderStyle.Sizable, null, "GuidesWindow.AirspaceVolume", new System.Drawing.Size(700, 350));
                    // Pressing OK with nothing checked gives an empty list, and the count check
                    // below turns that into an early return.
                    if (w.DialogResult == DialogResult.OK)
                    {
                        volumes = w.SelectedItems.ConvertAll(v => v as AirspaceVolume);
                    }
                    w.UnselectAll();
                });

                if (volumes.Count == 0) return;

                List<Coordinate> cs = new List<Coordinate>();
                //Если объединение не по отдельности, то берём объединение территорий
                if (volumes.Count == 1)
                {
                    // With one zone, its border coordinates are used as the clip polygon as they
                    // stand.
                    cs.AddRange(volumes[0].Border);
                }
                else
                {
                    // With several zones, the united borders are saved as new OBREREN zones and the
                    // method returns without cutting any file. If the union is empty, cs stays
                    // empty and the cs.Count check ends the run.
                    var list = AirspaceVolume.UniteBorders(volumes.ConvertAll(v => v.Border.List));

                    //Создаем из объединенных границ МДП справочный объект МДП
                    if (list.Count > 0)
                    {
                        cs.AddRange(list[0]);
                        //добавление всех зон в справочник
                        for (int i = 0; i < list.Count; i++)
                        {
                            var v = new AirspaceVolume();
                            //Code с меткой времени, чтобы коды зон не совпадали
                            v.Type = VolumeType.LCP;
                            v.Code = "MergedVolume-" + DateTime.Now.Ticks;
                            v.Border.AddRange(list[i]);
                            Manager.Map.Volumes.Add(v);
                        }

                        MessageBoxWindow.Show("В результате объединения в спраочники добавлено " + list.Count + " зон МДП", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.None);
                        return;
                    }
                }

                // A border with fewer than four coordinates stops the run before any file is read.
                if (cs.Count < 4) return;

                bool cells = false; //Нарезать по ячейкам
                var cellList = new List<List<PointD>>();

                if (cells)
                {
                    //Формирование ячеек
                    cellList.AddRange(GetCellsForGis(volumes));
                }

                // The run works on its own clone of the projection, so it takes no lock on the
                // shared Coordinate.Projection that the loaders lock.
                var prj = Coordinate.Projection.Clone() as SSPProjection;

                int progress = 0;
                int count = ofd.FileNames.Length;
                foreach (string fileName in ofd.FileNames)
                {
                    if (worker.CancellationPending) { return; } //Отмена
                    worker.ReportProgress(0, String.Format("Обработка файла {0} / {1}", ++progress, count));

                    var gisMap = StaticSerializer.DeserializeFromBinary<GisMap>(fileName);

                    // The extent is computed per file from every object's projected List plus the
                    // border, so the chart mapping below covers both.
                    var bl = new List<BaseCommonLibrary.Bounds>();
                    for (int i = 0; i < gisMap.Objects.Count; i++)
                    {
                        var gisMapObj = gisMap.Objects[i];

                        //Список координат
                        var points = new List<PointD>(gisMapObj.List.Count / 2);
                        for (int j = 0; j < gisMapObj.List.Count / 2; j++)
                        {
                            double x, y;
                            prj.FromGeographical(gisMapObj.List[j * 2 + 1], gisMapObj.List[j * 2], out x, out y);
                            points.Add(new PointD(x, y));
                        }

                        bl.Add(Utils.GetBounds(points));
                    }
                    bl.Add(Utils.GetBounds(cs.ConvertAll(c => new PointD(c.X, c.Y))));

                    // GetCommonBounds combines the collected boxes into the extent that both axes
                    // map from.
                    var common = BaseCommonLibrary.Bounds.GetCommonBounds(bl);
                    bl.Clear();
                    var axisX = new Axis();
                    // Each axis maps its side of that extent onto the integer range 0 to
                    // 0x4000000000000000, and the border is rounded onto that range below. Scaling
                    // x and y separately is affine, so inside tests and intersections keep their
                    // result when mapped back with ValueFromChart.
                    axisX.IntervalOfValues = new BaseCommonLibrary.Interval(common.MinX, common.Width);
                    axisX.IntervalOfChartValues = new BaseCommonLibrary.Interval(0, 0x4000000000000000);
                    var axisY = new Axis();
                    axisY.IntervalOfValues = new BaseCommonLibrary.Interval(common.MinY, common.Height);
                    axisY.IntervalOfChartValues = new BaseCommonLibrary.Interval(0, 0x4000000000000000);
                    List<IntPoint> polygon = new List<IntPoint>(cs.Count);
                    foreach (var c in cs)
                    {
                        polygon.Add(new IntPoint((long)Math.Round(axisX.ValueToChart(c.X)), (long)Math.Round(axisY.ValueToChart(c.Y))));
                    }

                    // Objects whose processing throws are collected here and removed after the
                    // loop.
                    var wrong = new List<GisMapObject>();
                    int error = 0;

                    int gisMapProgress = 0;
                    int gisMapCount = gisMap.Objects.Count;
                    foreach (GisMapObject obj in gisMap.Objects)
                    {
                        if (worker.CancellationPending) { return; } //Отмена
                        worker.ReportProgress(0, String.Format("Обработка файла {0} / {1}; Объекта {2} / {3};",
                            progress, count, ++gisMapProgress, gisMapCount));
                        try
                        {
                            // Only List is converted up front. Each branch then decides what
                            // happens to Parts and SubObjects.
                            var outPoints = GetIntPoints(prj, axisX, axisY, obj);

                            bool isPolygon = obj.ShapeType == BaseShapeType.Polygon;
                            bool isPolyline = obj.ShapeType == BaseShapeType.Polyline;
                            bool isPoint = obj.ShapeType == BaseShapeType.Point;

                            if (isPoint)
                            {
                                //Если не точку не содержит полигон
                                bool isCaught = false;

                                // A point object is kept if any point of its List, or of any
                                // sub-object, lies inside the border polygon, tested in chart
                                // coordinates. Otherwise its List and SubObjects are emptied, so
                                // the final filter drops it unless Parts still holds points.
                                var vl = polygon.ConvertAll(p => new PointD(p.X, p.Y));
                                foreach (var outP in outPoints)
                                {
                                    if (BaseCommonLibrary.RegionService.IsPointInside(outP.X, outP.Y, vl))
                                    {
                                        isCaught = true;
                                        break;
                                    }
                                }

                                if (isCaught == false)
                                {
                                    foreach (var subObj in obj.SubObjects)
                                    {
                                        if (worker.CancellationPending) { return; } //Отмена
                                        var innPoints = GetIntPoints(prj, axisX, axisY, subObj);

                                        foreach (var inn in innPoints)
                                        {
                                            if (BaseCommonLibrary.RegionService.IsPointInside(inn.X, inn.Y, vl))
                                            {
                                                isCaught = true;
                                                break;
                                            }
                                        }

                                        if (isCaught) { break; }
                                    }
                                }

                                if (isCaught == false)
                                {
                                    obj.List.Clear();
                                    obj.SubObjects.Clear();
                                }
                            }
                            else if (isPolyline)
                            {
                                //Исключаем пересечение линий 
                                var l1 = outPoints.ConvertAll(p => new PointD(p.X, p.Y));
                                var l2 = polygon.ConvertAll(p => new PointD(p.X, p.Y));
                                var polygons = new List<List<PointD>>();
                                // IntersectRegions fills polygons with point lists in chart
                                // coordinates. Each list becomes one piece of the object below.
                                Utils.IntersectRegions(l1, l2, polygons, false);

                                // Only List is cut. The old SubObjects and Parts are dropped, and
                                // the pieces replace them.
                                obj.List.Clear();
                                obj.SubObjects.Clear();
                                obj.Parts = null;
                                foreach (var outPs in polygons)
                                {
                                    if (worker.CancellationPending) { return; } //Отмена
                                                                                //делаем в мультиполигон
                                    var geoPoints = new List<float>();
                                    for (int j = 0; j < outPs.Count; j++)
                                    {
                                        double x, y;
                                        prj.ToGeographical(axisX.ValueFromChart(outPs[j].X), axisY.ValueFromChart(outPs[j].Y), out x, out y);
                                        // ToGeographical's outputs are stored y first, then x.
                                        // This mirrors the read order, where the odd-index float
                                        // is passed first, so the pieces keep the file's pair
                                        // layout.
                                        geoPoints.Add((float)y);
                                        geoPoints.Add((float)x);
                                    }
                                    if (obj.Parts == null)
                                    {
                                        obj.Parts = new List<List<float>>();
                                    }
                                    obj.Parts.Add(geoPoints);
                                }

                                // The first piece becomes List and the rest stay in Parts. With no
                                // pieces, List stays empty and Parts stays null, so the object is
                                // dropped at the end.
                                if (obj.Parts != null)
                                {
                                    if (obj.Parts.Count > 0)
                                    {
                                        obj.List.AddRange(obj.Parts[0]);
                                        obj.Parts.RemoveAt(0);
                                    }
                                    if (obj.Parts.Count == 0)
                                    {
                                        obj.Parts = null;
                                    }
                                }
                            }
                            else if (isPolygon)
                            {
                                var solution = new List<ExPolygon>();
                                Clipper c = new Clipper();
                                c.Clear();
                                // The outer ring and every sub-object ring all go in as subject,
                                // and the border goes in as clip. The intersection comes back as
                                // ExPolygon values, each an outer ring with its holes.
                                c.AddPolygon(outPoints, PolyType.ptSubject);
                                c.AddPolygons(obj.SubObjects.ConvertAll(subObj => GetIntPoints(prj, axisX, axisY, subObj)), PolyType.ptSubject);
                                c.AddPolygon(polygon, PolyType.ptClip);
                                var solution1 = new List<ExPolygon>();

                                var successed = c.Execute(ClipType.ctIntersection, solution1);

                                // If Execute reports failure, the object is skipped and written
                                // out unchanged, not cut.
                                if (!successed)
                                {
                                    continue;
                                }

                                if (cells == false)
                                {
                                    solution.AddRange(solution1);
                                }
                                else
                                {
                                    foreach (var cellPoints in cellList)
                                    {
                                        if (worker.CancellationPending) { return; } //Отмена

                                        //делаем список координат ячейки
                                        var pl = new List<IntPoint>(cellPoints.Count);
                                        for (int j = 0; j < cellPoints.Count; j++)
                                        {
                                            pl.Add(new IntPoint((long)Math.Round(axisX.ValueToChart(cellPoints[j].X)), (long)Math.Round(axisY.ValueToChart(cellPoints[j].Y))));
                                        }

                                        //определяем принадлежность полигона из объектов к ячейке
                                        //полигон выдаем как результат если только он принадлежит зоне МДП
                                        foreach (var poly in solution1)
                                        {
                                            if (worker.CancellationPending) { return; } //Отмена
                                            c.Clear();
                                            c.AddPolygon(poly.outer, PolyType.ptSubject);
                                            c.AddPolygons(poly.holes, PolyType.ptSubject);
                                            c.AddPolygon(pl, PolyType.ptClip);

                                            var solution2 = new List<ExPolygon>();
                                            successed = c.Execute(ClipType.ctIntersection, solution2);
                                            if (successed)
                                            {
                                                solution.AddRange(solution2);
                                            }
                                        }
                                    }
                                }

                                // Each ExPolygon is split by LibTessDotNet into simple polygons of
                                // at most maxInput vertices. Holes become part of the piece shapes
                                // instead of separate rings.
                                var polygons = new List<List<PolygonPoint>>();
                                int maxInput = 2000;

                                foreach (var poly in solution)//делаем из линий и колец полигоны которые подходят к сдам
                                {
                                    Tess tess = new Tess();
                                    if (worker.CancellationPending) { return; } //Отмена

                                    var points = poly.outer;
                                    var cms = new Polygon(points.ConvertAll(p => new PolygonPoint() { X = p.X, Y = p.Y }));

                                    //входные первичные точки
                                    var input = new ContourVertex[cms.Count];
                                    for (int ip = 0; ip < cms.Count; ip++)
                                    {
                                        input[ip].Position = new Vec3() { X = cms[ip].X, Y = cms[ip].Y };
                                    }
                                    // The outer contour keeps its own orientation and holes are
                                    // forced counter-clockwise. With the EvenOdd rule below, an
                                    // area inside both an outer ring and a hole counts as outside
                                    // either way.
                                    tess.AddContour(input, cms.Orientation);

                                    foreach (var pl in poly.holes)
                                    {
                                        var ppp = pl.ConvertAll(p => new PolygonPoint() { X = p.X, Y = p.Y });
                                        var inp = new ContourVertex[ppp.Count];
                                        for (int ip = 0; ip < ppp.Count; ip++)
                                        {
                                            inp[ip].Position = new Vec3() { X = ppp[ip].X, Y = ppp[ip].Y };
                                        }
                                        tess.AddContour(inp, ContourOrientation.CounterClockwise);
                                    }

                                    // poly_size is both the limit passed to Tessellate and the
                                    // stride of tess.Elements. Element g owns the indices from
                                    // g·poly_size to g·poly_size + poly_size − 1, with −1 filling
                                    // unused slots. For example, with poly_size 4 a triangle reads
                                    // three indices and one −1, which is skipped.
                                    int poly_size = Math.Min(maxInput, points.Count);
                                    //разделение полигона на составные части
                                    tess.Tessellate(WindingRule.EvenOdd, ElementType.Polygons, poly_size);
                                    var ups = new PolygonSet();
                                    for (int gnp = 0; gnp < tess.ElementCount; gnp++)
                                    {
                                        var p = new Polygon();
                                        for (int pp = 0; pp < poly_size; pp++)
                                        {
                                            int pps = tess.Elements[gnp * poly_size + pp];
                                            if (pps != -1)
                                            {
                                                p.Add(new PolygonPoint() { X = tess.Vertices[pps].Position.X, Y = tess.Vertices[pps].Position.Y });
                                            }
                                        }
                                        ups.Add(p);
                                    }

                                    polygons.AddRange(ups);
                                }

                                // The pieces replace the object's geometry. SubObjects are cleared
                                // because the holes are now cut out of the pieces.
                                obj.List.Clear();
                                obj.SubObjects.Clear();
                                obj.Parts = null;

                                foreach (var addPoints in polygons)
                                {
                                    if (worker.CancellationPending) { return; } //Отмена

                                    var geoPoints = new List<float>();
                                    for (int j = 0; j < addPoints.Count; j++)
                                    {
                                        double x, y;
                                        prj.ToGeographical(axisX.ValueFromChart(addPoints[j].X), axisY.ValueFromChart(addPoints[j].Y), out x, out y);
                                        geoPoints.Add((float)y);
                                        geoPoints.Add((float)x);
                                    }
                                    // Each piece is closed by repeating its first point at the
                                    // end.
                                    geoPoints.Add(geoPoints[0]);
                                    geoPoints.Add(geoPoints[1]);

                                    if (obj.Parts == null)
                                    {
                                        obj.Parts = new List<List<float>>();
                                    }
                                    obj.Parts.Add(geoPoints);
                                }

                                if (obj.Parts != null)
                                {
                                    if (obj.Parts.Count > 0)
                                    {
                                        obj.List.AddRange(obj.Parts[0]);
                                        obj.Parts.RemoveAt(0);
                                    }
                                    if (obj.Parts.Count == 0)
                                    {
                                        obj.Parts = null;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            int n = gisMap.Objects.IndexOf(obj);
                            // A failing object is only recorded here, because removing it now
                            // would change gisMap.Objects during the foreach over it.
                            wrong.Add(obj);
                            error++;
                        }
                    }
                    if (wrong.Count > 0)
                    {
                        wrong.ForEach(obj => gisMap.Objects.Remove(obj));
                    }

                    var newGisMap = new GisMap();
                    foreach (var obj in gisMap.Objects)
                    {
                        if (worker.CancellationPending) { return; } //Отмена
                        // Empty parts and sub-objects are pruned. An object is kept only if List,
                        // Parts or SubObjects still holds something, so objects emptied by the cut
                        // leave the map.
                        if (obj.Parts != null) obj.Parts.RemoveAll(p => p.Count == 0);
                        obj.SubObjects.RemoveAll(so => so.List.Count == 0);

                        if (obj.List.Count > 0 || (obj.Parts != null && obj.Parts.Count > 0) || obj.SubObjects.Count > 0)
                        {
                            newGisMap.Objects.Add(obj);
                        }
                    }

                    // Each cut file is written as "-cut.dat" beside its input before the next file
                    // is read.
                    StaticSerializer.SerializeToBinary(Path.ChangeExtension(fileName, null) + "-cut.dat", newGisMap);
                }
            }
            catch (Exception ex)
            {
                // The exception goes to Utils.Log, and the beep below still plays.
                Utils.Log.Add(ex);
            }

            System.Media.SystemSounds.Beep.Play();
        }
        #endregion
    }
}
