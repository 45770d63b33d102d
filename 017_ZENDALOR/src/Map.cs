/*
 * Holds a map's spatial index and its loaders. CreateGrid cuts the map's bounds into whole-degree
 * cells and builds lookups in parallel: cell to points, cell to volumes, and point to volumes. The
 * GetCells and GetVolumes queries use those lookups, so CreateGrid must run first and again after
 * the points or volumes change. The rest of the file reads state-border text files and fills a new
 * Map from semicolon-separated CSV text. In the CSV readers, zone records become volumes or
 * routes, and airway records are read three lines per point and joined into segments.
 */
using BaseCommonLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.ComponentModel;

namespace ZENDALOR {
	[Serializable, TypeConverter( typeof( ExpandConverter ) )]
	public partial class Map : BaseBeginEndUpdateClass {
		/// <summary>
		/// Shared format that ParsePoint uses to turn a point's coordinate text into X and Y.
		/// </summary>
		private static CoordinateFormat CSVCoordinateFormat = CoordinateFormat.FormatCSV;
		
		#region . Properties .
		protected AirspaceVolume _controlArea = null;

		protected AirspaceVolume _viewArea = null;

		protected bool _mapChanged = false;

		private static Map _current;
		private static Map _mergedMap;
		private static string _mapFileName = "map.dat";
		private static string _mapBackupFileName;
		#endregion

		#region . Indexing .
		/// <summary>
		/// These return the collections that CreateGrid clears and refills, not copies. The three
		/// sorted lists only get a key that matched at least one item, so lookups must check
		/// ContainsKey first.
		/// </summary>
		public List<MapGridCell> Cells { get { return _cells; } }
		public SortedList<MapGridCell, List<MapPoint>> PointsByGrid { get { return _pointsByGrid; } }
		public SortedList<MapGridCell, List<AirspaceVolume>> VolumesByGrid { get { return _volumesByGrid; } }
		public SortedList<MapPoint, List<AirspaceVolume>> VolumesByPoint { get { return _volumesByPoint; } }

