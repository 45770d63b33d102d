using System;
using BaseCommonLibrary;
using Coordinates;
using ZENDALOR.NHibernateModel;
namespace ZENDALOR
{
    /// <summary>
    /// A map point flagged as a gateway, carrying the point record and its history record, linked
    /// to each other.
    /// </summary>
    public class Gateway : MapPoint
    {
        #region Конструкторы
        public Gateway()
        { 
			_isGateWay = true;
            DB_PntHist = new ZENDALOR.NHibernateModel.Pnthist();
            DB_Point = new ZENDALOR.NHibernateModel.Point();
            DB_PntHist.Points = DB_Point;
        }
        public Gateway(Int32 ID_PointHist):this()
        {
            // Only the id is set; the rest of the history record stays at its defaults.
            DB_PntHist.PnthistId = ID_PointHist;
        }
        
		public Gateway(ZENDALOR.NHibernateModel.Pnthist PntHist):this()
        {
            // Replaces the fresh history record made by this(), so the passed record is not linked
            // to DB_Point.
            DB_PntHist = PntHist;
        }

        /// <summary>
        /// заполняет как историческую, так и общую запись БД координатами пункта
        /// </summary>
        /// <param name="MapPnt">Пункт, координаты которого вносим в БД</param>
        public Gateway(MapPoint MapPnt):base(MapPnt)
        {
			_isGateWay = true;
            DB_PntHist = new ZENDALOR.NHibernateModel.Pnthist();
            DB_Point = new ZENDALOR.NHibernateModel.Point();
            DB_PntHist.Points = DB_Point;
            //перепишем координаты пункта
            DB_PntHist.Icaorus5 = MapPnt.Name;
            if (MapPnt != null)
            {
                DB_PntHist.PnthistId = MapPnt.PointsId;
            }
        }

        /// <summary>
        /// для совместимости с PUA
        /// </summary>
        public Gateway(Gateway SrcGateway):this()
        {
            if (SrcGateway != null)
            {
                // Shares the source's database records rather than copying them, so changes
                // through one gateway show in the other.
                this.DB_PntHist = SrcGateway.DB_PntHist;
                this.DB_Point = SrcGateway.DB_Point;
            }
            DB_PntHist.Points = DB_Point;
        }

        /// <summary>
        /// Конструктор шлюзового пункта - устанавливает тэг шлюзового пункта
        /// </summary>
        public Gateway(ZENDALOR.NHibernateModel.Point DB_Pnt, ZENDALOR.NHibernateModel.Pnthist DB_Pnthist)
        { 
			// This constructor does not chain to this(); both records must be non-null or the link
			// below throws.
			_isGateWay = true; 
            DB_Point = DB_Pnt;
            DB_PntHist = DB_Pnthist;
            DB_PntHist.Points = DB_Point;
        }
        #endregion
        #region Точки Проекций в базе данных
        /// <summary>Проекция на таблицу точек в БД</summary> 
        private ZENDALOR.NHibernateModel.Point _DB_Point;
        /// <summary>Проекция на таблицу точек в БД</summary> 
        public ZENDALOR.NHibernateModel.Point DB_Point
        {
            get { return _DB_Point; }
            set { _DB_Point=value;}
        }
        /// <summary>Проекция на таблицу исторических данных по точкам в БД</summary> 
        private ZENDALOR.NHibernateModel.Pnthist _DB_PntHist;    //проекция на таблицу исторических точек в БД
        /// <summary>Проекция на таблицу исторических данных по точкам в БД</summary>        
        public ZENDALOR.NHibernateModel.Pnthist DB_PntHist
        {
            get { return _DB_PntHist; }
            set { _DB_PntHist = value;}
        }
        #endregion
    }
}
