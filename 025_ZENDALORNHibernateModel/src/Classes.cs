namespace ZENDALOR.NHibernateModel
{
    using NHibernate;
    using NHibernate.Cfg;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Town
    {
        
        public Town()
        {
        }

        public virtual decimal TownId { get; set; }

        public virtual decimal StatesId { get; set; }

        public virtual string Iatalat3 { get; set; }

        public virtual string Sirena { get; set; }

        public virtual string Namelat { get; set; }

        public virtual string Namerus { get; set; }

        public virtual System.Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual System.Nullable<System.DateTime> Updatedate { get; set; }

        private IList<Licroute> _licroutes = new List<Licroute>();
        public virtual IList<Licroute> Licroutes {
            get { return _licroutes; }
            set { _licroutes = value; }
        }

        private IList<Licterm> _lictermsByBeginTown = new List<Licterm>();
        public virtual IList<Licterm> LictermsByBeginTown {
            get { return _lictermsByBeginTown; }
            set { _lictermsByBeginTown = value; }
        }

        private IList<Licterm> _lictermsByEndTown = new List<Licterm>();
        public virtual IList<Licterm> LictermsByEndTown {
            get { return _lictermsByEndTown; }
            set { _lictermsByEndTown = value; }
        }

        private IList<Airport> _airports = new List<Airport>();
        public virtual IList<Airport> Airports {
            get { return _airports; }
            set { _airports = value; }
        }

        public virtual State States { get; set; }
        

        internal static XDocument MappingXml {
            get {
                return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Town).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Town'
         table='TOWN'
         >
    <id name='TownId'
        column='TOWN_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='StatesId'
              column='STATES_ID'
              />
    <property name='Iatalat3'
              column='IATALAT3'
              />
    <property name='Sirena'
              column='SIRENA'
              />
    <property name='Namelat'
              column='NAMELAT'
              />
    <property name='Namerus'
              column='NAMERUS'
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
    <bag name='Licroutes'
          inverse='false'
          >
      <key column='TOWN_ID' />
      <one-to-many class='Licroute' />
    </bag>
    <bag name='LictermsByBeginTown'
          inverse='false'
          >
      <key column='BEGIN_TOWN_ID' />
      <one-to-many class='Licterm' />
    </bag>
    <bag name='LictermsByEndTown'
          inverse='false'
          >
      <key column='END_TOWN_ID' />
      <one-to-many class='Licterm' />
    </bag>
    <bag name='Airports'
          inverse='false'
          >
      <key column='TOWN_ID' />
      <one-to-many class='Airport' />
    </bag>
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Trnsmsg
    {
        
        public Trnsmsg()
        {
        }

        public virtual decimal TrnsmsgId { get; set; }

        public virtual string TrnsuserId { get; set; }

        public virtual System.Nullable<decimal> TlgaftnId { get; set; }

        public virtual System.Nullable<decimal> ElmfmtId { get; set; }

        public virtual string EmsgId { get; set; }

        public virtual System.Nullable<decimal> Parnumber { get; set; }

        public virtual System.Nullable<bool> Islastpart { get; set; }

        public virtual System.Nullable<bool> Iscompletion { get; set; }

        public virtual System.Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual System.Nullable<System.DateTime> Updatedate { get; set; }

        public virtual Elmfmt Elmfmt { get; set; }

        public virtual Emsg Emsg { get; set; }

        public virtual Tlgaftn Tlgaftn { get; set; }

        public virtual Trnsuser Trnsuser { get; set; }

        internal static XDocument MappingXml {
            get {
                XDocument mapping = XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Trnsmsg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Trnsmsg'
         table='TRNSMSG'
         >
    <id name='TrnsmsgId'
        column='TRNSMSG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='TrnsuserId'
              column='TRNSUSER_ID'
              />
    <property name='TlgaftnId'
              column='TLGAFTN_ID'
              />
    <property name='ElmfmtId'
              column='ELMFMT_ID'
              />
    <property name='EmsgId'
              column='EMSG_ID'
              />
    <property name='Parnumber'
              column='PARNUMBER'
              />
    <property name='Islastpart'
              column='ISLASTPART'
              />
    <property name='Iscompletion'
              column='ISCOMPLETION'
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
    <many-to-one name='Elmfmt' class='Elmfmt' column='ELMFMT_ID' insert='false' update='false' />
    <many-to-one name='Emsg' class='Emsg' column='EMSG_ID' insert='false' update='false' />
    <many-to-one name='Tlgaftn' class='Tlgaftn' column='TLGAFTN_ID' insert='false' update='false' />
    <many-to-one name='Trnsuser' class='Trnsuser' column='TRNSUSER_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
                return mapping;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Trnsuser
    {
        
        public Trnsuser()
        {
        }

        public virtual string TrnsuserId { get; set; }

        public virtual string DataTrnsuserId { get; set; }

        public virtual decimal ContrelmId { get; set; }

        public virtual System.Nullable<System.DateTime> Transdate { get; set; }

        public virtual System.Nullable<int> Transstatus { get; set; }

        public virtual System.Nullable<bool> Transtype { get; set; }

        public virtual System.Nullable<bool> Iscompletion { get; set; }

        public virtual System.Nullable<decimal> Reccount { get; set; }

        public virtual System.Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual System.Nullable<System.DateTime> Updatedate { get; set; }

        public virtual string RdxsessId { get; set; }

        private IList<Trnsuser> _trnsusers = new List<Trnsuser>();
        public virtual IList<Trnsuser> Trnsusers {
            get { return _trnsusers; }
            set { _trnsusers = value; }
        }

        private IList<Trnsmsg> _trnsmsgs = new List<Trnsmsg>();
        public virtual IList<Trnsmsg> Trnsmsgs {
            get { return _trnsmsgs; }
            set { _trnsmsgs = value; }
        }

        private IList<Paramfct> _paramfcts = new List<Paramfct>();
        public virtual IList<Paramfct> Paramfcts {
            get { return _paramfcts; }
            set { _paramfcts = value; }
        }

        public virtual Contrelm Contrelm { get; set; }

        public virtual Rdxsess Rdxsess { get; set; }

        public virtual Trnsuser DataTrnsuser { get; set; }

        internal static XDocument MappingXml {
            get {
                XDocument mapping = XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Trnsuser).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Trnsuser'
         table='TRNSUSER'
         >
    <id name='TrnsuserId'
        column='TRNSUSER_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='DataTrnsuserId'
              column='DATA_TRNSUSER_ID'
              />
    <property name='ContrelmId'
              column='CONTRELM_ID'
              />
    <property name='Transdate'
              column='TRANSDATE'
              />
    <property name='Transstatus'
              column='TRANSSTATUS'
              />
    <property name='Transtype'
              column='TRANSTYPE'
              />
    <property name='Iscompletion'
              column='ISCOMPLETION'
              />
    <property name='Reccount'
              column='RECCOUNT'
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
    <property name='RdxsessId'
              column='RDXSESS_ID'
              />
    <bag name='Trnsusers'
          inverse='false'
          >
      <key column='DATA_TRNSUSER_ID' />
      <one-to-many class='Trnsuser' />
    </bag>
    <bag name='Trnsmsgs'
          inverse='true'
          >
      <key column='TRNSUSER_ID' />
      <one-to-many class='Trnsmsg' />
    </bag>
    <bag name='Paramfcts'
          inverse='false'
          >
      <key column='TRNSUSER_ID' />
      <one-to-many class='Paramfct' />
    </bag>
    <many-to-one name='Contrelm' class='Contrelm' column='CONTRELM_ID' insert='false' update='false' />
    <many-to-one name='Rdxsess' class='Rdxsess' column='RDXSESS_ID' insert='false' update='false' />
    <many-to-one name='DataTrnsuser' class='Trnsuser' column='DATA_TRNSUSER_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
                return mapping;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Userclientgrp
    {
        
        public Userclientgrp()
        {
        }

        public virtual decimal UserclientgrpId { get; set; }

        public virtual decimal ClientgrpId { get; set; }

        public virtual System.Nullable<decimal> ComputersId { get; set; }

        public virtual decimal AppusersId { get; set; }

        public virtual System.Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual System.Nullable<System.DateTime> Updatedate { get; set; }

        public virtual Clientgrp Clientgrp { get; set; }

        internal static XDocument MappingXml {
            get {
                XDocument mapping = XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Userclientgrp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Userclientgrp'
         table='USERCLIENTGRP'
         >
    <id name='UserclientgrpId'
        column='USERCLIENTGRP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='ClientgrpId'
              column='CLIENTGRP_ID'
              />
    <property name='ComputersId'
              column='COMPUTERS_ID'
              />
    <property name='AppusersId'
              column='APPUSERS_ID'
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
    <many-to-one name='Clientgrp' class='Clientgrp' column='CLIENTGRP_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
                return mapping;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Usereaddress
    {
        
        public Usereaddress()
        {
        }

        public virtual decimal UsereaddressId { get; set; }

        public virtual decimal AppusersId { get; set; }

        public virtual decimal EaddressId { get; set; }

        public virtual System.Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual System.Nullable<System.DateTime> Updatedate { get; set; }

        public virtual Eaddress Eaddress { get; set; }

        internal static XDocument MappingXml {
            get {
                XDocument mapping = XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Usereaddress).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Usereaddress'
         table='USEREADDRESS'
         >
    <id name='UsereaddressId'
        column='USEREADDRESS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AppusersId'
              column='APPUSERS_ID'
              />
    <property name='EaddressId'
              column='EADDRESS_ID'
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
    <many-to-one name='Eaddress' class='Eaddress' column='EADDRESS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
                return mapping;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Webadre
    {
        
        public Webadre()
        {
        }

        public virtual decimal WebadresId { get; set; }

        public virtual decimal CommtechId { get; set; }

        public virtual decimal WebusersId { get; set; }

        public virtual string Addressline { get; set; }

        public virtual string Remarks { get; set; }

        public virtual System.Nullable<decimal> Maxsizemsg { get; set; }

        public virtual System.Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual System.Nullable<System.DateTime> Updatedate { get; set; }

        private IList<Rdxsess> _rdxsesses = new List<Rdxsess>();
        public virtual IList<Rdxsess> Rdxsesses {
            get { return _rdxsesses; }
            set { _rdxsesses = value; }
        }

        private IList<Adrelm> _adrelms = new List<Adrelm>();
        public virtual IList<Adrelm> Adrelms {
            get { return _adrelms; }
            set { _adrelms = value; }
        }

        public virtual Commtech Commtech { get; set; }

        public virtual Webuser Webusers { get; set; }

        internal static XDocument MappingXml {
            get {
                XDocument mapping = XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Webadre).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Webadre'
         table='WEBADRES'
         >
    <id name='WebadresId'
        column='WEBADRES_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='CommtechId'
              column='COMMTECH_ID'
              />
    <property name='WebusersId'
              column='WEBUSERS_ID'
              />
    <property name='Addressline'
              column='ADDRESSLINE'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Maxsizemsg'
              column='MAXSIZEMSG'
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
    <bag name='Rdxsesses'
          inverse='true'
          >
      <key column='WEBADRES_ID' />
      <one-to-many class='Rdxsess' />
    </bag>
    <bag name='Adrelms'
          inverse='true'
          >
      <key column='WEBADRES_ID' />
      <one-to-many class='Adrelm' />
    </bag>
    <many-to-one name='Commtech' class='Commtech' column='COMMTECH_ID' insert='false' update='false' />
    <many-to-one name='Webusers' class='Webuser' column='WEBUSERS_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
                return mapping;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Webuser
    {
        
        public Webuser()
        {
        }

        public virtual decimal WebusersId { get; set; }

        public virtual System.Nullable<decimal> WebusertypeId { get; set; }

        public virtual string Username { get; set; }

        public virtual string Md5Pswd { get; set; }

        public virtual string Paramuser { get; set; }

        public virtual string Remarks { get; set; }

        public virtual System.Nullable<bool> Isdelete { get; set; }

        public virtual string Usernameadm { get; set; }

        public virtual System.Nullable<System.DateTime> Updatedate { get; set; }

        private IList<Contrweb> _contrwebs = new List<Contrweb>();
        public virtual IList<Contrweb> Contrwebs {
            get { return _contrwebs; }
            set { _contrwebs = value; }
        }

        private IList<Webadre> _webadres = new List<Webadre>();
        public virtual IList<Webadre> Webadres {
            get { return _webadres; }
            set { _webadres = value; }
        }

        public virtual Webusertype Webusertype { get; set; }

        internal static XDocument MappingXml {
            get {
                XDocument mapping = XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Webuser).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Webuser'
         table='WEBUSERS'
         >
    <id name='WebusersId'
        column='WEBUSERS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='WebusertypeId'
              column='WEBUSERTYPE_ID'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Md5Pswd'
              column='MD5PSWD'
              />
    <property name='Paramuser'
              column='PARAMUSER'
              />
    <property name='Remarks'
              column='REMARKS'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Usernameadm'
              column='USERNAMEADM'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='Contrwebs'
          inverse='true'
          >
      <key column='WEBUSERS_ID' />
      <one-to-many class='Contrweb' />
    </bag>
    <bag name='Webadres'
          inverse='true'
          >
      <key column='WEBUSERS_ID' />
      <one-to-many class='Webadre' />
    </bag>
    <many-to-one name='Webusertype' class='Webusertype' column='WEBUSERTYPE_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
                return mapping;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Webusertype
    {
        
        public Webusertype()
        {
        }

        public virtual decimal WebusertypeId { get; set; }

        public virtual string Programname { get; set; }

        public virtual string Displayname { get; set; }

        public virtual System.Nullable<bool> Isdelete { get; set; }

        public virtual System.Nullable<System.DateTime> Updatedate { get; set; }

        public virtual string Username { get; set; }

        private IList<Webuser> _webusers = new List<Webuser>();
        public virtual IList<Webuser> Webusers {
            get { return _webusers; }
            set { _webusers = value; }
        }

        internal static XDocument MappingXml {
            get {
                XDocument mapping = XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Webusertype).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Webusertype'
         table='WEBUSERTYPE'
         >
    <id name='WebusertypeId'
        column='WEBUSERTYPE_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Programname'
              column='PROGRAMNAME'
              />
    <property name='Displayname'
              column='DISPLAYNAME'
              />
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <bag name='Webusers'
          inverse='false'
          >
      <key column='WEBUSERTYPE_ID' />
      <one-to-many class='Webuser' />
    </bag>
  </class>
</hibernate-mapping>");
                return mapping;
            }
        }
    }
}
