namespace ZENDALOR.NHibernateModel.OBREREN
{
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class AdrCode 
    {
    /// <summary>
    /// Идентификатор
    /// </summary>
        public virtual uint Id
        {
            get;
            set;
        }
    /// <summary>
    /// имя адреса
    /// </summary>
        public virtual string Name
        {
            get;
            set;
        }
    /// <summary>
    /// текст коллективного адреса
    /// </summary>
        public virtual string Atext
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(AdrCode).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='AdrCode'
         table='`adr_codes`'
         >
    <id name='Id'
        column='`Id`'
        >
      <generator class='increment'>
      </generator>
    </id>
    <property name='Name'
              column='`Name`'
              />
    <property name='Atext'
              column='`Atext`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
