namespace ZENDALOR.NHibernateModel.OBREREN
{
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class TblOperator 
    {
    /// <summary>
    /// #
    /// Имя пользователя
    /// </summary>
        public virtual string Name
        {
            get;
            set;
        }
    /// <summary>
    /// Пароль
    /// </summary>
        public virtual string Pass
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(TblOperator).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='TblOperator'
         table='`tbl_operators`'
         >
    <id name='Name'
        column='`Name`'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Pass'
              column='`Pass`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