		public void CreateGrid() {
			// Bounds are widened to whole degrees. For example, X 37.4..39.2 and Y 55.1..56.7
			// become longitude 37..40 and latitude 55..57, which gives 3 by 2 = 6 cells.
			Bounds bounds = GetGeographicDimensions( true );
			int minLongitude = (int) Math.Floor( bounds.MinX );
			int minLatitude = (int) Math.Floor( bounds.MinY );
			int maxLongitude = (int) Math.Ceiling( bounds.MaxX );
			int maxLatitude = (int) Math.Ceiling( bounds.MaxY );

			if ( maxLongitude < 0 || maxLongitude > 180 )
				maxLongitude = 180;

			List<MapGridCell> cells = CreateCells( minLongitude, minLatitude, maxLongitude, maxLatitude, 1, 1 );
			// All four indexes are cleared before refilling, so calling this again rebuilds them
			// from scratch rather than adding to them.
			_cells.Clear();
			_pointsByGrid.Clear();
			_volumesByGrid.Clear();
			_volumesByPoint.Clear();
			_cells.AddRange( cells );

			// Only volumes of these four types are indexed. State and Default volumes therefore
			// never come back from the grid queries below.
			List<VolumeType> types = new List<VolumeType> { VolumeType.Sector, VolumeType.RestrictedZone, VolumeType.ConstraintsZone, VolumeType.DangerousZone };
			// Each cell's search runs outside the lock. Only the Add into the shared SortedList is
			// serialized, because SortedList is not thread-safe.
			Parallel.ForEach( cells, ( MapGridCell cell ) => {
				List<MapPoint> points = CalcPointsForGridCell( cell );
				if ( points.Count > 0 )
					lock ( _pointsByGrid ) {
						_pointsByGrid.Add( cell, points );
					}
			} );
			Parallel.ForEach( cells, ( MapGridCell cell ) => {
				List<AirspaceVolume> volumes = CalcVolumesForGridCell( cell, types );
				if ( volumes.Count > 0 )
					lock ( _volumesByGrid ) {
						_volumesByGrid.Add( cell, volumes );
					}
			} );
			// Walks every map point, not the cells, so a point outside the grid can still get
			// volumes.
			Parallel.ForEach( _points, ( MapPoint point ) => {
				List<AirspaceVolume> volumes = CalcVolumesForPoint( point, types );
				if ( volumes.Count > 0 )
					lock ( _volumesByPoint ) {
						_volumesByPoint.Add( point, volumes );
					}
			} );
		}
		/// <summary>
		/// Splits each one-degree square into mx by my cells of size 1/mx by 1/my. It walks
		/// longitude west to east and latitude from the top edge down. With mx = my = 2, the square
		/// whose top-left is (lat 57, lon 37) gives four cells, the first running from (57, 37) to
		/// (56.5, 37.5). A zero or negative mx or my gives no cells.
		/// </summary>
		public List<MapGridCell> CreateCells( int minLongitude, int minLatitude, int maxLongitude, int maxLatitude, int mx, int my ) {
			double dx = 1.0 / mx;
			double dy = 1.0 / my;
			List<MapGridCell> cells = new List<MapGridCell>();
			for ( int longitude = minLongitude; longitude < maxLongitude; longitude++ ) {
				for ( int latitude = maxLatitude; latitude > minLatitude; latitude-- ) {
					int pointLongitude = longitude;
					int pointLatitude = latitude;
					for ( int i = 0; i < mx; i++ ) {
						for ( int j = 0; j < my; j++ ) {
							double lat1 = pointLatitude - (j * dy);
							double lon1 = pointLongitude + (i * dx);
							// FromGeographical takes latitude first. The first corner is
							// north-west and the second, one step south and east, is south-east.
							Coordinate cell1 = Coordinate.FromGeographical( lat1, lon1 );
							double lat2 = lat1 - dy;
							double lon2 = lon1 + dx;
							Coordinate cell2 = Coordinate.FromGeographical( lat2, lon2 );
							MapGridCell mapGridCell = new MapGridCell( cell1, cell2 );
							cells.Add( mapGridCell );
						}
					}
				}
			}
			return cells;
		}
		/// <summary>
		/// Does a linear scan of all points against the cell box widened by |dx| and |dy|. The
		/// bounds are inclusive, so a point on a shared edge lands in both neighbouring cells. With
		/// the cell lon 37..38 and dx = 0.1, longitudes 36.9..38.1 are accepted. A point that
		/// throws is logged and skipped.
		/// </summary>
		public List<MapPoint> CalcPointsForGridCell( MapGridCell cell, double dx = 0.0, double dy = 0.0 ) {
			List<MapPoint> points = new List<MapPoint>();
			dx = Math.Abs( dx );
			dy = Math.Abs( dy );
			double c1x = cell.LeftUpCorner.Longitude - dx;
			double c1y = cell.RightBottomCorner.Latitude - dy;
			double c2x = cell.RightBottomCorner.Longitude + dx;
			double c2y = cell.LeftUpCorner.Latitude + dy;
			for ( int i = 0; i < _points.Count; i++ ) {
				try {
					MapPoint point = _points[i];
					if ( ( c1x <= point.Longitude && point.Longitude <= c2x ) && ( c1y <= point.Latitude && point.Latitude <= c2y ) )
						points.Add( point );
				} catch ( Exception err ) {
				    Utils.Log.Add( err );
				}
			};
			return points;
		}
		/// <summary>
		/// Tests each volume from cheapest to costliest. The type filter comes first, where a null
		/// types list means every type. Next, a volume whose bounding box misses the cell's box is
		/// rejected. Then the volume counts if any cell border coordinate is inside or near it.
		/// Otherwise the cell outline and the volume border are checked for crossing edges.
		/// </summary>
		public List<AirspaceVolume> CalcVolumesForGridCell( MapGridCell cell, List<VolumeType> types = null ) {
			List<AirspaceVolume> volumes = new List<AirspaceVolume>();
			List<Coordinate> cellBorderCoords = cell.GetCoordinates();
			List<PointD> cellBorderPoints = CoordinatesToPoints( cellBorderCoords );
			// Bounds is built as west, south, east, north from the cell's two corners, to match
			// the volume's geographic bounds.
			Bounds cellBounds = new Bounds( cell.LeftUpCorner.Longitude, cell.RightBottomCorner.Latitude, cell.RightBottomCorner.Longitude, cell.LeftUpCorner.Latitude );
			for ( int i = 0; i < _volumes.Count; i++ ) {
				try {
					bool has = false;
					AirspaceVolume volume = _volumes[ i ];
					if ( !object.ReferenceEquals( null, types ) && !types.Contains( volume.Type ) )
						continue;
					Bounds volumeBounds = volume.GetGeographicBounds();
					if ( cellBounds.MinX > volumeBounds.MaxX ||
						cellBounds.MaxX < volumeBounds.MinX ||
						cellBounds.MinY > volumeBounds.MaxY ||
						cellBounds.MaxY < volumeBounds.MinY )
						continue;
					for ( int j = 0; j < cellBorderCoords.Count; j++ ) {
						if ( volume.HasInsideOrNearBorder( cellBorderCoords[ j ] ) ) {
							has = true;
							break;
						}
					}
					if ( !has ) {
						List<PointD> volumePoints = CoordinatesToPoints( volume.Border.List );
						List<PointD> points = RegionService.GetIntersectsPoints( cellBorderPoints, volumePoints );
						has = ( points.Count > 0 );
					}
					if ( has )
						volumes.Add( volume );
				} catch ( Exception err ) {
				    Utils.Log.Add( err );
				}
			};
			return volumes;
		}
		/// <summary>
		/// Uses the same type filter as the cell search, then an exact inside-or-near test per
		/// volume. CreateGrid uses this to fill VolumesByPoint.
		/// </summary>
		private List<AirspaceVolume> CalcVolumesForPoint( MapPoint point, List<VolumeType> types = null ) {
			List<AirspaceVolume> volumes = new List<AirspaceVolume>();
			for ( int i = 0; i < _volumes.Count; i++ ) {
				try {
					bool has = false;
					AirspaceVolume volume = _volumes[ i ];
					if ( !object.ReferenceEquals( null, types ) && !types.Contains( volume.Type ) )
						continue;
					has = volume.HasInsideOrNearBorder( point );
					if ( has )
						volumes.Add( volume );
				} catch ( Exception err ) {
				    Utils.Log.Add( err );
				}
			};
			return volumes;
		}

