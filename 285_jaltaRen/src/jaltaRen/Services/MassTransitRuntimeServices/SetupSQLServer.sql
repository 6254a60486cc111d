CREATE TABLE [dbo].[SubscriptionClientSaga] (
    [CorrelationId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ControlUri] NVARCHAR(255) NULL,
    [DataUri] NVARCHAR(255) NULL
)
GO
CREATE TABLE [dbo].[SubscriptionSaga] (
    [CorrelationId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ClientId] UNIQUEIDENTIFIER NOT NULL,
    [EndpointUri] NVARCHAR(255) NULL,
    [MessageName] NVARCHAR(255) NULL
)
GO
