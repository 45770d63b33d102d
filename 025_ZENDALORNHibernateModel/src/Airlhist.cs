namespace ZENDALOR.NHibernateModel
{
    using System;
    using System.Xml.Linq;

    [System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Airlhist
    {
        public virtual decimal AirlhistId { get; set; }
        public virtual decimal AirlinesId { get; set; }
        public virtual Nullable<DateTime> Airlbegindate { get; set; }
        public virtual Nullable<DateTime> Enddate { get; set; }
        public virtual string Ciscode { get; set; }
        public virtual string Namerus { get; set; }
        public virtual string Icaolat3 { get; set; }
        public virtual string Icaorus3 { get; set; }
        public virtual string Coment { get; set; }
        public virtual Nullable<bool> Isarch { get; set; }
        public virtual Nullable<bool> Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual Nullable<DateTime> Updatedate { get; set; }

        public virtual System.Collections.Generic.IList<InRpl> InRpls
        {
            get { return _inRpls; }
            set { _inRpls = value; }
        }

        public virtual System.Collections.Generic.IList<Plan> Plans
        {
            get { return _plans; }
            set { _plans = value; }
        }

        public virtual System.Collections.Generic.IList<Planarch> PlanarchesByArchAirlhist
        {
            get { return _planarchesByArchAirlhist; }
            set { _planarchesByArchAirlhist = value; }
        }

        public virtual System.Collections.Generic.IList<Planarch> PlanarchesByCalcAirlhist
        {
            get { return _planarchesByCalcAirlhist; }
            set { _planarchesByCalcAirlhist = value; }
        }

        public virtual System.Collections.Generic.IList<Rplarch> Rplarches
        {
            get { return _rplarches; }
            set { _rplarches = value; }
        }

        public virtual System.Collections.Generic.IList<Rpl> Rpls
        {
            get { return _rpls; }
            set { _rpls = value; }
        }

        public virtual Airline Airlines { get; set; }

        private System.Collections.Generic.IList<InRpl> _inRpls = new System.Collections.Generic.List<InRpl>();
        private System.Collections.Generic.IList<Plan> _plans = new System.Collections.Generic.List<Plan>();
        private System.Collections.Generic.IList<Planarch> _planarchesByArchAirlhist = new System.Collections.Generic.List<Planarch>();
        private System.Collections.Generic.IList<Planarch> _planarchesByCalcAirlhist = new System.Collections.Generic.List<Planarch>();
        private System.Collections.Generic.IList<Rplarch> _rplarches = new System.Collections.Generic.List<Rplarch>();
        private System.Collections.Generic.IList<Rpl> _rpls = new System.Collections.Generic.List<Rpl>();

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Airlhist).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='Airlhist'
         table='AIRLHIST'
         >
    <id name='AirlhistId'
        column='AIRLHIST_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='AirlinesId'
              column='AIRLINES_ID'
              />
    <property name='Airlbegindate'
              column='AIRLBEGINDATE'
              />
    <property name='Enddate'
              column='ENDDATE'
              />
    <property name='Ciscode'
              column='CISCODE'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Icaolat3'
              column='ICAOLAT3'
              />
    <property name='Icaorus3'
              column='ICAORUS3'
              />
    <property name='Coment'
              column='COMENT'
              />
    <property name='Isarch'
              column='ISARCH'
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
    <bag name='InRpls'
          inverse='false'
          >
      <key column='AIRLHIST_ID' />
      <one-to-many class='InRpl' />
    </bag>
    <bag name='Plans'
          inverse='false'
          >
      <key column='AIRLHIST_ID' />
      <one-to-many class='Plan' />
    </bag>
    <bag name='PlanarchesByArchAirlhist'
          inverse='false'
          >
      <key column='ARCH_AIRLHIST_ID' />
      <one-to-many class='Planarch' />
    </bag>
    <bag name='PlanarchesByCalcAirlhist'
          inverse='false'
          >
      <key column='CALC_AIRLHIST_ID' />
      <one-to-many class='Planarch' />
    </bag>
    <bag name='Rplarches'
          inverse='false'
          >
      <key column='AIRLHIST_ID' />
      <one-to-many class='Rplarch' />
    </bag>
    <bag name='Rpls'
          inverse='false'
          >
      <key column='AIRLHIST_ID' />
      <one-to-many class='Rpl' />
    </bag>
    <many-to-one name='Airlines' class='Airline' column='AIRLINES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

    }
}
