using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using NHibernate;
using NHibernate.Proxy;

namespace ZENDALOR.NHibernateModel
{
    using System.Diagnostics.CodeAnalysis;


    ///<summary>
    ///Шифрограммы с макетом для группы объединения
    ///</summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class ClientgrpTlg
    {
    
        public virtual decimal ClientgrpTlgId
        {
            get;
            set;
        }
    
        public virtual decimal? ClientgrpId
        {
            get;
            set;
        }
    
        public virtual decimal? TlgaftnId
        {
            get;
            set;
        }
    
        public virtual decimal? Tlgprocess
        {
            get;
            set;
        }
    
        public virtual bool? Isdelete
        {
            get;
            set;
        }
    
        public virtual string Username
        {
            get;
            set;
        }
    
        public virtual DateTime? Updatedate
        {
            get;
            set;
        }
    
        public virtual Clientgrp Clientgrp
        {
            get;
            set;
        }
    
        ///<summary>
        ///Отправка телеграмм
        ///</summary>
        public virtual Tlgaftn Tlgaftn
        {
            get;
            set;
        }
    
        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(ClientgrpTlg).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='ClientgrpTlg'
         table='CLIENTGRP_TLG'
         >
    <id name='ClientgrpTlgId'
        column='CLIENTGRP_TLG_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='ClientgrpId'
              column='CLIENTGRP_ID'
              />
    <property name='TlgaftnId'
              column='TLGAFTN_ID'
              />
    <property name='Tlgprocess'
              column='TLGPROCESS'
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
    <many-to-one name='Tlgaftn' class='Tlgaftn' column='TLGAFTN_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }
    }
}
