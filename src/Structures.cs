/*
 * Declares the enumerations used by the card and vehicle unit file readers: activity kinds,
 * calibration purposes, card and equipment types, record kinds, generations and signature check
 * outcomes. Most members carry explicit integer values, so each name stays tied to its number even
 * if members are reordered or new ones are inserted between them.
 */
namespace Valnenix.Files
{
    /// <summary>
    /// Rest is 0, so a default or zero-initialised Activity reads as Rest.
    /// </summary>
    public enum Activity
    {
        Rest = 0,
        Available = 1,
        Work = 2,
        Drive = 3,
    }

    public enum CalibrationPurpose
    {
        Reserved = 0,
        Activation = 1,
        FirstInstallation = 2,
        Installation = 3,
        PeriodicInspection = 4,
        VRNEntryByCompany = 5,
        TimeAdjustment = 6
    }

    public enum CardStatus
    {
        Inserted = 0,
        NotInserted = 1,
    }

    /// <summary>
    /// Numbering starts at 1, so default(CompanyActivityType), which is 0, matches no named member;
    /// SpecificConditionType and OperationType below behave the same way.
    /// </summary>
    public enum CompanyActivityType
    {
        CardDownloading = 1,
        VUDownloading = 2,
        VULockIn = 3,
        VULockOut = 4
    }

    public enum DrivingStatus
    {
        Single = 0,
        Crew = 1,
        Unknown = 2,
        Known = 3
    }

    /// <summary>
    /// Values run without gaps from 0 to 19 and then jump to 0xAA (170) for vTachDriverKey; any
    /// integer in between can still be cast to this enum, giving an unnamed value that
    /// Enum.IsDefined reports as undefined.
    /// </summary>
    public enum EquipmentType
    {
        Reserved = 0,
        DriverCard = 1,
        WorkshopCard = 2,
        ControlCard = 3,
        CompanyCard = 4,
        ManufacturingCard = 5,
        VehicleUnit = 6,
        MotionSensor = 7,
        GNSSFacility = 8,
        RemoteCommunicationModule = 9,
        ITSInterfaceModule = 10,
        Plaque = 11,
        M1N1Adapter = 12,
        EuropeanRootCA = 13,
        MemberStateCA = 14,
        ExternalGNSSConnection = 15,
        Unused = 16,
        DriverCardSign = 17,
        WorkshopCardSign = 18,
        VehicleUnitSign = 19,
        vTachDriverKey = 0xAA
    }

    /// <summary>
    /// Values 1 to 4 use the same names and numbers as in EquipmentType, with None here in the
    /// place of Reserved at 0.
    /// </summary>
    public enum InsertedCardType
    {
        None = 0,
        DriverCard = 1,
        WorkshopCard = 2,
        ControlCard = 3,
        CompanyCard = 4
    }

    public enum LoadType
    {
        Undefined = 0,
        Goods = 1,
        Passengers = 2
    }

    public enum ManualInput
    {
        NoEntry = 0,
        ManualEntries = 1
    }

    public enum PositionAuthenticationStatus
    {
        NotAuthenticated = 0,
        Authenticated = 1
    }

    /// <summary>
    /// Unknown at 0 is also the value of any RecordType field that was never assigned.
    /// </summary>
    public enum RecordType
    {
        Unknown = 0,
        ActivityChangeInfo = 1,
        CardSlotsStatus = 2,
        CurrentDateTime = 3,
        MemberStateCertificate = 4,
        OdometerValueMidnight = 5,
        DateOfDayDownloaded = 6,
        SensorPaired = 7,
        Signature = 8,
        SpecificConditionRecord = 9,
        VehicleIdentificationNumber = 10,
        VehicleRegistrationNumber = 11,
        VuCalibrationRecord = 12,
        VuCardIWRecord = 13,
        VuCardRecord = 14,
        VuCertificate = 15,
        VuCompanyLocksRecord = 16,
        VuControlActivityRecord = 17,
        VuDetailedSpeedBlock = 18,
        VuDownloadablePeriod = 19,
        VuDownloadActivityData = 20,
        VuEventRecord = 21,
        VuGNSSADRecord = 22,
        VuITSConsentRecord = 23,
        VuFaultRecord = 24,
        VuIdentification = 25,
        VuOverSpeedingControlData = 26,
        VuOverSpeedingEventRecord = 27,
        VuPlaceDailyWorkPeriodRecord = 28,
        VuTimeAdjustmentGNSSRecord = 29,
        VuTimeAdjustmentRecord = 30,
        VuPowerSupplyInterruptionRecord = 31,
        SensorPairedRecord = 32,
        SensorExternalGNSSCoupledRecord = 33,
        VuBorderCrossingRecord = 34,
        VuLoadUnloadRecord = 35,
        VehicleRegistrationIdentification = 36
    }

    public enum Slot
    {
        Driver = 0,
        CoDriver = 1
    }

    public enum SpecificConditionType
    {
        OutOfScopeBegin = 1,
        OutOfScopeEnd = 2,
        FerryTrainCrossingBegin = 3,
        FerryTrainCrossingEnd = 4
    }

    /// <summary>
    /// Beyond DriverCard and WorkshopCard, these numbers differ from EquipmentType for the same
    /// names: VehicleUnit is 3 here but 6 there, and vTachDriverKey is 4 here but 0xAA there, so
    /// converting between the two enums through their integer values gives a different type name.
    /// </summary>
    public enum Types
    {
        Unknown = 0,
        DriverCard = 1,
        WorkshopCard = 2,
        VehicleUnit = 3,
        vTachDriverKey = 4,
        ControlCard = 5,
        CompanyCard = 6,
    }

    public enum Generation
    {
        Reserved = 0,
        Generation1 = 1,
        Generation2 = 2
    }

    public enum OperationType
    {
        LoadOperation = 1,
        UnloadOperation = 2,
        SimultaneousLoadUnloadOperation = 3
    }

    public enum VDOBrakingEventRecordType
    {
        LargeDeceleration = 1,
        VehicleMotionless = 2
    }

    /// <summary>
    /// No member has an explicit value, so they number in declaration order: Unsigned 0, Error 1,
    /// Failed 2, Success 3; inserting a member shifts the values of every member after it.
    /// </summary>
    public enum VerifyResult
    {

        /// <summary>
        /// File is not signed
        /// </summary>
        Unsigned,

        /// <summary>
        /// There was error
        /// </summary>
        Error,

        /// <summary>
        /// Signature verification failed
        /// </summary>
        Failed,

        /// <summary>
        /// Signature verification succeeded
        /// </summary>
        Success
    }

    /// <summary>
    /// Generation1Supported is 0, so a default value reads as supported.
    /// </summary>
    public enum VUAbility
    {
        Generation1Supported = 0,
        Generation1NotSupported = 1
    }
}
