-- EDSPatterns: saved event patterns, their scan results and settings.
-- Each pattern N keeps its curve in a table P_<N as 00000>, which the program drops and makes itself:
--   CREATE TABLE [dbo].[P_00001] ([Id] [int] IDENTITY(1,1) NOT NULL, [TimeStamp] [datetime] NOT NULL, [TheVal] [float] NOT NULL) ON [PRIMARY]

CREATE TABLE dbo.PatternsList (
    Id int IDENTITY(1,1) NOT NULL,
    PatternTag nvarchar(256) NOT NULL,
    Description nvarchar(max) NULL,
    ModelName nvarchar(128) NULL,
    Measurement nvarchar(128) NULL,
    Status int NULL,
    Type int NULL,
    StartTimeStamp datetime NULL,
    EndTimeStamp datetime NULL,
    DisplayStartTime datetime NULL,
    DisplayEndTime datetime NULL,
    YAxisScaleMethod int NULL,
    YMinManual float NULL,
    YMaxManual float NULL,
    Properties nvarchar(max) NULL
);

CREATE TABLE dbo.AutoRunResults (
    Id int IDENTITY(1,1) NOT NULL,
    PatternTag nvarchar(256) NULL,
    Measurement nvarchar(128) NULL,
    ModelName nvarchar(128) NULL,
    StartTimeStamp datetime NULL,
    EndTimeStamp datetime NULL,
    UserPositiveIndication int NULL,
    MaxDTWDeviation float NULL,
    DateOfRun datetime NULL,
    DTWTriggerValues float NULL,
    RelatedEventId int NULL
);

CREATE TABLE dbo.Pattern_Auto_Parameters (
    ParameterName nvarchar(128) NOT NULL,      -- SCAN_SCHEDULE, SCAN_SCHEDULE_HOUR, SCAN_EVERY_X_MINUTES, SCAN_LAST_X_HOURS, ...
    ParameterValue nvarchar(max) NULL
);

CREATE TABLE dbo.ModelsScanList (
    ModelName nvarchar(128) NOT NULL,
    Status int NULL
);

-- The automatic scan settings that frmPatterns reads and updates (the program only updates existing rows)
INSERT INTO dbo.Pattern_Auto_Parameters (ParameterName, ParameterValue) VALUES ('SCAN_SCHEDULE', '0');
INSERT INTO dbo.Pattern_Auto_Parameters (ParameterName, ParameterValue) VALUES ('SCAN_SCHEDULE_HOUR', '0');
INSERT INTO dbo.Pattern_Auto_Parameters (ParameterName, ParameterValue) VALUES ('SCAN_EVERY_X_MINUTES', '60');
INSERT INTO dbo.Pattern_Auto_Parameters (ParameterName, ParameterValue) VALUES ('SCAN_LAST_X_HOURS', '0');
INSERT INTO dbo.Pattern_Auto_Parameters (ParameterName, ParameterValue) VALUES ('SCAN_LAST_X_HOURS_VAL', '24');
INSERT INTO dbo.Pattern_Auto_Parameters (ParameterName, ParameterValue) VALUES ('SCAN_STARTDATE', '');
INSERT INTO dbo.Pattern_Auto_Parameters (ParameterName, ParameterValue) VALUES ('SCAN_ENDDATE', '');
