using System;
using System.CodeDom.Compiler;
using System.Xml.Linq;
using System.Reflection;

namespace ZENDALOR.NHibernateModel
{
    [GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class StatGrp
    {
        #region Comparison
    
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            
            var autoStatgrp = (StatGrp)obj;
            
            // StategrpId
            if (autoStatgrp.StategrpId != StategrpId)
            {
                return false;
            }
            // StatesId
            if (autoStatgrp.StatesId != StatesId)
            {
                return false;
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int result = 0;
            
            // StategrpId
            result = (19 * result) + StategrpId.GetHashCode();
            // StatesId
            result = (19 * result) + StatesId.GetHashCode();
            
            return result;
        }
        
        #endregion
        #region Properties
        
        public virtual decimal StategrpId { get; set; }
        public virtual decimal StatesId { get; set; }
        public virtual bool? Isdelete { get; set; }
        public virtual string Username { get; set; }
        public virtual DateTime? Updatedate { get; set; }
        #region Associations
        
        public virtual Stategrp Stategrp { get; set; }
        
        public virtual State States { get; set; }
        
        #endregion
        #endregion
        #region Mapping

        internal static XDocument MappingXml
        {
            get
            {
                return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(StatGrp).Assembly.GetName().Name + @"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='RUSPPVD'
                   >
  <class name='StatGrp'
         table='STAT_GRP'
         >
    <composite-id>
      <key-property name='StategrpId'
                    column='STATEGRP_ID'
                    />
      <key-property name='StatesId'
                    column='STATES_ID'
                    />
    </composite-id>
    <property name='Isdelete'
              column='ISDELETE'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <many-to-one name='Stategrp' class='Stategrp' column='STATEGRP_ID' insert='false' update='false' />
    <many-to-one name='States' class='State' column='STATES_ID' insert='false' update='false' />
  </class>
</hibernate-mapping>");
            }
        }

        #endregion
        #region Constructors

        public StatGrp()
        {
        }

        #endregion
    }
}
