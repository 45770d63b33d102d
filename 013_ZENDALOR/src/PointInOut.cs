/*
 * A MapPoint that carries its database records: an NHibernate Point and a Pnthist history entry,
 * linked so that Pnthist.Points refers to the Point. Each constructor sets _isInOut to true.
 */
using ZENDALOR.NHibernateModel;

namespace ZENDALOR
{
    public class PointInOut : MapPoint
    {
        #region Constructors

        public PointInOut()
        {
            _isInOut = true;
            //
            DB_PntHist = new ZENDALOR.NHibernateModel.Pnthist();
            DB_Point = new ZENDALOR.NHibernateModel.Point();
            // Links the new history record to the new point record.
            DB_PntHist.Points = DB_Point;
        }

        public PointInOut(int ID_PntHist)
            : this()
        {
            // Only the history id is filled in; all other fields of both records keep their
            // defaults.
            DB_PntHist.PnthistId = ID_PntHist;
        }

        public PointInOut(ZENDALOR.NHibernateModel.Pnthist PntHist):this()
        {
            // The given record replaces the one built by this(). DB_Point stays the new empty
            // Point and is not attached to PntHist.
            DB_PntHist = PntHist;
        }

        public PointInOut(MapPoint Pnt)
            : base(Pnt)
        {
            _isInOut = true;
            //
            DB_PntHist = new ZENDALOR.NHibernateModel.Pnthist();
            DB_Point = new ZENDALOR.NHibernateModel.Point();
            DB_PntHist.Points = DB_Point;
            //
            DB_PntHist.Icaorus5 = Pnt.Name;
            if (Pnt != null)
            { 
                // The history id is taken from the source point's PointsId, and Icaorus5 from its
                // name.
                DB_PntHist.PnthistId = Pnt.PointsId;
            }

        }

        public PointInOut(PointInOut SrcPoint)
            : this()
        {
            if (SrcPoint != null)
            {
                // The source's records are shared, not copied, so changes through either
                // PointInOut affect both. The link below rewrites Points on that shared history
                // record.
                DB_PntHist = SrcPoint.DB_PntHist;
                DB_Point = SrcPoint.DB_Point;
            }
            DB_PntHist.Points = DB_Point;
        }

        public PointInOut(ZENDALOR.NHibernateModel.Point DB_Pnt, ZENDALOR.NHibernateModel.Pnthist DB_Pnthist)
        {
            //
            _isInOut = true;
            // 
            DB_Point = DB_Pnt;
            // This constructor does not chain to this(), so the given records are used as they
            // are, and the passed Pnthist is changed to refer to the passed Point.
            DB_PntHist = DB_Pnthist;
            //
            DB_PntHist.Points = DB_Point;
        }

        #endregion //Constructors

        /// <summary>
        /// Запись точки в БД
        /// </summary>
        Point _DB_Point;

        public Point DB_Point
        {
            get { return _DB_Point; }
            set { _DB_Point = value; }
        }

        /// <summary>
        /// Запись истории точки в БД
        /// </summary>
        Pnthist _DB_PntHist;

        public Pnthist DB_PntHist
        {
            get { return _DB_PntHist; }
            set { _DB_PntHist = value; }
        }
    }
}
