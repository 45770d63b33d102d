namespace ZENDALOR.RPLFileParse
{
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Permissions;

    /// <summary>
    /// Интерфейс доступа к файлам РПЛ
    /// </summary>
    public interface IRPLFileAccessor
    {
        /// <summary>
        /// Список файлов РПЛ в директории
        /// </summary>
        /// <returns>список файлов РПЛ в директории</returns>
        List<string> GetFilesList();

        /// <summary>
        /// Возвращает открытый на чтение рабочий поток для файла РПЛ
        /// </summary>
        /// <param name="RPLFileName">имя файла РПЛ</param>
        /// <returns>поток файла РПЛ</returns>
        StreamReader GetFileBody(string RPLFileName);
    }
}