		/// <summary>
		/// Does a linear scan of the grid with inclusive edges. A point on a cell corner can match
		/// up to four cells, and a point outside the grid gives an empty list.
		/// </summary>
		public List<MapGridCell> GetCells( Coordinate point ) {
			if ( object.ReferenceEquals( null, point ) )
				throw new ArgumentNullException( "point" );

			List<MapGridCell> cells = new List<MapGridCell>();
			for ( int i = 0; i < _cells.Count; i++ ) {
				MapGridCell cell = _cells[ i ];
				if ( cell.LeftUpCorner.Longitude <= point.Longitude && point.Longitude <= cell.RightBottomCorner.Longitude &&
					cell.RightBottomCorner.Latitude <= point.Latitude && point.Latitude <= cell.LeftUpCorner.Latitude )
					cells.Add( cell );
			}
			return cells;
		}
		/// <summary>
		/// Takes the cells of both endpoints, then adds every grid cell lying wholly inside the box
		/// spanned by those cells' centres. For example, with centres (lon 37.5, lat 58.5) and
		/// (40.5, 55.5), the box lon 37.5..40.5 and lat 55.5..58.5 adds the four cells lon 38..40
		/// by lat 56..58. A cell can appear more than once.
		/// </summary>
		public List<MapGridCell> GetCells( Coordinate firstPoint, Coordinate secondPoint ) {
			if ( object.ReferenceEquals( null, firstPoint ) )
				throw new ArgumentNullException( "firstPoint" );
			if ( object.ReferenceEquals( null, secondPoint ) )
				throw new ArgumentNullException( "secondPoint" );

			List<MapGridCell> cells = new List<MapGridCell>();
			List<MapGridCell> firstCells = GetCells( firstPoint );
			cells.AddRange( firstCells );
			List<MapGridCell> secondCells = GetCells( secondPoint );
			cells.AddRange( secondCells );

			// These start at the opposite extremes, so the first centre seen sets both the minimum
			// and the maximum.
			double minLongitude = double.MaxValue, minLatitude = double.MaxValue, maxLongitude = double.MinValue, maxLatitude = double.MinValue;
			for ( int i = 0; i < cells.Count; i++ ) {
				MapGridCell cell = cells[ i ];
				Coordinate cellCenter = cell.GetCenter();
				if ( minLongitude > cellCenter.Longitude ) minLongitude = cellCenter.Longitude;
				if ( maxLongitude < cellCenter.Longitude ) maxLongitude = cellCenter.Longitude;
				if ( minLatitude > cellCenter.Latitude ) minLatitude = cellCenter.Latitude;
				if ( maxLatitude < cellCenter.Latitude ) maxLatitude = cellCenter.Latitude;
			}
			for ( int i = 0; i < _cells.Count; i++ ) {
				MapGridCell cell = _cells[ i ];
				if ( minLongitude <= cell.LeftUpCorner.Longitude && cell.RightBottomCorner.Longitude <= maxLongitude &&
					minLatitude <= cell.RightBottomCorner.Latitude && cell.LeftUpCorner.Latitude <= maxLatitude )
					cells.Add( cell );
			}
			return cells;
		}

