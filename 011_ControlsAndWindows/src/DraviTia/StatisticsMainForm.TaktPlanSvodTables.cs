/*
 * Produces HTML report files from fixed in-memory sample records. initTPST fills the shared fields
 * with OPVDTaktPlan, OPVDTaktPlanAction and OPVDSvodTable fixtures and with the template and
 * output paths, and it must run before the other methods because they read those fields. The two
 * button handlers call createTPTable and createSTTable. Each of these reads an HTML template with
 * _TextEncodinc, appends rows built by createTPRow or createSTRow from cells made by
 * createTableParam, closes the table and writes the result to a new numbered file. id2nameST fills
 * display names on OPVDSvodTable records from _RcList and _SectorsList, and _HtmFileNameNumber is
 * shared state that numbers the output files of both table kinds from one sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;



namespace DraviTia
{
    public partial class StatisticsMainForm : Form
    {
        public void initTPST()
        {
            // The two plans differ only in id, telegramm and idTelegramm. _taktPlan1 is the one
            // createTPTable renders, while _taktPlan2.time1 is the base for time2 in the
            // OPVDSvodTable records built here, in makeSTList and in GetSTByDay.
            _taktPlan1 = new OPVDTaktPlan(); 
            _taktPlan1.id = 1; 
            // DateTime.Parse uses the current culture, so the day and month order of this literal,
            // and of every date literal in this file, depends on the machine's settings.
            _taktPlan1.date = DateTime.Parse( "01.06.2006"); 
            _taktPlan1.dateCreate = DateTime.Parse("01.06.2006");
            _taktPlan1.idFirs = 3;
            _taktPlan1.idSector = 4;
            _taktPlan1.nps = 20;
            _taktPlan1.pdps = 20;
            _taktPlan1.time1 = 10;
            // time2 is time1 plus 3599, so this plan's range runs from 10 to 3609, which
            // createTPRow prints as "10-3609".
            _taktPlan1.time2 = _taktPlan1.time1 + 3599;
            _taktPlan1.zagruz = 15;
            _taktPlan1.telegramm = "Телеграмма";
            _taktPlan1.idTelegramm = 1;
            _taktPlan1.author = "Иванов И.И.";

            _taktPlan2 = new OPVDTaktPlan();
            _taktPlan2.id = 2;
            _taktPlan2.date = DateTime.Parse("01.06.2006");
            _taktPlan2.dateCreate = DateTime.Parse("01.06.2006");
            _taktPlan2.idFirs = 3;
            _taktPlan2.idSector = 4;
            _taktPlan2.nps = 20;
            _taktPlan2.pdps = 20;
            _taktPlan2.time1 = 10;
            _taktPlan2.time2 = _taktPlan2.time1 + 3599;
            _taktPlan2.zagruz = 15;
            _taktPlan2.telegramm = "060456";
            _taktPlan2.idTelegramm = 0;
            _taktPlan2.author = "Иванов И.И.";


            // Both actions are linked to _taktPlan1, both by the object reference and by its id.
            // They differ only in id, telegramm, adress and realized.
            _taktPlanAction1 = new OPVDTaktPlanAction();
            _taktPlanAction1.id=1;
            _taktPlanAction1.taktPlan = _taktPlan1;
            _taktPlanAction1.idPlan = _taktPlan1.id;
            _taktPlanAction1.telegrammType = "type";
            _taktPlanAction1.telegrammNum = "DDHHMM";
            _taktPlanAction1.telegramm = "tel";
            _taktPlanAction1.adress = "adress";
            _taktPlanAction1.realized = 0;

            _taktPlanAction2 = new OPVDTaktPlanAction();
            _taktPlanAction2.id = 2;
            _taktPlanAction2.taktPlan = _taktPlan1;
            _taktPlanAction2.idPlan = _taktPlan1.id;
            _taktPlanAction2.telegrammType = "type";
            _taktPlanAction2.telegrammNum = "DDHHMM";
            _taktPlanAction2.telegramm = "tel 2";
            _taktPlanAction2.adress = "adress 2";
            _taktPlanAction2.realized = 1;

            // _svodTable1 takes its time2 from _taktPlan2.time1 (10 + 3599 = 3609) and its actual
            // range is 30 to 3629. Its timeFact1 is the base for timeFact2 in every record that
            // makeSTList and GetSTByDay build.
            _svodTable1 = new OPVDSvodTable();
            _svodTable1.id = 2;
            _svodTable1.date = DateTime.Parse("01.06.2006");
            _svodTable1.idFirs = 3;
            _svodTable1.idSector = 4;
            _svodTable1.nps = 20;
            _svodTable1.pdps = 20;
            _svodTable1.time1 = 10;
            _svodTable1.time2 = _taktPlan2.time1 + 3599;
            _svodTable1.zagruz = 15;
            _svodTable1.timeFact1 = 30;
            _svodTable1.timeFact2 = _svodTable1.timeFact1 + 3599;
            _svodTable1.zagruzFact = 16;

            // Both lists start empty here. makeSTList appends to _stList, and GetSTByDay clears
            // and refills _stDayList.
            _stList = new List<OPVDSvodTable>();
            _stDayList = new List<OPVDSvodTable>();


            // _strTP and _strST are the HTML templates that rows are appended to. _strTPTemp and
            // _strSTTemp are base names for the output files, and the file counter is inserted in
            // front of their last four characters, ".htm".
            _strTP = _WorkDir + "/Data/Exp/utf_tp.htm";
            _strTPTemp = _WorkDir + "/Data/Exp/utf_tpT.htm";

            _strST = _WorkDir + "/Data/Exp/utf_st.htm";
            _strSTTemp = _WorkDir + "/Data/Exp/utf_stT.htm";

        }

        /// <summary>
        /// Appends six fixed records to _stList without clearing it first, so a second call leaves
        /// twelve records with duplicated ids. Ids 2 to 6 are dated dt, and id 7 carries the date
        /// parsed from "02.06.2006". Each record reads _taktPlan2 and _svodTable1, so initTPST must
        /// have run first.
        /// </summary>
        public void makeSTList()
        {
            DateTime dt;
            dt = DateTime.Parse("01.06.2006").Date;
            OPVDSvodTable svodTable;


            svodTable = new OPVDSvodTable();
            svodTable.id = 2;
            svodTable.date = dt;
            svodTable.idFirs = (320);
            svodTable.idSector = (880);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;

            // Names are resolved before the record is added, so each stored record already carries
            // nameFirs and nameSector whenever a match exists.
            id2nameST(svodTable);
            _stList.Add(svodTable);

            svodTable = new OPVDSvodTable();
            svodTable.id = 3;
            svodTable.date = dt;
            svodTable.idFirs = (320);
            svodTable.idSector = (880);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stList.Add(svodTable);

            svodTable = new OPVDSvodTable();
            svodTable.id = 4;
            svodTable.date = dt;
            svodTable.idFirs = (3);
            svodTable.idSector = (1041);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stList.Add(svodTable);

            svodTable = new OPVDSvodTable();
            svodTable.id = 5;
            svodTable.date = dt;
            svodTable.idFirs = (3);
            svodTable.idSector = (1041);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stList.Add(svodTable);

            svodTable = new OPVDSvodTable();
            svodTable.id = 6;
            svodTable.date = dt;
            svodTable.idFirs = (3);
            svodTable.idSector = (1045);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable); 
            _stList.Add(svodTable);

            svodTable = new OPVDSvodTable();
            svodTable.id = 7;
            svodTable.date = DateTime.Parse("02.06.2006").Date;
            svodTable.idFirs = (3);
            svodTable.idSector = (1045);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stList.Add(svodTable);
        }


        /// <summary>
        /// Rebuilds _stDayList for one day. The list is cleared first, so repeated calls do not
        /// pile up records, and then it is filled with five fixed records stamped with day. These
        /// records mirror ids 2 to 6 of makeSTList and, like them, depend on initTPST having run.
        /// </summary>
        public void GetSTByDay(DateTime day)
        {
            _stDayList.Clear();
            OPVDSvodTable svodTable;

            svodTable = new OPVDSvodTable();
            svodTable.id = (2);
            svodTable.date = day;
            svodTable.idFirs = (320);
            svodTable.idSector = (880);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            // With initTPST's values, time2 is 10 + 3599 = 3609 and timeFact2 is 30 + 3599 = 3629,
            // so createSTRow prints "10-3609" and "30-3629".
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stDayList.Add(svodTable);


            svodTable = new OPVDSvodTable();
            svodTable.id = 3;
            svodTable.date = day;
            svodTable.idFirs = (320);
            svodTable.idSector = (880);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stDayList.Add(svodTable);

            svodTable = new OPVDSvodTable();
            svodTable.id = 4;
            svodTable.date = day;
            svodTable.idFirs = (3);
            svodTable.idSector = (1041);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stDayList.Add(svodTable);

            svodTable = new OPVDSvodTable();
            svodTable.id = 5;
            svodTable.date = day;
            svodTable.idFirs = (3);
            svodTable.idSector = (1041);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stDayList.Add(svodTable);

            svodTable = new OPVDSvodTable();
            svodTable.id = 6;
            svodTable.date = day;
            svodTable.idFirs = (3);
            svodTable.idSector = (1045);
            svodTable.nps = 20;
            svodTable.pdps = 20;
            svodTable.time1 = 10;
            svodTable.time2 = _taktPlan2.time1 + 3599;
            svodTable.zagruz = 15;
            svodTable.timeFact1 = 30;
            svodTable.timeFact2 = _svodTable1.timeFact1 + 3599;
            svodTable.zagruzFact = 16;
            id2nameST(svodTable);
            _stDayList.Add(svodTable);
        }


        public string time2str(int t1)
        {
            int mm,hh;
            TimeSpan q = new TimeSpan();
            hh=t1/3600;
            mm=(t1-hh*3600)/60;
            q = new TimeSpan(t1);
            String str="";
            return str;
        }

        /// <summary>
        /// Finds the first element of _RcList whose id equals idFirs and the first element of
        /// _SectorsList whose id equals idSector, and copies each one's nameRus onto the record.
        /// When nothing matches, Find returns null and that name is left as it was. Both lookups go
        /// through the shared field _elStat, so afterwards it holds the sector match or null.
        /// </summary>
        public void id2nameST(OPVDSvodTable st )
        {
            _elStat = _RcList.Find(bk => bk.id== st.idFirs);
            if (_elStat != null)
            {
                st.nameFirs = _elStat.nameRus;
            }
            _elStat = _SectorsList.Find(bk => bk.id == st.idSector);
            if (_elStat != null)
            {
                st.nameSector = _elStat.nameRus;
            }
        }
        

        public void createTPTable(DateTime day)
        {
            string str=_strTPTemp;
            string str2 = "</TABLE></BODY></HTML>";
            // The template is read in full and the closing tags are appended after the row, so the
            // template must end inside an open table for the row to land in it.
            string tableinfo=File.ReadAllText(_strTP, _TextEncodinc);
            tableinfo=tableinfo+createTPRow(_taktPlan1)+str2;
            // Inserts the counter before the ".htm" extension: with _HtmFileNameNumber at 5, the
            // path ends in "utf_tpT5.htm". Count() here is LINQ over the characters and equals the
            // string's length.
            str = str.Insert(str.Count() - 4, _HtmFileNameNumber.ToString() );
            // The counter advances after every file and is shared with createSTTable, so TP and ST
            // files take their numbers from one sequence.
            _HtmFileNameNumber++;
            // File.Delete does nothing when the file is absent. The writer below therefore starts
            // from an empty file even though it is opened in append mode.
            File.Delete(str);
            StreamWriter writer = new StreamWriter(str, true, _TextEncodinc);
            writer.Write(tableinfo);
            writer.Close();
        }

        public void createSTTable(DateTime day)
        {
            // The day's records are regenerated before rendering, so the table uses the date
            // passed in rather than whatever _stDayList held before.
            GetSTByDay(day);
            string str = _strSTTemp;
            string str2 = "</TABLE></BODY></HTML>";
            string tableinfo = "";
            for (int i = 0; i < _stDayList.Count(); i++)
            {
                // Rows are concatenated in list order, so the five records from GetSTByDay yield
                // five TR elements.
                tableinfo = tableinfo + createSTRow(_stDayList[i], 1,1);
            }
            string filedata = File.ReadAllText(_strST, _TextEncodinc);
            filedata = filedata + tableinfo + str2;
            str = str.Insert(str.Count() - 4, _HtmFileNameNumber.ToString());
            _HtmFileNameNumber++;
            File.Delete(str);
            StreamWriter writer = new StreamWriter(str, true, _TextEncodinc);
            writer.Write(filedata);
            writer.Close();
        }
        
        /// <summary>
        /// Emits one TR of eight cells: id, idFirs and idSector as raw numbers, nps/pdps joined by
        /// a slash, the time1-time2 range, zagruz, the telegram text and a fixed final cell. For
        /// _taktPlan1, the fourth and fifth cells read "20/20" and "10-3609".
        /// </summary>
        public string createTPRow(OPVDTaktPlan tp)
        {
            string str1="<TR ALIGN=center>";
            string str2 = "</TR>";
            string str=str1;
            str += createTableParam(tp.id.ToString());
            str += createTableParam(tp.idFirs.ToString());
            str += createTableParam(tp.idSector.ToString());
            str += createTableParam(tp.nps.ToString()+"/"+ tp.pdps.ToString());
            str += createTableParam(tp.time1.ToString()+"-"+ tp.time2.ToString());
            str += createTableParam(tp.zagruz.ToString());
            str += createTableParam(tp.telegramm);
            str += createTableParam("ОТСУТСТВУЮТ");
            str += str2;
            return str;
        }

        /// <summary>
        /// Emits one TR of eight cells, using the names filled in by id2nameST in place of the ids.
        /// A null nameFirs or nameSector concatenates as an empty string and gives an empty cell.
        /// The date comes from DateTime.ToString, so its text follows the current culture and
        /// includes the time part.
        /// </summary>
        public string createSTRow(OPVDSvodTable st, int rc, int sector)
        {
            string str1 = "<TR ALIGN=center>";
            string str2 = "</TR>";
            string str = str1;
            str += createTableParam(st.date.ToString());
            str += createTableParam(st.nameFirs);
            str += createTableParam(st.nameSector);
            str += createTableParam(st.nps.ToString() + "/" + st.pdps.ToString());
            str += createTableParam(st.time1.ToString() + "-" + st.time2.ToString());
            str += createTableParam(st.zagruz.ToString());
            str += createTableParam(st.timeFact1.ToString() + "-" + st.timeFact2.ToString());
            str += createTableParam(st.zagruzFact.ToString());
            str += str2;
            return str;
        }

        /// <summary>
        /// Wraps text in a TD whose spans come from row and col. Note that row drives ROWSPAN and
        /// col drives COLSPAN, even though COLSPAN is written first. Values of zero or less fall
        /// back to 1, so createTableParam("x", 2, 0) gives "&lt;TD COLSPAN=1
        /// ROWSPAN=2&gt;x&lt;/TD&gt;".
        /// </summary>
        public string createTableParam(string str, int row=0, int col=0)
        {
            // With the defaults, this emits COLSPAN=1 ROWSPAN=1. Every caller here relies on those
            // defaults.
            string str1="<TD COLSPAN=" + (col > 0 ? col : 1).ToString() + " ROWSPAN=" + (row > 0 ? row : 1).ToString() + ">";
            string str2="</TD>";
            return str1+str+str2;
        }

        /// <summary>
        /// Each click writes another TP file under the next counter number, rendered from
        /// _taktPlan1.
        /// </summary>
        private void buttonTP_Click(object sender, EventArgs e)
        {
            createTPTable(DateTime.Parse("01.06.2006").Date);    
        }

        /// <summary>
        /// Each click writes another ST file under the next counter number, and GetSTByDay stamps
        /// this fixed day on every row.
        /// </summary>
        private void buttonST_Click(object sender, EventArgs e)
        {
            createSTTable(DateTime.Parse("01.06.2006").Date);    
        }

        /// <summary>
        /// components is disposed only when disposing is true, meaning the call came through
        /// Dispose() and not from a finalizer. base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
