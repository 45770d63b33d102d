namespace ZENDALOR.NHibernateModel.OBREREN
{
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class TblTstChannel 
    {
    /// <summary>
    /// Идентификатор
    /// </summary>
        public virtual uint KeyId
        {
            get;
            set;
        }
    /// <summary>
    /// ключ канала
    /// </summary>
        public virtual int? KeyChannel
        {
            get;
            set;
        }
    /// <summary>
    /// тип строки
    /// </summary>
        public virtual string TxtType
        {
            get;
            set;
        }
    /// <summary>
    /// строка
    /// </summary>
        public virtual string Text
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(TblTstChannel).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='TblTstChannel'
         table='`tbl_tst_channel`'
         >
    <id name='KeyId'
        column='`key_id`'
        >
      <generator class='increment'>
      </generator>
    </id>
    <property name='KeyChannel'
              column='`key_channel`'
              />
    <property name='TxtType'
              column='`txt_type`'
              />
    <property name='Text'
              column='`Text`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
