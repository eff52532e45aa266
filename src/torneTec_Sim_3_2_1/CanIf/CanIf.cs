namespace torneTec.SystemDesk.Plugins.BasicSw.CanIfPlugin.torneTec_Sim_3_2_1.CanIf {
    using torneTec.CmnEcuConfigBaseServices;
    using System.ComponentModel;
    using System;
    
    /// <summary>
    /// Provides a description of EnumCanIfCanTxPduType enumeration values.
    /// </summary>
    [Description(@"Defines the type of each transmit CAN L-PDU.")]
    public enum EnumCanIfCanTxPduType {
        
        /// <summary>
        /// This value corresponds with the tag 'DYNAMIC'.
        /// </summary>
        DYNAMIC = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'STATIC'.
        /// </summary>
        STATIC = 1,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfDispatchUserCtrlBusOffUL enumeration values.
    /// </summary>
    [Description(@"This parameter defines the upper layer (UL) module to which the notifications of all ControllerBusOff events from the CAN Driver modules have to be routed via <User_ControllerBusOff>. There is no possibility to configure no upper layer (UL) module as the provider of <User_ControllerBusOff>.")]
    public enum EnumCanIfDispatchUserCtrlBusOffUL {
        
        /// <summary>
        /// This value corresponds with the tag 'CAN_SM'.
        /// </summary>
        CAN_SM = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'CDD'.
        /// </summary>
        CDD = 1,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfDispatchUserValidateWakeupEventUL enumeration values.
    /// </summary>
    [Description(@"This parameter defines the upper layer (UL) module to which the notifications about positive former requested wake up sources have to be routed via <User_ValidateWakeupEvent>. If parameter CANIF_WAKEUP_CHECK_VALIDATION_API is disabled, this parameter cannot be configured.")]
    public enum EnumCanIfDispatchUserValidateWakeupEventUL {
        
        /// <summary>
        /// This value corresponds with the tag 'CDD'.
        /// </summary>
        CDD = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'ECUM'.
        /// </summary>
        ECUM = 1,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfHrhType enumeration values.
    /// </summary>
    [Description(@"Defines the HRH type i.e, whether its a BasicCan or FullCan. If BasicCan is configured, software filtering is enabled.")]
    public enum EnumCanIfHrhType {
        
        /// <summary>
        /// This value corresponds with the tag 'BASIC_CAN'.
        /// </summary>
        BASIC_CAN = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'FULL_CAN'.
        /// </summary>
        FULL_CAN = 1,
        
        /// <summary>
        /// This value corresponds with the tag 'RANGE'.
        /// </summary>
        RANGE = 2,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfHthType enumeration values.
    /// </summary>
    [Description(@"Transmission method of the corresponding HTH.")]
    public enum EnumCanIfHthType {
        
        /// <summary>
        /// This value corresponds with the tag 'BASIC_CAN'.
        /// </summary>
        BASIC_CAN = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'FULL_CAN'.
        /// </summary>
        FULL_CAN = 1,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfPublicHandleTypeEnum enumeration values.
    /// </summary>
    [Description(@"This parameter is used to configure the Can_HwHandleType. The Can_HwHandleType represents the hardware object handles of a CAN hardware unit. For CAN hardware units with more than 255 HW objects the extended range shall be used (UINT16).")]
    public enum EnumCanIfPublicHandleTypeEnum {
        
        /// <summary>
        /// This value corresponds with the tag 'UINT16'.
        /// </summary>
        UINT16 = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'UINT8'.
        /// </summary>
        UINT8 = 1,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfRxPduIdCanIdType enumeration values.
    /// </summary>
    [Description(@"CAN Identtifier of receive CAN L-PDUs used by the CAN Driver for CAN L-PDU reception.")]
    public enum EnumCanIfRxPduIdCanIdType {
        
        /// <summary>
        /// This value corresponds with the tag 'EXTENDED_CAN'.
        /// </summary>
        EXTENDED_CAN = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'STANDARD_CAN'.
        /// </summary>
        STANDARD_CAN = 1,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfRxPduRangeCanIdType enumeration values.
    /// </summary>
    [Description(@"Specifies whether a configured Range of CAN Ids shall only consider standard CAN Ids or extended CAN Ids.")]
    public enum EnumCanIfRxPduRangeCanIdType {
        
        /// <summary>
        /// This value corresponds with the tag 'EXTENDED'.
        /// </summary>
        EXTENDED = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'STANDARD'.
        /// </summary>
        STANDARD = 1,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfRxUserType enumeration values.
    /// </summary>
    [Description(@"This parameter defines the type of the receive indication call-outs called to the corresponding upper layer the used TargetRxPduId belongs to.")]
    public enum EnumCanIfRxUserType {
        
        /// <summary>
        /// This value corresponds with the tag 'CAN_NM'.
        /// </summary>
        CAN_NM = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'CAN_TP'.
        /// </summary>
        CAN_TP = 1,
        
        /// <summary>
        /// This value corresponds with the tag 'CDD'.
        /// </summary>
        CDD = 2,
        
        /// <summary>
        /// This value corresponds with the tag 'PDUR'.
        /// </summary>
        PDUR = 3,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfSoftwareFilterType enumeration values.
    /// </summary>
    [Description(@"
                      Selects the desired software filter mechanism for reception only.
                      Each implemented software filtering method is identified by this enumeration number.

                      Range: Types implemented software filtering methods
                    ")]
    public enum EnumCanIfSoftwareFilterType {
        
        /// <summary>
        /// This value corresponds with the tag 'BINARY'.
        /// </summary>
        BINARY = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'INDEX'.
        /// </summary>
        INDEX = 1,
        
        /// <summary>
        /// This value corresponds with the tag 'LINEAR'.
        /// </summary>
        LINEAR = 2,
        
        /// <summary>
        /// This value corresponds with the tag 'TABLE'.
        /// </summary>
        TABLE = 3,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfTxPduIdCanIdType enumeration values.
    /// </summary>
    [Description(@"CAN Identifier of transmit CAN L-PDUs used by the CAN Driver for CAN L-PDU transmission.")]
    public enum EnumCanIfTxPduIdCanIdType {
        
        /// <summary>
        /// This value corresponds with the tag 'EXTENDED_CAN'.
        /// </summary>
        EXTENDED_CAN = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'STANDARD_CAN'.
        /// </summary>
        STANDARD_CAN = 1,
    }
    
    /// <summary>
    /// Provides a description of EnumCanIfTxUserType enumeration values.
    /// </summary>
    [Description(@"This parameter defines the type of the transmit confirmation call-out called to the corresponding upper layer the used TargetTxPduId belongs to.")]
    public enum EnumCanIfTxUserType {
        
        /// <summary>
        /// This value corresponds with the tag 'CAN_NM'.
        /// </summary>
        CAN_NM = 0,
        
        /// <summary>
        /// This value corresponds with the tag 'CAN_TP'.
        /// </summary>
        CAN_TP = 1,
        
        /// <summary>
        /// This value corresponds with the tag 'CDD'.
        /// </summary>
        CDD = 2,
        
        /// <summary>
        /// This value corresponds with the tag 'PDUR'.
        /// </summary>
        PDUR = 3,
    }
    
    /// <summary>
    /// These two paths bind the interface to its module definition: the vendor path names the
    /// definition it follows and the refined path the standard one it refines. Both must match the
    /// definition being loaded.
    /// </summary>
    [RefinedDefinitionRefAttribute("/AUTOSAR/CanIf")]
    [DefinitionRefAttribute("/torneTec_Sim/CanIf")]
    public interface ICanIf : IModule {
        
        /// <summary>
        /// This container contains callout (functions) to the CAN Interface module with respect to the
        /// upper layers. This callout functions defined in this container are valid
        /// for the whole CAN Interface component, i.e.  common to all underlying CAN Driver / CAN Transceiver Driver.
        /// NOTE: These callouts are currently not supported by all platforms.
        /// </summary>
        [Description(@"
                  Callout functions with respect to the upper layers. This callout functions defined in this container are common to all configured underlying CAN Drivers / CAN Transceiver Drivers.
                  NOTE: These callouts are not supported by all platforms.
                ")]
        IContainers<ICanIfDispatchConfig> CanIfDispatchConfig {
            // Get-only collection: dispatch containers are added to or removed from the returned
            // collection, which cannot be replaced. Its callouts are common to all underlying
            // drivers, not set per driver.
            get;
        }
        
        /// <summary>
        /// This container holds all CAN Drivers specific configuration parameters which are
        /// referenced by the CAN Interface configuration parameters for each configured
        /// underlying CAN Driver.
        /// </summary>
        [Description(@"Configuration parameters for all the underlying CAN drivers are aggregated under this container.")]
        ICanIfDriverConfig CanIfDriverConfig {
            // A single container rather than a collection, so every driver-wide switch below lives
            // in one place for all configured drivers.
            get;
        }
        
        /// <summary>
        /// This container contains the init parameters of the CAN Interface.
        /// </summary>
        [Description(@"This container contains the init parameters of the CAN Interface.")]
        ICanIfInitConfiguration CanIfInitConfiguration {
            // A single container that owns the Rx and Tx PDU lists, the HOH configurations and the
            // controller references.
            get;
        }
        
        /// <summary>
        /// This container contains the private configuration (parameters) of the CAN Interface.
        /// </summary>
        [Description(@"This container contains the private configuration (parameters) of the CAN Interface.")]
        ICanIfPrivateConfiguration CanIfPrivateConfiguration {
            get;
        }
        
        /// <summary>
        /// This container contains the configuration (parameters) of the CAN Interface.
        /// </summary>
        [Description(@"This container contains the public configuration (parameters) of the CAN Interface.")]
        ICanIfPublicConfiguration CanIfPublicConfiguration {
            get;
        }
        
        /// <summary>
        /// This container contains the configuration (parameters) of the CAN Interface.
        /// </summary>
        [Description(@"This container contains the configuration (parameters) of all addressed CAN transceivers by each underlying CAN Transceiver Driver.")]
        ICanIfTransceiverDrvConfig CanIfTransceiverDrvConfig {
            // A single container, unlike the controller list; it covers the transceivers of every
            // underlying transceiver driver.
            get;
        }
        
        /// <summary>
        /// This container contains the controller configuration of the CAN Interface.
        /// </summary>
        [Description(@"This container contains the configuration (parameters) of all addressed CAN controllers by each underlying CAN driver.")]
        IContainers<ICanIfControllerConfig> CanIfControllerConfig {
            // Each CAN controller used by a CAN driver needs one entry here. The collection is
            // get-only, so entries are edited in place.
            get;
        }
    }
    
    /// <summary>
    /// This container holds all configuration parameters for one addressed CanIfController
    /// of the underlying CAN Driver with respect to CAN Interface module.
    /// Each CanController which is used by a CAN Driver has to be configured in
    /// the CAN Interface.
    /// </summary>
    public interface ICanIfControllerConfig : IModuleContainer {
        
        /// <summary>
        /// Specifies if a respective controller of the referenced CAN Driver modules is queriable for wake up events with true: Enabled, false: Disabled.
        /// </summary>
        [Description(@"
                      This parameter defines if a respective controller of the referenced CAN Driver modules is queriable for wake up events.
                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfCtrlWakeupSupport {
            get;
            set;
        }
        
        /// <summary>
        /// Selects the CAN Controller (within the CAN Driver) to which the given structure belongs to (Controller ID).
        /// </summary>
        [Description(@"This parameter defines the unique controller id.")]
        System.Nullable<long> CanIfCtrlId {
            // Nullable: null means no controller id has been chosen. That differs from 0, which is
            // a real id. Ids must be unique across the entries in CanIfControllerConfig.
            get;
            set;
        }
        
        /// <summary>
        /// Defines the baud rate of the CAN controller in bits per second.
        /// </summary>
        [Description(@"This parameter defines the transmission baud rate in bits per second of the CAN controller.")]
        long CanIfCtrlTransferBaudRate {
            // Bits per second as a whole number, for example 500 kbit/s is 500000 and 1 Mbit/s is
            // 1000000. Unlike the id and sample time, this property cannot be null.
            get;
            set;
        }
        
        /// <summary>
        /// Channel to which the CAN controller is connected to.
        /// </summary>
        [Description(@"This parameter defines the name of the channel the controller is connected to.")]
        string CanIfCtrlConnectedChannelName {
            get;
            set;
        }
        
        /// <summary>
        /// This parameter defines a sample time which is required only in polling mode. This defines the sample time of the task which shall collect the received data from the controller.
        /// </summary>
        [Description(@"This parameter defines a sample time which is required only in polling mode. This defines the sample time of the task which shall collect the received data from the controller.")]
        System.Nullable<double> CanIfCtrlPollingSampleTime {
            // Nullable because the value only matters in polling mode; null leaves it unset for a
            // controller that is not polled.
            get;
            set;
        }
        
        /// <summary>
        /// Reference to the CAN Driver Name to which the controller belongs to. This parameter refers to CanIfDriverConfig container.
        /// </summary>
        [Description(@"
                      Refers to the CAN Driver Name to which the controller belongs to. This parameter refers to CanIfDriverConfig container.
                      This reference parameter is not supported due to a missing implementation of the CAN basic software module.
                    ")]
        string CanIfDriverNameRef {
            get;
            set;
        }
    }
    
    /// <summary>
    /// This container holds all callout functions referred by the CAN Interface module which can
    /// be called by the underlying CAN Drivers / CAN Transceiver Drivers except indication functions
    /// which names implicitly shall give the context with respect to the CAN hardware object or CAN
    /// controller the indication event belongs to (such names can be configured with each CanHrhConfiguration
    /// or CanControllerConfiguration container).
    /// NOTE: These callouts are currently not supported by all platforms.
    /// </summary>
    public interface ICanIfDispatchConfig : IModuleContainer {
        
        /// <summary>
        /// Defines the name of <User_ControllerBusOff>. This parameter depends on the parameter
        /// CANIF_USERCTRLBUSOFF_UL (the name of <User_ControllerBusOff> is fixed if CANIF_USERCTRLBUSOFF_UL equals CANSM;
        /// otherwise, if CANIF_USERCTRLBUSOFF_UL equals CDD, the name of <User_ControllerBusOff> is selectable).
        /// </summary>
        [Description(@"This parameter defines the name of <User_ControllerBusOff>. This parameter depends on the parameter CANIF_USERCTRLBUSOFF_UL. If CANIF_USERCTRLBUSOFF_UL equals CAN_SM the name of <User_ControllerBusOff> is fixed. If CANIF_USERCTRLBUSOFF_UL equals CDD, the name of <User_ControllerBusOff> is selectable.")]
        string CanIfDispatchUserCtrlBusOffName {
            // The name is fixed when CanIfDispatchUserCtrlBusOffUL is CAN_SM and can be chosen
            // only when it is CDD, so a value here matters only in the CDD case.
            get;
            set;
        }
        
        /// <summary>
        /// Defines the upper layer (UL) module to which the notifications of all ControllerBusOff events
        /// from the CAN Driver modules have to be routed via <User_ControllerBusOff>.
        /// There is no possibility to configure no upper layer (UL) module as the provider
        /// of <User_ControllerBusOff>.
        /// </summary>
        [Description(@"This parameter defines the upper layer (UL) module to which the notifications of all ControllerBusOff events from the CAN Driver modules have to be routed via <User_ControllerBusOff>. There is no possibility to configure no upper layer (UL) module as the provider of <User_ControllerBusOff>.")]
        EnumCanIfDispatchUserCtrlBusOffUL CanIfDispatchUserCtrlBusOffUL {
            // CAN_SM has value 0, the default of the enum type. The enum has no member for "no
            // upper layer", so some module is always selected.
            get;
            set;
        }
        
        /// <summary>
        /// This parameter defines the name of <User_ValidateWakeupEvent>. This parameter depends
        /// on the parameter CANIF_USERVALIDATEWAKEUPEVENT_UL (the name of <User_ValidateWakeupEvent>
        /// is fixed if CANIF_USERVALIDATEWAKEUPEVENT_UL equals ECUM;
        /// otherwise, if CANIF_USERVALIDATEWAKEUPEVENT_UL equals CDD, the name of
        /// <User_ValidateWakeupEvent> is selectable).
        /// If parameter CANIF_WAKEUP_CHECK_VALIDATION_API is disabled, no <User_ValidateWakeupEvent> API can be configured.
        /// </summary>
        [Description(@"
                      This parameter defines the name of <User_ValidateWakeupEvent>.  This parameter depends on the parameter CANIF_USERVALIDATEWAKEUPEVENT_UL. CANIF_USERVALIDATEWAKEUPEVENT_UL equals ECUM the name of
                      <User_ValidateWakeupEvent> is fixed. CANIF_USERVALIDATEWAKEUPEVENT_UL  equals CDD, the name of <User_ValidateWakeupEvent> is selectable. If parameter CANIF_WAKEUP_CHECK_VALIDATION_API is disabled, no
                      <User_ValidateWakeupEvent> API can be configured.
                    ")]
        string CanIfDispatchUserValidateWakeupEventName {
            // The name is fixed for ECUM and can be chosen only for CDD. None of this applies
            // while the wake-up validation API is disabled.
            get;
            set;
        }
        
        /// <summary>
        /// This parameter defines the upper layer (UL) module to which the notifications about positive
        /// former requested wake up sources have to be routed via <User_ValidateWakeupEvent>.
        /// If parameter CANIF_WAKEUP_CHECK_VALIDATION_API is disabled, this
        /// parameter cannot be configured.
        /// </summary>
        [Description(@"This parameter defines the upper layer (UL) module to which the notifications about positive former requested wake up sources have to be routed via <User_ValidateWakeupEvent>. If parameter CANIF_WAKEUP_CHECK_VALIDATION_API is disabled, this parameter cannot be configured.")]
        EnumCanIfDispatchUserValidateWakeupEventUL CanIfDispatchUserValidateWakeupEventUL {
            // Here CDD is 0 and ECUM is 1, while in the bus-off enum CDD is 1. The two enums
            // number their members independently, so a numeric cast between them swaps meanings.
            get;
            set;
        }
    }
    
    /// <summary>
    /// This container holds all callout functions referred by the CAN Interface module which can
    /// be called by the underlying CAN Drivers / CAN Transceiver Drivers including notifications
    /// for CAN Transceiver Drivers.
    /// </summary>
    public interface ICanIfDriverConfig : IModuleContainer {
        
        /// <summary>
        /// This switch specifies whether BusOff indication notification is supported or not.
        /// </summary>
        [Description(@"
                      Selects whether BusOff indication notification is supported.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfBusoffNotification {
            get;
            set;
        }
        
        /// <summary>
        /// This switch specifies if the notification for the receive indication notification
        /// is supported. This parameter shall be set to true if at least one receive CAN L-PDU
        /// is configured (by CanIfRxPduConfig container).
        /// </summary>
        [Description(@"
                      Selects whether receive indication notification is supported.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfReceiveIndication {
            // Must be true whenever CanIfInitConfiguration.CanIfRxPduConfig holds at least one
            // entry. False fits only an empty Rx PDU list.
            get;
            set;
        }
        
        /// <summary>
        /// This switch enables the API to cancel the outstanding transmission
        /// of transmit L-PDUs for each referenced CAN Driver.
        /// </summary>
        [Description(@"
                      Selects whether transmit cancellation is supported.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfTransmitCancellation {
            get;
            set;
        }
        
        /// <summary>
        /// This switch specifies whether the transmit confirmation notification is supported or not.
        /// </summary>
        [Description(@"Selects whether transmit confirmation notification is supported.")]
        bool CanIfTxConfirmation {
            get;
            set;
        }
        
        /// <summary>
        /// This switch specifies whether the wakeup indication notification is supported or not.
        /// </summary>
        [Description(@"
                      Selects whether wakeup indication notification is supported.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfWakeupNotification {
            get;
            set;
        }
        
        /// <summary>
        /// Specifies the symbolic name of the CAN Driver instance as part of the  AUTOSAR service Name
        /// This symbolic name will be used to  generate an array of post-build parameters which enable references from CAN Interface configuration (e.g. CAN  controller)
        /// to CAN Driver configuration which  does not have any reference to CAN Interface.
        /// This reference can be used to get any information (Ex. Driver Name, Vendor ID)
        /// from the CAN driver. The CAN Driver name can be derived from the ShortName of the CAN driver module. The short name will be used to generate macros and data structures.
        /// </summary>
        [Description(@"
                      CAN Interface Driver Reference.

                      This reference can be used to get any information (Ex. Driver Name, Vendor ID) from the CAN driver.

                      The CAN Driver name can be derived from the ShortName of the CAN driver module.
                    ")]
        string CanIfDriverNameRef {
            // This string is the only link from CanIf to the driver, because the driver
            // configuration holds no reference back. It must match the driver module's ShortName,
            // which also feeds generated macros and data structures.
            get;
            set;
        }
        
        /// <summary>
        /// Selects the Init Hoh Confuration to which the CAN Driver belongs to.
        /// </summary>
        [Description(@"Reference to the Init Hoh Configuration")]
        string CanIfInitHohConfigRef {
            // Names the Init HOH configuration that this driver's hardware objects belong to.
            get;
            set;
        }
    }
    
    /// <summary>
    /// Reception configuration for a HardWare Receive Object. The parameters present are  applicable for Full CAN Receiveption HRHs while Basic CAN Receive HRH would have some of the parameters missing.
    /// </summary>
    public interface ICanIfHrhConfig : IModuleContainer {
        
        /// <summary>
        /// Describes the type of the corresponding CanDrv Hoh. If the Hoh type is BasicCAN, software filtering has to be performed. Selectable BasicCAN or FullCAN.
        /// </summary>
        [Description(@"Defines the HRH type i.e, whether its a BasicCan or FullCan. If BasicCan is configured, software filtering is enabled.")]
        EnumCanIfHrhType CanIfHrhType {
            // BASIC_CAN (0, the enum default) means software filtering applies. RANGE exists only
            // here and not in EnumCanIfHthType, so HRH and HTH types share numbers only for 0 and
            // 1.
            get;
            set;
        }
        
        /// <summary>
        /// This parameter is used to select the hardware receive objects by using the HRH  range/list from CAN Driver configuration to define, for which HRH a software  filtering has to be performed at during receive processing.
        /// </summary>
        [Description(@"
                              Selects the hardware receive objects by using the HRH range/list from CAN Driver configuration to define, for which HRH a software filtering has to be performed at during receive processing.

                              True: Software filtering is enabled
                              False: Software filtering is disabled
                            ")]
        bool CanIfSoftwareFilterHrh {
            // Keep this in step with CanIfHrhType. A BASIC_CAN HRH is the kind that needs software
            // filtering, so false together with BASIC_CAN disagrees with the type's own
            // description.
            get;
            set;
        }
        
        /// <summary>
        /// Allows selectioin of a CanController to which that the HRH configuration belongs to.
        /// </summary>
        [Description(@"Reference to controller Id to which the HRH belongs to. A controller can contain one or more HRHs.")]
        string CanIfCanControllerHrhIdRef {
            // A controller can own several HRHs, so many HRH entries may carry the same controller
            // reference.
            get;
            set;
        }
        
        /// <summary>
        /// This parameter refers to a particular HRH object in the CAN Driver Module configuration. The HRH id  is unique in a given CAN Driver.
        /// The HRH Ids are defined in the CAN Driver Module and hence it is derived from CAN Driver Configuration.
        /// </summary>
        [Description(@"
                              The parameter refers to a particular HRH object in the CAN Driver Module configuration.

                              The HRH id is unique in a given CAN Driver. The HRH Ids are defined in the CAN Driver Module and hence it is derived from CAN Driver Configuration.
                            ")]
        string CanIfHrhIdSymRef {
            // HRH ids are unique only within one CAN driver; the same id under two drivers names
            // two different objects. The value comes from the driver configuration and is not
            // chosen here.
            get;
            set;
        }
        
        /// <summary>
        /// Defines the parameters required for configuraing multiple CANID ranges  for a given same HRH.
        /// </summary>
        [Description(@"Defines the parameters required for configuraing multiple CANID ranges  for a given same HRH.")]
        IContainers<ICanIfHrhRangeConfig> CanIfHrhRangeConfig {
            // One HRH may list several ranges, each a separate entry with its own standard or
            // extended id type.
            get;
        }
    }
    
    /// <summary>
    /// Defines a range of receive CAN L-PDUs with respect to their CAN Ids which shall pass the software filtering.
    /// </summary>
    public interface ICanIfHrhRangeConfig : IModuleContainer {
        
        /// <summary>
        /// Defines the Lower CAN Identifier of a receive CAN L-PDU for identifier range definition, in which
        /// all CAN Identifiers shall pass the software filtering.
        /// </summary>
        [Description(@"Lower CAN Identifier of a receive CAN L-PDU for identifier range definition, in which all CAN Ids shall pass the software filtering.")]
        System.Nullable<long> CanIfRxPduLowerCanId {
            // The lower bound is nullable but the upper bound is not, so code reading a range must
            // handle a missing lower bound while the upper one always has a value.
            get;
            set;
        }
        
        /// <summary>
        /// This parameter specifies whether a configured Range of CAN IDs is only
        /// considering standard CAN IDs or extended CAN IDs.
        /// </summary>
        [Description(@"Specifies whether a configured Range of CAN Ids shall only consider standard CAN Ids or extended CAN Ids.")]
        EnumCanIfRxPduRangeCanIdType CanIfRxPduRangeCanIdType {
            // EXTENDED is 0, the enum default. Standard ids use 11 bits (0x000 to 0x7FF) and
            // extended ids use 29 bits (0x00000000 to 0x1FFFFFFF). Both bounds must fit the chosen
            // kind.
            get;
            set;
        }
        
        /// <summary>
        /// Defines the Upper CAN Identifier of a receive CAN L-PDU for identifier range definition, in which
        /// all CAN Identifiers shall pass the software filtering.
        /// </summary>
        [Description(@"Upper CAN Identifier of a receive CAN L-PDU for identifier range definition, in which all CAN Ids shall pass the software filtering.")]
        long CanIfRxPduUpperCanId {
            // Example: lower 0x100 and upper 0x10F pass the 16 ids 0x100 through 0x10F. The upper
            // bound should not lie below the lower one.
            get;
            set;
        }
    }
    
    /// <summary>
    /// Describes the transmit hardware object and specifies if the transmit hardware
    /// object is basic CAN or full CAN. The type of the CAN hardware objects will
    /// directly affect its queuing mechanism.
    /// </summary>
    public interface ICanIfHthConfig : IModuleContainer {
        
        /// <summary>
        /// Describes the type of the corresponding CanDrv Hoh. Selectable BasicCAN or FullCAN.
        /// </summary>
        [Description(@"Transmission method of the corresponding HTH.")]
        EnumCanIfHthType CanIfHthType {
            // Only BASIC_CAN (0, the default) and FULL_CAN exist for transmit objects. The choice
            // affects how transmissions queue on this object.
            get;
            set;
        }
        
        /// <summary>
        /// Allows selectioin of a CanController to which that the HTH configuration belongs to.
        /// </summary>
        [Description(@"Reference to controller Id to which the HTH belongs to. A controller can contain one or more HTHs.")]
        string CanIfCanControllerIdRef {
            // A controller can own several HTHs, so many HTH entries may carry the same controller
            // reference.
            get;
            set;
        }
        
        /// <summary>
        /// This parameter refers to a particular HTH object in the CAN Driver Module configuration.
        /// The HTH id is unique in a given CAN Driver.
        /// The HTH Ids are defined in the CAN Driver Module and hence it is derived from CAN Driver Configuration.
        /// </summary>
        [Description(@"
                              The parameter refers to a particular HTH object in the CAN Driver Module configuration.

                              The HTH id is unique in a given CAN Driver. The HTH Ids are defined in the CAN Driver Module and hence it is derived from CAN Driver Configuration.
                            ")]
        string CanIfHthIdSymRef {
            // Like HRH ids, HTH ids are unique only within one CAN driver and are taken from the
            // driver configuration.
            get;
            set;
        }
    }
    
    /// <summary>
    /// This container references to the configuration setup (cross-references) of
    /// each underlying CAN Driver (hardware transceiver) with respect to the reference
    /// point of the CAN Interface module.
    /// </summary>
    public interface ICanIfInitHohConfig : IModuleContainer {
        
        /// <summary>
        /// This parameter selects the CAN Interface specific configuration setup (which CAN Driver
        /// and Transceiver).
        /// Due to the fact that the CAN Driver and its transceivers provide parameters of following
        /// three classes:
        /// - parameters referred or connected with respect to CAN IF module (statically referenced by
        /// code),
        /// - parameters referred or connected with respect to the upper layer module (statically
        /// referenced by code),
        /// - parameters referred or connected with respect to the given application (dynamically
        /// referenced at runtime),
        /// this configuration (parameter) refers to the configuration setup of such parameters which
        /// belongs to the first class and which will be part of the post build
        /// configuration, i.e. which will be handled by post build registering.
        /// Associated with each references container of the underlying CAN Driver and Transceiver,
        /// as defined by CanIfInitCfg, the structure that contains the CAN Driver / Transceiver initial and
        /// configuration data post-build (external).
        /// NOTE:  For platforms without post build support, the parameter defines the reference to
        /// the configuration data structure of the underlying CAN FIFO Drivers and CAN Transceiver
        /// Drivers.
        /// </summary>
        [Description(@"Selects the CAN Interface specific configuration setup. This type of external data structure shall contain the post build initialization data for the CAN Interface for all underlying CAN Drivers.")]
        string CanIfRefConfigSet {
            get;
            set;
        }
        
        /// <summary>
        /// This container contains configuration parameters for each hardware receive object (HRH).
        /// </summary>
        [Description(@"This container contains configuration parameters for each hardware receive object (HRH).")]
        IContainers<ICanIfHrhConfig> CanIfHrhConfig {
            get;
        }
        
        /// <summary>
        /// This container contains parameters related to each HTH.
        /// </summary>
        [Description(@"This container contains parameters related to each HTH.")]
        IContainers<ICanIfHthConfig> CanIfHthConfig {
            get;
        }
    }
    
    /// <summary>
    /// This container contains the init parameters of the CAN Interface.
    /// These parameters are referenced during the initialization of the CAN Interface module.
    /// </summary>
    public interface ICanIfInitConfiguration : IModuleContainer {
        
        /// <summary>
        /// This parameter selects the CAN Interface specific configuration setup.
        /// This type of the external data structure shall contain the post build
        /// initialization data for the CAN Interface for all underlying CAN Dirvers.
        /// </summary>
        [Description(@"
                      Selects the CAN Interface specific configuration setup. This type of the external data structure shall contain the post build initialization data for the CAN Interface for all underlying CAN Dirvers.

                      constant to CanIf_ConfigType
                    ")]
        string CanIfConfigSet {
            // Names one post-build configuration set of type CanIf_ConfigType that serves all
            // underlying drivers together.
            get;
            set;
        }
        
        /// <summary>
        /// Defines the number of supported (received) CAN L-PDUs within the CAN Interface
        /// in post-build time because this value can be different on each ECU manufactured
        /// (within a range of 0 to the maximum number of defined RxPdus) because the number of served
        /// CAN Drivers modules or CAN transceiver drivers can vary between ECUs because this
        /// number depends on the used ECU hardware equipment.
        /// </summary>
        [Description(@"
                      Total number of CanRxPduIds to be handled.

                      Range: 0..max number of defined CanRxPduIds
                    ")]
        long CanIfNumberOfCanRxPduIds {
            // Set post-build and may differ between ECUs. Its range runs from 0 to the number of
            // defined Rx PDUs, for example 0 to 12 when CanIfRxPduConfig holds 12 entries.
            get;
            set;
        }
        
        /// <summary>
        /// Defines the number of supported (transmitted) CAN L-PDUs within the CAN Interface
        /// in post-build time because this value can be different on each ECU manufactured
        /// (within a range of 0 to the maximum number of defined TxPdus) because the number of served
        /// CAN Drivers modules or CAN transceiver drivers can vary between ECUs because this
        /// number depends on the used ECU hardware equipment.
        /// </summary>
        [Description(@"
                      Total number of CanTxPduIds to be handled.

                      Range: 0..max number of defined CanTxPduIds
                    ")]
        long CanIfNumberOfCanTXPduIds {
            // Same range rule as the Rx count, applied to CanIfTxPduConfig. Note the capital "TX"
            // in the name when matching it by text.
            get;
            set;
        }
        
        /// <summary>
        /// Defines the number of supported dynamic (transmitted) CAN L-PDUs within the
        /// CAN Interface in post-build time because this value can be different on
        /// each ECU manufactured (within a range of 0 to the maximum number of defined TxPdus)
        /// because the number of served CAN Drivers modules or CAN transceiver drivers
        /// can vary between ECUs because this number depends on the used ECU hardware
        /// equipment.
        /// </summary>
        [Description(@"
                      Total number of dynamic CanTxPduIds to be handled.

                      Range: 0..max. nember of defined CanTxPduIds
                    ")]
        long CanIfNumberOfDynamicCanTXPduIds {
            // Counts dynamic Tx PDUs and cannot exceed the number of defined Tx PDUs. For example,
            // with 10 defined Tx PDUs the value lies between 0 and 10.
            get;
            set;
        }
        
        /// <summary>
        /// Defines the Uri-references to the list of CAN controller configurations of the maximum of served CAN Controller within an ECU multiple times blow this level
        /// </summary>
        [Description(@"Reference to the Init Controller Configuration.")]
        IParameters<string> CanIfInitControllerRef {
            // One string per referenced controller configuration. The list is get-only, so
            // references are added to the returned list.
            get;
        }
        
        /// <summary>
        /// This container references to the configuration setup (cross references) of
        /// each underlying CAN Driver (hardware transceiver) with respect to the reference
        /// point of the CAN Interface module.
        /// </summary>
        [Description(@"This container contains the references to the configuration setup of each underlying CAN Driver.")]
        IContainers<ICanIfInitHohConfig> CanIfInitHohConfig {
            // One entry per underlying CAN driver setup. Driver configurations select their entry
            // through CanIfInitHohConfigRef.
            get;
        }
        
        /// <summary>
        /// This container contains the configuration parameters of each received
        /// CAN L-PDU (based on received upper layer PDUs) and the reference to the
        /// provided user (upper layer) notification service (callback function), if
        /// available.
        /// The symbolic name of this container itself represents the symolic
        /// name of the received L-PDU.
        /// </summary>
        [Description(@"
                      This container contains the configuration (parameters) of each receive CAN L-PDU.

                      The SHORT-NAME ofCanIfRxPduConfigcontainer itself represents the symolic name of Receive L-PDU.
                    ")]
        IContainers<ICanIfRxPduConfig> CanIfRxPduConfig {
            // Each entry's short name is the symbolic name of its receive L-PDU, so renaming the
            // container renames the PDU.
            get;
        }
        
        /// <summary>
        /// This container contains the configuration parameters of each transmitted
        /// CAN L-PDU (based on transmitted upper layer PDUs) and the reference to the
        /// provided user (upper layer) notification service (callback function), if
        /// available.
        /// The symbolic name of this container itself represents the symolic
        /// name of the transmissed L-PDU.
        /// </summary>
        [Description(@"
                      This container contains the configuration (parameters) of each transmit CAN L-PDU.

                      The SHORT-NAME ofCanIfTxPduConfigcontainer represents the symolic name of Transmit L-PDU.
                    ")]
        IContainers<ICanIfTxPduConfig> CanIfTxPduConfig {
            // Each entry's short name is the symbolic name of its transmit L-PDU, so renaming the
            // container renames the PDU.
            get;
        }
    }
    
    /// <summary>
    /// This container contains the private configuration (parameters) of the CAN Interface.
    /// </summary>
    public interface ICanIfPrivateConfiguration : IModuleContainer {
        
        /// <summary>
        /// Selects whether the DLC check is supported.
        /// </summary>
        [Description(@"
                      Selects whether the DLC check is supported.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfDlcCheck {
            get;
            set;
        }
        
        /// <summary>
        /// Defines the number of L-PDU elements for the transmit buffering.
        /// </summary>
        [Description(@"
                      Defined the number of L-PDU elements for the transmit buffering. The Tx L-PDU buffers shall be used to store an L-PDU once for each different L-PDU handle.
                      Range: 0..max. number of Tx L-PDUs to be used.

                      Default Value: NUMBER_OF_TX_PDUS
                    ")]
        long CanIfNumberOfTxBuffers {
            // One buffer per distinct Tx L-PDU handle. The default equals the number of Tx PDUs
            // and 0 is in range, for example 0 to 8 with 8 Tx L-PDUs.
            get;
            set;
        }
        
        /// <summary>
        /// Selects the desired software filter mechanism for reception only.
        /// </summary>
        [Description(@"
                      Selects the desired software filter mechanism for reception only.
                      Each implemented software filtering method is identified by this enumeration number.

                      Range: Types implemented software filtering methods
                    ")]
        EnumCanIfSoftwareFilterType CanIfSoftwareFilterType {
            // BINARY is 0, the enum default. It applies to reception only, on HRHs where software
            // filtering is on.
            get;
            set;
        }
    }
    
    /// <summary>
    /// This container contains the public configuration (parameters) of the CAN Interface.
    /// </summary>
    public interface ICanIfPublicConfiguration : IModuleContainer {
        
        /// <summary>
        /// Enables and disables the development error detection and notification mechanism.
        /// </summary>
        [Description(@"
                      Enables and disables the development error detection and notification mechanism.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfDevErrorDetect {
            get;
            set;
        }
        
        /// <summary>
        /// Selects support for multiple CAN Drivers.
        /// </summary>
        [Description(@"
                      Selects support for multiple CAN Drivers.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfMultipleDriverSupport {
            get;
            set;
        }
        
        /// <summary>
        /// Number of served CAN hardware units.
        /// </summary>
        [Description(@"
                      Number of served CAN hardware units.

                      Range: 1..max. number of underlying supported CAN Hardware units
                    ")]
        long CanIfNumberOfCanHwUnits {
            // The range starts at 1, unlike the PDU counts, so 0 is not a valid number of hardware
            // units.
            get;
            set;
        }
        
        /// <summary>
        /// Configures the Can_HwHandleType.
        /// </summary>
        [Description(@"This parameter is used to configure the Can_HwHandleType. The Can_HwHandleType represents the hardware object handles of a CAN hardware unit. For CAN hardware units with more than 255 HW objects the extended range shall be used (UINT16).")]
        EnumCanIfPublicHandleTypeEnum CanIfPublicHandleTypeEnum {
            // UINT16 is 0, the enum default. UINT8 handles stop at 255, and the description asks
            // for UINT16 once a unit has more than 255 objects, for example a unit with 300.
            get;
            set;
        }
        
        /// <summary>
        /// Selects support of Partial Networking features in CanIf.
        /// </summary>
        [Description(@"
                      Selects support of Partial Networking features in CanIf.
                      True: Enabled
                      False:  Disabled
                    ")]
        bool CanIfPublicPnSupport {
            get;
            set;
        }
        
        /// <summary>
        /// Enables or disables the API to poll for Tx Confirmation state.
        /// </summary>
        [Description(@"
                      Configuration parameter to enable/disable the API to poll for Tx
                      Confirmation state.
                    ")]
        bool CanIfPublicTxConfirmPollingSupport {
            get;
            set;
        }
        
        /// <summary>
        /// Selects support for wake up validation.
        /// </summary>
        [Description(@"
                      Selects support for wake up validation
                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfPublicWakeupCheckValidSupport {
            get;
            set;
        }
        
        /// <summary>
        /// Enables or disables the API CanIf_ReadRxPduData() for reading received L-PDU data.
        /// </summary>
        [Description(@"
                      Enables / Disables the API CanIf_ReadRxPduData() for reading received L-PDU data.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfReadRxPduDataApi {
            get;
            set;
        }
        
        /// <summary>
        /// Enables or disables the API for reading the received L-PDU data.
        /// </summary>
        [Description(@"
                      Enables and disables the API for reading the received L-PDU data.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfReadRxPduNotifyStatusApi {
            get;
            set;
        }
        
        /// <summary>
        /// Enables or disables the API for reading the notification status of transmit and receive L-PDUs.
        /// </summary>
        [Description(@"
                      Enables and disables the API for reading the notification status of transmit and receive L-PDUs.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfReadTxPduNotifyStatusApi {
            get;
            set;
        }
        
        /// <summary>
        /// Enables or disables the API for reconfiguration of the CAN Identifier for each Transmit L-PDU.
        /// </summary>
        [Description(@"
                      Enables and disables the API for reconfiguration of the  CAN Identifier for each Transmit L-PDU.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfSetDynamicTxIdApi {
            get;
            set;
        }
        
        /// <summary>
        /// Enables or disables the API for reading the version information about the CAN Interface.
        /// </summary>
        [Description(@"
                      Enables and disables the API  for reading the version information about the CAN Interface.

                      True: Enabled
                      False: Disabled
                    ")]
        bool CanIfVersionInfoApi {
            get;
            set;
        }
    }
    
    /// <summary>
    /// This parameter defines a range of receive CAN L-PDUs (refer to parameter
    /// CANIF_MULTI_RX_PDU_ID_ELEMENTS) with respect to their CAN Identifier which shall
    /// be referenced at the CAN Interface with the given cross reference to the upper
    /// layer PDU Id.
    /// </summary>
    public interface ICanIfRxPduCanIdRange : IModuleContainer {
        
        /// <summary>
        /// This parameter defines the Lower CAN Identifier of a receive CAN L-PDU for
        /// identifier range definition, in which all CAN Identifiers are mapped to
        /// one PduId.
        /// </summary>
        [Description(@"Lower CAN Identifier of a receive CAN L-PDU for identifier range definition, in which all CAN Ids are mapped to one PduId.")]
        long CanIfRxPduCanIdRangeLowerCanId {
            // Every id from lower to upper maps to one PduId; for example, 0x300 through 0x307
            // maps 8 ids to one PduId.
            get;
            set;
        }
        
        /// <summary>
        /// This parameter defines the Upper CAN Identifier of a receive CAN L-PDU for
        /// identifier range definition, in which all CAN Identifiers are mapped to
        /// one PduId.
        /// </summary>
        [Description(@"Upper CAN Identifier of a receive CAN L-PDU for identifier range definition, in which all CAN Ids are mapped to one PduId.")]
        long CanIfRxPduCanIdRangeUpperCanId {
            // Not nullable, like the lower bound here but unlike the HRH range's lower bound. The
            // upper bound should not lie below the lower one.
            get;
            set;
        }
    }
}
