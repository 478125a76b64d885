-- SpatialModels: spatial pair/triplet models, what they publish and their alarms.
-- Each pair object N has a table Predictions_<N as 00000> and each triplet object N a table
-- Triplet_<N as 00000>, made when the object is made, e.g.:
--   CREATE TABLE dbo.Predictions_00001 (id int IDENTITY(1,1) NOT NULL, TimeStamp datetime NOT NULL, ActualValue float NULL,
--       PredictedValue float NULL, LowLimit float NULL, HighLimit float NULL, AlarmAgeMinutes int NULL);
--   CREATE TABLE dbo.Triplet_00001 (id int IDENTITY(1,1) NOT NULL, TimeStamp datetime NOT NULL, Calc_T float NULL,
--       AVG_T float NULL, Critical_T float NULL, AlarmAgeMinutes int NULL);

CREATE TABLE dbo.SPAObjects (
    Id int IDENTITY(1,1) NOT NULL,
    SPAObjectType int NULL,                    -- 1 = pair
    SPADescription nvarchar(512) NULL,
    SPAXMLDetails nvarchar(max) NULL,
    SPAStatus int NULL,
    SPACluster nvarchar(128) NULL,
    SPA_Regim int NULL,
    StationAName nvarchar(128) NULL,
    StationBName nvarchar(128) NULL,
    StationCName nvarchar(128) NULL,
    SPAMeasurement1 nvarchar(128) NULL,
    SPAMeasurement2 nvarchar(128) NULL,
    SPAMeasurement3 nvarchar(128) NULL,
    LastLearningTimestamp datetime NULL,
    LastTestingTimestamp datetime NULL,
    LastWhatIfTimeStamp datetime NULL,
    RangeReduction float NULL
);

CREATE TABLE dbo.PublishPairs (
    id int NOT NULL,                           -- SPAObjects.Id
    SPA_Cluster nvarchar(128) NULL,
    SPA_ObjectType int NULL,
    SPA_Status int NULL,
    StationA nvarchar(128) NULL,
    StationB nvarchar(128) NULL,
    LeadingStation nvarchar(128) NULL,
    Units nvarchar(64) NULL,
    Measurment nvarchar(128) NULL,
    LastRecordTimeStamp datetime NULL,
    PredictionLowLimit float NULL,
    PredictionHighLimit float NULL,
    PredictedValue float NULL,
    ActualValue float NULL,
    User_Low float NULL,
    User_High float NULL,
    LastCPU float NULL,
    Remarks nvarchar(max) NULL,
    DelayTime int NULL,
    AlarmLimitsViolation_AgeMinutes int NULL
);

CREATE TABLE dbo.PublishTriplets (
    id int NOT NULL,                           -- SPAObjects.Id
    SPA_Cluster nvarchar(128) NULL,
    SPA_ObjectType int NULL,
    SPA_Status int NULL,
    StationA nvarchar(128) NULL,
    StationB nvarchar(128) NULL,
    StationC nvarchar(128) NULL,
    ModelTime datetime NULL,
    Critical_T float NULL,
    Last_T float NULL,
    Average_T float NULL,
    AlarmTriplets_AgeMinutes int NULL,
    LastCPU float NULL,
    Triplet_Description nvarchar(512) NULL,
    Measurement nvarchar(128) NULL
);

CREATE TABLE dbo.SPA_Current_Alarms (
    Object_Id int NOT NULL,                    -- SPAObjects.Id
    Object_Tag nvarchar(256) NULL,
    StationA nvarchar(128) NULL,
    StationB nvarchar(128) NULL,
    StationC nvarchar(128) NULL,
    StartTimeStamp datetime NULL,
    TriggerTimeStamp datetime NULL,
    LastUpdateTimeStamp datetime NULL,
    AlarmAge int NULL,
    LimitsViolation int NULL,
    NoData int NULL,
    PoorPrediction int NULL,
    PoorSPALimits int NULL,
    Triplet_T_Value int NULL,
    Notes nvarchar(max) NULL
);

CREATE TABLE dbo.SPA_Historical_Alarms (
    Object_Id int NOT NULL,                    -- SPAObjects.Id
    Object_Type int NULL,                      -- 1 = pair
    Object_Tag nvarchar(256) NULL,
    SPAMeasurement2 nvarchar(128) NULL,
    StationA nvarchar(128) NULL,
    StationB nvarchar(128) NULL,               -- a ModelsList.ModelName
    StationC nvarchar(128) NULL,
    StartTimeStamp datetime NULL,
    TriggerTimeStamp datetime NULL,
    EndTimeStamp datetime NULL,
    LastUpdateTimeStamp datetime NULL,
    AlarmAge int NULL,
    LimitsViolation int NULL,
    NoData int NULL,
    PoorPrediction int NULL,
    PoorSPALimits int NULL,
    Triplet_T_Value int NULL
);
