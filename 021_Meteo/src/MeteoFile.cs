/*
 * Reads pairs of GRIB wind files, one holding the U component and one the V component under
 * matching names, and decodes their parts into the shared GRIB_decode.fileU and GRIB_decode.fileV
 * structures. The U/V names must be derived with TakeUVNames or TakeUVNamesDecoded before
 * ReadyToRead or OpenRead can use them. ReadParts012, ReadPart4, BDInsert and Close then have to
 * run in that order, because each read continues from where the previous call left the two
 * readers, and BDInsert branches on a value that part 1 stores. MakeName, used with OpenReadOne
 * and CloseOne, reads a single file's header and builds a standard name from its centre, grid,
 * parameter, level, date and step. The nested Decoded class instead reads already decoded .bin and
 * .gis grids with fixed little-endian headers into GRIB_decode.UV. Most methods report exceptions
 * through GRIB_decode.ErrorMessage.ErrorFound and carry on rather than rethrowing.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Permissions;
using System.Text;

namespace Meteo
{
	/// <summary>
	/// Holds one directory path and file name plus the U/V name pair derived from them; readers
	/// opened here are kept in fields so the matching Close or CloseOne can release them later.
	/// </summary>
	class MeteoFile
	{
		/// <summary>
		/// Set only by TakeUVNames or TakeUVNamesDecoded, and null until one of them finds a U or V
		/// in the expected position; OpenRead, ReadyToRead and ReadPart calls all build paths from
		/// these.
		/// </summary>
		string _fileUname, _fileVname;
		/// <summary>
		/// _path is joined to file names by plain concatenation, so it must already end with a
		/// directory separator.
		/// </summary>
		string _name, _path;
		/// <summary>
		/// Opened together by OpenRead and read in step, part by part, by ReadParts012 and
		/// ReadPart4.
		/// </summary>
		BinaryReader _binrU;
		BinaryReader _binrV;
		/// <summary>
		/// Reader for the single file opened by OpenReadOne, kept so that CloseOne can close it.
		/// </summary>
		BinaryReader _binrfile;
		// GRIB file
		public MeteoFile( string FilePath, string FileName )
		{
			try {
				_path = FilePath;
				_name = FileName;
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile", ex);}
		}
		#region Getting's Functions
		public string GetFileUName()
		{return _fileUname;}
		public string GetFileVName()
		{return _fileVname;}
		public string GetPath()
		{return _path;}
		#endregion
		/// <summary>
		/// Builds a name of the form H + wind letter + grid letter + step letter + first two digits
		/// of the level + _ + centre + _ + ddHHmm + .grib from the first header in the stream.
		/// Example: centre 4, grid 37, parameter 33, level 850, day 5 at 12:00 and step 24 give
		/// HUIE85_RUMS_051200.grib. On success it closes binr before returning. On an exception it
		/// reports it and returns null.
		/// </summary>
		public string MakeName( BinaryReader binr, string OldName )
		{
			try {
				// Set when the centre or parameter is not recognised or the grid type is 41 to 44;
				// such files keep OldName.
				bool flag = false; // if ok - false
				FindGRIBWord( binr );
				// Skips the 3-byte total length, the edition byte, the 3-byte part 1 length and
				// the byte before the centre, which ReadPart0 and ReadPart1 read field by field,
				// leaving the reader on the centre byte.
				binr.ReadBytes( 8 );
				byte fTemp = binr.ReadByte(); //供应商
				string City ="";
				if(fTemp == 4)
				{City = "RUMS";}
				else if(fTemp == 74)
				{City = "EGRR";}
				else
				{flag = true;}
				// ReadPart1 stores this same position as NumberOfFormation; only the grid byte
				// after it matters for the name.
				binr.ReadByte(); //子中心
				byte fGridtype = binr.ReadByte(); //网格类型
				string Grid ="";
				switch (fGridtype) 
				{
					case 37:
						Grid = "I";
						break;
					case 38:
						Grid = "J";
						break;
					case 39:
						Grid = "K";
						break;
					case 40:
						Grid = "L";
						break;
					case 41: 
						Grid = "M";
						flag = true;
						break;
					case 42:
						Grid = "N";
						flag = true;
						break;
					case 43:
						Grid = "O";
						flag = true;
						break;
					case 44:
						Grid = "P";
						flag = true;
						break;
				}
				// Skips the byte whose top two bits ReadPart1 tests to log whether parts 2 and 3
				// are present.
				binr.ReadBytes(1);
				byte fParam = binr.ReadByte(); //Указатель параметра
				string wind="";
				if (fParam == 33) {wind = "U";}
				else if (fParam == 34) {wind = "V";}
				else {flag = true;}
				// Skips the level type byte.
				binr.ReadByte();
				// The 2-byte level is turned into text and cut to two characters: 850 becomes "85"
				// and 1000 becomes "10".
				string Pressure = Convert.ToString(readBytes( binr, 2 )).Substring( 0, 2 );//уровень по давлению
				// Sets fileU.Height from the pressure already stored in fileU, not from the level
				// just read; the result plays no part in the name.
				MeteoFile.Pressure( GRIB_decode.fileU.Pressure );
				byte Year = binr.ReadByte(); //год
				byte Months = binr.ReadByte();//месяц
				byte Day = binr.ReadByte();//день
				byte Hour = binr.ReadByte();//час
				byte Min = binr.ReadByte();//мин
				string dateTemplate = Hour + ":" + Min +" "+Day+"-"+ Months+"-"+Year; //ch,mm,dd,mm,yy
				// Single-letter H, m, d and M patterns accept one or two digits; a field out of
				// range, such as month 0, throws, and the method returns null.
				DateTime date = DateTime.ParseExact( dateTemplate, "H:m' 'd-M-yy", System.Globalization.CultureInfo.CurrentCulture );
				// Only day, hour and minute reach the name, each as two digits, e.g. day 5 at
				// 12:00 gives 051200.
				string DateOfCreation = date.ToString("dd")+ date.ToString("HH")+ date.ToString("mm");
				// Skips the time unit byte; the next byte, P1, selects the step letter.
				binr.ReadByte(); //не 0 есть
				byte fTime = binr.ReadByte();
				string time="";
				// Each listed step maps to one letter; an unlisted step leaves time empty without
				// setting flag.
				switch (fTime) 
				{
					case 0: //0
						time = "A";
						break;
					case 6: //6
						time = "B";
						break;
					case 12: //12
						time = "C";
						break;
					case 18: //18
						time = "D";
						break;
					case 24: //24
						time = "E";
						break;
					case 30: //30
						time = "F";
						break;
					case 36: //36
						time = "G";
						break;
					case 10:
						time = "T";
						break;
					case 42: 
						time = "H";
						break;
					case 48:
						time = "I";
						break;
					case 60: 
						time = "J";
						break;
					case 72:
						time = "K";
						break;
					case 96: 
						time = "M";
						break;
					case 120:
						time = "O";
						break;
					case 144: 
						time = "Q";
						break;
					case 168:
						time = "S";
						break;
				}
				// Closes the caller's reader, and with it the file stream, so the reader from
				// OpenReadOne cannot be read again after this call.
				binr.Close();
				if(flag) // if some trouble
				{return OldName;}
				else
				{return "H" + wind + Grid + time + Pressure + "_" + City+"_"+DateOfCreation+ ".grib";}
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.MakeName", ex); return null;}
		}
		/// <summary>
		/// Needs _fileUname and _fileVname set first; an exception from either open is reported and
		/// the method returns, leaving any reader already opened in its field.
		/// </summary>
		public void OpenRead()
			// Открытие файлов для чтения
		{
			try {
				// Encoding.Default decides how FindGRIBWord's ReadChars turns bytes into
				// characters.
				_binrU = new BinaryReader(File.OpenRead( _path + _fileUname ), Encoding.Default );
				_binrV = new BinaryReader(File.OpenRead( _path + _fileVname ), Encoding.Default );
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.OpenRead", ex);}
		}
		/// <summary>
		/// Opens _path + _name and hands the same reader to the caller and to _binrfile; on failure
		/// the caller gets null.
		/// </summary>
		public void OpenReadOne( out BinaryReader binrFile)
			// Открытие одного файла для чтения
		{
			try {
				_binrfile = binrFile = new BinaryReader(File.OpenRead( _path + _name ), Encoding.Default );
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.OpenReadOne", ex); binrFile = null;}
		}
		/// <summary>
		/// Ends both readers from OpenRead; V is closed before U inside one handler.
		/// </summary>
		public void Close()
			// Закрыть файлов
		{
			try {
				_binrV.Close();
				_binrU.Close();
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Close", ex);}
		}
		public void CloseOne()
			// Закрыть файл
		{
			try {
				_binrfile.Close();
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.CloseOne", ex);}
		}
		/// <summary>
		/// Alternates U and V through parts 0, 1 and 2; the readers are independent, and each call
		/// leaves its reader at the start of the next part. U's part 1 must come before V's,
		/// because ReadPart1 looks up the height from fileU.Pressure.
		/// </summary>
		public void ReadParts012()
			// Чтение частей 0,1 и 2 из grib файлов
		{
				ReadPart0( _binrU, _fileUname, GRIB_decode.fileU );
				ReadPart0( _binrV, _fileVname, GRIB_decode.fileV );
				ReadPart1( _binrU, _fileUname, GRIB_decode.fileU );
				ReadPart1( _binrV, _fileVname, GRIB_decode.fileV );
				ReadPart2( _binrU, _fileUname, GRIB_decode.fileU );
				ReadPart2( _binrV, _fileVname, GRIB_decode.fileV );
		}
		/// <summary>
		/// Must follow ReadParts012: ReadPart4 starts at the reader's current position, so it
		/// expects part 4 to follow part 2 directly.
		/// </summary>
		public void ReadPart4()
			// Чтение части 4 из grib файлов
		{
			
				ReadPart4( _binrU, _fileUname, GRIB_decode.fileU );
				ReadPart4( _binrV, _fileVname, GRIB_decode.fileV );
		}
		/// <summary>
		/// Chooses the grid routine by the centre byte that ReadPart1 stored in fileU.WhereFrom, so
		/// ReadParts012 must have run first; 74 selects GoGridEgrr and any other value GoGrid.
		/// </summary>
		public void BDInsert()
			// Вставка данных в таблицу     ---- название таблицы идет по следующему сценарию / шаг по долготе 120 шагов
		{
			try {
				//ВСТАВКА
				if ( GRIB_decode.fileU.WhereFrom == 74 ) 
				{
					GRIB_decode.Grid.GoGridEgrr( _fileUname,_fileVname );
				}
				else
				{
					GRIB_decode.Grid.GoGrid( _fileUname, _fileVname );
				}
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.BD_Insert", ex);}
		}
		#region Gribbing's Voids
		/// <summary>
		/// Moves past the next "GRIB" marker, then reads the 3-byte big-endian total length and the
		/// edition byte, leaving the reader at the start of part 1.
		/// </summary>
		void ReadPart0(BinaryReader binr, string Name, FileStructure file )
			// Чтение 0-й части стандартных данных из grib-файлов
		{
			try {
				FindGRIBWord( binr );
				GRIB_decode.Logwr.AddLog("This is grib " + Name, true, false, GRIB_decode.WrCons.Decoding);
				file.OveralGribLength = readBytes( binr, 3 );
				GRIB_decode.Logwr.AddLog( "Длина файла " + Name + ": " + file.OveralGribLength, true, false, GRIB_decode.WrCons.Decoding );
				file.GribVersion = binr.ReadByte();
				GRIB_decode.Logwr.AddLog( "Версия GRIB файла " + Name + ": " + file.GribVersion, true, false, GRIB_decode.WrCons.Decoding );
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.ReadPart0", ex);}
		}
		/// <summary>
		/// Reads part 1 field by field in file order, storing each field in file and subtracting
		/// its size from Part1Length. The fields read here take 28 bytes including the length
		/// itself, so a stated length of 40 leaves 12 bytes for the final skip.
		/// </summary>
		void ReadPart1( BinaryReader binr, string Name, FileStructure file )
			// Чтение 1-й части стандартных данных из grib-файлов
			// Вывод чтения в лог и консоль, если WrCons = false, то без консоли
		{
			try {
				GRIB_decode.Logwr.AddLog( "---------------------------------------Часть 1---------------------------------------", true, false, GRIB_decode.WrCons.Decoding );
				file.Part1Length = readBytes( binr, 3 );
				GRIB_decode.Logwr.AddLog( "Длина первой части " + Name + ": " + file.Part1Length, true, false, GRIB_decode.WrCons.Decoding );
				// The 3 length bytes count toward the part length. Part1Length is decremented per
				// field read, and the bytes left over are skipped at the end.
				file.Part1Length = file.Part1Length - 3;
				
				// Logged as international only when this byte equals 2.
				file.IsInternational = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				if (file.IsInternational == 2)
				{GRIB_decode.Logwr.AddLog( "This is international GRIB " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "This is not an international GRIB " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				
				// Centres 4 and 74 get fixed city names and any other value is stored as its
				// decimal text; EGRR and BDInsert also branch on 74.
				file.WhereFrom = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				if (file.WhereFrom == 4)
				{file.City = "Москва";}
				else if (file.WhereFrom == 74)
				{file.City = "Бракнелл";}
				else
				{file.City = Convert.ToString( file.WhereFrom );}
				
				file.NumberOfFormation = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				file.GridType = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				GRIB_decode.Logwr.AddLog( "Тип сетки " + Name + ": " + file.GridType, true, false, GRIB_decode.WrCons.Decoding );
				
				// BitArray index 7 is the most significant bit of the byte and index 6 the next
				// one, so the tests below read flag bits 0x80 and 0x40.
				file.InOut2or3Part = binr.ReadBytes(1);
				file.Part1Length = file.Part1Length - 1;
				BitArray numbers = new BitArray(file.InOut2or3Part);
				if (numbers[7])
				{GRIB_decode.Logwr.AddLog( "Раздел 2 включен " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Раздел 2 не включен " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				if (numbers[6])
				{GRIB_decode.Logwr.AddLog( "Раздел 3 включен " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Раздел 3 не включен " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				
				file.ParameterPointer = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				// Only 33 and 34 set WindType; any other value leaves it as an earlier file set
				// it.
				if (file.ParameterPointer == 33)
				{file.WindType = 'u';}
				if (file.ParameterPointer == 34)
				{file.WindType = 'v';}
				file.LevelType = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				if (file.LevelType == 100)
				{GRIB_decode.Logwr.AddLog( "Изобарическая поверхность " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				file.Pressure = readBytes( binr, 2 );
				file.Part1Length = file.Part1Length - 2;
				// Looks up the height for fileU.Pressure and stores it in fileU.Height whichever
				// file is being read; the next log line prints file.Height.
				Pressure( GRIB_decode.fileU.Pressure );
				GRIB_decode.Logwr.AddLog( "Давление " + Name + ": " + file.Pressure + " гПа", true, false, GRIB_decode.WrCons.Decoding ); //хПа
				GRIB_decode.Logwr.AddLog( "Уровень " + Name + ": " + file.Height + " м", true, false, GRIB_decode.WrCons.Decoding ); //м
				
				file.Year = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				file.Months = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				file.Day = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				file.Hours = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				file.Minutes = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				string dateTemplate = file.Hours + ":" + file.Minutes +" "+file.Day+"-"+ file.Months+"-"+file.Year; 
				// The two-digit year goes through the "yy" pattern, so the culture's
				// two-digit-year rule picks the century, and the Century byte read below is not
				// used. An invalid field throws here, and the rest of part 1, including the final
				// skip, is not read.
				file.DateOfCreation = DateTime.ParseExact( dateTemplate, "H:m' 'd-M-yy", System.Globalization.CultureInfo.CurrentCulture );
				GRIB_decode.Logwr.AddLog( "Время подготовки данных  " + Name + dateTemplate, true, false, GRIB_decode.WrCons.Decoding );
				
				file.TimeType = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				if (file.TimeType == 1)
				{GRIB_decode.Logwr.AddLog( "Указатель ед времени: Час " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Указатель ед времени " + Name + ": " + file.TimeType, true, false, GRIB_decode.WrCons.Decoding );}
				
				file.P1 = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				GRIB_decode.Logwr.AddLog( "P1 " + Name + ": " + file.P1, true, false, GRIB_decode.WrCons.Decoding );
				
				file.P2 = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				GRIB_decode.Logwr.AddLog( "P2 " + Name + ": " + file.P2, true, false, GRIB_decode.WrCons.Decoding );
				
				file.TimePointer = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				GRIB_decode.Logwr.AddLog( "Указатель времени " + Name + ": " + file.TimePointer, true, false, GRIB_decode.WrCons.Decoding );
				
				file.NumberOfCases = readBytes( binr, 2 );
				file.Part1Length = file.Part1Length - 2;
				GRIB_decode.Logwr.AddLog( "Число случаев " + Name + ": " + file.NumberOfCases, true, false, GRIB_decode.WrCons.Decoding );
				
				file.NumberOfCasesMissed = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				GRIB_decode.Logwr.AddLog( "Число случаев утраченных " + Name + ": " + file.NumberOfCasesMissed, true, false, GRIB_decode.WrCons.Decoding );
				
				file.Century = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				GRIB_decode.Logwr.AddLog( "Век " + Name + ": " + file.Century, true, false, GRIB_decode.WrCons.Decoding );
				
				file.SubCenter = binr.ReadByte();
				file.Part1Length = file.Part1Length - 1;
				GRIB_decode.Logwr.AddLog( "Указатель Подцентра " + Name + ": " + file.SubCenter, true, false, GRIB_decode.WrCons.Decoding );
				
				// Calculating divides every unpacked value by 10 to the power D.
				file.D = readBytes( binr, 2 );
				file.Part1Length = file.Part1Length - 2;
				GRIB_decode.Logwr.AddLog( "Масштабный коэффициент " + Name + ": " + file.D, true, false, GRIB_decode.WrCons.Decoding );
				
				// Skips the bytes of part 1 that were not read field by field (a local extension), so
				// the reader ends up at part 2.
				binr.ReadBytes( (int)file.Part1Length );
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.ReadPart1", ex);}
		}
		/// <summary>
		/// Reads part 2 of a latitude/longitude grid in file order, subtracting each field's size
		/// from Part2Length and then skipping what remains byte by byte. The fields read here take
		/// 28 bytes, so a 32-byte part leaves 4 to skip. EGRR runs last and may replace the
		/// geometry.
		/// </summary>
		void ReadPart2(BinaryReader binr, String Name, FileStructure file)
			// Чтение 2-й части стандартных данных из grib-файлов
			// Вывод чтения в лог и консоль, если WrCons = false, то без консоли
		{
			try {
				GRIB_decode.Logwr.AddLog( "---------------------------------------Часть 2---------------------------------------", true, false, GRIB_decode.WrCons.Decoding );
				file.Part2Length = Convert.ToUInt32( readBytes( binr, 3 ) );
				GRIB_decode.Logwr.AddLog( "Длина второго раздела " + Name + ": " + file.Part2Length, true, false, GRIB_decode.WrCons.Decoding );
				file.Part2Length = file.Part2Length - 3;
				
				file.NV = binr.ReadByte();
				file.Part2Length = file.Part2Length - 1;
				GRIB_decode.Logwr.AddLog( "Количесвто параметров вертикальной координаты " + Name + ": " + file.NV, true, false, GRIB_decode.WrCons.Decoding );
				
				file.PV = binr.ReadByte();
				file.Part2Length = file.Part2Length - 1;
				if (file.PV == 255)
				{GRIB_decode.Logwr.AddLog( "Нету ни одного местоположения перечня парам. вертик. коорд. " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Местоположение перечня парамаетров вертикальной координаты " + Name + ": " + file.PV, true, false, GRIB_decode.WrCons.Decoding );}	
				
				file.DataType = binr.ReadByte();
				file.Part2Length = file.Part2Length - 1;
				if (file.DataType == 0)
				{GRIB_decode.Logwr.AddLog( "Тип данных: Широтно-долготная сетка " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Тип данных " + Name + ": " + file.DataType, true, false, GRIB_decode.WrCons.Decoding );}
				
				file.NI = readBytes( binr, 2 );
				file.Part2Length = file.Part2Length - 2;
				GRIB_decode.Logwr.AddLog( "Количество точек вдоль параллели " + Name + ": " + file.NI, true, false, GRIB_decode.WrCons.Decoding );
				
				file.NJ = readBytes( binr, 2 );
				file.Part2Length = file.Part2Length - 2;
				GRIB_decode.Logwr.AddLog( "Количество точек вдоль меридиана " + Name + ": " + file.NJ, true, false, GRIB_decode.WrCons.Decoding );
				
				file.La11 = binr.ReadBytes(3);
				file.Part2Length = file.Part2Length - 3;
				// Index 7 is the top bit of the first byte; clearing it keeps only the magnitude,
				// and BitsToInt reads the three bytes big-endian, so 0x80 0x01 0x2C gives 300.
				BitArray La1 = new BitArray(file.La11);
				if (La1[7])
				{La1[7] = false;}
				file.La1 = Convert.ToInt64(BitsToInt(La1));
				GRIB_decode.Logwr.AddLog( "Широта первой точки сетки " + Name + ": " + file.La1, true, false, GRIB_decode.WrCons.Decoding );
				
				file.Lo11 = binr.ReadBytes(3);
				file.Part2Length = file.Part2Length - 3;
				BitArray Lo1 = new BitArray(file.Lo11);
				if (Lo1[7])
				{Lo1[7] = false;}
				file.Lo1 = Convert.ToInt64(BitsToInt(Lo1));
				GRIB_decode.Logwr.AddLog( "Долгота первой точки сетки " + Name + ": " + file.Lo1, true, false, GRIB_decode.WrCons.Decoding );
				
				file.ResolutionAndComponents = binr.ReadBytes(1);
				file.Part2Length = file.Part2Length - 1;
				// Indices 7, 6 and 3 test flag bits 0x80, 0x40 and 0x08 of this byte; they are
				// only logged.
				BitArray Resolution = new BitArray(file.ResolutionAndComponents);
				if (Resolution[7]) 
				{GRIB_decode.Logwr.AddLog( "Приращения по направлениям даются " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Приращения по направлениям не даются " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				if (Resolution[6])
				{GRIB_decode.Logwr.AddLog( "Земля - сфероид " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Земля - Шар " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				if(Resolution[3])
				{GRIB_decode.Logwr.AddLog( "Спроект компоненты векторных велечин u и v относит опр сетки " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Спроект компоненты вект велечин u и v относ восточн и северн напр " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				
				// La2 and Lo2 are read whole by readBytes, with no top bit cleared as is done for
				// La1 and Lo1.
				file.La2 = readBytes( binr, 3 );
				file.Part2Length = file.Part2Length - 3;
				GRIB_decode.Logwr.AddLog( "широта последней точки сетки " + Name + ": " + file.La2, true, false, GRIB_decode.WrCons.Decoding );
				
				file.Lo2 = readBytes( binr, 3 );
				file.Part2Length = file.Part2Length - 3;
				GRIB_decode.Logwr.AddLog ("Долгота последней точки сетки " + file.Lo2, true, false, GRIB_decode.WrCons.Decoding );
				
				file.Di = readBytes( binr, 2 );
				file.Part2Length = file.Part2Length - 2;
				// Caps the i increment at 1250 before it is used to recompute NI below.
				if (file.Di > 1250)
				{file.Di = 1250;}
				GRIB_decode.Logwr.AddLog( "Приращение в направлении i " + Name + ": " + file.Di, true, false, GRIB_decode.WrCons.Decoding );
				
				file.Dj = readBytes( binr, 2 );
				file.Part2Length = file.Part2Length - 2;
				GRIB_decode.Logwr.AddLog( "Приращение в направлении j " + Name + ": " + file.Dj, true, false, GRIB_decode.WrCons.Decoding );
				
				// A count above 2000 is replaced by the longitude span over the increment plus
				// one: Lo1 0, Lo2 358750 and Di 1250 give 287 + 1 = 288 points.
				if (file.NI > 2000)
				{file.NI = (file.Lo2 - file.Lo1) / file.Di + 1;}
				file.SkanType = binr.ReadBytes(1);
				file.Part2Length = file.Part2Length - 1;
				// Indices 7, 6 and 5 test bits 0x80, 0x40 and 0x20 of the scan byte; these are
				// logged and do not change how Calculating lays out values.
				BitArray SkanType = new BitArray(file.SkanType);
				if (SkanType[7])
				{GRIB_decode.Logwr.AddLog( "Сканирование в направлении -i " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Сканирование в направлении +i " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				if (SkanType[6])
				{GRIB_decode.Logwr.AddLog( "Сканирование в направлении +j " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Сканирование в направлении -j " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				
				if (SkanType[5])
				{GRIB_decode.Logwr.AddLog( "Соседние точки в напр j являются последовательными " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog( "Соседние точки в напр i являются последовательными " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				
				// Skips the rest of part 2 one byte at a time; Reserve keeps only the last byte
				// read.
				for (ulong i=1; i <= file.Part2Length; i++)
				{
					file.Reserve = readBytes( binr, 1 );
				}
				// Runs after all fields are read, so its fixed geometry overwrites the values just
				// taken from the file.
				EGRR( file );//Для "переработки" файлов из Бракнелл
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.ReadPart2", ex);}
		}
		/// <summary>
		/// For centre 74 and grid types 37 to 44, overwrites Di, Dj and the corner coordinates with
		/// fixed values. Types 37 to 40 run La1 0 to La2 90000 and types 41 to 44 run 90000 to 0;
		/// within each group the four types take consecutive 90000-wide longitude bands starting at
		/// 330000, the first wrapping round to 60000. Other centres or grid types keep the values
		/// read from the file.
		/// </summary>
		static void EGRR (FileStructure file)
			// Метод для переработки выходной информации о файлах UM из Бракнелла
		{
			try {
				if (file.WhereFrom == 74) // Для "переработки" файлов из Бракнелла
				{
					switch (file.GridType) 
					{
						case 37: 
							SetGrid (1250, 1250, 330000, 60000, 0, 90000, file);
							break;
						case 38: 
							SetGrid (1250, 1250, 60000, 150000, 0, 90000, file);
							break;
						case 39:
							SetGrid (1250, 1250, 150000, 240000, 0, 90000, file);
							break;
						case 40: 
							SetGrid (1250, 1250, 240000, 330000, 0, 90000, file);
							break;
						case 41: 
							SetGrid (1250, 1250, 330000, 60000, 90000, 0, file);
							break;
						case 42: 
							SetGrid (1250, 1250, 60000, 150000, 90000, 0, file);
							break;
						case 43: 
							SetGrid (1250, 1250, 150000, 240000, 90000, 0, file);
							break;
						case 44: 
							SetGrid (1250, 1250, 240000, 330000, 90000, 0, file);
							break;
					}
				}
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.EGRR", ex);}
		}
		/// <summary>
		/// Assigns the six geometry fields for EGRR in one call.
		/// </summary>
		static void SetGrid (uint Di, uint Dj, uint Lo1, uint Lo2, uint La1, uint La2, FileStructure file)
			//	Для часки функции EGRR
		{
			file.Di = Di;
			file.Dj = Dj;
			file.Lo1 = Lo1;
			file.Lo2 = Lo2;
			file.La1 = La1;
			file.La2 = La2;
		}
		/// <summary>
		/// Reads the bits as a big-endian unsigned number. The outer loop walks bytes from last to
		/// first, the inner loop takes each byte's bits from index 0 upward, and j carries the
		/// weight 0, 1, 2 and so on across the whole array. For bytes 0x01 0x02 the last byte gives
		/// 2 and the first 256, so the result is 258; an error is reported and gives 0.
		/// </summary>
		static ulong BitsToInt( BitArray BITS)
			//Перевести массив битов в число 16-ричку
		{
			try {
				uint j = 0;
				ulong result = 0;
				int lengthOfBITS = BITS.Length / 8;
				for (int i=1; i <= lengthOfBITS; i++)
				{
					for (long count = (lengthOfBITS-i) * 8; count < (lengthOfBITS-i+1) * 8; count++)
					{
						if (BITS[Convert.ToInt32(count)])
						{result = result + Convert.ToUInt64( Math.Pow( 2 , j ) );}
						j = j + 1;
					}
				}
				return result;
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.BitsToInt", ex); return 0;}
		}
		/// <summary>
		/// Maps each listed pressure level to a fixed height in fileU.Height, whatever file the
		/// caller is reading; 1000 and any unlisted value give 0.
		/// </summary>
		static void Pressure(uint Pressure)
			//Соответсвие уровня давления высоте
		{
			switch (Pressure)
			{
				case 1000:
					GRIB_decode.fileU.Height = 0;
					break;
				case 925:
					GRIB_decode.fileU.Height = 900;
					break;
				case 850:
					GRIB_decode.fileU.Height = 1500;
					break;
				case 700:
					GRIB_decode.fileU.Height = 3000;
					break;
				case 600:
					GRIB_decode.fileU.Height = 4500;
					break;
				case 500:
					GRIB_decode.fileU.Height = 5500;
					break;
				case 400:
					GRIB_decode.fileU.Height = 7000;
					break;
				case 350:
					GRIB_decode.fileU.Height = 8100;
					break;
				case 300:
					GRIB_decode.fileU.Height = 9000;
					break;
				case 275:
					GRIB_decode.fileU.Height = 10000;
					break;
				case 340:
					GRIB_decode.fileU.Height = 11000;
					break;
				case 225:
					GRIB_decode.fileU.Height = 12000;
					break;
				case 200:
					GRIB_decode.fileU.Height = 13000;
					break;
				case 150:
					GRIB_decode.fileU.Height = 14000;
					break;
				case 100:
					GRIB_decode.fileU.Height = 16000;
					break;
				default:
					GRIB_decode.fileU.Height = 0;
					break;
			}
		}
		/// <summary>
		/// Reads readCount bytes as a big-endian unsigned number, weighting the i-th byte from the
		/// end by 16^(2i), that is 256^i, so 0x00 0x03 0x20 gives 800. If the stream ends early the
		/// buffer is shorter than readCount, the indexing throws, and the method reports it and
		/// returns 0.
		/// </summary>
		static uint readBytes(BinaryReader inbinr, int readCount)
			//Перевести набор байтов считываемых с binr в десятичное число
		{
			try {
				uint Result = 0;
				byte[] binBuf = inbinr.ReadBytes( readCount );
				for ( int i=0; i < readCount; i++ )
				{Result += binBuf[readCount - i - 1] * Convert.ToUInt32( Math.Pow( 16, i*2 ) );}
				return Result;
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.readBytes", ex); return 0;}
		}
		/// <summary>
		/// Renders the low eight bits of num, most significant first, always as eight characters: 5
		/// gives 00000101, and higher bits are ignored.
		/// </summary>
		static string IntToBinaryString(int num)
			//Перевести число в бинарную строку
		{
			try {
				string Result = string.Empty;
				for(int i = 7; i >= 0; --i)
				{
					if((num & (1 << i)) != 0)
					{Result += '1';}
					else
					{Result += '0';}
				}
				return Result;
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.IntToBinaryString", ex); return null;}
		}
		/// <summary>
		/// Cuts the bit string into consecutive LengthInBits-wide chunks and reads each as an
		/// unsigned number, most significant bit first; leftover bits shorter than one chunk are
		/// dropped. Example: "10110011" with width 3 gives 101 = 5 and 100 = 4, and the trailing
		/// "11" is dropped. A width of 0 throws on the division, is reported and returns null.
		/// </summary>
		static ulong[] ZnachRead(string bits, int LengthInBits )
			// Чтение и переработка данных
		{
			try {
				// Number of whole values of LengthInBits bits each.
				int i = bits.Length/LengthInBits;
				ulong[] result = new ulong[i];
				int index = 0;
				ulong temp = 0;
				for (int j = 0; j < i; j++)
				{
					string fOct = bits.Substring( index, LengthInBits );
					index += LengthInBits;
					for (int k = 0; k < LengthInBits; k++)
					{
						uint dg = Convert.ToUInt32( Math.Pow( 2, k ) );
						// k counts from the right end of the chunk, so k = 0 is the least
						// significant bit.
						uint bt = Convert.ToUInt32( fOct[LengthInBits-1-k] );
						if (bt == 48)
							//Перевод '0' в 0
						{bt = 0;}
						if (bt == 49)
							//Перевод '1' в 1
						{bt = 1;}
						temp = temp + bt * dg;
					}
					// temp is reset after each chunk so that values do not run together.
					result[j] = temp;
					temp = 0;
				}
				return result;
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.ZnachRead", ex); return null;}
		}
		/// <summary>
		/// Unpacks part 4 with value = (R + X * 2^E) / 10^D, X being each packed integer; R = -10,
		/// E = -2, D = 1 and X = 100 give (-10 + 25) / 10 = 1.5. Expects the reader just past the
		/// 11 header bytes that ReadPart4 has consumed.
		/// </summary>
		static void Calculating(BinaryReader binr, FileStructure file)
			// Вычисление велечин ветра / % относительной влажности / и т.д.
		{
			try {
				float C = (float)Math.Exp( file.E * Math.Log( 2 ) );
				float C1 = (float)Math.Exp( file.D * Math.Log( 10 ) );	
				file.GridPointsNumber = file.NI * file.NJ;
				// Part4Length includes those 11 header bytes (3 length, 1 flags, 2 E, 4 R, 1
				// width), so the rest is packed data; the check refuses a length that goes
				// negative here or runs past the end of the stream.
				long dataLength = (long)file.Part4Length - 11;
				if (dataLength < 0 || dataLength > binr.BaseStream.Length - binr.BaseStream.Position)
				{throw new InvalidDataException("Part 4 length " + file.Part4Length + " does not match the file size");}
				int[] integresBin = new int[dataLength];
				// Each data byte becomes eight '0'/'1' characters, hence eight per byte of
				// capacity; checked makes an oversized count throw instead of wrapping.
				StringBuilder binBuilder = new StringBuilder(checked((int)(dataLength * 8)));
				uint k;
				for (k = 0; k < dataLength; k++)
				{
					integresBin[k] = binr.ReadByte();
					binBuilder.Append(IntToBinaryString(integresBin[k]));
				}
				string bitString = binBuilder.ToString();
				
				// The number of values comes from the data length in bits over the bit width, not
				// from GridPointsNumber.
				uint sizeOfReadedArray = Convert.ToUInt32(bitString.Length/file.LengthInBits);
				ulong[] progValues = new ulong[bitString.Length/file.LengthInBits];

				progValues = ZnachRead(bitString, file.LengthInBits);
				
				float[] finalValues = new float[sizeOfReadedArray];
				
				for (int i = 0; i < sizeOfReadedArray; i++)
				{
					finalValues[i] = (file.R + progValues[i]*C)/C1;
				}
				file.ArrayOfValues = finalValues;
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Calculating", ex);}
		}
		/// <summary>
		/// Reads the 11-byte header of part 4, made of the 3-byte length, the flag byte, the signed
		/// 2-byte scale E, the 4-byte reference R and the bit width, then hands the reader to
		/// Calculating for the packed values. ArrayOfValues is cleared first, so after any failure
		/// it is null rather than left over from an earlier file.
		/// </summary>
		void ReadPart4(BinaryReader binr, String Name, FileStructure file)
			// Чтение 4-й части стандартных данных из grib-файлов
			// Вывод чтения в лог и консоль, если WrCons = false, то без консоли
		{
			try {
				file.ArrayOfValues = null;
				GRIB_decode.Logwr.AddLog( "---------------------------------------Часть 4---------------------------------------", true, false, GRIB_decode.WrCons.Decoding );
				file.Part4Length = readBytes( binr, 3 );
				GRIB_decode.Logwr.AddLog ("Длина четвертой части " + Name + ": " + file.Part4Length, true, false, GRIB_decode.WrCons.Decoding ); 
				
				file.UnusedBits = binr.ReadBytes(1);
				// Indices 7 to 4 test flag bits 0x80 down to 0x10; they are logged only, and
				// Calculating is called whatever they say.
				BitArray unBits = new BitArray(file.UnusedBits);
				if (unBits[7])
				{GRIB_decode.Logwr.AddLog ("Коэффициенты сферических гармонических функций " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog ("Данные по точкам сетки " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				if (unBits[6])
				{GRIB_decode.Logwr.AddLog ("Сложная упаковка " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				else
				{GRIB_decode.Logwr.AddLog ("Простая упаковка " + Name, true, false, GRIB_decode.WrCons.Decoding );}
				if (unBits[5])
				{GRIB_decode.Logwr.AddLog ("Представлены целые числа " + Name, true, false, GRIB_decode.WrCons.Decoding );}			
				else
				{GRIB_decode.Logwr.AddLog ("Представлены велечины с плавающей запятой " + Name, true, false, GRIB_decode.WrCons.Decoding );}				
				if (unBits[4])
				{GRIB_decode.Logwr.AddLog ("Есть дополнительные биты флагов " + Name, true, false, GRIB_decode.WrCons.Decoding );}				
				else
				{GRIB_decode.Logwr.AddLog ("Нет дополнительных флагов " + Name, true, false, GRIB_decode.WrCons.Decoding );}				
				
				file.ScaleFactor = binr.ReadBytes(2);
				// Bit 0x80 of the first byte is the sign; after clearing it the rest is read
				// big-endian, so 0x80 0x03 gives E = -3.
				BitArray npTemp = new BitArray(file.ScaleFactor);
				double znak = 1;
				if (npTemp[7])
				{
					npTemp[7] = false; 
					znak = -1;
				}
				file.E = znak * BitsToInt( npTemp );
				GRIB_decode.Logwr.AddLog( "Масштабный коэффициент " + Name + ": " + file.E, true, false, GRIB_decode.WrCons.Decoding );
				
				// R is a hexadecimal-exponent float: sign in bit 0x80 of the first byte, a 7-bit
				// exponent in the rest of that byte with a bias of 64, and a 24-bit mantissa in
				// the next three bytes, so value = sign * mantissa / 2^24 * 16^(exponent - 64).
				byte[] readIEEE754 = binr.ReadBytes( 4 ); //r
				BitArray IEEE754 = new BitArray(readIEEE754);
				BitArray IEEE754P = new BitArray(24);
				double Zn = 1;
				double C = 0;
				double temp = 0;
				double C1 = 0; 
				if (IEEE754[7])    
				{Zn = -1;}
				int k;
				// Sums the seven exponent bits of the first byte into C.
				for (k = 6; k >= 0; k--)
				{
					if (IEEE754[k])
					{
						C1 = Convert.ToUInt64( Math.Pow( 2, k ) );
						C += C1;
					}
				}
				// The three loops copy the second, third and fourth bytes into IEEE754P from bit
				// 23 down to bit 0, so the second byte of R becomes the most significant mantissa
				// byte.
				int kP=23;
				for (int j = 15; j >= 8; j--)
				{
					if(IEEE754[j])
					{IEEE754P[kP] = true;}
					kP--;
				}
				for (int j = 23; j >= 16; j--)
				{
					if(IEEE754[j])
					{IEEE754P[kP] = true;}
					kP--;
				}
				for (int j = 31; j >= 24; j--)
				{
					if(IEEE754[j])
					{IEEE754P[kP] = true;}
					kP--;
				}
				
				for (int j = 23; j >= 0; j--)
				{
					if (IEEE754P[j])
					{
						C1 = Convert.ToUInt64( Math.Pow( 2, j ) );
						temp += C1;
					}
				}
				// Example: bytes 0x41 0x10 0x00 0x00 give sign +, exponent 65 and mantissa
				// 0x100000 = 1048576, so R = 1048576 / 16777216 * 16 = 1.0.
				file.R = (float)(Zn * Math.Exp( -24*Math.Log( 2 ) )*temp*Math.Exp((C-64)*Math.Log( 16 )));
				GRIB_decode.Logwr.AddLog( "Начало отсчета " + Name + ": " + file.R, true, false, GRIB_decode.WrCons.Decoding );
				
				// Bits per packed value, which Calculating uses to cut the data into values.
				file.LengthInBits = binr.ReadByte();
				GRIB_decode.Logwr.AddLog( "Кол-во бит, содерж каждую пакетную велечину " + Name + ": " + file.LengthInBits, true, false, GRIB_decode.WrCons.Decoding );
				
				Calculating( binr, file ); //Рассчитать значения ветров
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.ReadPart4", ex);}
		}
		void FindGRIBWord( BinaryReader binr)
			// Найти слово 'GRIB'
		{
			try {
				int flag = 0;
				string word;
				do
				{
					// A partial match that fails drops the mismatched character, so "GGRIB" is not
					// found. At end of stream ReadChars returns an empty array and the search stops.
					word = new string(binr.ReadChars( 1 ));
					if (word.Length == 0)
						throw new EndOfStreamException("GRIB not found");
					if (word == "G")
					{
						word = new string(binr.ReadChars( 1 ));
						if (word == "R")
						{
							word = new string(binr.ReadChars( 1 ));
							if (word == "I")
							{
								word = new string(binr.ReadChars( 1 ));
								if (word == "B")
								{
									flag = 2;
								}
							}
						}
					}
					else
					{continue;}
				}
				while (flag < 1);
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.FindGRIBWord", ex);}
		}
		#endregion
		//Name
		#region Name's Voids
		public void TakeUVNames()
			// Взять имя для файла V или U
		{
			// Swaps the second character between U and V to get the partner name, matching the H +
			// wind prefix that MakeName writes: HUIE85_RUMS_051200.grib pairs with
			// HVIE85_RUMS_051200.grib. If that character is neither, both names stay as they were;
			// a name shorter than two characters throws and is reported.
			try {
				if(_name.Substring( 1,1 ) == "U")
				{
					_fileUname = _name;
					_fileVname = _name.Substring( 0,1 ) + "V" + _name.Substring( 2, _name.Length-2 );
				}
				if(_name.Substring( 1,1 ) == "V")
				{
					_fileVname = _name;
					_fileUname = _name.Substring( 0,1 ) + "U" + _name.Substring( 2, _name.Length-2 );
				}
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.TakeUVNames", ex);}
		}
		public void TakeUVNamesDecoded()
			// Взять имя для файла V или U расшифрованных
		{
			// Same pairing for decoded files, where the first character is the U or V: U12.bin
			// pairs with V12.bin.
			try {
				if(_name.Substring( 0,1 ) == "U")
				{
					_fileUname = _name;
					_fileVname = "V" + _name.Substring(1, _name.Length-1);
				}
				if(_name.Substring( 0,1 ) == "V")
				{
					_fileVname = _name;
					_fileUname = "U" + _name.Substring(1, _name.Length-1);
				}
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.TakeUVNamesDecoded", ex);}
		}
		#endregion
		//Ready
		#region Readybool's Voids
		public bool ReadyToRead()
			// Готовы ли оба для чтения
		{
			// True only when both files exist and both pass CanReadAndWrite; any exception counts
			// as not ready.
			try {
				if (File.Exists(_path + _fileUname))
				{
					if (File.Exists(_path + _fileVname))
					{
						if (CanReadAndWrite( _path + _fileUname ))
						{
							if (CanReadAndWrite( _path + _fileVname ))
							{
								return true;
							}
							else
							{return false;}
						}
						else
						{return false;}
					}
					else
					{return false;}
				}
				else
				{return false;}
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound( "MP.Error IN MeteoFile.ReadyToRead", ex); return false;}
		}
		public bool ReadyToReadOne()
			// Готов ли файл для чтения
		{
			// Same test as ReadyToRead for _path + _name alone.
			try {
				if (File.Exists(_path + _name))
				{
					if (CanReadAndWrite( _path + _name ))
					{
						return true;
					}
					else
					{return false;}
				}
				else
				{return false;}
			} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound( "MP.Error IN MeteoFile.ReadyToReadOne", ex); return false;}
		}
		/// <summary>
		/// Demands read and write access through FileIOPermission; an exception from Demand gives
		/// false, while one from the constructor, such as for an invalid path, reaches the caller,
		/// whose handler also returns false.
		/// </summary>
		static bool CanReadAndWrite(string path)
			// Проверка разрешений на чтение файла
		{
			FileIOPermission fp = new FileIOPermission (FileIOPermissionAccess.Read | FileIOPermissionAccess.Write, path );
			try 
			{
				fp.Demand();
				return true;
			}
			catch { return false;}
		}
		#endregion
		#region For AlreadyDecoded
		/// <summary>
		/// Reads a pair of already decoded U and V grid files. OpenRead opens both, DecodeBinFiles
		/// or DecodeGisFiles reads the int header from U, skips V's copy of it, fills
		/// GRIB_decode.fileU and reads the grid values from both files in step into GRIB_decode.UV,
		/// and Close ends both readers.
		/// </summary>
		public class Decoded
			// Расшифрованные файлы
		{
			/// <summary>
			/// Header values, set by the Decode*Files methods and used by DecodeBin and DecodeGis
			/// for loop bounds and coordinates; nPredict is read only from .bin headers.
			/// </summary>
			int year;
			int month;
			int day;
			int hour;
			int minute;
			int Pname;
			int StepLat;
			int StepLon;
			int DimLat;
			int DimLon;
			int LevelValue;
			int LevelType;
			int fmlat;
			int fmlon;
			int nPredict;
			DateTime DateOfCreation;
			BinaryReader binrU;
			BinaryReader binrV;
			
			public void OpenRead( string Path, string FileUName, string FileVName )
				// Открыть для чтения
			{
				try {
					binrU = new BinaryReader(File.OpenRead( Path + FileUName ), Encoding.Default );
					binrV = new BinaryReader(File.OpenRead( Path + FileVName ), Encoding.Default );
				} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Decoded.OpenRead", ex);}
			}

			public void Close()
				// Закрыть файлы
			{
				try {
					binrV.Close();
					binrU.Close();
				} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Decoded.Close", ex);}
			}
			/// <summary>
			/// Same level-to-height table as MeteoFile.Pressure, taking an int and catching its own
			/// exceptions; 1000 and unlisted values give 0.
			/// </summary>
			static void Pressure(int Pressure)
				//Соответсвие уровня давления высоте
			{
				try {
					switch (Pressure)
					{
						case 1000:
							GRIB_decode.fileU.Height = 0;
							break;
						case 925:
							GRIB_decode.fileU.Height = 900;
							break;
						case 850:
							GRIB_decode.fileU.Height = 1500;
							break;
						case 700:
							GRIB_decode.fileU.Height = 3000;
							break;
						case 600:
							GRIB_decode.fileU.Height = 4500;
							break;
						case 500:
							GRIB_decode.fileU.Height = 5500;
							break;
						case 400:
							GRIB_decode.fileU.Height = 7000;
							break;
						case 350:
							GRIB_decode.fileU.Height = 8100;
							break;
						case 300:
							GRIB_decode.fileU.Height = 9000;
							break;
						case 275:
							GRIB_decode.fileU.Height = 10000;
							break;
						case 340:
							GRIB_decode.fileU.Height = 11000;
							break;
						case 225:
							GRIB_decode.fileU.Height = 12000;
							break;
						case 200:
							GRIB_decode.fileU.Height = 13000;
							break;
						case 150:
							GRIB_decode.fileU.Height = 14000;
							break;
						case 100:
							GRIB_decode.fileU.Height = 16000;
							break;
						default:
							GRIB_decode.fileU.Height = 0;
							break;
					}
				} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Decoded.Pressure", ex);}
			}
			/// <summary>
			/// The .bin header is 15 four-byte ints read from U in the order below; V's copy is
			/// skipped as 60 bytes, so both readers reach the grid data together.
			/// </summary>
			public void DecodeBinFiles( string FileUName, string FileVName )
				// Декодирование файлов из .bin
			{
				try {
					GRIB_decode.Logwr.AddLog( "Расшифрованны файлы: " + FileUName + " и " + FileVName, true, false, GRIB_decode.WrCons.Decoding );
					binrV.ReadBytes(60);//15*4 пропускаем пятнадцать блоков
					year = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "Год " + year, true, false, GRIB_decode.WrCons.Decoding );
					month = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "Месяц " + month, true, false, GRIB_decode.WrCons.Decoding );
					day = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "День " + day, true, false, GRIB_decode.WrCons.Decoding );
					hour = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "час " + hour, true, false, GRIB_decode.WrCons.Decoding );
					minute = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "минуты " + minute, true, false, GRIB_decode.WrCons.Decoding );
					Pname = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "имя параметра " + Pname, true, false, GRIB_decode.WrCons.Decoding );
					StepLat = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "шаг по широте в минутах " + StepLat, true, false, GRIB_decode.WrCons.Decoding );
					StepLon = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "шаг по долготе  в минутах " + StepLon, true, false, GRIB_decode.WrCons.Decoding );
					DimLat = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "размерность по широте " + DimLat, true, false, GRIB_decode.WrCons.Decoding );
					DimLon = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "размерность по долготе " + DimLon, true, false, GRIB_decode.WrCons.Decoding );
					LevelValue = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "значение уровня " + LevelValue, true, false, GRIB_decode.WrCons.Decoding );
					LevelType = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "тип уровня " + LevelType, true, false, GRIB_decode.WrCons.Decoding );
					fmlat = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "широта первой точки в минутах " + fmlat, true, false, GRIB_decode.WrCons.Decoding );
					fmlon = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "долгота первой точки в минутах " + fmlon, true, false, GRIB_decode.WrCons.Decoding );
					nPredict = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "заблаговременность час  " + nPredict, true, false, GRIB_decode.WrCons.Decoding );

					// Multiplies the step in minutes by 1000/60 and rounds down: a step of 75
					// becomes 1250.
					GRIB_decode.fileU.Di = Convert.ToInt64(Math.Floor(StepLat * 16.66666667));
					GRIB_decode.fileU.City = "Расшифрованные *.bin";
					// This header carries a four-digit year, hence "yyyy", unlike the "yy" used in
					// GRIB part 1.
					string dateTemplate = hour+ ":" + minute +" "+day+"-"+ month+"-"+year;
					GRIB_decode.fileU.DateOfCreation = DateTime.ParseExact( dateTemplate, "H:m' 'd-M-yyyy", System.Globalization.CultureInfo.CurrentCulture ); 

					Pressure( LevelValue );
					// Convert.ToByte throws for a value above 255; the handler reports it and
					// DecodeBin is then not reached.
					GRIB_decode.fileU.P1 = Convert.ToByte( nPredict );

					// The configuration row is inserted only when GRIB_decode.already is false and
					// database insertion is enabled.
					if (!GRIB_decode.already)
					{
						if (GRIB_decode.Config.GetInsBD())
						{GRIB_decode.MeteoConfig.InsertMeteoConfig( GRIB_decode.UV );}
					}
					DecodeBin( FileUName, FileVName );
				} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Decoded.DecodeBinFiles", ex);}
			}

			public void DecodeGisFiles( string FileUName, string FileVName )
				// Декодирование файлов из .gis
			{
				try {
					GRIB_decode.Logwr.AddLog( "Расшифрованны файлы: " + FileUName + " и " + FileVName, true, false, GRIB_decode.WrCons.Decoding );
					// The .gis header has 13 ints, with no minute and no step, so V skips 52
					// bytes.
					binrV.ReadBytes(52);//13*4 пропускаем тринадцать блоков
					year = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "Год " + year, true, false, GRIB_decode.WrCons.Decoding );
					month = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "Месяц " + month, true, false, GRIB_decode.WrCons.Decoding );
					day = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "День " + day, true, false, GRIB_decode.WrCons.Decoding );
					hour = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "час " + hour, true, false, GRIB_decode.WrCons.Decoding );
					Pname = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "имя параметра " + Pname, true, false, GRIB_decode.WrCons.Decoding );
					StepLat = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "шаг по широте в минутах " + StepLat, true, false, GRIB_decode.WrCons.Decoding );
					StepLon = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "шаг по долготе  в минутах " + StepLon, true, false, GRIB_decode.WrCons.Decoding );
					DimLat = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "размерность по широте " + DimLat, true, false, GRIB_decode.WrCons.Decoding );
					DimLon = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "размерность по долготе " + DimLon, true, false, GRIB_decode.WrCons.Decoding );
					LevelValue = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "значение уровня " + LevelValue, true, false, GRIB_decode.WrCons.Decoding );
					LevelType = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "тип уровня " + LevelType, true, false, GRIB_decode.WrCons.Decoding );
					fmlat = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "широта первой точки в минутах " + fmlat, true, false, GRIB_decode.WrCons.Decoding );
					fmlon = ReadToInt(binrU, 4);
					GRIB_decode.Logwr.AddLog( "долгота первой точки в минутах " + fmlon, true, false, GRIB_decode.WrCons.Decoding );

					GRIB_decode.fileU.Di = Convert.ToInt64(Math.Floor(StepLat * 16.66666667));
					GRIB_decode.fileU.City = "Расшифрованные *.gis";
					// Only hour, day, month and a four-digit year, since .gis headers carry no
					// minutes.
					string dateTemplate = hour +" "+day+"-"+ month+"-"+year;
					GRIB_decode.fileU.DateOfCreation = DateTime.ParseExact( dateTemplate, "H' 'd-M-yyyy", System.Globalization.CultureInfo.CurrentCulture ); 

					Pressure( LevelValue );
					// nPredict is not read from a .gis header, so P1 gets whatever the field
					// holds: 0 on a fresh instance, or the step from an earlier .bin decode on the
					// same instance.
					GRIB_decode.fileU.P1 = Convert.ToByte( nPredict );

					if (!GRIB_decode.already)
					{
						if (GRIB_decode.Config.GetInsBD())
						{GRIB_decode.MeteoConfig.InsertMeteoConfig( GRIB_decode.UV );}
					}
					DecodeGis( FileUName, FileVName );
				} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Decoded.DecodeGisFiles", ex);}

			}
			/// <summary>
			/// Skips the first 72 rows of 288 four-byte values in both files and starts the row
			/// loop at 72 to match, then reads one U and one V int per point. Kept points fill
			/// GRIB_decode.UV.NewGrid from index 0, with p counting them.
			/// </summary>
			void DecodeBin( string FileUName, string FileVName )
				// Декодер файлов .bin
			{
				try {
					binrU.ReadBytes(82944); //288*288 пропускаем 72 широты * 288 долготы *4 байта пропускаем первую треть файла
					binrV.ReadBytes(82944); //Южный полюс
					GRIB_decode.UV.p = 0; 
					for(int i=72; i < DimLat; i++)
					{
						for(int j=0; j < DimLon; j++)
						{
							grid temp = new grid();
							// Coordinates are header minutes times 1000/60, rounded to the nearest
							// integer. With fmlat and fmlon 0, CellId works out to 288 * i + j +
							// 1, e.g. row 72, column 0 gives 20737.
							temp.Lat = Convert.ToInt64(((i * StepLat) + fmlat) * 16.66666667);
							temp.Long = Convert.ToInt64(((j * StepLon) + fmlon) * 16.66666667);
							// Id ячейки
							temp.CellId = Convert.ToInt64((288.0 * (temp.Lat / (StepLat * 16.66666667)) + (temp.Long / (StepLon * 16.66666667)) ) + 1); 
	 						// Ячейки для долготы
							temp.Long1 = Convert.ToInt64((fmlon * 0.01666666667));
							// Ячейки для широты
							temp.Lat1 = Convert.ToInt64(((fmlat - fmlat) * 0.01666666667));

							// Raw ints, kept unscaled here, while DecodeGis divides by 100.
							temp.U = ReadToInt( binrU, 4 );

							temp.V = ReadToInt( binrV, 4 );

							// In trimming grids
							if(temp.Lat <= GRIB_decode.Config.TrimNorth & temp.Lat >= GRIB_decode.Config.TrimSouth & temp.Long <= GRIB_decode.Config.TrimEast & temp.Long >= GRIB_decode.Config.TrimWest & temp.U != -30000 & temp.V != -30000) 
							{
								// A point is kept only inside the configured trim box and when
								// neither component equals -30000, e.g. the bytes D0 8A FF FF,
								// which ReadToInt turns into -30000.
								GRIB_decode.UV.NewGrid[GRIB_decode.UV.p] = temp;
								GRIB_decode.UV.p = GRIB_decode.UV.p + 1;
							}
						}
					}
					// .bin grids go to the MeteoData inserts, while DecodeGis uses the MeteoClim
					// ones.
					if (GRIB_decode.Config.GetInsBD())
					{GRIB_decode.MeteoData.InsertMeteoData ( GRIB_decode.UV );}
					if (GRIB_decode.Config.GetInsMeteoInf())
					{GRIB_decode.MeteoData.InsertMeteoDataInf( GRIB_decode.UV );}
				} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Decoded.DecodeBin", ex);}
			}

			/// <summary>
			/// Like DecodeBin, but reads every row from 0 with no leading skip and divides each
			/// component by 100 with integer division, which truncates toward zero: 1234 gives 12
			/// and -1250 gives -12.
			/// </summary>
			void DecodeGis( string FileUName, string FileVName )
				// Декодер файлов .gis
			{
				try {
					GRIB_decode.UV.p = 0; 
					for(int i=0; i < DimLat; i++)
					{
						for(int j=0; j < DimLon; j++)
						{
							grid temp = new grid();
							temp.Lat = Convert.ToInt64(((i * StepLat) + fmlat) * 16.66666667);
							temp.Long = Convert.ToInt64(((j * StepLon) + fmlon) * 16.66666667);
							// Id ячейки
							temp.CellId = Convert.ToInt64((288.0 * (temp.Lat / (StepLat * 16.66666667)) + (temp.Long / (StepLon * 16.66666667)) ) + 1); 
							// Ячейки для долготы
							temp.Long1 = Convert.ToInt64(fmlon * 0.01666666667);
							// Ячейки для широты
							temp.Lat1 = Convert.ToInt64(fmlat * 0.01666666667);
							
							temp.U = ReadToInt( binrU, 4 ) / 100;
	
							temp.V = ReadToInt( binrV, 4 ) / 100;
							
							// In trimming grids
							if(temp.Lat <= GRIB_decode.Config.TrimNorth & temp.Lat >= GRIB_decode.Config.TrimSouth & temp.Long <= GRIB_decode.Config.TrimEast & temp.Long >= GRIB_decode.Config.TrimWest & temp.U != -30000 & temp.V != -30000) 
							{
								GRIB_decode.UV.NewGrid[GRIB_decode.UV.p] = temp;
								GRIB_decode.UV.p = GRIB_decode.UV.p + 1;
							}
						}
					}
					if (GRIB_decode.Config.GetInsBD())
					{GRIB_decode.MeteoClim.InsertMeteoClim ( GRIB_decode.UV );}
					if (GRIB_decode.Config.GetInsMeteoInf())
					{GRIB_decode.MeteoClim.InsertMeteoClimInf( GRIB_decode.UV );}
				} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Decoded.DecodeGis", ex);}
			}

			/// <summary>
			/// Reads readCount bytes as a little-endian signed int by writing them last to first as
			/// hex and parsing: D0 07 00 00 becomes 000007D0 = 2000, and FF in the top byte gives a
			/// negative value through two's complement. A short read yields fewer digits; an empty
			/// read fails to parse, is reported and gives 0.
			/// </summary>
			static int ReadToInt( BinaryReader File , int readCount)
				// Перевести читаемые байты в число int
			{
				try {
					byte[] temp = File.ReadBytes( readCount );
					string result = string.Empty;
					for (int i = temp.Length - 1; i >= 0; --i)
					{ result += temp[i].ToString("X2");	}
					return int.Parse(result, System.Globalization.NumberStyles.AllowHexSpecifier);
				} catch (Exception ex) {GRIB_decode.ErrorMessage.ErrorFound("MP.Error IN MeteoFile.Decoded.ReadToInt", ex); return 0;}
			}
		}
		#endregion
	}
}
