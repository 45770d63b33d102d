/*
 * A window that drives IncomingRPLFilesManager. One button reads RPL files and shows each newly
 * read file with its error count and messages. A second button reads again and writes the first
 * parsed file back out under a name built by SetFileNameData, and the third button does nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZENDALOR.RPLFileParse
{
    public partial class frmRPLFileParsing_Main : Form
    {
        /// <summary>
        /// Created once per window, so its RPLFilesToAnalize list keeps growing with every run.
        /// </summary>
        IncomingRPLFilesManager RPLProcessModel;

        public frmRPLFileParsing_Main()
        {
            InitializeComponent();
            if (DesignMode )
                return;
            RPLProcessModel = new IncomingRPLFilesManager();
        }

        private void btnRunProcess_Click(object sender, EventArgs e)
        {
            // Files from earlier clicks remain in the list; the display skips this many so that
            // only the new ones are shown.
            int alreadyRead = RPLProcessModel.RPLFilesToAnalize.Count;
            RPLProcessModel.ProcessIncomingRPLFiles();
            // Shows what this run read: each file with its errors.
            MessageBox.Show(string.Join(Environment.NewLine, RPLProcessModel.RPLFilesToAnalize.Skip(alreadyRead).Select(f =>
                f.FileName + ": " + f.FoundedErrors.Count + string.Concat(f.FoundedErrors.Select(er => Environment.NewLine + "  " + er.RowPos + ": " + er.ErrorMsg)))), Text);
        }

        private void btnTestSaveRPLFile_Click(object sender, EventArgs e)
        {
            RPLFile_SyntaxAnalizeData rplFileDataToSave = new RPLFile_SyntaxAnalizeData();
            rplFileDataToSave.SetFileNameData("AFL", 2001, RPLStdTypes.Seasons.Winter, 153, RPLStdTypes.RPLFileType.RPLType);
            // Each click parses the files again and appends them, so the list holds repeated
            // entries after several clicks.
            RPLProcessModel.ProcessIncomingRPLFiles();
            // With no file read there is nothing to write.
            if (RPLProcessModel.RPLFilesToAnalize.Count == 0)
                return;
            // Index 0 is always the first file parsed by the first run, whichever button started
            // it.
            RPLFile_SyntaxAnalizeData rplFileAnalized = RPLProcessModel.RPLFilesToAnalize[0];
            string writeFileName = rplFileDataToSave.FileName;

            // The relative name resolves against the working directory, and any existing file with
            // that name is overwritten.
            System.IO.StreamWriter fileToWrite = new System.IO.StreamWriter(writeFileName);
            rplFileAnalized.WriteRPLToFile(fileToWrite);
            fileToWrite.Flush();
            fileToWrite.Dispose();


        }
        /// <summary>
        /// The handler is wired to the third button but has no body.
        /// </summary>
        private void btnRunTest1_DataRetrieve_Click(object sender, EventArgs e)
        {

        }
    }
}
