namespace ZENDALOR.NHibernateModel
{
    /// <summary>
    /// Іменник, або Об'єкт Crtfile (таблиця: "crtfiles")
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Crtfile
    {
        public virtual decimal CrtfilesId
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> PrdrplId
        {
            get;
            set;
        }
        public virtual string Crtfilename
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTime> Crtfiledate
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTime> Crtfilegotdate
        {
            get;
            set;
        }
        public virtual System.Nullable<int> Filestatus
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Crtfilesize
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Recs
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Recs2Add
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Recs2Delete
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Domadded
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Domwerrors
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> DomSrok
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Domdeleted
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Intadded
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Intwerrors
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> IntSrok
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Intdeleted
        {
            get;
            set;
        }
        public virtual string Rplsource
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Filecategory
        {
            get;
            set;
        }
        public virtual string Remarks
        {
            get;
            set;
        }
        public virtual System.Nullable<decimal> Filenumber
        {
            get;
            set;
        }
        public virtual string Fileext
        {
            get;
            set;
        }
        public virtual System.Nullable<bool> Isdelete
        {
            get;
            set;
        }
        public virtual string Username
        {
            get;
            set;
        }
        public virtual System.Nullable<System.DateTime> Updatedate
        {
            get;
            set;
        }

        public virtual System.Collections.Generic.IList<InRpl> InRpls
        {
            get { return _inRpls; }
            set { _inRpls = value; }
        }
        private System.Collections.Generic.IList<InRpl> _inRpls = new System.Collections.Generic.List<InRpl>();

        public virtual System.Collections.Generic.IList<InRplPm> InRplPms
        {
            get { return _inRplPms; }
            set { _inRplPms = value; }
        }
        private System.Collections.Generic.IList<InRplPm> _inRplPms = new System.Collections.Generic.List<InRplPm>();

        public virtual System.Collections.Generic.IList<Rplcrthist> Rplcrthists
        {
            get { return _rplcrthists; }
            set { _rplcrthists = value; }
        }
        private System.Collections.Generic.IList<Rplcrthist> _rplcrthists = new System.Collections.Generic.List<Rplcrthist>();

        public virtual Prdrpl Prdrpl
        {
            get;
            set;
        }
        internal static System.Xml.Linq.XDocument MappingXml {
            get {
            return System.Xml.Linq.XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Crtfile).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Crtfile'
         table='CRTFILES'
         >
    <id name='CrtfilesId'
        column='CRTFILES_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='PrdrplId'
              column='PRDRPL_ID'
              />
    <property name='Crtfilename'
              column='CRTFILENAME'
              />
    <property name='Crtfiledate'
              column='CRTFILEDATE'
              />
    <property name='Crtfilegotdate'
              column='CRTFILEGOTDATE'
              />
    <property name='Filestatus'
              column='FILESTATUS'
              />
    <property name='Crtfilesize'
              column='CRTFILESIZE'
              />
    <property name='Recs'
              column='RECS'
              />
    <property name='Recs2Add'
              column='RECS2ADD'
              />
    <property name='Recs2Delete'
              column='RECS2DELETE'
              />
    <property name='Domadded'
              column='DOMADDED'
              />
    <property name='Domwerrors'
              column='DOMWERRORS'
              />
    <property name='DomSrok'
              column='DOM_SROK'
              />
    <property name='Domdeleted'
              column='DOMDELETED'
              />
    <property name='Intadded'
              column='INTADDED'
              />
    <property name='Intwerrors'
              column='INTWERRORS'
              />
    <property name='IntSrok'
              column='INT_SROK'
              />
    <property name='Intdeleted'
              column='INTDELETED'
              />
    <property name='Rplsource'
              column='RPLSOURCE'
              />
    <property name='Filecategory'
              column='FILECATEGORY'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Filenumber'
              column='FILENUMBER'
              />
    <property name='Fileext'
              column='FILEEXT'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='InRpls'
          inverse='false'
          >
      <key column='CRTFILES_ID' />
      <one-to-many class='InRpl' />
    </bag>
    <bag name='InRplPms'
          inverse='false'
          >
      <key column='CRTFILES_ID' />
      <one-to-many class='InRplPm' />
    </bag>
    <bag name='Rplcrthists'
          inverse='true'
          >
      <key column='CRTFILES_ID' />
      <one-to-many class='Rplcrthist' />
    </bag>
    <many-to-one name='Prdrpl' class='Prdrpl' column='PRDRPL_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
