using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZENDALOR.RPLFileParse
{
    /// <summary>
    /// Reads plan files from one local folder and hands out their local names; GetFileBody joins a
    /// name back onto that folder.
    /// </summary>
    public class RPLFilesLocation_InLocalDirectory : IRPLFileAccessor
    {
        string _RPLFilesDirectory;
        public RPLFilesLocation_InLocalDirectory(string RPLFilesDirectory)
        {
            _RPLFilesDirectory = RPLFilesDirectory;

        }
        /// <summary>
        ///Возвращает локальные имена файла РПЛ 
        /// </summary>
        /// <returns></returns>
        public List<string> GetFilesList()
        {
             // Only files with the .rpl extension are listed; subfolders are not searched.
             List<string> allRPLFileNames =
                 Directory.EnumerateFiles(_RPLFilesDirectory, "*.rpl").ToList<string>();

             List<string> rtnFileNamesList = new List<string>();
             FileInfo fi; string locFileName;
             foreach ( string fName in allRPLFileNames)
             {
                 // Only the local name is returned, so callers must go through GetFileBody to open
                 // the file, which joins it back onto the folder.
                 fi = new FileInfo(fName);
                 locFileName = fi.Name;
                 rtnFileNamesList.Add(locFileName);
             }
             return rtnFileNamesList;
        }
        /// <summary>
        /// Возвращает поток, содержащий ифнормацию из файла.
        /// </summary>
        /// <param name="RPLFileName"></param>
        /// <returns></returns>
        public StreamReader GetFileBody(string RPLFileName)
        {
            /*
             * В _RPLFilesDirectory хранится абсолютное имя каталога, а в RPLFileName - локальное имя файла.
             * */
            return new StreamReader(Path.Combine(_RPLFilesDirectory, RPLFileName));
        }
    }
}
