using System.Collections.Generic;
using System.IO;

namespace ZENDALOR.RPLFileParse
{
    public class IncomingRPLFilesManager
    {
        IRPLFileAccessor RPLFileAccess; 

        public IncomingRPLFilesManager()
        {
            // The default folder is the working directory, the one the window also writes its test
            // file to; use the other constructor to read from another location.
            RPLFileAccess = new RPLFilesLocation_InLocalDirectory(Directory.GetCurrentDirectory());
            _RPLFilesToAnalize = new List<RPLFile_SyntaxAnalizeData>();
        }

        public IncomingRPLFilesManager(IRPLFileAccessor RPLFileAccessor)
        {
            RPLFileAccess = RPLFileAccessor;
            _RPLFilesToAnalize = new List<RPLFile_SyntaxAnalizeData>();
        }

        List <RPLFile_SyntaxAnalizeData> _RPLFilesToAnalize;
        /// <summary>
        /// Обработанные входящие файлы
        /// </summary>
        public List<RPLFile_SyntaxAnalizeData> RPLFilesToAnalize
        {
            get { return _RPLFilesToAnalize; }
        }
        /// <summary>
        /// Each call appends to RPLFilesToAnalize without clearing it, so calling twice lists the
        /// same files twice.
        /// </summary>
        public void ProcessIncomingRPLFiles()
        {
            //Receive list of files to process
            List<string> fileNameList = RPLFileAccess.GetFilesList();
            StreamReader reader;
            RPLFile_SyntaxAnalizeData rplOneFileData;
            foreach (string rplOneFileName in fileNameList)
            {
                //Get RPL file
                reader = RPLFileAccess.GetFileBody (rplOneFileName);
                rplOneFileData = new RPLFile_SyntaxAnalizeData();
                // The result holds its own error list; failures are not raised, so check
                // FoundedErrors on each entry.
                rplOneFileData.ReadRPLFile(rplOneFileName, reader);
                _RPLFilesToAnalize.Add(rplOneFileData);
                reader.Dispose();
            }
        }
    }
}
