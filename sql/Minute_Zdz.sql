-- 自动站分钟数据，由其他系统写入，LED 发送程序读取
CREATE TABLE [dbo].[Minute_Zdz] (
    [StaId] nvarchar(20) NULL,
    [StaName] nvarchar(50) NULL,
    [FDate] datetime NULL,
    [DWDirection] float NULL,
    [DWSpeed] float NULL,
    [Temperature] float NULL,
    [ComHum] float NULL,
    [StaPres] float NULL,
    [MinuteRain] float NULL
)
GO
