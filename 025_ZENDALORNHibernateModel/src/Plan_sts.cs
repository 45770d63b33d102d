/*
 * Defines the Plan_sts entity, which NHibernate stores in table PLANSTS of schema PTAPPVD,
 * together with the XML mapping that ties its properties and lists to columns. The scalar
 * properties map one to one onto columns. The two lists hold PlansStrateg and RoutecompStrateg
 * rows joined through their PLANSTS_ID column. The mapping declares both associations non-inverse,
 * so this side writes PLANSTS_ID on those child rows when its lists are flushed.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using NHibernate.Linq;

namespace ZENDALOR.NHibernateModel {
    [global::System.CodeDom.Compiler.GeneratedCode("NHibernateModelGenerator", "1.0.0.0")]
    public class Plan_sts {
        /// <summary>
        /// The mapping uses the assigned generator, so NHibernate never creates this key and
        /// callers must set it before saving; if it is never set, the key stays 0.
        /// </summary>
        public virtual decimal PlanstsId  {
      get;
      
      set;
      
      
    }
    
        public virtual string Sts  {
      get;
      
      set;
      
      
    }
    
        public virtual bool? Isliter  {
      get;
      
      set;
      
      
    }
    
        public virtual string Namerus  {
      get;
      
      set;
      
      
    }
    
        public virtual string Username  {
      get;
      
      set;
      
      
    }
    
        public virtual DateTime? Updatedate  {
      get;
      
      set;
      
      
    }
    
        
    /// <summary>
    /// Starts as an empty list, so a new instance that has not been saved can be filled without a
    /// null check.
    /// </summary>
    private  IList<PlansStrateg> _plansStrategs = new List<PlansStrateg>();
    
    public virtual IList<PlansStrateg> PlansStrategs {
        get {
                return _plansStrategs;
            }
        
        // When an instance is loaded, NHibernate sets its own persistent collection through this
        // setter, and that replaces the initial empty list.
        set {
                _plansStrategs = value;
            }
    }
    
        
    private  IList<RoutecompStrateg> _routecompStrategs = new List<RoutecompStrateg>();
    
    public virtual IList<RoutecompStrateg> RoutecompStrategs {
        get {
                return _routecompStrategs;
            }
        
        set {
                _routecompStrategs = value;
            }
    }
    
    
    /// <summary>
    /// Parses a new XDocument on every read and puts in the name of the assembly that holds this
    /// class, so the class names in the mapping resolve there.
    /// </summary>
    internal static XDocument MappingXml {
        get {
            return XDocument.Parse(@"<?xml version='1.0' encoding='utf-8' ?>
<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'
                   assembly='" + typeof(Plan_sts).Assembly.GetName().Name +@"'
                   namespace='ZENDALOR.NHibernateModel'
                   schema='PTAPPVD'
                   >
  <class name='Plan_sts'
         table='PLANSTS'
         >
    <id name='PlanstsId'
        column='PLANSTS_ID'
        >
      <generator class='assigned'>
      </generator>
    </id>
    <property name='Sts'
              column='STS'
              />
    <property name='Isliter'
              column='ISLITER'
              />
    <property name='Namerus'
              column='NAMERUS'
              />
    <property name='Username'
              column='USERNAME'
              />
    <property name='Updatedate'
              column='UPDATEDATE'
              />
    <bag name='PlansStrategs'
          inverse='false'
          >
      <key column='PLANSTS_ID' />
      <one-to-many class='PlansStrateg' />
    </bag>
    <bag name='RoutecompStrategs'
          inverse='false'
          >
      <key column='PLANSTS_ID' />
      <one-to-many class='RoutecompStrateg' />
    </bag>
  </class>
</hibernate-mapping>");
        }
    }
    
    }
}
