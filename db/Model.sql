-- A model's own database (one per model, named as ModelsList.ModelName).
-- ModelData and ModelDensity carry one float column per measurement of the model: the variables of the
-- model XML in ModelVersions. Add them where the comments say, e.g. for variables Flow and Pressure:
--   [Flow] float NULL, [Pressure] float NULL,

-- Its measurements start at the 7th column: frmAllMeasurements and ChartsViewer read them from index 6 on.
CREATE TABLE dbo.ModelData (
    TimeStamp datetime NOT NULL,
    LastProcessTime datetime NULL,
    Status int NULL,
    UserTag int NULL,
    Similarity int NULL,
    RelativeSimilarity float NULL
    -- , <measurement> float NULL ... one per variable of the model
);

CREATE TABLE dbo.ModelDensity (
    TimeStamp datetime NOT NULL,
    RelativeSimilarity float NULL
    -- , <measurement> float NULL ... one per variable of the model
);

CREATE TABLE dbo.ModelVersions (
    Id int IDENTITY(1,1) NOT NULL,
    TimeStamp datetime NOT NULL,
    ModelXML nvarchar(max) NULL
);

CREATE TABLE dbo.ModelEvents (
    Id int IDENTITY(1,1) NOT NULL,
    PendingTimeStamp datetime NULL,
    TriggerTimeStamp datetime NULL,
    CloseTimeStamp datetime NULL,
    CLassificationTimeStamp datetime NULL,
    LastUpdateTimeStamp datetime NULL,
    EventStatus int NULL,
    EventSeverity int NULL,
    AlarmFlages int NULL,
    EventDetails nvarchar(max) NULL,
    SystemDetails nvarchar(max) NULL,
    UserDetails nvarchar(max) NULL,
    UserClassification int NULL,
    SystemClassification int NULL,
    EventGroupClassification int NULL,
    SystemEventGroupClassification int NULL
);

CREATE TABLE dbo.ModelAlertPolicy (
    Id int IDENTITY(1,1) NOT NULL,
    AlarmTypeKey int NOT NULL,
    AlertKey nvarchar(256) NOT NULL,
    Active int NULL,
    Delay int NULL,
    OperationWait int NULL,
    DelayAfterClose int NULL,
    NotificationPolicy int NULL,
    P1 float NULL,
    P2 float NULL,
    P3 float NULL,
    BaseSeverity int NULL DEFAULT 0,
    BlockOnRule nvarchar(max) NULL,
    BlockOffRule nvarchar(max) NULL,
    AutoTune int NULL,
    AutoCalibrationStr nvarchar(max) NULL,
    BMLimit float NULL,
    BADDistance float NULL,
    AvgPerWeek float NULL,
    StDevPerWeek float NULL,
    CountPerWeek nvarchar(max) NULL,
    History_TP int NULL,
    History_FP int NULL,
    History_FN int NULL,
    History_NC int NULL,
    History_OT int NULL,
    UserClassification int NULL
);

CREATE TABLE dbo.ModelAlertPolicyHistory (
    Id int IDENTITY(1,1) NOT NULL,
    TimeStamp datetime NOT NULL,
    AlarmTypeKey int NOT NULL,
    AlertKey nvarchar(256) NOT NULL,
    Active int NULL,
    Delay int NULL,
    OperationWait int NULL,
    DelayAfterClose int NULL,
    NotificationPolicy int NULL,
    P1 float NULL,
    P2 float NULL,
    P3 float NULL,
    BaseSeverity int NULL,
    BlockOnRule nvarchar(max) NULL,
    BlockOffRule nvarchar(max) NULL
);

CREATE TABLE dbo.ModelAlerts (
    Id int IDENTITY(1,1) NOT NULL,
    TimeStamp datetime NOT NULL,
    AlertKey nvarchar(256) NULL,
    AlertTypeKey int NULL,
    age int NULL
);

CREATE TABLE dbo.ModelMulti (
    TimeStamp datetime NOT NULL,
    Similarity int NULL,
    RelativeSimilarity float NULL,
    Topology float NULL,
    Distance float NULL,
    BADDistance float NULL,
    BM float NULL,
    PR float NULL,
    LH float NULL,
    Combination nvarchar(max) NULL
);

CREATE TABLE dbo.ModelParameters (
    ParameterId int NOT NULL,
    ParameterDescription nvarchar(256) NULL,
    ParameterValue nvarchar(max) NULL
);

CREATE TABLE dbo.ModelRules (
    Id int IDENTITY(1,1) NOT NULL,
    RuleTag nvarchar(256) NULL,
    RuleDescription nvarchar(max) NULL,
    RuleStatus int NULL,
    RuleLogic nvarchar(max) NULL
);

CREATE TABLE dbo.ManualQualitySamples (
    TimeStamp datetime NOT NULL,
    SampleCount int NULL,
    FreeCL float NULL,
    TotalCL float NULL,
    Turbidity float NULL
);

CREATE TABLE dbo.VarColorScale (
    VarName nvarchar(256) NOT NULL,
    VarColor nvarchar(64) NULL,
    MinScale float NULL,
    MaxScale float NULL
);

CREATE TABLE dbo.RulesHitRatio (
    SiteName nvarchar(128) NULL,
    RuleNumber int NULL,
    SystemClassification int NULL,
    UserClassification int NULL,
    UserLimitsViolation int NULL
);
