namespace ZENDALOR.NHibernateModel.OBREREN
{
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class TblModCheck 
    {
    /// <summary>
    /// идентификатор
    /// </summary>
        public virtual uint Id
        {
            get;
            set;
        }
    /// <summary>
    /// состояние задачи: #         INSTALL_PROC - стартовала                INSTALL_ERR - ошибка запуска                INSTALL_STOP - результат
    /// </summary>
        public virtual string State
        {
            get;
            set;
        }
    /// <summary>
    /// имя задачи
    /// </summary>
        public virtual string ModName
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(TblModCheck).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='TblModCheck'
         table='`tbl_mod_check`'
         >
    <id name='Id'
        column='`Id`'
        >
      <generator class='increment'>
      </generator>
    </id>
    <property name='State'
              column='`State`'
              />
    <property name='ModName'
              column='`mod_name`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
