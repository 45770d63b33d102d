/*
 * Turns a SpecialListView's contents into an HTML fragment, prints an HTML string or file, and
 * styles the text with inline CSS helpers. Tabular variants give a header row of visible columns
 * in on-screen order, then one row per item with per-cell font and colour styles; other variants
 * give plain item text joined by a separator. Print saves an HTML string under a Reports folder
 * and hands the file to PrintFile. PrintFile either opens it in a WebBrowserWindow or starts an
 * external printManager process, which OnPrintProcessExited disposes when it ends. Print and
 * PrintFile log exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;
using System.ComponentModel;

namespace ControlsAndWindows
{
    [Serializable]
    [TypeConverter(typeof(ExpandConverter))]
    public static class ReportService
    {
        /// <summary>
        /// Преобразует содержимое SpecialListView в html-таблицу
        /// </summary>
        /// <param name="slv"></param>
        /// <param name="printVariant"></param>
        /// <returns></returns>
        public static string SpecialListViewToHtmlTable(SpecialListView slv, PrintVariants printVariant)
        {
            StringBuilder sb = new StringBuilder();

            // Only FullTable and SelectedRows produce a table. For other variants columns stays
            // null and is read only inside the isTable branches.
            bool isTable = printVariant == PrintVariants.FullTable || printVariant == PrintVariants.SelectedRows;

            List<ColumnHeaderInfo> columns = null;

            if (isTable)
            {
                sb.AppendLine("<table border=\"1\" cellpadding=\"5\">");

                columns = new List<ColumnHeaderInfo>(slv.ListView.Columns.Count);

                for (int i = 0; i < slv.ListView.Columns.Count; i++)
                {
                    // Each column must be a ColumnHeaderInfo. Hidden columns are dropped from both
                    // the header and the rows.
                    if ((slv.ListView.Columns[i] as ColumnHeaderInfo).Visible) columns.Add(slv.ListView.Columns[i] as ColumnHeaderInfo);
                }

                // Sorting by DisplayIndex puts columns in the order the user sees after dragging
                // them. For example, A(2), B(0), C(1) is written as B, C, A.
                columns.Sort((ch1, ch2) => { return ch1.DisplayIndex.CompareTo(ch2.DisplayIndex); });

                sb.AppendLine("<tr>");

                for (int i = 0; i < columns.Count; i++)
                {
                    ColumnHeaderInfo column = columns[i];

                    sb.AppendLine("<td>");

                    string fontString = FontToStringForInlineStyle(slv.Font);

                    sb.AppendLine(string.Format("<span style=\"{0}\">", fontString));
                    sb.AppendLine("<b>");

                    sb.AppendLine(BaseCommonLibrary.ReportMaker.Text(column.Text));

                    sb.AppendLine("</b>");
                    sb.AppendLine("</span>");
                    sb.AppendLine("</td>");
                }

                sb.AppendLine("</tr>");
            }

            List<ListViewItem> items;

            // The items are copied while the Items collection is locked, so the loops below work
            // on this local snapshot rather than on the live collection.
            lock (slv.ListView.Items)
            {
                // FullTable and FullTableContent take every item; any other variant takes only the
                // selected items.
                if (printVariant == PrintVariants.FullTable || printVariant == PrintVariants.FullTableContent)
                {
                    items = new List<ListViewItem>(slv.ListView.Items.Count);

                    for (int i = 0; i < slv.ListView.Items.Count; i++) items.Add(slv.ListView.Items[i]);
                }
                else
                {
                    items = new List<ListViewItem>(slv.ListView.SelectedItems.Count);

                    for (int i = 0; i < slv.ListView.SelectedItems.Count; i++) items.Add(slv.ListView.SelectedItems[i]);
                }
            }

            // When a PrintItemContent delegate is set, items are separated by
            // PrintItemContentSeparator; otherwise by a line break. Either way the separator goes
            // through the same ReportMaker.Text conversion as the item text.
            string endItemStr = BaseCommonLibrary.ReportMaker.Text(slv.PrintItemContent != null ? slv.PrintItemContentSeparator : "\r\n");

            for (int i = 0; i < items.Count; i++)
            {
                ListViewItem item = items[i];

                if (isTable)
                {
                    sb.AppendLine("<tr>");

                    for (int j = 0; j < columns.Count; j++)
                    {
                        // Sub-items are looked up by the column's Name, so every row needs a
                        // sub-item keyed with that name.
                        ListViewItem.ListViewSubItem subItem = item.SubItems[columns[j].Name];

                        // The cell style joins the font part and the colour part with a space, for
                        // example "font-family: Arial; ... color:Red; background-color:White;".
                        string styleString = FontToStringForInlineStyle(subItem.Font);
                        styleString += " " + ColorsToStringForInlineStyle(subItem.ForeColor, subItem.BackColor);

                        sb.AppendLine("<td>");

                        //подкрутим строку таким образом, чтобы \r\n были заменены на <br/> и < и > на html-эквиваленты
                        sb.AppendLine(string.Format("<span style=\"{0}\">", styleString));
                        sb.AppendLine(BaseCommonLibrary.ReportMaker.Text(subItem.Text));
                        sb.AppendLine("</span>");
                        sb.AppendLine("</td>");
                    }

                    sb.AppendLine("</tr>");
                }
                else
                {
                    // The separator goes only between items, never before the first: three items
                    // give item, sep, item, sep, item.
                    if (i > 0) sb.AppendLine(endItemStr);

                    // The delegate receives the item's Tag. Without a delegate, Tag.ToString() is
                    // used, so Tag must be non-null in that case.
                    if(slv.PrintItemContent != null){

                       sb.AppendLine(BaseCommonLibrary.ReportMaker.Text(slv.PrintItemContent(item.Tag))); 
                    }else{

                       sb.AppendLine(BaseCommonLibrary.ReportMaker.Text(item.Tag.ToString()));
                }
                }
            }

            if (isTable)
            {
                sb.AppendLine("</table>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Построение части строки объявления стиля на основе шрифта - без кавычек, которые также входят в объявление
        /// </summary>
        /// <param name="font"></param>
        /// <returns></returns>
        public static string FontToStringForInlineStyle(Font font)
        {
            string result = "";

            result += "font-family: " + font.FontFamily.Name + ";";
            // The size is SizeInPoints times 1.4, truncated to an int, with no unit added. For
            // example, 8.25pt gives 11.55, which becomes 11.
            result += " font-size:" + ((int)(font.SizeInPoints * 1.4)).ToString().Replace(',', '.') + ";"; // патч на местный shit
            result += " font-weight:" + (font.Bold ? "bold" : "normal") + ";";
            result += " font-style:" + (font.Italic ? "italic" : "normal") + ";";

            return result;
        }

        public static string ColorsToStringForInlineStyle(Color? color, Color? backgroundColor)
        {
            string result = "";

            if (color != null) result += "color:" + ColorToString((Color)color) + ";";
            // The background part always starts with a space, because both branches of the
            // conditional give " ".
            if (backgroundColor != null) result += (result.Length > 0 ? " " : " ") + "background-color:" + ColorToString((Color)backgroundColor) + ";";

            return result;
        }

        /// <summary>
        /// Преобразует цвет в его текстовое представление. Если цвет именованный - возвращается его имя, иначе - его числовой hex-код
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string ColorToString(System.Drawing.Color color)
        {
            // Only RGB is written, as two lowercase hex digits per channel, and alpha is dropped.
            // Color.FromArgb(255, 0, 128) gives "#ff0080", while Color.Red gives "Red".
            if (!color.IsNamedColor) return "#" + color.R.ToString("x2") + color.G.ToString("x2") + color.B.ToString("x2");

            return color.Name;
        }

        /// <summary>
        /// Печать документа. Строку со сформированным HTML-документом можно легко получить с помощью функции SpecialListViewToHtmlTable
        /// </summary>
        /// <param name="htmlDoc">Строка, содержащая сформированный HTML-документ</param>
        /// <param name="isLandscape">Книжная ориентация по пумолчанию</param>
        /// <param name="showPreview">Показывать ли окно предварительного просмотра - по умолчанию, да</param>
        /// <param name="useQT">Если <c>true</c>, в Linux будет использоваться утилита PrintManagerQt вместо PrintManager</param>
        public static void Print(string htmlDoc, bool isLandscape = false, bool showPreview = true, bool useQT = false)
        {
            try
            {
                //поиск \Reports в каталоге приложения, иначе создание
                string dirPath = Path.Combine(Utils.GetStartupPath(), "Reports");

                // A failure to create the folder is only logged. The write below then fails and is
                // caught and logged by the outer handler.
                if (!Directory.Exists(dirPath))
                {
                    try
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    catch (Exception e)
                    {
                        Log.Add(e);
                    }
                }

                //имя файла для сохранения результата
                string fileName = Path.GetFileNameWithoutExtension(Path.GetTempFileName());

                fileName = fileName + ".html";

                fileName = Path.Combine(dirPath, fileName);
                
                Encoding enc = Encoding.UTF8;
                // The file is written as UTF-8 and then passed to PrintFile with the same flags.
                File.WriteAllText(fileName, htmlDoc, enc);

                PrintFile(fileName, isLandscape, showPreview, useQT);
                
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }

        /// <summary>
        /// Печать файла
        /// </summary>
        public static void PrintFile(string fileName, bool isLandscape = false, bool showPreview = true, bool useQT = false)
        {
            try
            {
                // The built-in browser window is used only when the setting is on and useQT is
                // false; otherwise the external print program is started.
                if (RunSettings.Settings.UseWinFormsWebBrowser && !useQT)
                {
                    WebBrowserWindow wbw = new WebBrowserWindow();

                    wbw.WebBrowser.Navigate("file://" + fileName);

                    wbw.PathToFile = fileName;

                    //сам хидер и все остальное находятся в HTML
                    // WebBrowserWindow always shows its print button.
                    wbw.DockOutToForm(null);
                }
                else
                {
                    string args = "";

                    // Landscape is signalled by leaving out -portrait. showPreview true with
                    // isLandscape false gives " -use_preview -portrait -file \"<path>\"".
                    if (showPreview) args += " -use_preview";
                    if (!isLandscape) args += " -portrait";
                    

                    args = args + " -file \"" + fileName + "\"";

                    Process printProcess = new Process();

                    // The executable sits next to the application, with ".exe" appended except on
                    // Linux.
                    string printManagerPath = Path.Combine(Application.StartupPath, "printManager" + (RunSettings.Linux ? string.Empty : ".exe") );

                    printProcess.StartInfo = new ProcessStartInfo(printManagerPath, args);
                    // EnableRaisingEvents must be set or Exited never fires and the process object
                    // is never disposed. Nothing waits for the process, so the call returns right
                    // after Start.
                    printProcess.EnableRaisingEvents = true;
                    printProcess.Exited += OnPrintProcessExited;
                    printProcess.Start();
                }
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }

        //заглушка с утилизатором (утилизатор сломался)
        static void OnPrintProcessExited(object sender, EventArgs e)
        {
            Process pr = sender as Process;

            // The handler is detached before disposal, and any exception from Dispose is swallowed
            // so it cannot escape the event callback.
            pr.Exited -= OnPrintProcessExited;

            try
            {
                pr.Dispose();
            }
            catch (Exception) { }
        }
    }
}
