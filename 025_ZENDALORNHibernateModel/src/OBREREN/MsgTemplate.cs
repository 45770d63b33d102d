namespace ZENDALOR.NHibernateModel.OBREREN
{
    using NHibernate;
    using NHibernate.Type;
    using System.Xml.Linq;
    using Iesi.Collections;
    using ZENDALOR.NHibernateModel.OBREREN;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public  partial class MsgTemplate 
    {
    /// <summary>
    /// #	варьирует. обязательно уникальный, потому что в программе используется как идентификатор
    /// </summary>
        public virtual string TmplName
        {
            get;
            set;
        }
    /// <summary>
    /// Адреса получателей,коллективные адреса
    /// </summary>
        public virtual string TmplTo
        {
            get;
            set;
        }
    /// <summary>
    /// адреса отправителей, коллективные адреса
    /// </summary>
        public virtual string TmplFrom
        {
            get;
            set;
        }
    /// <summary>
    /// текст шаблона ( текст сообщения без из адресов и подписи)
    /// </summary>
        public virtual string TmplText
        {
            get;
            set;
        }
        internal static XDocument MappingXml
        {
            get{
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(MsgTemplate).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel.OBREREN'
                   >
  <class name='MsgTemplate'
         table='`msg_templates`'
         >
    <id name='TmplName'
        column='`tmpl_name`'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='TmplTo'
              column='`tmpl_to`'
              />
    <property name='TmplFrom'
              column='`tmpl_from`'
              />
    <property name='TmplText'
              column='`tmpl_text`'
              />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