		/// <summary>
		/// Without useInsideOrNearBorder, this returns every indexed volume that touches the
		/// point's cell or cells, even if it does not contain the point. With it, each candidate is
		/// checked exactly against the point.
		/// </summary>
		public List<AirspaceVolume> GetVolumesForPoint( Coordinate point, bool useInsideOrNearBorder = false ) {
			if ( object.ReferenceEquals( null, point ) )
				throw new ArgumentNullException( "point" );

			List<MapGridCell> cells = GetCells( point );
			List<AirspaceVolume> volumes = GetVolumesFromCells( cells );
			if ( useInsideOrNearBorder ) {
				List<AirspaceVolume> resultVolumes = new List<AirspaceVolume>();
				for ( int i = 0; i < volumes.Count; i++ ) {
					if ( volumes[ i ].HasInsideOrNearBorder( point ) )
						resultVolumes.Add( volumes[ i ] );
				}
				volumes = resultVolumes;
			}
			return volumes;
		}
		/// <summary>
		/// Gives candidates only. No exact test is made against the segment itself.
		/// </summary>
		public List<AirspaceVolume> GetVolumesForSegment( Coordinate firstPoint, Coordinate secondPoint ) {
			if ( object.ReferenceEquals( null, firstPoint ) )
				throw new ArgumentNullException( "firstPoint" );
			if ( object.ReferenceEquals( null, secondPoint ) )
				throw new ArgumentNullException( "secondPoint" );

			List<MapGridCell> cells = GetCells( firstPoint, secondPoint );
			return GetVolumesFromCells( cells );
		}
		/// <summary>
		/// Cells with no index entry are skipped. Volumes are gathered in first-seen order, and one
		/// already collected, as checked by ContainsByRE, is not added again.
		/// </summary>
		public List<AirspaceVolume> GetVolumesFromCells( List<MapGridCell> cells ) {
			List<AirspaceVolume> volumes = new List<AirspaceVolume>();
			for ( int i = 0; i < cells.Count; i++ ) {
				if ( !_volumesByGrid.ContainsKey( cells[ i ] ) )
					continue;
				List<AirspaceVolume> volumesByGrid = _volumesByGrid[ cells[ i ] ];
				for ( int j = 0; j < volumesByGrid.Count; j++ )
					if ( !volumes.ContainsByRE( volumesByGrid[ j ] ) )
						volumes.Add( volumesByGrid[ j ] );
			}
			return volumes;
		}

		#endregion

		/// <summary>
		/// Each line holds longitude, then latitude, split on single spaces or tabs. Commas are
		/// first replaced with Utils.DecimalSeparator. A line with fewer than two words or a bad
		/// number throws, and nothing here catches it.
		/// </summary>
		public AirspaceVolume LoadBorder( string path ) {
			AirspaceVolume volume = new AirspaceVolume();
			string[] lines = File.ReadAllLines( path, Encoding.GetEncoding( "windows-1251" ) );
			foreach ( var line in lines ) {
				string[] words = line.Replace( ',', Utils.DecimalSeparator ).Split( new char[] { ' ', '\t' } );
				volume.Border.Add( Coordinate.FromGeographical( double.Parse( words[ 1 ] ), double.Parse( words[ 0 ] ) ) );
			}
			volume.Type = VolumeType.State;
			return volume;
		}
		
