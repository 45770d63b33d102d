namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// N-to-1 class Rpl
    /// N-to-1 class Rplarch
    /// N-to-1 class Tlgaftn
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class RplTlg
    {
        public virtual Decimal RplTlgId { get; set; }
        public virtual Decimal RplId { get; set; }
        public virtual Decimal? RplarchId { get; set; }
        public virtual Decimal TlgaftnId { get; set; }
        public virtual Boolean? Isautolink { get; set; }
        public virtual Int32? RplRegim { get; set; }
        public virtual Int32? Retransmit { get; set; }
        public virtual Boolean? Isdelete { get; set; }
        public virtual String Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual Rpl Rpl { get; set; }
        public virtual Rplarch Rplarch { get; set; }
        public virtual Tlgaftn Tlgaftn { get; set; }
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(RplTlg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='RplTlg'
         table='RPL_TLG'
         >
    <id name='RplTlgId'
        column='RPL_TLG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='RplarchId'
              column='RPLARCH_ID'
              />
    <property name='TlgaftnId'
              column='TLGAFTN_ID'
              />
    <property name='Isautolink'
              column='ISAUTOLINK'
              />
    <property name='RplRegim'
              column='RPL_REGIM'
              />
    <property name='Retransmit'
              column='RETRANSMIT'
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
    <many-to-one name='Rpl' class='Rpl' column='RPL_ID' insert='false' update='false' />
    <many-to-one name='Rplarch' class='Rplarch' column='RPLARCH_ID' insert='false' update='false' />
    <many-to-one name='Tlgaftn' class='Tlgaftn' column='TLGAFTN_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>";
                return System.Xml.Linq.XDocument.Parse(xml);
            }
        }
    }
}
