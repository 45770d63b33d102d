namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Linq;

    /// <summary>
    /// Перечень компонентов ограничения РПЛ
    /// </summary>
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Limcomp
    {
        public virtual decimal LimcompId { get; set; }

        public virtual Nullable<decimal> AirlinesId { get; set; }

        public virtual decimal LimdepId { get; set; }

        public virtual Nullable<decimal> DepAprthistId { get; set; }

        public virtual Nullable<decimal> DestAprthistId { get; set; }

        public virtual Nullable<bool> Isdelete { get; set; }

        public virtual string Username { get; set; }

        public virtual Nullable<System.DateTime> Updatedate { get; set; }

        public virtual string Regno { get; set; }

        public virtual Airline Airlines { get; set; }

        public virtual Aprthist DepAprthist { get; set; }

        public virtual Aprthist DestAprthist { get; set; }

        public virtual Limdep Limdep { get; set; }

        internal static XDocument MappingXml
        { 
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Limcomp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Limcomp'
         table='LIMCOMP'
         >
    <id name='LimcompId'
        column='LIMCOMP_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='LimdepId'
              column='LIMDEP_ID'
              />
    <property name='DepAprthistId'
              column='DEP_APRTHIST_ID'
              />
    <property name='DestAprthistId'
              column='DEST_APRTHIST_ID'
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
    <property name='Regno'
              column='REGNO'
              />
    <many-to-one name='Airlines' class='Airline' column='AIRLINES_ID' insert='false' update='false' />
    <many-to-one name='DepAprthist' class='Aprthist' column='DEP_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='DestAprthist' class='Aprthist' column='DEST_APRTHIST_ID' insert='false' update='false' />
    <many-to-one name='Limdep' class='Limdep' column='LIMDEP_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        } // MappingXml
    } // Limcomp
}
