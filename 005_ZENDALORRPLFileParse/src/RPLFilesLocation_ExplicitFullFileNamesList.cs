using System;
using System.Collections.Generic;
using System.IO;

namespace ZENDALOR.RPLFileParse
{
    /// <summary>
    /// Reads from an explicit list of full file names; the list entry is both the name and the path
    /// to open.
    /// </summary>
    public class RPLFilesLocation_ExplicitFullFileNamesList : IRPLFileAccessor
    {
        /// <summary>
        /// В этом случае и абсолютное, и локальное имя файла - RPLFileName - это полное имя файла.
        /// </summary>
        List<string> _FullFileNames;
        public RPLFilesLocation_ExplicitFullFileNamesList(List<String> FullFileNames)
        {
            // Takes a copy of the list, so later changes to the caller's list are not seen.
            _FullFileNames = new List<string>(FullFileNames);
        }
        #region IRPLFileAccessor Members

        public List<string> GetFilesList()
        {
            // Returns the internal list itself, so a caller that edits it changes the list this
            // accessor reads from.
            return _FullFileNames;
        }

        public StreamReader GetFileBody(string RPLFileName)
        {
            return new StreamReader(RPLFileName);
        }

        #endregion
    }
}
