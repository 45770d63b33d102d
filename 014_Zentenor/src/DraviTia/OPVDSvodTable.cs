/*
 * Flat record with an id, a date, idFirs and idSector, nps and pdps, time1, time2 and zagruz with
 * their Fact counterparts, and display names. Every member is virtual and there is a public
 * parameterless constructor, the shape NHibernate proxies need.
 */
using System;

namespace DraviTia
{
    public class OPVDSvodTable
    {
        #region Data
        public virtual int		id			{ get; set;	}
        public virtual DateTime	date		{ get; set; }
        public virtual int		idFirs		{ get; set; }
        public virtual int		idSector	{ get; set; }
        public virtual int		nps			{ get; set;	}
        public virtual int		pdps		{ get; set; }
        public virtual int		time1		{ get; set; }
        public virtual int		time2		{ get; set; }
        public virtual int		zagruz		{ get; set;	}
        public virtual int		timeFact1	{ get; set;	}
        public virtual int		timeFact2	{ get; set;	}
        public virtual int		zagruzFact	{ get; set; }

        /// <summary>
        /// These name strings sit beside the matching ids and are not derived from them here.
        /// </summary>
        public virtual string	nameFirs		{ get; set;	}
        public virtual string	nameSector		{ get; set;	}
        public virtual string	nameTime		{ get; set;	}
        public virtual string	nameTimeFact	{ get; set;	}
        #endregion

        #region Constructor
        public OPVDSvodTable() { }
        #endregion
    }
}