		public void LoadStateBorder() {
			// site data: the local data folder's copy, else the one shipped in the shared data folder
			string filePath = Utils.ExtendPathToLocalData( "Boundary.txt" );
			if ( !File.Exists( filePath ) )
				filePath = Utils.ExtendPathToSharedData( "Boundary.txt" );
			if ( !File.Exists( filePath ) ) {
				Utils.Log.Add( string.Format( "Файл \"{0}\" не найден.", filePath ) );
				return;
			}
			// The current border is replaced only after the file has been read. A missing file
			// returns early and leaves the previous border unchanged.
			List<List<Coordinate>> stateBorder = LoadStateBorderFromFile( filePath );
			_stateBorder.Clear();
			_stateBorder.AddRange( stateBorder );
		}
		/// <summary>
		/// A line with fewer than two words, such as a blank line, starts a new ring. For example,
		/// "37.1 55.2", "37.3 55.4", "", "38.0 56.0" gives two lists, one of 2 points and one of 1.
		/// A line whose numbers fail to parse is dropped without starting a ring.
		/// </summary>
		public List<List<Coordinate>> LoadStateBorderFromFile( string path ) {
			List<List<Coordinate>> stateBorder = new List<List<Coordinate>>();
			List<Coordinate> list = new List<Coordinate>();
			stateBorder.Add( list );
			string[] lines = File.ReadAllLines( path, Encoding.GetEncoding( "windows-1251" ) );
			foreach ( string line in lines ) {
				string[] words = line.Split( new char[] { ' ', '\t' } );
				if ( words.Length < 2 ) {
					stateBorder.Add( list = new List<Coordinate>() );
					continue;
				}
				double longitude, latitude;
				if ( !double.TryParse( Utils.CorrectDecimalSepartor( words[ 0 ] ), out longitude ) )
					continue;
				if ( !double.TryParse( Utils.CorrectDecimalSepartor( words[ 1 ] ), out latitude ) )
					continue;
				// Latitude first, as FromGeographical expects and as LoadBorder passes it.
				list.Add( Coordinate.FromGeographical( latitude, longitude ) );
			}
			return stateBorder;
		}

		/// <summary>
		/// Returns null for a missing file, for CsvFileType.None, or for any exception thrown while
		/// filling, which is logged. Any other type value returns an empty Map.
		/// </summary>
		public static Map LoadFromCsv( string fileName, CsvFileType csvFileType ) {
			if ( !File.Exists( fileName ) || csvFileType == CsvFileType.None )
				return null;

			Map map = new Map();
			try {
				string data = File.ReadAllText( fileName );
				#region . Чтение .
				switch ( csvFileType ) {
					case CsvFileType.Zones:
						FillZonesFromCsv( map, data );
						break;
					case CsvFileType.Traces:
						FillTracesFromCsv( map, data );
						break;
					case CsvFileType.Routes:
						FillRoutesFromCsv( map, data );
						break;
					case CsvFileType.Points:
						FillPointsFromCsv( map, data );
						break;
				}
				#endregion
			} catch ( Exception err ) {
				Utils.Log.Add( err );
				return null;
			}
			return map;
		}

