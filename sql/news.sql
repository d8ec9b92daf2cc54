-- 新闻（天气预报），由其他系统写入，LED 发送程序读取
CREATE TABLE [dbo].[news] (
    [n_content] nvarchar(1000) NULL,
    [n_data] datetime NULL
)
GO
