-- EDSPatternsTasks: the user and system classification of each rule hit per site (server report 17, User2SystemClassRatio).
CREATE TABLE dbo.RulesHitRatio (
    SiteName nvarchar(128) NULL,
    RuleNumber int NULL,
    SystemClassification int NULL,
    UserClassification int NULL,
    UserLimitsViolation int NULL
);
