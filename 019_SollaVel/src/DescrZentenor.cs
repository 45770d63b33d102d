/*
 * Builds an in-memory DataSet named ZENTENOR of 24 typed tables, plus SortedList lookups keyed by
 * a table name or by two table names joined with an underscore. The constructor does all the work.
 * For each table it creates columns through NewDatacolumn, adds the table, and stores the table's
 * two-column integer layout in arname and its integer list in aleft; ET and EU get these lists but
 * no table. It then registers column-name pairs between tables in aserch and aput and writes the
 * schema to an .xsd file. The public accessors only read these lists, and Dispose releases the
 * DataSet.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using MySql.Data.MySqlClient;

namespace SollaVel 
{
	/// <summary>
	/// Holds the DataSet and its lookup lists for the object's whole lifetime; implementing
	/// IDisposable lets callers release the DataSet with a using block or an explicit Dispose call.
	/// </summary>
	public class DescrZentenor: IDisposable 
	{
		/// <summary>
		/// Maps a table name to its int[,] layout, each row holding two numbers. For most tables
		/// the row count equals the column count. PD, PE and PF share one array object, so Akoord
		/// returns the same instance for all three.
		/// </summary>
		private SortedList arname = new SortedList();
		/// <summary>
		/// Maps a table name to an int[] list in which every value is below that table's column
		/// count. ET, EU, PG, PI, PM, PN, PS, UC and UR map to empty lists.
		/// </summary>
		private SortedList aleft = new SortedList();
		/// <summary>
		/// Maps a relation key such as "PD_D " to rows of two column names. The first name in each
		/// row belongs to the first table in the key and the second name to the other table. The
		/// rows pair identifier and ICAO columns, plus airport columns for the PC, PG and PN
		/// relations.
		/// </summary>
		private SortedList aserch = new SortedList();
		/// <summary>
		/// Holds rows that pair the first table's latitude and longitude columns with the second
		/// table's. It uses the same 21 keys as aserch, because every key added to one list is also
		/// added to the other.
		/// </summary>
		private SortedList aput = new SortedList();
		/// <summary>
		/// Filled only inside NewDatacolumn, for columns created with a code above 2; after
		/// construction it holds the 15 Decimal columns of SIDR, STARR and PFR. Because it is a
		/// field initializer, it exists before the constructor body first calls NewDatacolumn.
		/// </summary>
		private SortedList arNumber = new SortedList();
		/// <summary>
		/// Owns every table built in the constructor; WriteXmlSchema and Dispose both act on it as
		/// a whole.
		/// </summary>
		private DataSet zenteNor = new DataSet("ZENTENOR");
		/// <summary>
		/// Scratch reference reassigned for each table. After the constructor it still points at
		/// the last table built, PFR, which is why Dispose touches it.
		/// </summary>
		private DataTable dt;
		/// <summary>
		/// Scratch array reallocated for each table with that table's exact column count, because
		/// AddRange adds every element and a leftover or null slot would not fit.
		/// </summary>
		private DataColumn[] col;
		
		/// <summary>
		/// Order matters here. Each table's columns are complete before AddRange and Tables.Add,
		/// and every table is in zenteNor before WriteXmlSchema runs at the end. A duplicate key in
		/// any SortedList.Add, or a duplicate table name, throws and aborts construction. Every
		/// column name listed in the relation arrays exists in one of the tables built above.
		/// </summary>
		public DescrZentenor() 
		{
			// Invariant culture on the DataSet, and again on each table, keeps string comparison
			// in sorts and Select filters independent of the machine's culture settings.
			zenteNor.Locale = CultureInfo.InvariantCulture;
	
			// Layout shared by PD, PE and PF: 36 rows, with {0,0} at position 0 beside the ID
			// column. Rows 11 and 12, {-1,9} and {-1,10}, sit at the positions of FIX_LATITUDE and
			// FIX_LONGITUDE in e. The last row, {38,1}, lines up with e[35], CONT_NR.
			int[,] a =new int [,]{{0,0},{1,3},{6,4},{10,2},{13,6},{19,1},{20,5},{26,3},{29,5},{34,2},{36,2},
								  {-1,9},{-1,10},{39,4},{43,1},{47,2},{49,1},{50,4},{54,2},{56,6},{62,4},
								  {66,4},{70,4},{74,4},{78,2},{82,1},{83,1},{84,5},{89,5},{94,5},{99,3},
								  {102,4},{106,5},{112,2},{114,2},{38,1}}; 

			// Base names and captions for PD, PE and PF. Rows 0 to 3 (ID, CUST_AREA, ARPT_IDENT,
			// ICAO_CODE) also supply the first four columns of PA through DB. In each row, column
			// 0 is joined to a table prefix to form the column name and column 1 becomes the
			// Caption.
			string[,] e = new string[36,2];
			
			e[0,0]="ID";e[0,1]="Идент.";
			e[1,0]="CUST_AREA";e[1,1]="Код  зоны";
			e[2,0]="ARPT_IDENT";e[2,1]="Аэропорт";
			e[3,0]="ICAO_CODE";e[3,1]="ИКАО  (2)";
			e[4,0]="SID_STAR_APPR_IDENT";e[4,1]="Код  Сид";
			e[5,0]="RT_TYPE";e[5,1]="Тип маршрута";
			e[6,0]="TRANS_IDENT";e[6,1]="Точка перехода";
			e[7,0]="SEQ_NR";e[7,1]="Последовательность";
			e[8,0]="FIX_IDENT";e[8,1]="Идентификатор контрольной точки   ";
			e[9,0]="FIX_ICAO";e[9,1]="2-х символьный код ИКАО ";
			e[10,0]="FIX_SEC";e[10,1]="Раздел АРИНК контрольной точки";
			e[11,0]="FIX_LATITUDE";e[11,1]="Широта контрольной точки";
			e[12,0]="FIX_LONGITUDE";e[12,1]="Долгота контрольной точки";
			e[13,0]="DESC_CODE";e[13,1]="ППМ";
			e[14,0]="TURN_DIR";e[14,1]="Направление разворота";
			e[15,0]="PATH_TERM";e[15,1]="Тип завершение участка";
			e[16,0]="TDV";e[16,1]="Необходимость  разворота";
			e[17,0]="RECD_NAV";e[17,1]="Навигационное средство";
			e[18,0]="NAV_ICAO";e[18,1]="Код ИКАО НС";
			e[19,0]="ARC_RAD";e[19,1]="Радиус";
			e[20,0]="THETA";e[20,1]="Тета";
			e[21,0]="RHO";e[21,1]="P0";
			e[22,0]="OB_MAG_CRS";e[22,1]="Магнитный курс";
			e[23,0]="DIST_TIME";e[23,1]="Длина";
			e[24,0]="NAV_SEC";e[24,1]="Раздел НС";
			e[25,0]="ALT_DESC";e[25,1]="Описание высоты";
			e[26,0]="ATC";e[26,1]="УВД";
			e[27,0]="ALT1";e[27,1]="Высота1";
			e[28,0]="ALT2";e[28,1]="Высота2";
			e[29,0]="TRANS_ALT_LEV";e[29,1]="Высота перехода";
			e[30,0]="SPEED_LIMIT";e[30,1]="Предел скорости";
			e[31,0]="VERT_ANGLE";e[31,1]="Вертикальный угол";
			e[32,0]="CENTER_FIX";e[32,1]=" ЦКТ ";
			e[33,0]="CENTER_FIX_ICAO";e[33,1]=" Код ИКАО ЦКТ";
			e[34,0]="CENTER_FIX_SEC";e[34,1]="Раздел ЦКТ";
			e[35,0]="CONT_NR";e[35,1]="№ записи продолжения";

			// Index list for PD: 4, 6, 8, 10 and 13 are SID_STAR_APPR_IDENT, TRANS_IDENT,
			// FIX_IDENT, FIX_SEC and DESC_CODE. PE and PF get separate arrays with the same
			// values, so changing one array returned by Fleft leaves the others untouched.
			int[] ar = {4,6,8,10,13};
			// The same dt field is reused for every table; each table is fully built and added to
			// zenteNor before the next assignment replaces the reference.
			dt = new DataTable("PD");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[35];
			// The loop runs over col.Length, which is 35, so only e rows 0 to 34 are used and
			// e[35], CONT_NR, yields no column in PD, PE or PF.
			for (int i=0;i<col.Length;i++) 
			{
				int j = 1;
				// Only column 0 gets code 0, which NewDatacolumn turns into the auto-increment ID;
				// every other column gets code 1, a string.
				if (i==0) {j=0;}
				// Names take the table prefix: "PD_" + "FIX_IDENT" gives PD_FIX_IDENT, which is
				// the exact name the aserch and aput rows below refer to.
				col[i] = NewDatacolumn("PD_"+e[i,0],e[i,1],j);
			}
			// Columns are added as one batch in array order, so each column's ordinal equals its
			// index in col. A DataColumn can belong to only one table, so PE and PF get fresh
			// columns rather than PD's.
			dt.Columns.AddRange(col);
			// Table names must be unique within zenteNor; adding a second table with the same name
			// would throw.
			zenteNor.Tables.Add(dt);
			arname.Add("PD",a);	
			aleft.Add("PD",ar);	
	
			int[] bg = {4,6,8,10,13};
			// PE repeats PD's column layout with the PE_ prefix; only the caption of column 4
			// differs.
			dt = new DataTable("PE");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[35];
			for (int i=0;i<col.Length;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PE_"+e[i,0],e[i,1],j);
			}
			// Only the caption changes; the column keeps the shared name PE_SID_STAR_APPR_IDENT.
			col[4].Caption="Код СТАР";
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			// PE registers the same layout array a as PD.
			arname.Add("PE",a);	
			aleft.Add("PE",bg);
	
			int[] bh = {4,6,8,10,13};
			// PF repeats PD's column layout with the PF_ prefix; again only the caption of column
			// 4 differs.
			dt = new DataTable("PF");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[35];
			for (int i=0;i<col.Length;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PF_"+e[i,0],e[i,1],j);
			}
			// Only the caption changes; the column name stays PF_SID_STAR_APPR_IDENT.
			col[4].Caption="Код   ЗП";
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PF",a);	
			aleft.Add("PF",bh);
	
			// The single index 4 is PA_ARPT_NAME.
			int[] bi = {4};
			// PA layout: 24 rows for 24 columns. The pair {93,3*10} evaluates to {93,30} and sits
			// at position 4, beside PA_ARPT_NAME.
			int[,] bj = new int [,]{{0,0},{1,3},{6,4},{10,2},{93,3*10},{13,3},{22,5},{27,3},{30,1},{32,9},{41,10},{51,5},
					  {56,5},{61,3},{64,4},{68,2},{70,5},{75,5},{80,1},{81,3},{84,1},{85,1},{86,3},{21,1}}; 
			// PA and the following tables up to DB take only their first four columns from e, then
			// define the remaining columns one by one.
			dt = new DataTable("PA");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[24];
			// Only e rows 0 to 3 are used, giving PA_ID, PA_CUST_AREA, PA_ARPT_IDENT and
			// PA_ICAO_CODE; columns from index 4 onward are specific to PA.
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PA_"+e[i,0],e[i,1],j);
			}
			col[4] = NewDatacolumn("PA_ARPT_NAME","Название_аэропорта",1);
			col[5] = NewDatacolumn("PA_ATA_IATA","Индекс УВД",1);
			col[6] = NewDatacolumn("PA_H_SPEED_LIMIT","Высота ограничения скорости",1);
			col[7] = NewDatacolumn("PA_LONGEST_RWY","Максимальная ВПП",1);
			col[8] = NewDatacolumn("PA_IFR","ППП",1);
			col[9] = NewDatacolumn("PA_LATITUDE_CP","Широта КТА",1);
			col[10] = NewDatacolumn("PA_LONGITUDE_CP","Долгота КТА",1);
			col[11] = NewDatacolumn("PA_MAG_VAR","Магнитное склонение",1);
			col[12] = NewDatacolumn("PA_ELEV","Превышение аэропорта над уровнем моря",1);
			col[13] = NewDatacolumn("PA_SPEED_LIMIT","Ограничение скорости",1);
			col[14] = NewDatacolumn("PA_RECD_NAV","Навигационное средство",1);
			col[15] = NewDatacolumn("PA_NAV_ICAO","Код ИКАО НС",1);
			col[16] = NewDatacolumn("PA_TRANS_ALT","Высота перехода",1);
			col[17] = NewDatacolumn("PA_TRANS_LEV","Эшелон перехода",1);
			col[18] = NewDatacolumn("PA_PUB_MIL","Г/В",1);
			col[19] = NewDatacolumn("PA_TIME_ZONE","Часовой пояс",1);
			col[20] = NewDatacolumn("PA_DAY_TIME","Индекс день/ночь",1);
			col[21] = NewDatacolumn("PA_M_T_IND","Индекс курса",1);
			col[22] = NewDatacolumn("PA_DATUM","Исходная точка",1);			
			col[23] = NewDatacolumn("PA_CONT_NR","№ записи продолжения",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PA",bj);
			aleft.Add("PA",bi);
	
			// Index 7 is PB_NOTES.
			int[] bk = {7};
			// PB layout: 9 rows for 9 columns. The pair {98,5*5} evaluates to {98,25} and sits at
			// position 7, beside PB_NOTES.
			int[,] bl = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,5},{32,9},{41,10},{98,5*5},{21,1}}; 
			dt = new DataTable("PB");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[9];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PB_"+e[i,0],e[i,1],j);
			}
			col[4] = NewDatacolumn("PB_GATE_IDENT","Идентификатор района входа",1);
			col[5] = NewDatacolumn("PB_GATE_LATITUDE","Широта района входа",1);
			col[6] = NewDatacolumn("PB_GATE_LONGITUDE","Долгота района входа",1);
			col[7] = NewDatacolumn("PB_NOTES","Примечание",1);
			col[8] = NewDatacolumn("PB_CONT_NR","№ зап. прод.",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PB",bl);
			aleft.Add("PB",bk);
	
			// Indices 4 and 7 are PC_FIX_IDENT and PC_USING_PPM.
			int[] bm = {4,7};
			// PC layout: 15 rows for 15 columns. The pair {98,5*5} evaluates to {98,25} and sits
			// at position 13, beside PC_NAME_DESC.
			int[,] bn = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,5},{19,2},{26,3},{29,2},{32,9},{41,10},
					  {74,5},{84,3},{95,3},{98,5*5},{21,1}}; 
			dt = new DataTable("PC");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[15];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PC_"+e[i,0],e[i,1],j);
			}
			// The PD_PC, PE_PC and PF_PC relations match on PC_FIX_IDENT and on PC_ARPT_IDENT,
			// which comes from e[2]; renaming either column leaves those relations naming a column
			// that no longer exists.
			col[4] = NewDatacolumn("PC_FIX_IDENT","Идентефикатор ППМ аэроузла",1);
			col[5] = NewDatacolumn("PC_ICAO_CODE_PPM"," Код ИКАО ППМ ",1);
			col[6] = NewDatacolumn("PC_TYPE_PPM","Тип ППМ",1);
			col[7] = NewDatacolumn("PC_USING_PPM","Использование ППМ",1);
			col[8] = NewDatacolumn("PC_LATITUDE_PPM","Широта   ППМ",1);
			col[9] = NewDatacolumn("PC_LONGITUDE_PPM","Долгота  ППМ",1);
			col[10] = NewDatacolumn("PC_MAG_VAR_PPM","Магнитное склонение",1);
			col[11] = NewDatacolumn("PC_DATUM","Исходная точка",1);			
			col[12] = NewDatacolumn("PC_NAME_IND","Формат ППМ",1);			
			col[13] = NewDatacolumn("PC_NAME_DESC","Описание ППМ",1);			
			col[14] = NewDatacolumn("PC_CONT_NR","№ записи продолжения",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PC",bn);
			aleft.Add("PC",bm);			
	
			// PG registers an empty list, so Fleft("PG") returns a zero-length array rather than
			// throwing.
			int[] bo = {};
			// PG layout: 23 rows for 23 columns. The -1 rows sit at positions 5, 11 and 12, which
			// are RW_END, RW_LATITUDE_END and RW_LONGITUDE_END.
			int[,] bp = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,5},{-1,5},{22,5},{77,3},{27,4},{32,9},{41,10},
					  {-1,9},{-1,10},{51,5},{66,5},{71,4},{75,2},{81,4},{85,1},{90,4},{94,1},{101,22},
					  {21,1}}; 
			dt = new DataTable("PG");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[23];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PG_"+e[i,0],e[i,1],j);
			}
			// From here PG's column names carry no PG_ prefix. RW_BEGIN, RW_LATITUDE_BEGIN and
			// RW_LONGITUDE_BEGIN are named in the PD_PG, PE_PG and PF_PG relations below.
			col[4] = NewDatacolumn("RW_BEGIN","Начальная точка ВПП",1);
			col[5] = NewDatacolumn("RW_END","Конечная точка ВПП",1);
			col[6] = NewDatacolumn("RW_LENGHT","Длина  ВПП",1);
			col[7] = NewDatacolumn("RW_WIDTH","Ширина  ВПП",1);
			col[8] = NewDatacolumn("RWY_BRG","Магнитный пеленг",1);
			col[9] = NewDatacolumn("RW_LATITUDE_BEGIN","Широта начала ВПП",1);
			col[10] = NewDatacolumn("RW_LONGITUDE_BEGIN","Долгота начала ВПП",1);
			col[11] = NewDatacolumn("RW_LATITUDE_END","Широта конца ВПП",1);
			col[12] = NewDatacolumn("RW_LONGITUDE_END","Долгота конца ВПП",1);
			col[13] = NewDatacolumn("RWY_GRAD","Уклон",1);
			col[14] = NewDatacolumn("LANDING_THRES_ELEV","Превышение посадочной кромки",1);
			col[15] = NewDatacolumn("DSPLCD_THR","Протяженность смещ. пор.",1);
			col[16] = NewDatacolumn("TCH","Высота входящей кромки",1);
			col[17] = NewDatacolumn("MLS_IDENT1","Идентификатор МЛС1",1);
			col[18] = NewDatacolumn("CAT1","Тип МЛС1",1);
			col[19] = NewDatacolumn("MLS_IDENT2","Идентификатор МЛС2",1);
			col[20] = NewDatacolumn("CAT2","Тип МЛС2",1);
			col[21] = NewDatacolumn("RUNWAY_DESCRIPTION","Описание ВПП",1);			
			col[22] = NewDatacolumn("CONT_NR","№ записи  продолжения",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PG",bp);
			aleft.Add("PG",bo);			
	
			int[] bq = {};
			// PI layout: 22 rows for 22 columns.
			int[,] br = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,4},{17,1},{22,5},{27,5},{32,9},{41,10},{51,4},
					  {55,9},{64,10},{74,4},{78,1},{79,4},{83,4},{87,3},{90,5},{95,2},{97,5},{21,1}}; 
			dt = new DataTable("PI");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[22];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				// The prefix here is "P_I" with no trailing underscore, so the first four names
				// are P_IID, P_ICUST_AREA, P_IARPT_IDENT and P_IICAO_CODE.
				col[i] = NewDatacolumn("P_I"+e[i,0],e[i,1],j);
			}
			// Names such as MLS_IDENT, RUNWAY_IDENT, TCH and CONT_NR recur in PG, PI and PM. This
			// is allowed because column names only need to be unique within one table.
			col[4] = NewDatacolumn("MLS_IDENT","Идентификатор Курсового Маяка",1);
			col[5] = NewDatacolumn("CAT","Категория ИЛС",1);
			col[6] = NewDatacolumn("FREQ","Частота КМ",1);
			col[7] = NewDatacolumn("RUNWAY_IDENT","Идентификатор ВПП",1);
			col[8] = NewDatacolumn("LATITUDE_KM","Широта   КМ",1);
			col[9] = NewDatacolumn("LONGITUDE_KM","Долгота  КМ",1);
			col[10] = NewDatacolumn("LOG_BRG","Пеленг КМ",1);
			col[11] = NewDatacolumn("LATITUDE_GM","Широта  Глиссадного Маяка",1);
			col[12] = NewDatacolumn("LONGITUDE_GM","Долгота Глиссадного Маяка",1);
			col[13] = NewDatacolumn("LOC_FR_RW_END_KM","Положение КМ",1);
			col[14] = NewDatacolumn("STARTPOINT_KM","Точка отсчета КМ",1);
			col[15] = NewDatacolumn("GS_FR_RW_THRES","Положение ГМ",1);
			col[16] = NewDatacolumn("LOC_WIDTH","Ширина зоны КМ",1);
			col[17] = NewDatacolumn("GS_ANGLE","Угол наклона ГМ",1);
			col[18] = NewDatacolumn("STN_DEC","Магнитное склонение станции",1);
			col[19] = NewDatacolumn("TCH","Высота глиссады",1);
			col[20] = NewDatacolumn("GS_ELEV","Превышение глиссады",1);
			col[21] = NewDatacolumn("CONT_NR","№ записи продолжения",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PI",br);
			aleft.Add("PI",bq);			
	
			int[] bs = {};
			// PM layout: 19 rows for 19 columns.
			int[,] bt = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,4},{17,3},{27,5},{32,9},{41,10},{51,4},{74,5},
					  {79,5},{84,4},{22,5},{55,9},{64,10},{90,5},{97,5},{21,1}}; 
			dt = new DataTable("PM");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[19];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PM_"+e[i,0],e[i,1],j);
			}
			col[4] = NewDatacolumn("MLS_IDENT","Идентификатор Курсового маркерного Маяка",1);
			col[5] = NewDatacolumn("MRK_TYPE","Тип КМ",1);
			col[6] = NewDatacolumn("RUNWAY_IDENT","Идентификатор ВПП",1);
			col[7] = NewDatacolumn("LATITUDE_MRK","Широта КМ",1);
			col[8] = NewDatacolumn("LONGITUDE_MRK","Долгота КМ",1);
			col[9] = NewDatacolumn("MINOR_BRG","малая ось пеленга",1);
			col[10] = NewDatacolumn("MRK_CLASS","Класс РЛС",1);
			col[11] = NewDatacolumn("FAC_CHAR","Характеристики РЛС",1);
			col[12] = NewDatacolumn("VOR_NDB_IDENT","Идентификатор РЛС",1);
			col[13] = NewDatacolumn("VOR_NDB_FREQ","Частота РЛС",1);
			col[14] = NewDatacolumn("LATITUDE_VOR","Широта  РЛС",1);
			col[15] = NewDatacolumn("LONGITUDE_VOR","Долгота РЛС",1);
			col[16] = NewDatacolumn("MAG_VAR","Магнитное склонение РЛС",1);
			col[17] = NewDatacolumn("FAC_ELEV","Превышение РЛС",1);
			col[18] = NewDatacolumn("CONT_NR","№ зап. прод.",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PM",bt);
			aleft.Add("PM",bs);			
	
			int[] bu = {};
			// PN layout: 14 rows for 14 columns. The pair {93,3*10} evaluates to {93,30} and sits
			// at position 6, beside PN_NAME_OPRS.
			int[,] bv = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,4},{19,2},{93,3*10},{22,5},{27,5},{32,9},{41,10},
					  {74,5},{90,3},{21,1}}; 
			dt = new DataTable("PN");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[14];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PN_"+e[i,0],e[i,1],j);
			}
			// The PD_PN, PE_PN and PF_PN relations name PN_VOR_NDB_IDENT, PN_ICAO_CODE and
			// PN_ARPT_IDENT; the last two come from e rows 3 and 2.
			col[4] = NewDatacolumn("PN_VOR_NDB_IDENT","Идентификатор ОПРС",1);
			col[5] = NewDatacolumn("PN_VOR_NDB_ICAO","Код ИКАО ОПРС",1);
			col[6] = NewDatacolumn("PN_NAME_OPRS","Наименование ОПРС",1);
			col[7] = NewDatacolumn("PN_VOR_NDB_FREQ","Частота ОПРС",1);
			col[8] = NewDatacolumn("PN_VOR_NDB_CLASS","Класс ОПРС",1);
			col[9] = NewDatacolumn("PN_LATITUDE_VOR_NDB","Широта ОПРС",1);
			col[10] = NewDatacolumn("PN_LONGITUDE_VOR_NDB","Долгота ОПРС",1);
			col[11] = NewDatacolumn("PN_MAG_VAR","Магнитное склонение ОПРС",1);
			col[12] = NewDatacolumn("PN_DATUM","Исходная  точка",1);			
			col[13] = NewDatacolumn("PN_CONT_NR","№ записи продолжения",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PN",bv);
			aleft.Add("PN",bu);			
	
			int[] bw = {};
			// PS layout: 21 rows for 21 columns. The ten three-wide rows from {42,3} to {69,3} sit
			// at positions 10 to 19, which are the five PS_SEC_BRG/PS_SEC_ALT column pairs.
			int[,] bx = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,5},{18,2},{20,2},{22,1},{38,1},{40,2},{42,3},{45,3},{48,3},{51,3},{54,3},{57,3},
					  {60,3},{63,3},{66,3},{69,3},{72,1}}; 
			dt = new DataTable("PS");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[21];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PS_"+e[i,0],e[i,1],j);
			}
			col[4] = NewDatacolumn("PS_CENTER_FIX","Центр MSA",1);
			col[5] = NewDatacolumn("PS_CENTER_FIX_ICAO","ИКАО MSA",1);
			col[6] = NewDatacolumn("PS_SEC","Разд.",1);
			col[7] = NewDatacolumn("PS_MULTI_CD","Составн. код",1);
			col[8] = NewDatacolumn("PS_CONT_NR","№ зап. прод.",1);
			col[9] = NewDatacolumn("PS_RAD_LIMIT","Ограничение радиуса",1);
			col[10] = NewDatacolumn("PS_SEC_BRG1","Пеленг С1",1);
			col[11] = NewDatacolumn("PS_SEC_ALT1","Высота С1",1);
			col[12] = NewDatacolumn("PS_SEC_BRG2","Пеленг С2",1);
			col[13] = NewDatacolumn("PS_SEC_ALT2","Высота С2",1);
			col[14] = NewDatacolumn("PS_SEC_BRG3","Пеленг С3",1);
			col[15] = NewDatacolumn("PS_SEC_ALT3","Высота С3",1);
			col[16] = NewDatacolumn("PS_SEC_BRG4","Пеленг С4",1);
			col[17] = NewDatacolumn("PS_SEC_ALT4","Высота С4",1);
			col[18] = NewDatacolumn("PS_SEC_BRG5","Пеленг С5",1);
			col[19] = NewDatacolumn("PS_SEC_ALT5","Высота С5",1);
			col[20] = NewDatacolumn("PS_M_T_IND","Курс маг/ист",1);						
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PS",bx);
			aleft.Add("PS",bw);			
	
			// The single index 4 is PV_CALL_SIGN.
			int[] by = {4};
			// PV layout: 30 rows for 30 columns. The pair {98,5*5} evaluates to {98,25} and sits
			// at position 4, beside PV_CALL_SIGN.
			int[,] bz = new int [,]{{0,0},{1,3},{6,4},{10,2},{98,5*5},{13,3},{16,6},{23,1},{24,1},{26,3},{29,1},
					  {30,1},{31,1},{32,9},{41,10},{51,5},{56,5},{62,6},{68,1},{69,5},{74,5},{79,4},
					  {83,2},{85,2},{87,1},{88,2},{90,4},{94,2},{96,2},{25,1}}; 
			dt = new DataTable("PV");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[30];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("PV_"+e[i,0],e[i,1],j);
			}
			col[4] = NewDatacolumn("PV_CALL_SIGN","Позывной_Средств Связи",1);
			col[5] = NewDatacolumn("PV_COMM_TYPE","Тип Ср.СВ.",1);
			col[6] = NewDatacolumn("PV_COMM_FREQ","Частота Ср.СВ.",1);
			col[7] = NewDatacolumn("PV_G_T","Прием / передача",1);
			col[8] = NewDatacolumn("PV_FREQ_UNIT","Единицы частоты",1);
			col[9] = NewDatacolumn("PV_SERV_IND","Указатель Сл.СВ.",1);
			col[10] = NewDatacolumn("PV_RADAR","Радиолокационное обслуживание",1);
			col[11] = NewDatacolumn("PV_MODULN","Модуляция",1);
			col[12] = NewDatacolumn("PV_SIG_EM","Излучение",1);
			col[13] = NewDatacolumn("PV_LATITUDE","Широта   Ср.СВ.",1);
			col[14] = NewDatacolumn("PV_LONGITUDE","Долгота  Ср.СВ.",1);
			col[15] = NewDatacolumn("PV_MAG_VAR","Магнитное склонение Ср.СВ.",1);
			col[16] = NewDatacolumn("PV_FAC_ELEV","Превышение Ср.СВ.",1);
			col[17] = NewDatacolumn("PV_SECTOR","Разделение на сектора",1);
			col[18] = NewDatacolumn("PV_ALT_DESC","Описание высоты",1);
			col[19] = NewDatacolumn("PV_COMM_ALTITUDE1","Ограничение высоты 1",1);
			col[20] = NewDatacolumn("PV_COMM_ALTITUDE2","Ограничение высоты 2",1);
			col[21] = NewDatacolumn("PV_SEC_FAC","Станция сектора",1);
			col[22] = NewDatacolumn("PV_SEC_FAC_ICAO","Код ИКАО ст.сек.",1);
			col[23] = NewDatacolumn("PV_SEC_FAC_SEC","Разд. ст.сек.",1);
			col[24] = NewDatacolumn("PV_DIST_DESC","Описание расстояния",1);
			col[25] = NewDatacolumn("PV_COMM_DIST","Ограничение расстояния",1);
			col[26] = NewDatacolumn("PV_REM_FAC","Дистанционные средства",1);
			col[27] = NewDatacolumn("PV_REM_FAC_ICAO","Код ИКАО дист.ср.",1);
			col[28] = NewDatacolumn("PV_REM_FAC_SEC","Раздел дист.ср",1);
			col[29] = NewDatacolumn("PV_CONT_NR","№ записи продолжения",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PV",bz);
			aleft.Add("PV",by);			
	
			// Indices 4, 6 and 20 are D_VOR_NDB_IDENT, D_VOR_NAME and D_DATUM.
			int[] ca = {4,6,20};
			// Layout for "D ": 21 rows for 21 columns. The pair {93,3*10} evaluates to {93,30} and
			// sits at position 6, beside D_VOR_NAME.
			int[,] cb = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,4},{19,2},{93,3*10},{21,1},{22,5},{27,5},{32,9},
					  {41,10},{51,4},{55,9},{64,10},{74,5},{79,5},{84,1},{85,2},{87,3},{90,3}}; 
			// The table name is "D " with a trailing space. Lookups in zenteNor.Tables, arname and
			// aleft, and relation keys such as "PD_D ", must keep that space; "D" alone finds
			// nothing.
			dt = new DataTable("D ");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[21];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("D_"+e[i,0],e[i,1],j);
			}
			col[4] = NewDatacolumn("D_VOR_NDB_IDENT","Идентификатор ВОР",1);
			col[5] = NewDatacolumn("D_VOR_ICAO","Код ИКАО ВОР",1);
			col[6] = NewDatacolumn("D_VOR_NAME","Обозначение ВОР",1);
			col[7] = NewDatacolumn("D_CONT_NR","№ зап. прод.",1);
			col[8] = NewDatacolumn("D_VOR_NDB_FREQ","Частота ВОР",1);
			col[9] = NewDatacolumn("D_VOR_NDB_CLASS","Класс НС",1);
			col[10] = NewDatacolumn("D_VOR_LATITUDE","Широта ВОР",1);
			col[11] = NewDatacolumn("D_VOR_LONGITUDE","Долгота ВОР",1);
			col[12] = NewDatacolumn("D_DME_IDENT","Идентификатор ДМЕ",1);
			col[13] = NewDatacolumn("D_DME_LATITUDE","Широта ДМЕ",1);
			col[14] = NewDatacolumn("D_DME_LONGITUDE","Долгота ДМЕ",1);
			col[15] = NewDatacolumn("D_STN_DEC","Магнитное склонение",1);
			col[16] = NewDatacolumn("D_DME_ELEV","Превышение ДМЕ",1);
			col[17] = NewDatacolumn("D_MERIT","Чувствительность",1);
			col[18] = NewDatacolumn("D_DME_B","Смещение ИЛС/ДМЕ",1);
			col[19] = NewDatacolumn("D_FREQ_PRD","Защита частоты",1);
			col[20] = NewDatacolumn("D_DATUM","Исходная точка точка",1);						
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("D ",cb);
			aleft.Add("D ",ca);			
	
			// Indices 4, 5, 9 and 13 are DB_VOR_NDB_IDENT, DB_NAME_OPRS, DB_VOR_NDB_CLASS and
			// DB_DATUM.
			int[] cc = {4,5,9,13};
			// DB layout: 14 rows for 14 columns. The pair {93,3*10} evaluates to {93,30} and sits
			// at position 5, beside DB_NAME_OPRS.
			int[,] cd = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,4},{93,3*10},{19,2},{21,1},{22,5},{27,5},
					  {32,9},{41,10},{74,5},{90,3}}; 
			dt = new DataTable("DB");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[14];
			for (int i=0;i<4;i++) 
			{
				int j = 1;
				if (i==0) {j=0;}
				col[i] = NewDatacolumn("DB_"+e[i,0],e[i,1],j);
			}
			col[4] = NewDatacolumn("DB_VOR_NDB_IDENT","Идентификатор ОПРС",1);
			col[5] = NewDatacolumn("DB_NAME_OPRS","Обозначение ОПРС",1);
			col[6] = NewDatacolumn("DB_VOR_NDB_ICAO","Код ИКАО (2)",1);
			col[7] = NewDatacolumn("DB_CONT_NR","№ зап. прод.",1);
			col[8] = NewDatacolumn("DB_VOR_NDB_FREQ","Частота ОПРС",1);
			col[9] = NewDatacolumn("DB_VOR_NDB_CLASS","Класс ОПРС",1);
			col[10] = NewDatacolumn("DB_LATITUDE_VOR_NDB","Широта ОПРС",1);
			col[11] = NewDatacolumn("DB_LONGITUDE_VOR_NDB","Долгота ОПРС",1);
			col[12] = NewDatacolumn("DB_MAG_VAR","Магнитное склонение",1);
			col[13] = NewDatacolumn("DB_DATUM","Исходная точка",1);	 	
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("DB",cd);
			aleft.Add("DB",cc);			
	
			// Indices 6, 8 and 9 are EA_NAME_DESC, EA_TYPE_PPM and EA_USING_PPM.
			int[] ce = {6,8,9};
			// EA layout: 15 rows for 15 columns. The pair {98,5*5} evaluates to {98,25} and sits
			// at position 6, beside EA_NAME_DESC.
			int[,] cf = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,5},{19,2},{98,5*5},{21,1},{26,3},{29,2},
					  {32,9},{41,10},{74,5},{84,3},{97,3}};
			dt = new DataTable("EA");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[15];
			// From EA onward every column is created explicitly and e is no longer used, so column
			// 2 here is EA_REGN_CODE rather than an ARPT_IDENT column.
			col[0] = NewDatacolumn("EA_ID","Идент.",0);
			col[1] = NewDatacolumn("EA_CUST_AREA","Код  зоны",1);
			col[2] = NewDatacolumn("EA_REGN_CODE","Код района",1);
			col[3] = NewDatacolumn("EA_ICAO_CODE","Код ИКАО",1);
			col[4] = NewDatacolumn("EA_FIX_IDENT","Идентификатор ППМ",1);
			col[5] = NewDatacolumn("EA_ICAO_CODE_PPM","Код ИКАО ППМ ",1);
			col[6] = NewDatacolumn("EA_NAME_DESC","Описание ППМ",1);
			col[7] = NewDatacolumn("EA_CONT_NR","№ зап. прод.",1);
			col[8] = NewDatacolumn("EA_TYPE_PPM","Тип ППМ",1);
			col[9] = NewDatacolumn("EA_USING_PPM","Использование ППМ",1);
			col[10] = NewDatacolumn("EA_LATITUDE_PPM","Широта ППМ",1);
			col[11] = NewDatacolumn("EA_LONGITUDE_PPM","Долгота ППМ",1);
			col[12] = NewDatacolumn("EA_MAG_VAR_PPM","Магнитное склон.",1);
			col[13] = NewDatacolumn("EA_DATUM","Исходная точка",1);			
			col[14] = NewDatacolumn("EA_NAME_IND","Указатель формата",1);			
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("EA",cf);
			aleft.Add("EA",ce);
	
			// Indices 5, 7 and 13 are EP_FIX_IDENT, EP_FIX_IDENT_SEC and EP_MAX_ALT.
			int[] cg = {5,7,13};
			// EP layout: 17 rows for 17 columns. The pair {98,5*5} evaluates to {98,25} and sits
			// at position 15, beside EP_NOTES.
			int[,] ch = new int [,]{{0,0},{1,3},{6,4},{10,2},{27,2},{29,5},{34,2},{36,2},{39,4},{43,1},{44,3},
					  {47,2},{49,5},{54,5},{59,3},{98,5*5},{38,1}}; 
			dt = new DataTable("EP");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[17];
			col[0] = NewDatacolumn("EP_ID","Идент.",0);
			col[1] = NewDatacolumn("EP_CUST_AREA","Код  зоны",1);
			col[2] = NewDatacolumn("EP_REGN_CODE","Код района",1);
			col[3] = NewDatacolumn("EP_ICAO_CODE","Код ИКАО",1);
			col[4] = NewDatacolumn("EP_DUP_IND","Дубликат",1);
			col[5] = NewDatacolumn("EP_FIX_IDENT","КТ основная",1);
			col[6] = NewDatacolumn("EP_FIX_IDENT_ICAO","Код ИКАО КТ",1);
			col[7] = NewDatacolumn("EP_FIX_IDENT_SEC","Код раздела",1);
			col[8] = NewDatacolumn("EP_IB_HOLD_CRS","Курс",1);
			col[9] = NewDatacolumn("EP_TURN","Направление разворота",1);
			col[10] = NewDatacolumn("EP_LEG_LENGTH","Длина участка",1);
			col[11] = NewDatacolumn("EP_LEG_TIME","Время прохождения",1);
			col[12] = NewDatacolumn("EP_MIN_ALT","Минимальная высота",1);
			col[13] = NewDatacolumn("EP_MAX_ALT","Максимальная высота",1);
			col[14] = NewDatacolumn("EP_HOLD_SPEED","Скорость",1);
			col[15] = NewDatacolumn("EP_NOTES","Примечание",1);			
			col[16] = NewDatacolumn("EP_REC_CONT","№ зап. прод.",1);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("EP",ch);
			aleft.Add("EP",cg);			
	
			// Indices 4, 6 and 9 are ER_FIX_IDENT, ER_FIX_SEC and ER_DESC_CODE.
			int[] ci = {4,6,9};
			// ER layout: 28 rows for 28 columns. As in PD, the -1 rows sit at the latitude and
			// longitude positions, here 7 and 8. The pair {93,3*10} evaluates to {93,30} and sits
			// at position 26, beside ER_NOTES.
			int[,] cj = new int [,]{{0,0},{1,3},{13,5},{25,4},{29,5},{34,2},{36,2},{-1,9},{-1,10},{39,4},{43,1},
					  {44,1},{45,1},{46,1},{47,2},{49,1},{50,4},{54,2},{56,3},{62,4},{66,4},{70,4},
					  {74,4},{78,4},{83,5},{88,5},{93,3*10},{38,1}}; 
			dt = new DataTable("ER");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[28];
			col[0] = NewDatacolumn("ER_ID","Идент.",0);
			col[1] = NewDatacolumn("ER_CUST_AREA","Код  зоны",1);
			col[2] = NewDatacolumn("ER_ROUTE_IDENT","Код маршрута",1);
			col[3] = NewDatacolumn("ER_SEQ_NR","№ посл.",1);
			col[4] = NewDatacolumn("ER_FIX_IDENT","Контрольная Точка",1);
			col[5] = NewDatacolumn("ER_FIX_ICAO","Код ИКАО КТ ",1);
			col[6] = NewDatacolumn("ER_FIX_SEC","Раздел КТ",1);
			col[7] = NewDatacolumn("ER_FIX_LATITUDE","Широта КТ",1);
			col[8] = NewDatacolumn("ER_FIX_LONGITUDE","Долгота КТ",1);
			col[9] = NewDatacolumn("ER_DESC_CODE","Описание ППМ",1);
			col[10] = NewDatacolumn("ER_BDY_CODE","Код границы",1);
			col[11] = NewDatacolumn("ER_RT_TYPE","Тип маршрута.",1);
			col[12] = NewDatacolumn("ER_LEVEL","Эшелон",1);
			col[13] = NewDatacolumn("ER_RT_LIMIT","Ограничение направления",1);
			col[14] = NewDatacolumn("ER_CRSE_TBL_IDENT","Указание кр.эшелона",1);
			col[15] = NewDatacolumn("ER_EU_IND","Ограничение трасс",1);
			col[16] = NewDatacolumn("ER_RECD_NAV","Навигационное Средство",1);
			col[17] = NewDatacolumn("ER_RECD_NAV_ICAO","Код ИКАО НС",1);
			col[18] = NewDatacolumn("ER_RNP","Характеристики НС",1);
			col[19] = NewDatacolumn("ER_THETA","Тэта",1);
			col[20] = NewDatacolumn("ER_RHO","Ро",1);
			col[21] = NewDatacolumn("ER_OB_MAG_CRS","Магнитный Курс от привода",1);
			col[22] = NewDatacolumn("ER_DIST_TIME","Длина",1);
			col[23] = NewDatacolumn("ER_IB_MAG_CRS","МК на привод",1);
			col[24] = NewDatacolumn("ER_MIN_ALT","Минимальная высота",1);
			col[25] = NewDatacolumn("ER_MAX_ALT","Максимальная высота",1);
			col[26] = NewDatacolumn("ER_NOTES","Примечание",1);			
			col[27] = NewDatacolumn("ER_REC_CONT","№ зап. прод.",1);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("ER",cj);
			aleft.Add("ER",ci);			
	
			// ET has a layout and an index list but no DataTable. Akoord("ET") and Fleft("ET")
			// work, but zenteNor.Tables has no "ET".
			int[] ck = {};
			int[,] cl = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,5}}; 
			arname.Add("ET",cl);
			aleft.Add("ET",ck);			
	
			// EU likewise gets only a layout and an empty index list, and its five layout rows
			// equal ET's. Akoord("EU") works, but zenteNor.Tables has no "EU" and the schema
			// written below omits it.
			int[] cm = {};
			int[,] cn = new int [,]{{0,0},{1,3},{6,4},{10,2},{13,5}}; 
			arname.Add("EU",cn);
			aleft.Add("EU",cm);			
	
			// Indices 5 and 22 are EV_NAME_VSS and EV_REM_FAC.
			int[] co = {5,22};
			// EV layout: 26 rows for 26 columns. The pairs {18,5*5} and {62,3*3} evaluate to
			// {18,25} and {62,9} and sit at positions 5 and 14, beside EV_NAME_VSS and
			// EV_LATITUDE.
			int[,] cp = new int [,]{{0,0},{1,3},{6,4},{10,4},{14,1},{18,5*5},{43,3},{46,7},{53,1},{54,1},{56,3},
					  {59,1},{60,1},{61,1},{62,3*3},{71,10},{81,5},{86,5},{91,1},{92,1},{93,5},{98,5},
					  {103,4},{107,2},{109,2},{55,1}};
			dt = new DataTable("EV");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[26];
			col[0] = NewDatacolumn("EV_ID","Идент.",0);
			col[1] = NewDatacolumn("EV_CUST_AREA","Код  зоны",1);
			col[2] = NewDatacolumn("EV_FIR_RDO","ФИР",1);
			col[3] = NewDatacolumn("EV_ADDRESS","ФИР адрес",1);
			col[4] = NewDatacolumn("EV_FIR_UIR_IND","Индик.",1);
			col[5] = NewDatacolumn("EV_NAME_VSS","Наименование станции",1);
			col[6] = NewDatacolumn("EV_COMM_TYPE","Тип связи",1);
			col[7] = NewDatacolumn("EV_COMM_FREQ","Частота",1);
			col[8] = NewDatacolumn("EV_G_T","Пр. /пер.",1);
			col[9] = NewDatacolumn("EV_FREQ_UNIT","Единицы частоты",1);
			col[10] = NewDatacolumn("EV_SERV_IND","Служ. св.",1);
			col[11] = NewDatacolumn("EV_RADAR","Служ. рл",1);
			col[12] = NewDatacolumn("EV_MODULN","Модуляция",1);
			col[13] = NewDatacolumn("EV_SIG_EM","Излучучение",1);
			col[14] = NewDatacolumn("EV_LATITUDE","Широта станции",1);
			col[15] = NewDatacolumn("EV_LONGITUDE","Долгота станции",1);
			col[16] = NewDatacolumn("EV_MAG_VAR","Магнитное склонение",1);
			col[17] = NewDatacolumn("EV_FAC_ELEV","Превышение станции",1);
			col[18] = NewDatacolumn("EV_H24","Время работы",1);
			col[19] = NewDatacolumn("EV_ALT_DESC","Описание высоты",1);
			col[20] = NewDatacolumn("EV_COMM_ALTITUDE1","Высота1",1);
			col[21] = NewDatacolumn("EV_COMM_ALTITUDE2","Высота2",1);
			col[22] = NewDatacolumn("EV_REM_FAC","Ст. сектора",1);
			col[23] = NewDatacolumn("EV_REM_FAC_ICAO","ИКАО ст.",1);
			col[24] = NewDatacolumn("EV_REM_FAC_SEC","Раздел ст.",1);
			col[25] = NewDatacolumn("EV_REC_CONT","№ зап. прод.",1);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("EV",cp);
			aleft.Add("EV",co);			
	
			int[] cq = {};
			// UC layout: 26 rows for 26 columns. The pair {93,3*10} evaluates to {93,30} and sits
			// at position 24, beside UC_ARSP_NAME.
			int[,] cr = new int [,]{{0,0},{1,3},{6,2},{8,1},{9,5},{14,2},{16,1},{19,1},{20,4},{25,1},{26,1},{27,1},
					  {30,2},{32,9},{41,10},{51,9},{60,10},{70,4},{74,4},{78,3},{81,5},{86,1},{87,5},
					  {92,1},{93,3*10},{24,1}};
			dt = new DataTable("UC");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[26];
			col[0] = NewDatacolumn("UC_ID","Идент.",0);
			col[1] = NewDatacolumn("UC_CUST_AREA","Код зоны",1);
			col[2] = NewDatacolumn("UC_ICAO_CODE","ИКАО",1);
			col[3] = NewDatacolumn("UC_ARSP_TYPE","Тип ВП",1);
			col[4] = NewDatacolumn("UC_ARSP_CNTR","Центр ВП",1);
			col[5] = NewDatacolumn("UC_ARSP_SEC","Раздел",1);
			col[6] = NewDatacolumn("UC_ARSP_CLASS","Катег. ВП",1);
			col[7] = NewDatacolumn("UC_MULTI_CD","Сост. код",1);
			col[8] = NewDatacolumn("UC_SEQ_NR","№ посл.",1);
			col[9] = NewDatacolumn("UC_LEVEL","Эшелон",1);
			col[10] = NewDatacolumn("UC_TIME_CD","Код времени",1);
			col[11] = NewDatacolumn("UC_NOTAM","НОТАМ",1);
			col[12] = NewDatacolumn("UC_BDRY_VIA","Гран. через",1);
			col[13] = NewDatacolumn("UC_LATITUDE","Широта",1);
			col[14] = NewDatacolumn("UC_LONGITUDE","Долгота",1);
			col[15] = NewDatacolumn("UC_LATITUDE_ARC","Широта дуги",1);
			col[16] = NewDatacolumn("UC_LONGITUDE_ARC","Долгота дуги",1);
			col[17] = NewDatacolumn("UC_ARC_DIST","Протяж. дуги",1);
			col[18] = NewDatacolumn("UC_ARC_BRG","Пеленг",1);
			col[19] = NewDatacolumn("UC_RNP","Характ.",1);
			col[20] = NewDatacolumn("UC_LOW_LIM","Нижн. гран.",1);
			col[21] = NewDatacolumn("UC_UNIT_IND1","Измер. нижн.",1);
			col[22] = NewDatacolumn("UC_HIGH_LIM","Верхн. гран.",1);
			col[23] = NewDatacolumn("UC_UNIT_IND2","Измере. верхн.",1);
			col[24] = NewDatacolumn("UC_ARSP_NAME","Наименование ВП",1);
			col[25] = NewDatacolumn("UC_REC_CONT","№ зап. прод",1);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("UC",cr);
			aleft.Add("UC",cq);
	
			// The single index 22 is UF_FIR_UIR_NAME.
			int[] cs = {22};
			// UF layout: 24 rows for 24 columns. The pair {98,5*5} evaluates to {98,25} and sits
			// at position 22, beside UF_FIR_UIR_NAME.
			int[,] ct = new int [,]{{0,0},{1,3},{6,4},{10,4},{14,1},{15,4},{20,4},{24,4},{28,1},{29,1},{30,1},{32,2},
					  {34,9},{43,10},{53,9},{62,10},{72,4},{76,4},{80,5},{85,5},{90,5},{95,2},{98,5*5},{19,1}}; 
			dt = new DataTable("UF");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[24];
			col[0] = NewDatacolumn("UF_ID","Идент.",0);
			col[1] = NewDatacolumn("UF_CUST_AREA","Код зоны",1);
			col[2] = NewDatacolumn("UF_FIR_UIR_IDENT","Идент. ФИР",1);
			col[3] = NewDatacolumn("UF_ADDRESS","Адрес ФИР",1);
			col[4] = NewDatacolumn("UF_FIR_UIR_IND","Указ. ФИР",1);
			col[5] = NewDatacolumn("UF_SEQ_NR","№ посл.",1);
			col[6] = NewDatacolumn("UF_FIR_N","Смежн. ФИР",1);
			col[7] = NewDatacolumn("UF_UIR_N","Смежн. УИР",1);
			col[8] = NewDatacolumn("UF_RUS","Изм. скор. пер.",1);
			col[9] = NewDatacolumn("UF_RUA","Изм. выс.",1);
			col[10] = NewDatacolumn("UF_ENTRY","Вх. дон.",1);
			col[11] = NewDatacolumn("UF_BDRY_VIA","Гран. через",1);
			col[12] = NewDatacolumn("UF_LATITUDE","Широта",1);
			col[13] = NewDatacolumn("UF_LONGITUDE","Долгота",1);
			col[14] = NewDatacolumn("UF_ARC_LATITUDE","Широта дуги",1);
			col[15] = NewDatacolumn("UF_ARC_LONGITUDE","Долгота дуги",1);
			col[16] = NewDatacolumn("UF_ARC_DIST","Протяж. дуги",1);
			col[17] = NewDatacolumn("UF_ARC_BRG","Пеленг",1);
			col[18] = NewDatacolumn("UF_FIR_HIGH_LIM","Верх ФИР",1);
			col[19] = NewDatacolumn("UF_UIR_LOW_LIM","Нижн. УИР",1);
			col[20] = NewDatacolumn("UF_UIR_HIGH_LIM","Верхн. УИР ",1);
			col[21] = NewDatacolumn("UF_CRSE_TBL_IDENT","Крейс. эшелоны",1);
			col[22] = NewDatacolumn("UF_FIR_UIR_NAME","Наименование ФИР",1);
			col[23] = NewDatacolumn("UF_REC_CONT","№ зап. прод",1);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("UF",ct);
			aleft.Add("UF",cs);
	
			int[] cu = {};
			// UR layout: 23 rows for 23 columns. The pair {93,3*10} evaluates to {93,30} and sits
			// at position 21, beside ur_REST_NAME.
			int[,] cv = new int [,]{{0,0},{1,3},{6,2},{8,1},{9,10},{19,1},{20,4},{25,1},{26,1},{27,1},
					  {30,2},{32,9},{41,10},{51,9},{60,10},{70,4},{74,4},{81,5},{86,1},
					  {87,5},{92,1},{93,3*10},{24,1}};
			dt = new DataTable("UR");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[23];
			col[0] = NewDatacolumn("ur_ID","Идент.",0);
			col[1] = NewDatacolumn("ur_CUST_AREA","Код зоны",1);
			col[2] = NewDatacolumn("ur_ICAO_CODE","ИКАО (2)",1);
			col[3] = NewDatacolumn("ur_REST_TYPE","Тип огран.",1);
			col[4] = NewDatacolumn("ur_REST_IND","Обозн. огр.",1);
			col[5] = NewDatacolumn("ur_MULTI_CD","Сост. код",1);
			col[6] = NewDatacolumn("ur_SEQ_NR","№ посл.",1);
			col[7] = NewDatacolumn("ur_LEVEL","Эшелон",1);
			col[8] = NewDatacolumn("ur_TIME_CD","Код времени",1);
			col[9] = NewDatacolumn("ur_NOTAM","НОТАМ",1);
			col[10] = NewDatacolumn("ur_BDRY_VIA","Гран. через",1);
			col[11] = NewDatacolumn("ur_LATITUDE","Широта",1);
			col[12] = NewDatacolumn("ur_LONGITUDE","Долгота",1);
			col[13] = NewDatacolumn("ur_ARC_LATITUDE","Широта дуги",1);
			col[14] = NewDatacolumn("ur_ARC_LONGITUDE","Долгота дуги",1);
			col[15] = NewDatacolumn("ur_ARC_DIST","Протяж. дуги",1);
			col[16] = NewDatacolumn("ur_ARC_BRG","Пеленг",1);
			col[17] = NewDatacolumn("ur_LOW_LIM","Нижн. гран.",1);
			col[18] = NewDatacolumn("ur_UNIT_IND1","Измер. нижн.",1);
			col[19] = NewDatacolumn("ur_HIGH_LIM","Верхн. гран.",1);
			col[20] = NewDatacolumn("ur_UNIT_IND2","Измере. верхн.",1);
			col[21] = NewDatacolumn("ur_REST_NAME","Наименование ВП",1);
			col[22] = NewDatacolumn("ur_REC_CONT","№ зап. прод",1);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("UR",cv);
			aleft.Add("UR",cu);			

			// Indices 9, 10, 12 and 13 select the four Decimal coordinate columns created below
			// with code 96.
			int[] cw = {9,10,12,13};
			// SIDR layout: 15 rows, every one with -1 as its first number, covering columns 0 to
			// 14 by position. The Int32 columns sidr_APRT_ID and sidr_PNT_HIST at 15 and 16 have
			// no row.
			int[,] cx = new int [,]{{0,0},{-1,3},{-1,4},{-1,6},{-1,1},{-1,6},{-1,2},{-1,2},{-1,5},{-1,9},{-1,10},{-1,2},{-1,9},{-1,10},{-1,7}}; 
			dt = new DataTable("SIDR");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[17];
			col[0] = NewDatacolumn("sidr_ID", "Ид.",0);
			col[1] = NewDatacolumn("sidr_CUST_AREA", "Зона",1);
			col[2] = NewDatacolumn("sidr_ARPT_IDENT","Аэропорт",1);
			col[3] = NewDatacolumn("sidr_SID_IDENT","Идент. СИД",1);
			col[4] = NewDatacolumn("sidr_RT_TYPE","Тип марш.",1);
			col[5] = NewDatacolumn("sidr_TRANS_ID","Участок перех.",1);
			col[6] = NewDatacolumn("sidr_FIX_NUMBER","№ КТ ",1);
			col[7] = NewDatacolumn("sidr_PATH_TERM","Тип уч.",1);
			col[8] = NewDatacolumn("sidr_FIX_IDENT","КТ",1);
			// Code 96 makes this a Decimal column and stores {9,6} in arNumber under the key
			// sidr_FIX_LATITUDE, because 96/10 is 9 and 96%10 is 6.
			col[9] = NewDatacolumn("sidr_FIX_LATITUDE","Широта",96);
			col[10] = NewDatacolumn("sidr_FIX_LONGITUDE","Долгота",96);
			col[11] = NewDatacolumn("sidr_TURN_DIR","Разворот",1);
			col[12] = NewDatacolumn("sidr_Centr_LATITUDE", "Центр X",96);
			col[13] = NewDatacolumn("sidr_Centr_LONGITUDE", "Центр Y",96);
			// Code 71 makes this a Decimal column with the arNumber entry {7,1}.
			col[14] = NewDatacolumn("sidr_ALT", "Высота",71);
			// Code 2 makes this column and the next one Int32, and adds nothing to arNumber.
			col[15] = NewDatacolumn("sidr_APRT_ID","Аэропорт в БД",2);
			col[16] = NewDatacolumn("sidr_PNT_HIST", "КТ в БД",2);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("SIDR",cx);
			aleft.Add("SIDR",cw);			

			int[] cy = {9,10,12,13};
			int[,] cz = new int [,]{{0,0},{-1,3},{-1,4},{-1,6},{-1,1},{-1,6},{-1,2},{-1,2},{-1,5},
					  {-1,9},{-1,10},{-1,2},{-1,9},{-1,10},{-1,7}}; 
			// STARR repeats SIDR's 17-column structure; only the table name, the column prefix and
			// one caption differ.
			dt = new DataTable("STARR");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[17];
			// The STAR_ prefix differs from the table name STARR. The arNumber keys are these
			// column names, so they must differ from the sidr_ and PFR_ names, or SortedList.Add
			// in NewDatacolumn throws.
			col[0] = NewDatacolumn("STAR_ID", "Ид.",0);
			col[1] = NewDatacolumn("STAR_CUST_AREA", "Зона",1);
			col[2] = NewDatacolumn("STAR_ARPT_IDENT","Аэропорт",1);
			col[3] = NewDatacolumn("STAR_SID_IDENT","Идент. СТАР",1);
			col[4] = NewDatacolumn("STAR_RT_TYPE","Тип марш.",1);
			col[5] = NewDatacolumn("STAR_TRANS_ID","Участок перех.",1);
			col[6] = NewDatacolumn("STAR_FIX_NUMBER","№ КТ",1);
			col[7] = NewDatacolumn("STAR_PATH_TERM","Тип уч.",1);
			col[8] = NewDatacolumn("STAR_FIX_IDENT","КТ",1);
			col[9] = NewDatacolumn("STAR_FIX_LATITUDE","Широта",96);
			col[10] = NewDatacolumn("STAR_FIX_LONGITUDE","Долгота",96);
			col[11] = NewDatacolumn("STAR_TURN_DIR","Разворот",1);
			col[12] = NewDatacolumn("STAR_Centr_LATITUDE", "Центр X",96);
			col[13] = NewDatacolumn("STAR_Centr_LONGITUDE", "Центр Y",96);
			col[14] = NewDatacolumn("STAR_ALT", "Высота",71);
			col[15] = NewDatacolumn("STAR_APRT_ID","Аэропорт в БД",2);
			col[16] = NewDatacolumn("STAR_PNT_HIST", "КТ в БД",2);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("STARR",cz);
			aleft.Add("STARR",cy);			

			int[] da = {9,10,12,13};
			int[,] db = new int [,]{{0,0},{-1,3},{-1,4},{-1,6},{-1,1},{-1,6},{-1,2},{-1,2},{-1,5},{-1,9},{-1,10},
					  {-1,2},{-1,9},{-1,10},{-1,7}}; 
			// PFR repeats the same 17-column structure with the PFR_ prefix, and contributes the
			// last five arNumber entries.
			dt = new DataTable("PFR");
			dt.Locale = CultureInfo.InvariantCulture;				
			col = new DataColumn[17];
			col[0] = NewDatacolumn("PFR_ID","Ид.",0);
			col[1] = NewDatacolumn("PFR_CUST_AREA","Зона",1);
			col[2] = NewDatacolumn("PFR_ARPT_IDENT","Аэропорт",1);
			col[3] = NewDatacolumn("PFR_SID_IDENT","Идент. СЗП",1);
			col[4] = NewDatacolumn("PFR_RT_TYPE","Тип марш.",1);
			col[5] = NewDatacolumn("PFR_TRANS_ID","Участок перех.",1);
			col[6] = NewDatacolumn("PFR_FIX_NUMBER","№ КТ ",1);
			col[7] = NewDatacolumn("PFR_PATH_TERM","Тип уч.",1);
			col[8] = NewDatacolumn("PFR_FIX_IDENT","КТ",1);
			col[9] = NewDatacolumn("PFR_FIX_LATITUDE","Широта",96);
			col[10] = NewDatacolumn("PFR_FIX_LONGITUDE","Долгота",96);
			col[11] = NewDatacolumn("PFR_TURN_DIR","Разворот",1);
			col[12] = NewDatacolumn("PFR_Centr_LATITUDE", "Центр X",96);
			col[13] = NewDatacolumn("PFR_Centr_LONGITUDE", "Центр Y",96);
			col[14] = NewDatacolumn("PFR_ALT", "Высота",71);
			col[15] = NewDatacolumn("PFR_APRT_ID","Аэропорт в БД",2);
			col[16] = NewDatacolumn("PFR_PNT_HIST", "КТ в БД",2);
			dt.Columns.AddRange(col);
			zenteNor.Tables.Add(dt);
			arname.Add("PFR",db);
			aleft.Add("PFR",da);

			// Each relation below is a small string table in which row i pairs a column of the
			// first table with a column of the second. PD, PE, PF and ER relate to "D ", DB and
			// EA; only PD, PE and PF relate to PC, PG and PN.
			string[,] dc = new string[2,2];
			dc[0,0]="PD_FIX_IDENT";dc[0,1]="D_VOR_NDB_IDENT";
			dc[1,0]="PD_FIX_ICAO";dc[1,1]="D_VOR_ICAO";
			string[,] dd = new string[2,2];
			dd[0,0]="PE_FIX_IDENT";dd[0,1]="D_VOR_NDB_IDENT";
			dd[1,0]="PE_FIX_ICAO";dd[1,1]="D_VOR_ICAO";
			string[,] de = new string[2,2];
			de[0,0]="PF_FIX_IDENT";de[0,1]="D_VOR_NDB_IDENT";
			de[1,0]="PF_FIX_ICAO";de[1,1]="D_VOR_ICAO";
			string[,] df = new string[2,2];
			df[0,0]="ER_FIX_IDENT";df[0,1]="D_VOR_NDB_IDENT";
			df[1,0]="ER_FIX_ICAO";df[1,1]="D_VOR_ICAO";
			// Each key is the first table name, an underscore, then the second table name, so "PD"
			// with "D " gives "PD_D " with the trailing space kept.
			aserch.Add("PD_D ",dc);
			aserch.Add("PE_D ",dd);
			aserch.Add("PF_D ",de);
			aserch.Add("ER_D ",df);

			string[,] dg = new string[2,2];
			dg[0,0]="PD_FIX_LATITUDE";dg[0,1]="D_VOR_LATITUDE";
			dg[1,0]="PD_FIX_LONGITUDE";dg[1,1]="D_VOR_LONGITUDE";
			string[,] dh = new string[2,2];
			dh[0,0]="PE_FIX_LATITUDE";dh[0,1]="D_VOR_LATITUDE";
			dh[1,0]="PE_FIX_LONGITUDE";dh[1,1]="D_VOR_LONGITUDE";
			string[,] di = new string[2,2];
			di[0,0]="PF_FIX_LATITUDE";di[0,1]="D_VOR_LATITUDE";
			di[1,0]="PF_FIX_LONGITUDE";di[1,1]="D_VOR_LONGITUDE";
			string[,] dj = new string[2,2];
			dj[0,0]="ER_FIX_LATITUDE";dj[0,1]="D_VOR_LATITUDE";
			dj[1,0]="ER_FIX_LONGITUDE";dj[1,1]="D_VOR_LONGITUDE";
			// The aput entry under the same key pairs coordinate columns: latitude in row 0 and
			// longitude in row 1.
			aput.Add("PD_D ",dg);
			aput.Add("PE_D ",dh);
			aput.Add("PF_D ",di);
			aput.Add("ER_D ",dj);

			string[,] dk = new string[2,2];
			dk[0,0]="PD_FIX_IDENT";dk[0,1]="DB_VOR_NDB_IDENT";
			dk[1,0]="PD_FIX_ICAO";dk[1,1]="DB_VOR_NDB_ICAO";
			string[,] dl = new string[2,2];
			dl[0,0]="PE_FIX_IDENT";dl[0,1]="DB_VOR_NDB_IDENT";
			dl[1,0]="PE_FIX_ICAO";dl[1,1]="DB_VOR_NDB_ICAO";
			string[,] dm = new string[2,2];
			dm[0,0]="PF_FIX_IDENT";dm[0,1]="DB_VOR_NDB_IDENT";
			dm[1,0]="PF_FIX_ICAO";dm[1,1]="DB_VOR_NDB_ICAO";
			string[,] dn = new string[2,2];
			dn[0,0]="ER_FIX_IDENT";dn[0,1]="DB_VOR_NDB_IDENT";
			dn[1,0]="ER_FIX_ICAO";dn[1,1]="DB_VOR_NDB_ICAO";
			aserch.Add("PD_DB",dk);
			aserch.Add("PE_DB",dl);
			aserch.Add("PF_DB",dm);
			aserch.Add("ER_DB",dn);

			string[,] @do = new string[2,2];
			@do[0,0]="PD_FIX_LATITUDE";@do[0,1]="DB_LATITUDE_VOR_NDB";
			@do[1,0]="PD_FIX_LONGITUDE";@do[1,1]="DB_LONGITUDE_VOR_NDB";
			string[,] dp = new string[2,2];
			dp[0,0]="PE_FIX_LATITUDE";dp[0,1]="DB_LATITUDE_VOR_NDB";
			dp[1,0]="PE_FIX_LONGITUDE";dp[1,1]="DB_LONGITUDE_VOR_NDB";
			string[,] dq = new string[2,2];
			dq[0,0]="PF_FIX_LATITUDE";dq[0,1]="DB_LATITUDE_VOR_NDB";
			dq[1,0]="PF_FIX_LONGITUDE";dq[1,1]="DB_LONGITUDE_VOR_NDB";
			string[,] ds = new string[2,2];
			ds[0,0]="ER_FIX_LATITUDE";ds[0,1]="DB_LATITUDE_VOR_NDB";
			ds[1,0]="ER_FIX_LONGITUDE";ds[1,1]="DB_LONGITUDE_VOR_NDB";
			aput.Add("PD_DB",@do);
			aput.Add("PE_DB",dp);
			aput.Add("PF_DB",dq);
			aput.Add("ER_DB",ds);

			// EA is matched on EA_FIX_IDENT and EA_ICAO_CODE_PPM, not on EA_ICAO_CODE.
			string[,] du = new string[2,2];
			du[0,0]="PD_FIX_IDENT";du[0,1]="EA_FIX_IDENT";
			du[1,0]="PD_FIX_ICAO";du[1,1]="EA_ICAO_CODE_PPM";
			string[,] dv = new string[2,2];
			dv[0,0]="PE_FIX_IDENT";dv[0,1]="EA_FIX_IDENT";
			dv[1,0]="PE_FIX_ICAO";dv[1,1]="EA_ICAO_CODE_PPM";
			string[,] dw = new string[2,2];
			dw[0,0]="PF_FIX_IDENT";dw[0,1]="EA_FIX_IDENT";
			dw[1,0]="PF_FIX_ICAO";dw[1,1]="EA_ICAO_CODE_PPM";
			string[,] dx = new string[2,2];
			dx[0,0]="ER_FIX_IDENT";dx[0,1]="EA_FIX_IDENT";
			dx[1,0]="ER_FIX_ICAO";dx[1,1]="EA_ICAO_CODE_PPM";
			aserch.Add("PD_EA",du);
			aserch.Add("PE_EA",dv);
			aserch.Add("PF_EA",dw);
			aserch.Add("ER_EA",dx);

			string[,] dy = new string[2,2];
			dy[0,0]="PD_FIX_LATITUDE";dy[0,1]="EA_LATITUDE_PPM";
			dy[1,0]="PD_FIX_LONGITUDE";dy[1,1]="EA_LONGITUDE_PPM";
			string[,] dz = new string[2,2];
			dz[0,0]="PE_FIX_LATITUDE";dz[0,1]="EA_LATITUDE_PPM";
			dz[1,0]="PE_FIX_LONGITUDE";dz[1,1]="EA_LONGITUDE_PPM";
			string[,] ea = new string[2,2];
			ea[0,0]="PF_FIX_LATITUDE";ea[0,1]="EA_LATITUDE_PPM";
			ea[1,0]="PF_FIX_LONGITUDE";ea[1,1]="EA_LONGITUDE_PPM";
			string[,] eb = new string[2,2];
			eb[0,0]="ER_FIX_LATITUDE";eb[0,1]="EA_LATITUDE_PPM";
			eb[1,0]="ER_FIX_LONGITUDE";eb[1,1]="EA_LONGITUDE_PPM";
			aput.Add("PD_EA",dy);
			aput.Add("PE_EA",dz);
			aput.Add("PF_EA",ea);
			aput.Add("ER_EA",eb);

			// The PC, PG and PN relations add a third row pairing the airport identifiers. No ER
			// key is registered for these three, so Fserch("ER_PC") throws.
			string[,] ec = new string[3,2];
			ec[0,0]="PD_FIX_IDENT";ec[0,1]="PC_FIX_IDENT";
			ec[1,0]="PD_FIX_ICAO";ec[1,1]="PC_ICAO_CODE_PPM";
			ec[2,0]="PD_ARPT_IDENT";ec[2,1]="PC_ARPT_IDENT";
			string[,] ed = new string[3,2];
			ed[0,0]="PE_FIX_IDENT";ed[0,1]="PC_FIX_IDENT";
			ed[1,0]="PE_FIX_ICAO";ed[1,1]="PC_ICAO_CODE_PPM";
			ed[2,0]="PE_ARPT_IDENT";ed[2,1]="PC_ARPT_IDENT";
			string[,] ee = new string[3,2];
			ee[0,0]="PF_FIX_IDENT";ee[0,1]="PC_FIX_IDENT";
			ee[1,0]="PF_FIX_ICAO";ee[1,1]="PC_ICAO_CODE_PPM";
			ee[2,0]="PF_ARPT_IDENT";ee[2,1]="PC_ARPT_IDENT";
			aserch.Add("PD_PC",ec);
			aserch.Add("PE_PC",ed);
			aserch.Add("PF_PC",ee);

			string[,] ef = new string[2,2];
			ef[0,0]="PD_FIX_LATITUDE";ef[0,1]="PC_LATITUDE_PPM";
			ef[1,0]="PD_FIX_LONGITUDE";ef[1,1]="PC_LONGITUDE_PPM";
			string[,] eg = new string[2,2];
			eg[0,0]="PE_FIX_LATITUDE";eg[0,1]="PC_LATITUDE_PPM";
			eg[1,0]="PE_FIX_LONGITUDE";eg[1,1]="PC_LONGITUDE_PPM";
			string[,] eh = new string[2,2];
			eh[0,0]="PF_FIX_LATITUDE";eh[0,1]="PC_LATITUDE_PPM";
			eh[1,0]="PF_FIX_LONGITUDE";eh[1,1]="PC_LONGITUDE_PPM";
			aput.Add("PD_PC",ef);
			aput.Add("PE_PC",eg);
			aput.Add("PF_PC",eh);

			// On PG the match column is RW_BEGIN and the coordinates are RW_LATITUDE_BEGIN and
			// RW_LONGITUDE_BEGIN; no relation here names the RW_END columns.
			string[,] ei = new string[3,2];
			ei[0,0]="PD_FIX_IDENT";ei[0,1]="RW_BEGIN";
			ei[1,0]="PD_FIX_ICAO";ei[1,1]="PG_ICAO_CODE";
			ei[2,0]="PD_ARPT_IDENT";ei[2,1]="PG_ARPT_IDENT";
			string[,] ej = new string[3,2];
			ej[0,0]="PE_FIX_IDENT";ej[0,1]="RW_BEGIN";
			ej[1,0]="PE_FIX_ICAO";ej[1,1]="PG_ICAO_CODE";
			ej[2,0]="PE_ARPT_IDENT";ej[2,1]="PG_ARPT_IDENT";
			string[,] ek = new string[3,2];
			ek[0,0]="PF_FIX_IDENT";ek[0,1]="RW_BEGIN";
			ek[1,0]="PF_FIX_ICAO";ek[1,1]="PG_ICAO_CODE";
			ek[2,0]="PF_ARPT_IDENT";ek[2,1]="PG_ARPT_IDENT";
			aserch.Add("PD_PG",ei);
			aserch.Add("PE_PG",ej);
			aserch.Add("PF_PG",ek);

			string[,] el = new string[2,2];
			el[0,0]="PD_FIX_LATITUDE";el[0,1]="RW_LATITUDE_BEGIN";
			el[1,0]="PD_FIX_LONGITUDE";el[1,1]="RW_LONGITUDE_BEGIN";
			string[,] em = new string[2,2];
			em[0,0]="PE_FIX_LATITUDE";em[0,1]="RW_LATITUDE_BEGIN";
			em[1,0]="PE_FIX_LONGITUDE";em[1,1]="RW_LONGITUDE_BEGIN";
			string[,] en = new string[2,2];
			en[0,0]="PF_FIX_LATITUDE";en[0,1]="RW_LATITUDE_BEGIN";
			en[1,0]="PF_FIX_LONGITUDE";en[1,1]="RW_LONGITUDE_BEGIN";
			aput.Add("PD_PG",el);
			aput.Add("PE_PG",em);
			aput.Add("PF_PG",en);

			string[,] eo = new string[3,2];
			eo[0,0]="PD_FIX_IDENT";eo[0,1]="PN_VOR_NDB_IDENT";
			eo[1,0]="PD_FIX_ICAO";eo[1,1]="PN_ICAO_CODE";
			eo[2,0]="PD_ARPT_IDENT";eo[2,1]="PN_ARPT_IDENT";
			string[,] ep = new string[3,2];
			ep[0,0]="PE_FIX_IDENT";ep[0,1]="PN_VOR_NDB_IDENT";
			ep[1,0]="PE_FIX_ICAO";ep[1,1]="PN_ICAO_CODE";
			ep[2,0]="PE_ARPT_IDENT";ep[2,1]="PN_ARPT_IDENT";
			string[,] eq = new string[3,2];
			eq[0,0]="PF_FIX_IDENT";eq[0,1]="PN_VOR_NDB_IDENT";
			eq[1,0]="PF_FIX_ICAO";eq[1,1]="PN_ICAO_CODE";
			eq[2,0]="PF_ARPT_IDENT";eq[2,1]="PN_ARPT_IDENT";
			aserch.Add("PD_PN",eo);
			aserch.Add("PE_PN",ep);
			aserch.Add("PF_PN",eq);

			string[,] er = new string[2,2];
			er[0,0]="PD_FIX_LATITUDE";er[0,1]="PN_LATITUDE_VOR_NDB";
			er[1,0]="PD_FIX_LONGITUDE";er[1,1]="PN_LONGITUDE_VOR_NDB";
			string[,] es = new string[2,2];
			es[0,0]="PE_FIX_LATITUDE";es[0,1]="PN_LATITUDE_VOR_NDB";
			es[1,0]="PE_FIX_LONGITUDE";es[1,1]="PN_LONGITUDE_VOR_NDB";
			string[,] et = new string[2,2];
			et[0,0]="PF_FIX_LATITUDE";et[0,1]="PN_LATITUDE_VOR_NDB";
			et[1,0]="PF_FIX_LONGITUDE";et[1,1]="PN_LONGITUDE_VOR_NDB";
			aput.Add("PD_PN",er);
			aput.Add("PE_PN",es);
			aput.Add("PF_PN",et);

			// Runs on every construction and writes the schema of all 24 tables, but not ET or EU.
			// The path is plain string concatenation with no separator added between the parts. An
			// I/O failure here escapes the constructor.
			zenteNor.WriteXmlSchema(Environment.CurrentDirectory+PathFolders.xml+"zentenor.xsd");
		}
		/// <summary>
		/// Creates an unattached column and picks its type from number: 0 gives an auto-increment
		/// ID, 1 a String, 2 an Int32, and anything else a Decimal. For a Decimal it also stores
		/// number split into tens and units in arNumber under the column name; this is the only
		/// place arNumber is filled.
		/// </summary>
		private DataColumn NewDatacolumn(string name,string cap,int number) 
		{
			DataColumn datac = new DataColumn();
			datac.ColumnName = name;
			datac.Caption = cap;
			switch (number) 
			{
				case 0: 
					// Setting AutoIncrement on a column whose type is still the default String
					// coerces it to Int32. With seed 1 and the default step of 1, new rows get IDs
					// 1, 2, 3 and so on.
					datac.AutoIncrement = true;
					datac.AutoIncrementSeed = 1;
					break;
				case 1: 
					datac.DataType = Type.GetType("System.String");		
					break;
				case 2: 
					datac.DataType = Type.GetType("System.Int32");		
					break;
				default: 
					datac.DataType = Type.GetType("System.Decimal");
					// Example: 96 gives a = 9 and b = 6, and 71 gives {7,1}. A code of 5 would
					// give {0,5}, and 123 would give {12,3}.
					int a= number/10;
					int b= number%10;
					int[] c = {a,b};
					// Add throws on a duplicate key, so two Decimal columns with the same name
					// anywhere in the DataSet would abort construction.
					arNumber.Add(name,c);	
					break;
			}		
			return datac;
		}
		/// <summary>
		/// Returns the stored array itself, so a caller's changes persist, and for PD, PE and PF
		/// they show in all three. An unregistered name makes IndexOfKey return -1, and
		/// GetByIndex(-1) throws ArgumentOutOfRangeException; a null name throws
		/// ArgumentNullException.
		/// </summary>
		public int[,] Akoord(string tblname) 
		{
			return (int [,])arname.GetByIndex(arname.IndexOfKey(tblname));
		}
		/// <summary>
		/// Same lookup on aleft: the nine names with empty lists return zero-length arrays, and
		/// names never registered throw as in Akoord.
		/// </summary>
		public int[] Fleft(string tblname) 
		{
			return (int [])aleft.GetByIndex(aleft.IndexOfKey(tblname));
		}
		/// <summary>
		/// rel must be one of the 21 keys built in the constructor, for example "PE_EA". The result
		/// has 2 rows, or 3 for the PC, PG and PN relations.
		/// </summary>
		public string[,] Fserch(string rel)	
		{
			return (string [,])aserch.GetByIndex(aserch.IndexOfKey(rel));
		}
		/// <summary>
		/// Uses the same keys as Fserch; the result always has 2 rows, latitude first and longitude
		/// second.
		/// </summary>
		public string[,] Fput(string rel)	
		{
			return (string [,])aput.GetByIndex(aput.IndexOfKey(rel));
		}
		/// <summary>
		/// Only the 15 Decimal columns of SIDR, STARR and PFR have entries. For example, "PFR_ALT"
		/// returns {7,1} and "STAR_FIX_LATITUDE" returns {9,6}; any String or Int32 column name
		/// throws because it was never added.
		/// </summary>
		public int[] getArNumber(string colname) 
		{
			return (int [])arNumber.GetByIndex(arNumber.IndexOfKey(colname));
		}
		/// <summary>
		/// This disposes the DataSet and the last table built. The other tables are reached only
		/// through zenteNor.
		/// </summary>
		protected virtual void Dispose(bool idisposing) 
		{
			// With false nothing is released; the DataSet and table are disposed only on the path
			// through Dispose().
			if (idisposing) 
			{
				zenteNor.Dispose();
				// Here dt is PFR, which zenteNor also holds.
				dt.Dispose();
			}
		}
		public void Dispose() 
		{
			Dispose(true);
			// The class declares no finalizer, so this call matters only to a subclass that adds
			// one.
			GC.SuppressFinalize(this);
		}
	}	
}
