-- MindsetDetectorSystem: the list of models (sites) and the commands queued for the detector service.
CREATE TABLE dbo.ModelsList (
    ModelName nvarchar(128) NOT NULL,          -- also the name of the model's own database (db/Model.sql)
    ModelDescription nvarchar(512) NULL,
    Domain nvarchar(128) NULL,
    ModelStatus int NOT NULL DEFAULT 0,        -- listed when > 0
    ModelAlarmStatus int NULL,
    SiteType int NULL,
    GIS_Lat real NULL,
    GIS_Lon real NULL,
    LastProcessedTimeStamp datetime NULL
);

CREATE TABLE dbo.ExternalCommands (
    Id int IDENTITY(1,1) NOT NULL,
    ModelName nvarchar(128) NOT NULL,
    CommandCode int NOT NULL                   -- 3 = run, 4 = pause
);

CREATE TABLE dbo.VarColorScale (
    VarName nvarchar(256) NOT NULL,
    VarColor nvarchar(64) NULL,
    MinScale float NULL,
    MaxScale float NULL
);