		/// <summary>
		/// Each record has semicolon-separated fields. Field 0 is either blank, so the record is
		/// skipped, or a type header that sets the type for the records after it, or a zone code.
		/// Field 1 is the radius kind and field 2 the points. Fields 3 to 5 hold heights and time
		/// intervals. A record that throws is logged with its text and dropped.
		/// </summary>
		public static void FillZonesFromCsv( Map map, string content ) {
			if ( string.IsNullOrWhiteSpace( content ) )
				return;
			string correct_content = content.Replace( "\r\n", "\n" );
			string[] all_records = correct_content.Split( '\n' );

			List<AirspaceVolume> volumes = new List<AirspaceVolume>();
			VolumeType volume_type = VolumeType.Default;
			foreach ( string line in all_records ) {
				try {
					string[] words = line.Split( ';' );
					bool skip_record = false;

					AirspaceVolume loaded = new AirspaceVolume();

					if ( string.IsNullOrWhiteSpace( words[ 0 ] ) ) {
						bool any_not_empty = false;
						foreach ( var word in words )
							if ( !string.IsNullOrWhiteSpace( word ) ) {
								any_not_empty = true;
								break;
							}

						skip_record = !any_not_empty;
						continue;
					} else if ( GetVolumeType( words[ 0 ] ).HasValue ) {
						volume_type = GetVolumeType( words[ 0 ] ).Value;
						continue;
					} else { loaded.Type = volume_type; }

					loaded.Code = words[ 0 ].Trim();
					loaded.CodeLat = words[ 0 ].Trim();

					RadiusType radiusType = ParseRadius( words[ 1 ].Trim(), loaded );
					// The points are parsed against Map.Current, not the map being filled.
					List<Coordinate> coordinates = ParsePoints( words[ 2 ], Map.Current );

					if ( radiusType == RadiusType.none ) {
						if ( coordinates != null ) {
							// A polygon is closed by appending a copy of its first point when the
							// last point differs.
							if ( !coordinates[ 0 ].Equals( coordinates[ coordinates.Count - 1 ] ) )
								coordinates.Add( ( Coordinate ) coordinates[ 0 ].Clone() );

							loaded.Border.AddRange( coordinates );
						}
						else
							continue;
					}

					// A circle-type zone must have exactly one point, which becomes its centre.
					// Otherwise the record is dropped.
					if ( radiusType == RadiusType.RType || radiusType == RadiusType.RABAType ) {
						if ( coordinates == null || coordinates.Count > 1 ) {
							continue;
						} else {
							loaded.Center = coordinates[ 0 ];
						}
					}

					if ( radiusType == RadiusType.WType ) {
						continue;
					}

					// If field 3 parses as a height, field 4 is read as time intervals. If not,
					// field 4 must parse as a height or the record is dropped. When a sixth field
					// exists, it must parse as time intervals.
					if ( words.Length >= 5 ) {
						if ( ParseHeigth( words[ 3 ].Trim(), loaded ) ) {
							ParseTimeIntervals( words[ 4 ].Trim(), loaded );
						} else if ( !ParseHeigth( words[ 4 ].Trim(), loaded ) ) {
							continue;
						}
					}
					if ( words.Length >= 6 ) {
						if ( !ParseTimeIntervals( words[ 5 ].Trim(), loaded ) ) {
							continue;
						}
					}

					volumes.Add( loaded );
				} catch ( Exception err ) {
					Utils.Log.Add( "CSV Parsing Error in: " + line, err );
				}
			}
			// This filter uses the control area of Map.Current, so Map.Current and its ControlArea
			// must be set before this runs.
			volumes.RemoveAll( v => !Map.Current.ControlArea.HasInside( v ) );

			List<FlightRoute> routes = new List<FlightRoute>();
			// Default-type records, the ones before any type header or under a Default header,
			// become routes instead of volumes. The last border point is removed, which drops the
			// closing point added or found above.
			List<AirspaceVolume> volumes_def = volumes.FindAll( v => v.Type == VolumeType.Default );
			foreach(AirspaceVolume def in volumes_def){
				FlightRoute route = new FlightRoute();
				route.Code = def.Code;
				route.Points.AddRange( def.Border );
				route.Points.RemoveAt( route.Points.Count - 1 );
				routes.Add( route );
			}

			map.Routes.AddRange( routes );
			volumes.RemoveAll( v => v.Type == VolumeType.Default );

			map.Volumes.AddRange( volumes );
		}

