namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_3_2_1.SchM {
    using torneTec.CmnEcuConfigBaseServices;
    using System.ComponentModel;
    
    
    /// <summary>
    /// This definition file implements management of critical sections for BSW
    /// and / or software module instances.
    /// </summary>
    [DefinitionRefAttribute(@"/torneTec/SchM")]
    public interface ISchM : IModule {
        
        /// <summary>
        /// Contains module specific configuration items.
        /// </summary>
        [Description(@"Contains module specific configuration items.")]
        IContainers<ISchMModuleConfiguration> SchMModuleConfiguration {
            // Get-only, so callers add or remove entries through the returned collection instead
            // of replacing it.
            get;
        }
    }
    
    /// <summary>
    /// Contains module specific information for module level.
    /// </summary>
    public interface ISchMModuleConfiguration : IModuleContainer {
        
        /// <summary>
        /// Defines a symbolic name for the BSW or SW module.
        /// </summary>
        [Description(@"The parameter depicts a symbolic name (a literal) for the unambigous identification of a BSW module; in fact it is the <ModulePrefix> specified for each BSW module in the Basic Software Module List.")]
        string SchMModuleLiteral {
            // Being the module prefix, this literal has to match the prefix the BSW module itself
            // uses.
            get;
            set;
        }
        
        /// <summary>
        /// Contains instance specific configuration items.
        /// One instance of this container for each instance of the module.
        /// </summary>
        [Description(@"Contains instance specific configuration items. One instance of this container for each instance of the module.")]
        IContainers<IInstanceConfiguration> InstanceConfiguration {
            get;
        }
    }
    
    /// <summary>
    /// Contains the configuration items for one instance of a BSW module.
    /// </summary>
    public interface IInstanceConfiguration : IModuleContainer {
        
        /// <summary>
        /// Defines a numerical value.
        /// </summary>
        [Description(@"The parameter depicts a value for the unambigous identification of a BSW module instance.")]
        long SchMInstanceId {
            // Uniqueness of the id is expected by the description but nothing in this interface
            // checks it.
            get;
            set;
        }
        
        /// <summary>
        /// Defines a symbolic name (a literal).
        /// </summary>
        [Description(@"The parameter depicts a symbolic name for the unambigous identification of a BSW module instance.")]
        string SchMInstanceLiteral {
            get;
            set;
        }
        
        /// <summary>
        /// Defines the implementation corresponding with the instance configuration.
        /// The resource consumption is attached to the corresponding implementation.
        /// </summary>
        [Description(@"
                          Lets you select the implementation of a service component.
                        ")]
        string ImplementationRef {
            // Held as a string path, not a resolved object, so a stale value is not detected here.
            get;
            set;
        }
        
        /// <summary>
        /// Links the SchM instance configuration to the corresponding component configuration.
        /// Works only on runtime and if a module configuration is present.
        /// </summary>
        [Description(@"Reference to the corresponding Module Configuration.")]
        string ModuleConfigurationRef {
            // May stay unresolved at design time, so readers must handle a reference that points
            // nowhere.
            get;
            set;
        }
        
        /// <summary>
        /// Contains configurable items that define the critical section.
        /// One instance of this container for each critical section in the scope of the BSW module.
        /// </summary>
        [Description(@"Contains configuration items of critical sections (ExclusiveArea) in the context of a BSW module.")]
        IContainers<IExclusiveAreaConf> ExclusiveAreaConf {
            get;
        }
    }
    
    /// <summary>
    /// Contains configurable items that define critical sections in the scope
    /// of a BSW module.
    /// </summary>
    public interface IExclusiveAreaConf : IModuleContainer {
        
        /// <summary>
        /// Defines a numerical value.
        /// </summary>
        [Description(@"The parameter depicts a value for the unambigous identification of an ExclusiveArea.")]
        long SchMExclusiveAreaId {
            // Like the instance id, uniqueness among exclusive areas is a stated expectation only,
            // not enforced by this type.
            get;
            set;
        }
        
        /// <summary>
        /// Defines a symbolic name (a literal).
        /// </summary>
        [Description(@"The parameter depicts a symbolic name for the unambigous identification of an ExclusiveArea.")]
        string SchMExclusiveAreaLiteral {
            get;
            set;
        }
    }
}
