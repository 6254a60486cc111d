-- Cleans the MSMQ subscriptions after the computer's name changed in a distributed deployment
-- (ExecuteSqlTask, "Clean msmq subscriptions"): the subscriptions that the MassTransit runtime
-- services keep in ZENVAFENRuntimeServices name the old machine's queues, so they are removed and
-- each service subscribes again when it starts.
IF OBJECT_ID(N'[ZENVAFENRuntimeServices].[dbo].[SubscriptionSaga]') IS NOT NULL
    DELETE FROM [ZENVAFENRuntimeServices].[dbo].[SubscriptionSaga];
IF OBJECT_ID(N'[ZENVAFENRuntimeServices].[dbo].[SubscriptionClientSaga]') IS NOT NULL
    DELETE FROM [ZENVAFENRuntimeServices].[dbo].[SubscriptionClientSaga];
