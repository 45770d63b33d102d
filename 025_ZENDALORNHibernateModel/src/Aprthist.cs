using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NHibernateModelGenerator", "1.0.0.0")]
	public class Aprthist
	{
		public virtual System.Decimal AprthistId { get; set; }
		public virtual System.Decimal AirportsId { get; set; }
		public virtual System.Nullable<System.DateTime> Portbegindate { get; set; }
		public virtual System.Nullable<System.DateTime> Enddate { get; set; }
		public virtual System.Nullable<System.Boolean> Isarch { get; set; }
		public virtual System.String Icaolat4 { get; set; }
		public virtual System.String Icaorus4 { get; set; }
		public virtual System.String Coment { get; set; }
		public virtual System.Nullable<System.Boolean> Isdelete { get; set; }
		public virtual System.String Username { get; set; }
		public virtual System.Nullable<System.DateTime> Updatedate { get; set; }
		public virtual System.Nullable<System.Decimal> RecoveryId { get; set; }
		public virtual System.Nullable<System.Decimal> FirsId { get; set; }
		public virtual IList<InRpl> InRplsByDepAprthist
		{
			get { return _inRplsByDepAprthist; }
			set { _inRplsByDepAprthist = value; }
		}
		private IList<InRpl> _inRplsByDepAprthist = new List<InRpl>();
		public virtual IList<InRpl> InRplsByDestAprthist
		{
			get { return _inRplsByDestAprthist; }
			set { _inRplsByDestAprthist = value; }
		}
		private IList<InRpl> _inRplsByDestAprthist = new List<InRpl>();
		public virtual IList<Plan> PlansByDestAprthist
		{
			get { return _plansByDestAprthist; }
			set { _plansByDestAprthist = value; }
		}
		private IList<Plan> _plansByDestAprthist = new List<Plan>();
		public virtual IList<Plan> PlansByFactdestAprthist
		{
			get { return _plansByFactdestAprthist; }
			set { _plansByFactdestAprthist = value; }
		}
		private IList<Plan> _plansByFactdestAprthist = new List<Plan>();
		public virtual IList<Altaprt> Altaprts
		{
			get { return _altaprts; }
			set { _altaprts = value; }
		}
		private IList<Altaprt> _altaprts = new List<Altaprt>();
		public virtual IList<Planarch> PlanarchesByDepAprthist
		{
			get { return _planarchesByDepAprthist; }
			set { _planarchesByDepAprthist = value; }
		}
		private IList<Planarch> _planarchesByDepAprthist = new List<Planarch>();
		public virtual IList<Planarch> PlanarchesByDestAprthist
		{
			get { return _planarchesByDestAprthist; }
			set { _planarchesByDestAprthist = value; }
		}
		private IList<Planarch> _planarchesByDestAprthist = new List<Planarch>();
		public virtual IList<Planarch> PlanarchesByFactdestAprthist
		{
			get { return _planarchesByFactdestAprthist; }
			set { _planarchesByFactdestAprthist = value; }
		}
		private IList<Planarch> _planarchesByFactdestAprthist = new List<Planarch>();
		public virtual IList<Limcomp> LimcompsByDepAprthist
		{
			get { return _limcompsByDepAprthist; }
			set { _limcompsByDepAprthist = value; }
		}
		private IList<Limcomp> _limcompsByDepAprthist = new List<Limcomp>();
		public virtual IList<Limcomp> LimcompsByDestAprthist
		{
			get { return _limcompsByDestAprthist; }
			set { _limcompsByDestAprthist = value; }
		}
		private IList<Limcomp> _limcompsByDestAprthist = new List<Limcomp>();
		public virtual IList<Rplarch> RplarchesByDepAprthist
		{
			get { return _rplarchesByDepAprthist; }
			set { _rplarchesByDepAprthist = value; }
		}
		private IList<Rplarch> _rplarchesByDepAprthist = new List<Rplarch>();
		public virtual IList<Rplarch> RplarchesByDestAprthist
		{
			get { return _rplarchesByDestAprthist; }
			set { _rplarchesByDestAprthist = value; }
		}
		private IList<Rplarch> _rplarchesByDestAprthist = new List<Rplarch>();
		public virtual IList<Rplarch> RplarchesByBeginAprthist
		{
			get { return _rplarchesByBeginAprthist; }
			set { _rplarchesByBeginAprthist = value; }
		}
		private IList<Rplarch> _rplarchesByBeginAprthist = new List<Rplarch>();
		public virtual IList<Rpl> RplsByBeginAprthist
		{
			get { return _rplsByBeginAprthist; }
			set { _rplsByBeginAprthist = value; }
		}
		private IList<Rpl> _rplsByBeginAprthist = new List<Rpl>();
		public virtual IList<Rpl> RplsByDepAprthist
		{
			get { return _rplsByDepAprthist; }
			set { _rplsByDepAprthist = value; }
		}
		private IList<Rpl> _rplsByDepAprthist = new List<Rpl>();
		public virtual IList<Rpl> RplsByDestAprthist
		{
			get { return _rplsByDestAprthist; }
			set { _rplsByDestAprthist = value; }
		}
		private IList<Rpl> _rplsByDestAprthist = new List<Rpl>();
		public virtual IList<Plan> PlansByDepAprthist
		{
			get { return _plansByDepAprthist; }
			set { _plansByDepAprthist = value; }
		}
		private IList<Plan> _plansByDepAprthist = new List<Plan>();
		public virtual Airport Airports { get; set; }
		public virtual Fir Firs { get; set; }
		public virtual Recovery Recovery { get; set; }

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Aprthist).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Aprthist'
         table='APRTHIST'
         >
    <id name='AprthistId'
        column='APRTHIST_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirportsId'
              column='AIRPORTS_ID'
              />
    <property name='Portbegindate'
              column='PORTBEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Isarch'
              column='ISARCH'
              />
    <property name='Icaolat4'
              column='ICAOLAT4'
              />
    <property name='Icaorus4'
              column='ICAORUS4'
              />
    <property name='Coment'
              column='COMENT'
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
    <property name='RecoveryId'
              column='RECOVERY_ID'
              />
    <property name='FirsId'
              column='FIRS_ID'
              />
    <bag name='InRplsByDepAprthist'
          inverse='false'
          >
      <key column='DEP_APRTHIST_ID' />
      <one-to-many class='InRpl' />
    </bag>
    <bag name='InRplsByDestAprthist'
          inverse='false'
          >
      <key column='DEST_APRTHIST_ID' />
      <one-to-many class='InRpl' />
    </bag>
    <bag name='PlansByDestAprthist'
          inverse='true'
          >
      <key column='DEST_APRTHIST_ID' />
      <one-to-many class='Plan' />
    </bag>
    <bag name='PlansByFactdestAprthist'
          inverse='true'
          >
      <key column='FACTDEST_APRTHIST_ID' />
      <one-to-many class='Plan' />
    </bag>
    <bag name='Altaprts'
          inverse='true'
          >
      <key column='APRTHIST_ID' />
      <one-to-many class='Altaprt' />
    </bag>
    <bag name='PlanarchesByDepAprthist'
          inverse='true'
          >
      <key column='DEP_APRTHIST_ID' />
      <one-to-many class='Planarch' />
    </bag>
    <bag name='PlanarchesByDestAprthist'
          inverse='true'
          >
      <key column='DEST_APRTHIST_ID' />
      <one-to-many class='Planarch' />
    </bag>
    <bag name='PlanarchesByFactdestAprthist'
          inverse='true'
          >
      <key column='FACTDEST_APRTHIST_ID' />
      <one-to-many class='Planarch' />
    </bag>
    <bag name='LimcompsByDepAprthist'
          inverse='false'
          >
      <key column='DEP_APRTHIST_ID' />
      <one-to-many class='Limcomp' />
    </bag>
    <bag name='LimcompsByDestAprthist'
          inverse='false'
          >
      <key column='DEST_APRTHIST_ID' />
      <one-to-many class='Limcomp' />
    </bag>
    <bag name='RplarchesByDepAprthist'
          inverse='false'
          >
      <key column='DEP_APRTHIST_ID' />
      <one-to-many class='Rplarch' />
    </bag>
    <bag name='RplarchesByDestAprthist'
          inverse='false'
          >
      <key column='DEST_APRTHIST_ID' />
      <one-to-many class='Rplarch' />
    </bag>
    <bag name='RplarchesByBeginAprthist'
          inverse='false'
          >
      <key column='BEGIN_APRTHIST_ID' />
      <one-to-many class='Rplarch' />
    </bag>
    <bag name='RplsByBeginAprthist'
          inverse='false'
          >
      <key column='BEGIN_APRTHIST_ID' />
      <one-to-many class='Rpl' />
    </bag>
    <bag name='RplsByDepAprthist'
          inverse='true'
          >
      <key column='DEP_APRTHIST_ID' />
      <one-to-many class='Rpl' />
    </bag>
    <bag name='RplsByDestAprthist'
          inverse='true'
          >
      <key column='DEST_APRTHIST_ID' />
      <one-to-many class='Rpl' />
    </bag>
    <bag name='PlansByDepAprthist'
          inverse='true'
          >
      <key column='DEP_APRTHIST_ID' />
      <one-to-many class='Plan' />
    </bag>
    <many-to-one name='Airports' class='Airport' column='AIRPORTS_ID' insert='false' update='false' />
    <many-to-one name='Firs' class='Fir' column='FIRS_ID' insert='false' update='false' />
    <many-to-one name='Recovery' class='Recovery' column='RECOVERY_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
	}
}
