using System;
using System.Runtime.InteropServices;

namespace ControlsAndWindows
{
    /// <summary>
    /// Обертка для внешних функций карты
    /// </summary>
    public class MapExports
    {
        /// <summary>
        /// Native library name, resolved by the platform loader on the first call. Every DllImport
        /// in this class binds to it, so the DLL must be findable on the process search path.
        /// </summary>
        const string GisVecEx = "gisvecex";

        /// <summary>
        /// Загрузка в GIS карту информации из файла SXF. 
        /// При этом данные из sxf файла сохраняются в указанном файле .map и к карте применяется указанный файл .rsc.
        /// </summary>
        /// <param name="namesxf">Имя загружаемого файла</param>
        /// <param name="namemap">Имя создаваемой карты</param>
        /// <param name="namersc">Имя файла описателя объектов</param>
        /// <returns>Текущая карта (ненулевое значение)</returns>
        [DllImport(GisVecEx, CharSet = CharSet.Ansi)]
        public static extern int LoadSxfToMap(string namesxf, string namemap, string namersc, Int32 handle);
    }
}
