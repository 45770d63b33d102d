using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZENDALOR.NHibernateModel
{   
    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Adraftn
    {
        
        #region Properties
        
        public virtual decimal AdraftnId { get; set; }
        public virtual string Aftnaddressrus { get; set; }
        public virtual string Aftnaddresslat { get; set; }
        public virtual string Channelmark { get; set; }
        public virtual string Remarks { get; set; }
        public virtual Boolean? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<DateTime> Updatedate { get; set; }
        
        #endregion
        
        #region Child properties
        
        private IList<Adrctg> _adrctgs = new List<Adrctg>();
        private IList<Adrtlg> _adrtlgs = new List<Adrtlg>();
        
        public virtual IList<Adrctg> Adrctgs
        {
            get { return _adrctgs; }
            set { _adrctgs = value; }
        }
        
        public virtual IList<Adrtlg> Adrtlgs
        {
            get { return _adrtlgs; }
            set { _adrtlgs = value; }
        }
        
        #endregion
        
        #region Parent properties
        #endregion
        
        #region Constructors

        public Adraftn()
        {
        }
        #endregion

        #region NHibernate mapping
        
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(
@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Adraftn).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Adraftn'
         table='ADRAFTN'
         >
    <id name='AdraftnId'
        column='ADRAFTN_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Aftnaddressrus'
              column='AFTNADDRESSRUS'
              />
    <property name='Aftnaddresslat'
              column='AFTNADDRESSLAT'
              />
    <property name='Channelmark'
              column='CHANNELMARK'
              />
    <property name='Remarks'
              column='REMARKS'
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
    <bag name='Adrctgs'
          inverse='false'
          >
      <key column='ADRAFTN_ID' />
      <one-to-many class='Adrctg' />
    </bag>
    <bag name='Adrtlgs'
          inverse='false'
          >
      <key column='ADRAFTN_ID' />
      <one-to-many class='Adrtlg' />
    </bag>
  </class>
</hibernate-mapping>");
            }
        }
        #endregion
    }
}