		/// <summary>
		/// Maps each column index to its trimmed text, leaving out blank columns and any that are
		/// exactly "®". For example, "; ;ABC;;12" gives {2: "ABC", 4: "12"}.
		/// </summary>
		private static Dictionary<int, string> FindNotEmpty( string source ) {
			Dictionary<int, string> result = new Dictionary<int, string>();
			string[] array = source.Split( new char[] { ';' } );
			for ( int i = 0; i < array.Length; i++ )
			{
				if( !string.IsNullOrWhiteSpace( array[ i ].Trim() ) )
					if ( array[ i ].Trim() != "®" )
						result.Add( i, array[ i ].Trim() );
			}
			return result;
		}
		/// <summary>
		/// A record whose only filled column is 2 starts a new airway: the text before its first
		/// space is the code and the rest is the name. Other records come in groups of three lines,
		/// one group per point.
		/// </summary>
		private static List<Airway> FillAirways( string data, Map map ) {
				string[] all_records = data.Replace( "\r\n", "\n" ).Split( new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries );
				Airway currentAirway = null;
				AirwaySegment currentSegment = null;
				AirwaySegment previousSegment = new AirwaySegment();
				List<Airway> airwayList = new List<Airway>();

				bool isFinalInAirway = false;

				for ( int j = 0; j < all_records.Length; ) {
					Dictionary<int, string> dictionary = FindNotEmpty( all_records[ j ] );
					Dictionary<int, string> dictionary2 = null;
					if ( j < ( all_records.Length - 1 ) )
						dictionary2 = FindNotEmpty( all_records[ j + 1 ] );
					if ( dictionary.Keys.Count == 1 ) {
						if ( dictionary.Keys.Contains( 2 ) ) {
							if ( currentAirway != null )
								airwayList.Add( currentAirway );
							currentAirway = new Airway();
							string str = dictionary[ 2 ];
							int index = str.IndexOf( ' ' );
							currentAirway.Code = str.Substring( 0, index );
							currentAirway.Name = str.Substring( index + 1 );
							currentAirway.Type = AirwayType.LAL2;
							j++;
							continue;
						}
					}
					try {
						// With no open segment, one group is read as the Begin point, then j moves
						// on and the next group is read as the End of the same segment.
						if ( currentSegment == null ) {
							currentSegment = ParsePoint( all_records.Skip( j ).Take( 3 ), previousSegment, map, currentSegment, out isFinalInAirway );
							j += 3;
							currentSegment = ParsePoint( all_records.Skip( j ).Take( 3 ), previousSegment, map, currentSegment, out isFinalInAirway );
						} else {
							// The next pass commits the segment. j moves past the End group only
							// when that point ended the airway; otherwise the same group is read
							// again as the next segment's Begin, so neighbouring segments share
							// their joining point.
							previousSegment = currentSegment;
							currentAirway.Parts.Add( currentSegment );
							currentSegment = null;
							if ( isFinalInAirway )
								j += 3;
						}
					} catch ( Exception ex ) {
					    Utils.Log.Add( "Error while parsing airwaysegments on line: " + all_records[ j ], ex );
					}
				}
				if ( currentAirway != null )
					airwayList.Add( currentAirway );
				return airwayList;
		}
		private static AirwaySegment ParsePoint( IEnumerable<string> iEnumerable, AirwaySegment currentSegment, Map map, AirwaySegment airwaySegment, out bool isFinalInAirway ) {
			List<Dictionary<int, string>> dicts = new List<Dictionary<int, string>>();
			foreach ( string line in iEnumerable )
				dicts.Add( FindNotEmpty( line ) );

			MapPoint newPoint;

			isFinalInAirway = false;

			newPoint = new MapPoint();
			if ( dicts[ 0 ].Keys.Contains( 1 ) )
				newPoint.Type = ParseFacilityType( dicts[ 0 ][ 1 ] );
			if ( dicts[ 0 ].Keys.Contains( 2 ) )
				newPoint.Code = dicts[ 0 ][ 2 ];
			// A two-character code forces type OPRS. A four-character code replaces the point with
			// an Airport, which keeps the code but not the type read above.
			if ( newPoint.Code.Length == 2 ) {
				newPoint.Type = FacilityType.OPRS;
			}
            if ( !string.IsNullOrWhiteSpace( newPoint.Code ) && newPoint.Code.Length == 4 ) {
                Airport port = new Airport();
                port.Code = newPoint.Code;
                port.Type = FacilityType.Airport;
                newPoint = port;
            }

			if ( dicts[ 1 ].Keys.Contains( 2 ) )
				newPoint.Name = dicts[ 1 ][ 2 ];

			// This name marker is replaced by the code spelled out with spaces, with letters after
			// the first in lower case. Code "ABC" becomes "A b c".
			if(newPoint.Name.Trim() == "г.т.") {
				newPoint.Name = newPoint.Code[ 0 ].ToString() + ' ';
				for ( int i = 1; i < newPoint.Code.Length; i++)
					newPoint.Name += newPoint.Code[ i ].ToString().ToLower() + ' ';
				newPoint.Name = newPoint.Name.Trim();
			}

			string tmp_coord = null;
			if ( dicts[ 2 ].Keys.Contains( 2 ) )
				tmp_coord = dicts[ 2 ][ 2 ];

			if ( !string.IsNullOrWhiteSpace( tmp_coord ) ) {
				Coordinate coordinate = CSVCoordinateFormat.Parse( tmp_coord );
				newPoint.X = coordinate.X;
				newPoint.Y = coordinate.Y;
			}
			if ( dicts[ 1 ].Keys.Contains( 7 ) )
				newPoint.Elevation = int.Parse( dicts[ 1 ][ 7 ] );

			// If an equal point already exists, it is reused and this point's fields are
			// discarded, so segments share one instance per point.
			if ( map.Points.Find( p => p.Equals( newPoint ) ) == null )
				map.Points.Add( newPoint );
			else
				newPoint = map.Points.Find( p => p.Equals( newPoint ) );

			if ( airwaySegment == null ) {
				airwaySegment = new AirwaySegment( currentSegment );
				airwaySegment.Begin = newPoint;

				if ( dicts[ 1 ].Keys.Contains( 6 ) )
					airwaySegment.Direction = ParseDirection( dicts[ 1 ][ 6 ] );

				LevelRange levels = new LevelRange();

				levels.Direction = airwaySegment.Direction;
				if ( dicts[ 2 ].Keys.Contains( 4 ) )
					levels.MinLevel = ParseAltutude( dicts[ 2 ][ 4 ] );
				if ( dicts[ 1 ].Keys.Contains( 4 ) )
					levels.MaxLevel = ParseAltutude( dicts[ 1 ][ 4 ] );
				// A level range replaces the segment's levels only when at least one bound is
				// non-zero. Unparsable levels read as 0, so they leave the levels untouched.
				if ( levels.MaxLevel != 0 || levels.MinLevel != 0 ) {
					airwaySegment.Levels.Clear();
					airwaySegment.Levels.Add( levels );
				}

				if ( dicts[ 1 ].Keys.Contains( 5 ) )
					airwaySegment.Width = int.Parse( dicts[ 1 ][ 5 ] );
				if ( dicts[ 2 ].Keys.Contains( 3 ) )
					airwaySegment.Length = int.Parse( dicts[ 2 ][ 3 ] );

				string[] azimuths = null;

				// The azimuth text is "direct/return". For "45/225", Both gives 45 and 225 and
				// Forward gives direct 45. Backward takes the first value, 45, as the return
				// azimuth.
				if ( dicts[ 1 ].Keys.Contains( 3 ) )
					azimuths = dicts[ 1 ][ 3 ].Split( '/' );
				if ( azimuths != null ) {
					if ( airwaySegment.Direction == PartDirection.Both ) {
						if ( !string.IsNullOrWhiteSpace( azimuths[ 0 ] ) )
							airwaySegment.DirectTrueAzimuth = int.Parse( azimuths[ 0 ] );
						if ( azimuths.Length > 1 && !string.IsNullOrWhiteSpace( azimuths[ 1 ] ) )
							airwaySegment.ReturnTrueAzimuth = int.Parse( azimuths[ 1 ] );
					} else if ( airwaySegment.Direction == PartDirection.Forward ) {
						if ( !string.IsNullOrWhiteSpace( azimuths[ 0 ] ) )
							airwaySegment.DirectTrueAzimuth = int.Parse( azimuths[ 0 ] );
					} else if ( airwaySegment.Direction == PartDirection.Backward ) {
						if ( !string.IsNullOrWhiteSpace( azimuths[ 0 ] ) )
							airwaySegment.ReturnTrueAzimuth = int.Parse( azimuths[ 0 ] );
					}
				}

				isFinalInAirway = false;
			} else {
				airwaySegment.End = newPoint;
				// The End point closes the airway when its second line has exactly one filled
				// column.
				if ( dicts[ 1 ].Keys.Count == 1 )
					isFinalInAirway = true;
			}

			return airwaySegment;
		}

		/// <summary>
		/// Text with both F and B gives Both, text with only F gives Forward, and any other text,
		/// even empty, gives Backward.
		/// </summary>
		private static PartDirection ParseDirection( string p ) {
			bool f = p.Contains( "F" );
			bool b = p.Contains( "B" );
			if ( f && b )
				return PartDirection.Both;
			else if ( f )
				return PartDirection.Forward;
			else
				return PartDirection.Backward;
		}
		/// <summary>
		/// Accepts an integer. "GND" gives 0, "UNL" gives 20000, and anything else gives 0.
		/// </summary>
		private static int ParseAltutude( string p ) {
			int result = 0;
			if ( int.TryParse( p, out result ) )
				return result;
			else if ( p == "GND" ) return 0;
			else if ( p == "UNL" ) return 20000;
			return 0;
		}
		/// <summary>
		/// Only these two codes are recognized, and any other text falls back to POD.
		/// </summary>
		private static FacilityType ParseFacilityType( string p ) {
			switch ( p ) {
				case "ПОД":
					return FacilityType.POD;
				case "ПДЗ":
					return FacilityType.PDZ;
				default:
					return FacilityType.POD;
			}
		}
	}
}
