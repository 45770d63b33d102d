namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;

    /// <summary>
    /// N-to-1 class Crtfile
    /// N-to-1 class Rpl
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Rplcrthist
    {
        public virtual Decimal RplcrthistId { get; set; }
        public virtual Decimal CrtfilesId { get; set; }
        public virtual Decimal? RplId { get; set; }
        public virtual String Action { get; set; }
        public virtual String RplText { get; set; }
        public virtual Boolean? Isdelete { get; set; }
        public virtual String Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        public virtual Crtfile Crtfiles { get; set; }
        public virtual Rpl Rpl { get; set; }
        internal static System.Xml.Linq.XDocument MappingXml
        {
            get
            {
                var xml = @"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Rplcrthist).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Rplcrthist'
         table='RPLCRTHIST'
         >
    <id name='RplcrthistId'
        column='RPLCRTHIST_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='CrtfilesId'
              column='CRTFILES_ID'
              />
    <property name='RplId'
              column='RPL_ID'
              />
    <property name='Action'
              column='ACTION'
              />
    <property name='RplText'
              column='RPL_TEXT'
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
    <many-to-one name='Crtfiles' class='Crtfile' column='CRTFILES_ID' insert='false' update='false' />
    <many-to-one name='Rpl' class='Rpl' column='RPL_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>";
                return System.Xml.Linq.XDocument.Parse(xml);
            }
        }
    }
}
