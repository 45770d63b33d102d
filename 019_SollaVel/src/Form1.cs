/*
 * Converts a chosen text file of fixed 134-byte records into MySQL tables in four stages, started
 * by the Начать button. Stage one copies the matching records into one file per code in tables.
 * Stage two loads each of those files into the DataTable of the same name in zenteNor, using field
 * offsets from DescrZentenor. Stage three creates a MySQL table from each DataTable's columns, and
 * stage four inserts its rows with parameterized commands. Each stage reads what the previous one
 * produced, and a failed create or insert ends the run. Progress text reaches ldiagn through
 * MyMes, and bdel_Click drops the same set of tables.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using MySql;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace SollaVel
{
	/// <summary>
	/// Folder suffixes that are added to the working directory. The constructor sets them once,
	/// with the separator chosen for the OS.
	/// </summary>
	public struct PathFolders
	{
	 static public string xml = "";
	 static public string txt = "";
	}

	// Form1 hands its diagn(string) to the table helpers through this, to show progress in ldiagn.
	public delegate void MyMes(string text);

	public partial class Form1 : Form
	{
	/// <summary>
	/// Each two-character code names a split file, a DataTable in the schema and a MySQL table. Its
	/// first character is compared with record byte 4, and its second with byte 5 or byte 12.
	/// </summary>
	string[] tables = new string[]{"PA","PB","PC","PD","PE","PF","PG","PI","PM","PN","PV"
               ,"D ","DB","ER","EA","UF"};
	/// <summary>
	/// Shared by bbegin_Click and FillTable. bbegin_Click closes the source file before stage two,
	/// and only then does FillTable reuse the field for each split file.
	/// </summary>
	FileStream st = null;
	FileStream stW = null;
	OpenFileDialog fd = new OpenFileDialog();
	/// <summary>
	/// Bytes of the current record that are compared against the two characters of the code.
	/// </summary>
	char prazd, razd;
	DescrZentenor a;
    bool windows=false;

	string constr="";
	MySqlConnection con;

    string commandtext;

    string cd;
 
		

	public Form1()
	{
	 InitializeComponent();
     cd = Environment.CurrentDirectory;
	 // Read from the connection string entry named "mysqlpta" in the application config. If that
	 // entry is absent, the indexer returns null and this line throws.
	 constr=ConfigurationManager.ConnectionStrings["mysqlpta"].ConnectionString;
     windows = Environment.OSVersion.VersionString.Contains("Windows");
     if (windows) {
      PathFolders.xml = "\\XML\\";
      PathFolders.txt = "\\TXT\\";
     }
     else {
      PathFolders.xml = "/XML/";
      PathFolders.txt = "/TXT/";
     }
	 
	 a = new DescrZentenor();
	 // The connection is only created here. exec_command opens it on first use and leaves it open
	 // for the later commands.
	 con=new MySqlConnection(constr);

	 zenteNor = new DataSet("ZENTENOR");
     	zenteNor.Locale = System.Globalization.CultureInfo.InvariantCulture;
     	// The schema must hold a table named by every code in tables. Otherwise zenteNor.Tables[nt]
     	// is null and the later stages throw.
     	zenteNor.ReadXmlSchema(cd + PathFolders.xml + "zentenor.xsd");

     }



	private void bbegin_Click(object sender, EventArgs e)
	{
        Color Green = System.Drawing.Color.Green;
        Color  Magenta = System.Drawing.Color.Magenta;
        Color  Red = System.Drawing.Color.Red;
        Color  Blue = System.Drawing.Color.Blue;
        string Begin = "выполняется";
        string End = "выполнено";

         byte[] buffer = new byte[134];

         byte[] bufvol = new byte[3];
	 
         fd = new OpenFileDialog();
         fd.Filter = "Текстовые файлы|*.txt";
         fd.InitialDirectory = "C:\\";
         // Cancelling the dialog returns before any file or label is touched.
         if (fd.ShowDialog() == DialogResult.OK)
         {
           // FileShare.ReadWrite lets the file open even while another process has it open for
           // writing.
           st = File.Open(fd.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
         }
         else
         {
          return;
         }
	     // Forces a repaint now, because the rest of the method runs on the UI thread without
	     // returning to the message loop.
	     this.Refresh();
         groupBox1.Refresh();
         ldiagn.Refresh();
         foreach (Control rt in groupBox1.Controls) rt.Refresh();

         st.Read(bufvol, 0, 3);
         string sZentenor = "";

         string nt;
         System.Data.DataTable dtable;
         MyMes diagn;     // для общения с контрол-ом из класса

         // The file must begin with the three bytes "VOL". If it doesn't, it is closed and nothing
         // is written. If it does, the position is rewound so stage one starts reading from the
         // very first record.
         if (System.Text.Encoding.Default.GetString(bufvol, 0, 3)!="VOL")
         {
         MessageBox.Show("Выбранный файл не является файлом АРИНК. Повторите.",
             "Ошибка!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
         st.Close();

         return;
         }
         else st.Position = 0;
	
        // начала все файлы изюходного файла по разделам в выделенные файлы 
        l00.Text = Begin;
        l00.ForeColor = Magenta;
        l00.Refresh();
        l0.ForeColor = Green;
        l0.Refresh();

         // The source is read in full once per code, which makes 16 passes. The position is reset
         // to 0 after each pass.
         foreach (string s in tables)
         {
          nt = s;
          // FileMode.Create truncates any split file left by an earlier run.
          stW = File.Open(cd + PathFolders.txt + nt + ".TXT", FileMode.Create, FileAccess.Write);
         do
         {
          // A short last record is filled out with blanks, not with the bytes of the record read before it.
          int nread = st.Read(buffer, 0, 134);
          for (int k = nread; k < 134; k++) buffer[k] = (byte)' ';
          razd = Convert.ToChar(buffer[4]);
          // For "PA", byte 4 must be 'P' and byte 12 must be 'A'. For "PN" and for codes starting
          // with E, D or U, the second character is taken from byte 5 instead, so "D " needs 'D'
          // at byte 4 and a blank at byte 5.
          if (nt.Substring(0, 1) == "E" || nt.Substring(0, 1) == "D"
              || nt.Substring(0, 1) == "U" || nt == "PN")
           prazd = Convert.ToChar(buffer[5]);
          else
           prazd = Convert.ToChar(buffer[12]);
          sZentenor = System.Text.Encoding.Default.GetString(buffer,0,4);
          // Inside a do-while, continue jumps to the loop condition, so a record that doesn't
          // start with "SEEU" is skipped and never written.
          if (sZentenor != "SEEU") continue;
          if (prazd == Convert.ToChar(nt[1]) && razd == Convert.ToChar(nt[0]))
            stW.Write(buffer, 0, 134);
         } while (st.Position < st.Length);
         stW.Close();
         st.Position=0;
         } // foreach
         st.Close();	 
        l00.Text = End;
        l00.ForeColor = Blue;
        l00.Refresh();
        l0.Refresh();

        //
        // Теперь вторая стадия - заполнение таблиц БД
        // заполняю таблицы бд данными из соответствующего файла
        //
        l11.Text = Begin;
        l11.ForeColor = Magenta;
        l11.Refresh();
        l1.ForeColor = Green;
        l1.Refresh();

        foreach (string s in tables)
        {
         nt = s;
         dtable = zenteNor.Tables[nt];

         dtable.Clear();
         // Akoord supplies, for each column index, the start offset and length of its field in the
         // record.
         FillTable(dtable,cd + PathFolders.txt + nt + ".TXT",a.Akoord(nt));
        }

        l11.Text = End;
        l11.ForeColor = Blue;
        l11.Refresh();
        l1.Refresh();
        l22.Text = Begin;
        l22.ForeColor = Magenta;
        l22.Refresh();
        l2.ForeColor = Green;
        l2.Refresh();

        // теперь создаю необходимые таблицы в БД
        foreach (string s in tables)
        {
         nt = s;
         diagn = new MyMes(this.diagn); // для связи с основным контролом

         // The first table that fails to create stops the run and marks stage three as not done.
         // Any tables created before it remain.
         if (!create_tbl(zenteNor.Tables[nt], diagn,con))
         {
           l22.Text = "не выполнено";
           l22.ForeColor = Red;
           l22.Refresh();
           return;
         }
         Application.DoEvents();
        } 
        l22.Text = End;
        l22.ForeColor = Blue;
        l22.Refresh();
        l2.Refresh();
        l33.Text = Begin;
        l33.ForeColor = Magenta;
        l33.Refresh();
        l3.ForeColor = Green;
        l3.Refresh();

        // заполняю вновь созданные таблицы данными
        foreach (string s in tables)
        {
         nt = s;
         diagn = new MyMes(this.diagn); // для связи с основным контролом
 
         // The first table whose insert fails ends the run. Rows already inserted stay in MySQL.
         if (!fillTableBD(zenteNor.Tables[nt], diagn,con))
         {
           l33.Text = "не выполнено";
           l33.ForeColor = Red;
           l33.Refresh();
           return;
         }
         Application.DoEvents();
        } // foreach
        l33.Text = End;
        l33.ForeColor = Blue;
        l33.Refresh();
        l3.Refresh();
        // The Готово button becomes visible only after all four stages succeed.
        bready.Visible = true; bready.Enabled = true;
	} // bbegin_Click

	/// <summary>
	/// Wired to both the form and groupBox1. It redraws every child label and button whenever
	/// either one is painted.
	/// </summary>
	private void Form1_Paint(object sender, PaintEventArgs e)
	{
      foreach (Control rt in groupBox1.Controls) rt.Refresh();
	}


     //
     // функция устанавливает содержимое lable диагноза
     //
     public void diagn(string mess){
      // Refresh repaints at once, because the long loops that call this don't let the message loop
      // run between messages.
      ldiagn.Text = mess; ldiagn.Refresh();
     }



     /// <summary>
        /// Функция заполняет таблицу данными, считанными из текстового файла 
        /// ар - массив координат для выборки из файлаи расшифровки
        /// </summary>
        /// <param name="dt">таблица</param>
        /// <param name="file">полное имя файла</param>
     private void FillTable(System.Data.DataTable dt, string file, int[,] ar)
     {
      if (file.Contains("SIDR.TXT") || file.Contains("STARR.TXT") || file.Contains("PFR.TXT"))
      {
       // записи в таких файлах имеют переменную длину
      } // сложный файл
      else // для остальных файлов параметров
      {
       dt.Clear();
       byte[] buffer = new byte[134];
       try
       {
        st = File.Open(file, FileMode.Open);
       }
       catch (System.Exception e)
       {
        MessageBox.Show("Не могу сформировать поток для обработки файла. "+e.Message);
        return;
       }
       // An empty file leaves the table empty. fillTableBD later reports such a table as having
       // nothing to write and carries on.
       if (st.Length == 0)
       {
        st.Close();
        return;
       }

       int cntrec = 0;
       do
       {
        st.Read(buffer, 0, 134);
        DataRow dr = dt.NewRow();
        int ncol = dt.Columns.Count;
        // Column 0 is skipped, since create_tbl makes it the auto-increment key. Row i of ar
        // matches column i. For example, ar[i,0]=6 and ar[i,1]=3 copy bytes 6 to 8 as text, while
        // -1 in ar[i,0] fills the column with ar[i,1] blanks.
        for (int i = 1; i < ncol; i++)
        {
         if (ar[i, 0] == -1) // буду пересылать пустые поля
          dr[i] = new string(' ',ar[i, 1]);
         else
          dr[i] = System.Text.Encoding.Default.GetString(buffer, ar[i, 0], ar[i, 1]); 
        }
        cntrec++;
        dt.Rows.Add(dr);
       } while (st.Position < st.Length);
       st.Close();

      } // простой файл
     }  // FillTable




        /// <summary>
        /// создание таблицы в БД на основе описания в соответствующей data table
        /// </summary>
     private bool create_tbl(DataTable tbl,MyMes del,MySqlConnection contek)
     {
      DataColumn dc;
      string colname, comment;
      del.Invoke("Ждите...Создается таблица  " + tbl.TableName);
      // Supplies the VARCHAR lengths. For example, a string column with ar[i,1]=5 becomes "NAME
      // VARCHAR (5 ) ".
      int [,] ar=a.Akoord(tbl.TableName);
      string t_name= tbl.TableName.Trim();
      string keycol="";

      commandtext = "CREATE TABLE " + t_name + " ( ";
      for (int i = 0; i < tbl.Columns.Count; i++)
      {
       dc = tbl.Columns[i];
       colname = dc.ColumnName;
       comment = dc.Caption;
       // The first DataColumn, whatever its type, becomes the unsigned auto-increment primary key.
       if (i == 0)  // этой колонкой в таблице MySQL является ключевой
        {
        // SAMDIM2 INT UNSIGNED NOT NULL AUTO_INCREMENT ,
        commandtext += colname + " INT UNSIGNED NOT NULL AUTO_INCREMENT  ";
        keycol = colname;
        }
       else
       {
       if (dc.DataType == System.Type.GetType("System.String"))
        { 
        commandtext+= colname + " VARCHAR (" + String.Format("{0}", ar[i, 1]) + " ) ";
        }
        if (dc.DataType == System.Type.GetType("System.Int32"))
        {
            commandtext = commandtext + colname + " INT  ";
        }

        if (dc.DataType == System.Type.GetType("System.Decimal"))
        {
        // bSCLVL DOUBLE(12,6)
        int[] m = a.getArNumber(colname);
        commandtext = commandtext + colname + " DOUBLE (" + m[0].ToString() + ","
          + m[1].ToString() + " ) ";
        } // description decimal
       } // else
       // Every column gets its Caption as a COMMENT and a trailing comma. The PRIMARY KEY clause
       // then closes the column list.
       commandtext+= @"COMMENT '" + comment + "' , ";
      } // for для полей таблицы
      commandtext += "PRIMARY KEY ( " + keycol + " ))";
     del.Invoke("");

      return exec_command(commandtext, contek);
     } // создание таблицы в MySQL

        /// <summary>
        /// уничтожение таблицы в БД 
        /// </summary>
     private bool drop_tbl(DataTable tbl, MyMes del, MySqlConnection contek)
     {
      del.Invoke("Ждите...Удаляется таблица " + tbl.TableName);
      // Sends DROP TABLE with the DataTable's name.
      return exec_command("DROP TABLE " + tbl.TableName, contek); 
     } // удаление коллекции data table из mysql

        /// <summary>
        ///  функция выполнения заполнения таблицы MySQL 
        ///  используя таблицу data table (tbl) в которой данные уже заполнены
        /// </summary>
        /// <param name="tbl">таблица с заполненными данными</param>
        /// <param name="contek">соединение</param>
     private bool fillTableBD(DataTable tbl, MyMes del, MySqlConnection contek)
     {
      // An empty table counts as success, so the loop in bbegin_Click goes on to the next table.
      if (tbl.Rows.Count == 0)
      {
        MessageBox.Show("В таблице " + tbl.TableName + " нет данных .Нечего записывать");
        return true;
      }
      del.Invoke(String.Format("Ждите...Заполняется данными таблица {0} ", tbl.TableName));
      UInt32 i = 0;
      string sKey="", sValue="";
      int j; DataColumn dc; string colname; Type tcol;
      foreach (DataRow row in tbl.Rows)
      {
        i++;
        // Reports progress every 100 rows, at rows 100, 200 and so on.
        if (i % 100 == 0)
         del.Invoke(string.Format("Всего записей в таблице {0} - {1}. Записано {2}",tbl.TableName
                   ,tbl.Rows.Count, i));
        sKey = "INSERT INTO " + tbl.TableName + " ( ";
        sValue = " VALUES ( ";
        List<MySqlParameter> parms = new List<MySqlParameter>();
        for (j = 0; j < tbl.Columns.Count; j++)
        {
         dc = tbl.Columns[j];
         colname = dc.ColumnName;
         tcol = row.ItemArray[j].GetType();
         // DBNull values are left out of both the column list and the values list. If column 0 was
         // never set, MySQL therefore assigns the auto-increment key.
         if (tcol == System.Type.GetType("System.DBNull")) continue;
         sKey += colname+",";
         string s="";
         if (tcol == System.Type.GetType("System.String"))
         {
          // Parameter names come from the column index. With column 0 null, a row gives "INSERT
          // INTO PA ( c1,c2 ) VALUES ( @p1,@p2 )".
          s = String.Format("@p{0}", j);
          parms.Add(new MySqlParameter(s, row.ItemArray[j]));
         }
         if (tcol == System.Type.GetType("System.Int32"))
         {
          s = String.Format("@p{0}", j);
          parms.Add(new MySqlParameter(s, row.ItemArray[j]));
         }
         if (tcol == System.Type.GetType("System.Decimal"))
         {
          s = String.Format("@p{0}", j);
          parms.Add(new MySqlParameter(s, row.ItemArray[j]));
         }
         sValue += s + ",";
        } // for (j...
        // Removes the trailing comma added after the last column and the last placeholder.
        sKey = sKey.Remove(sKey.Length - 1);
        sValue = sValue.Remove(sValue.Length - 1);
        sKey += " )"; sValue += " )";
        commandtext = sKey + sValue;
        // Each row runs as a separate command.
        if (!exec_command(commandtext, contek, parms.ToArray()))
        {
         del.Invoke("Произошла ошибка при работе с БД");
         return false;
        }
       Application.DoEvents();
      } //  foreach (DataRow row...
      del.Invoke("");

      return true;
     }


     private bool exec_command(string cmdtext,MySqlConnection conora, params MySqlParameter[] parms)
     {
      try
      {
       // Opens the connection only if it isn't already open, so later commands reuse it.
       if (conora.State != ConnectionState.Open) conora.Open();
       MySqlCommand cmd = new MySqlCommand(cmdtext, conora);
       if (parms != null) cmd.Parameters.AddRange(parms);
       cmd.ExecuteNonQuery();
       return true;
      }
      catch (System.Exception e)
       {
        MessageBox.Show("Ошибка при работе с БД - "+e.Message,"Ошибка!!!",
        MessageBoxButtons.OK,MessageBoxIcon.Hand);
        return false;
       }
     } // exec_command


	/// <summary>
	/// Drops the tables in the order of tables. Any server error, such as one for a table that
	/// doesn't exist, ends the loop at that table.
	/// </summary>
	private void bdel_Click(object sender, EventArgs e)
	{
		MyMes diagn = new MyMes(this.diagn); // для связи с основным контролом

		string nt;
		foreach (string s in tables) 
		{
		 nt = s;
		 if (!drop_tbl(zenteNor.Tables[nt], diagn, con))
		 {
          diagn.Invoke("");
		 return;
		 }
         Application.DoEvents();
		} // foreach
		diagn.Invoke("");
	} // bdel_Click

    /// <summary>
    /// Closes the form, which ends Application.Run in Program.Main.
    /// </summary>
    private void bready_Click(object sender, EventArgs e)
    {
         Close();
    }
	
} //Form1

} //namespace
