-- The Call Center Manager's SQL Server database, PrileDorDialer: every table the dashboard
-- and the Predictive Dialer read or write, with the rows a new installation starts with.
CREATE TABLE [dbo].[AISRecords](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[AISPhoneNumber] [nvarchar](50) NULL,
	[AccountID] [nvarchar](50) NULL,
	[FirstName] [nvarchar](100) NULL,
	[LastName] [nvarchar](100) NULL,
	[AccountPhoneNumber] [nvarchar](50) NULL,
	[SocialSecurityNumber] [nvarchar](50) NULL,
	[DateOfBirth] [nvarchar](50) NULL,
	[RecordProcessed] [int] NULL,
	[ProcessedDateTime] [datetime] NULL,
	[Result] [nvarchar](100) NULL,
	[ASRText] [nvarchar](255) NULL,
	[CallSystemStatus] [nvarchar](100) NULL,
	[Disposition] [nvarchar](100) NULL,
	[CallList] [nvarchar](50) NULL,
	[Address1] [nvarchar](150) NULL,
	[Address2] [nvarchar](150) NULL,
	[City] [nvarchar](100) NULL,
	[State] [nvarchar](50) NULL,
	[Zip] [nvarchar](20) NULL,
	[Country] [nvarchar](50) NULL,
	[Comments] [nvarchar](1000) NULL,
	[AgentExtension] [nvarchar](10) NULL,
	[CustomField1] [nvarchar](255) NULL,
	[CustomField2] [nvarchar](255) NULL,
	[CustomField3] [nvarchar](255) NULL,
	[CustomField4] [nvarchar](255) NULL,
	[CustomField5] [nvarchar](255) NULL,
	[CustomField6] [nvarchar](255) NULL,
	[GroupName] [nvarchar](50) NULL,
	[Campaign] [nvarchar](50) NULL,
	[ImportDateTime] [datetime] NULL,
	[PriorityValue] [int] NULL,
	[SurveyOption] [nvarchar](50) NULL,
	[Recording] [nvarchar](255) NULL,
	[WaitDays] [nvarchar](3) NULL,
	[EmailAddress] [nvarchar](100) NULL,
	[AgentAssignedExt] [nvarchar](5) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[AISRecordsBackupTable](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[AISPhoneNumber] [nvarchar](50) NULL,
	[AccountID] [nvarchar](50) NULL,
	[FirstName] [nvarchar](100) NULL,
	[LastName] [nvarchar](100) NULL,
	[AccountPhoneNumber] [nvarchar](50) NULL,
	[SocialSecurityNumber] [nvarchar](50) NULL,
	[DateOfBirth] [nvarchar](50) NULL,
	[RecordProcessed] [int] NULL,
	[ProcessedDateTime] [datetime] NULL,
	[Result] [nvarchar](100) NULL,
	[ASRText] [nvarchar](255) NULL,
	[CallSystemStatus] [nvarchar](100) NULL,
	[Disposition] [nvarchar](100) NULL,
	[CallList] [nvarchar](50) NULL,
	[Address1] [nvarchar](150) NULL,
	[Address2] [nvarchar](150) NULL,
	[City] [nvarchar](100) NULL,
	[State] [nvarchar](50) NULL,
	[Zip] [nvarchar](20) NULL,
	[Country] [nvarchar](50) NULL,
	[Comments] [nvarchar](1000) NULL,
	[AgentExtension] [nvarchar](10) NULL,
	[CustomField1] [nvarchar](255) NULL,
	[CustomField2] [nvarchar](255) NULL,
	[CustomField3] [nvarchar](255) NULL,
	[CustomField4] [nvarchar](255) NULL,
	[CustomField5] [nvarchar](255) NULL,
	[CustomField6] [nvarchar](255) NULL,
	[GroupName] [nvarchar](50) NULL,
	[Campaign] [nvarchar](50) NULL,
	[ImportDateTime] [datetime] NULL,
	[PriorityValue] [int] NULL,
	[SurveyOption] [nvarchar](50) NULL,
	[Recording] [nvarchar](255) NULL,
	[WaitDays] [nvarchar](3) NULL,
	[EmailAddress] [nvarchar](100) NULL,
	[AgentAssignedExt] [nvarchar](5) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[CallLists](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[CallListName] [nvarchar](50) NULL,
	[Selected] [int] NULL,
	[Date] [datetime] NULL,
	[Records] [int] NULL,
	[GroupName] [nvarchar](50) NULL,
	[RecordsProcessed] [int] NULL,
	[Status] [nvarchar](20) NULL,
	[Campaign] [nvarchar](50) NULL,
	[CallListReprocessed] [nvarchar](1) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[CallListsBackupTable](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[CallListName] [nvarchar](50) NULL,
	[Selected] [int] NULL,
	[Date] [datetime] NULL,
	[Records] [int] NULL,
	[GroupName] [nvarchar](50) NULL,
	[RecordsProcessed] [int] NULL,
	[Status] [nvarchar](20) NULL,
	[Campaign] [nvarchar](50) NULL,
	[CallListReprocessed] [nvarchar](1) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[CallRecords](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[TelNumberDialed] [nvarchar](50) NULL,
	[CallStartTime] [datetime] NULL,
	[CallEndTime] [datetime] NULL,
	[CallLength] [int] NULL,
	[CallTermStatus] [nvarchar](50) NULL,
	[CallChannel] [int] NULL,
	[NumberOfEnquiries] [int] NULL,
	[CallRecordID] [int] NULL,
	[Disposition] [nvarchar](100) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[ChannelStatus](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[ChannelID] [int] NULL,
	[RecordId] [int] NULL,
	[FirstName] [nvarchar](100) NULL,
	[EnquiryNoPerChannel] [int] NULL,
	[ChannelStatus] [nvarchar](50) NULL,
	[ASRText] [nvarchar](255) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[SystemStatus](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[SystemID] [int] NULL,
	[SystemStartStopFlag] [int] NULL,
	[SystemStatus] [nvarchar](50) NULL,
	[Reason] [nvarchar](255) NULL,
	[TotalsCalls] [int] NULL,
	[TotalEnquiries] [int] NULL,
	[ImportantInformation] [nvarchar](1000) NULL,
	[DisconnectAllCallsFlag] [int] NULL,
	[TrialLoad] [nvarchar](1) NULL,
	[LoadDate] [datetime] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[Adi](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Max] [nvarchar](50) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[AdiInstances](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[MACAddress] [nvarchar](50) NULL,
	[IPAddress] [nvarchar](50) NULL,
	[Extension] [nvarchar](10) NULL,
	[Status] [nvarchar](50) NULL,
	[LastUpdated] [datetime] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[Agents](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Extension] [nvarchar](10) NULL,
	[Username] [nvarchar](50) NULL,
	[Password] [nvarchar](50) NULL,
	[LoginRequired] [int] NULL,
	[CallCenterManagerFlag] [int] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[AgentGroups](
	[GroupID] [int] IDENTITY(1,1) NOT NULL,
	[GroupName] [nvarchar](50) NULL,
	[Enabled] [int] NULL,
	[CallerID] [nvarchar](25) NULL,
	[UseSIPCID] [int] NULL,
	[HuntStrategy] [nvarchar](50) NULL,
	[SimChannels] [int] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[ChannelGroupMapping](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Channel] [int] NULL,
	[GroupID] [int] NULL,
	[GroupName] [nvarchar](50) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[PhoneSystemExtList](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Extension] [nvarchar](10) NULL,
	[GroupName] [nvarchar](50) NULL,
	[Status] [nvarchar](20) NULL,
	[Processed] [int] NULL,
	[RecordIdTransferred] [int] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[Dispositions](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Description] [nvarchar](100) NULL,
	[MarkComplete] [int] NULL,
	[CallRule] [nvarchar](100) NULL,
	[WaitDays] [nvarchar](3) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[Scripts](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[ScriptName] [nvarchar](50) NULL,
	[ScriptText] [nvarchar](max) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[EmailList](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[EmailName] [nvarchar](50) NULL,
	[EmailMessage] [nvarchar](max) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[ConfigurationSettings](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[CallRate] [int] NULL,
	[CallAnswerTimeout] [int] NULL,
	[CallTimeout] [int] NULL,
	[Disposition] [nvarchar](50) NULL,
	[MinDelayBetweenDisconnectedCalls] [nvarchar](3) NOT NULL DEFAULT '0'
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[StartStopTimes](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[StartTime] [datetime] NULL,
	[EndTime] [datetime] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[SIPServerRegistration](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[OutSIPRegSIPServer] [nvarchar](100) NULL,
	[OutSIPRegUserID] [nvarchar](100) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[ASRKeywords](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Keyword] [nvarchar](100) NULL,
	[Enable] [int] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[CustomFields](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[CustomFieldName1] [nvarchar](100) NULL,
	[CustomFieldName2] [nvarchar](100) NULL,
	[CustomFieldName3] [nvarchar](100) NULL,
	[CustomFieldName4] [nvarchar](100) NULL,
	[CustomFieldNameAdditional1] [nvarchar](100) NULL,
	[CustomFieldNameAdditional2] [nvarchar](100) NULL,
	[CustomFieldNameAdditional3] [nvarchar](100) NULL,
	[CustomFieldNameAdditional4] [nvarchar](100) NULL,
	[CustomFieldNameAdditional5] [nvarchar](100) NULL,
	[CustomFieldNameAdditional6] [nvarchar](100) NULL,
	[CustomFieldNameAdditional7] [nvarchar](100) NULL,
	[CustomFieldNameAdditional8] [nvarchar](100) NULL,
	[CustomFieldNameAdditional9] [nvarchar](100) NULL,
	[CustomFieldNameAdditional10] [nvarchar](100) NULL,
	[CustomFieldNameAdditional11] [nvarchar](100) NULL,
	[CustomFieldNameAdditional12] [nvarchar](100) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[AgentsActivityLog](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Extension] [nvarchar](10) NULL,
	[ActivityDateTime] [datetime] NULL,
	[Activity] [nvarchar](500) NULL,
	[RecordID] [int] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[InstantMessaging](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[MessageDateTime] [datetime] NULL,
	[FromAgent] [nvarchar](10) NULL,
	[ToAgent] [nvarchar](10) NULL,
	[Message] [nvarchar](512) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[AgentInterfaceLanguage](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[Language] [nvarchar](100) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[Scheduling](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[CallList] [nvarchar](50) NULL,
	[Action] [nvarchar](60) NULL,
	[Disposition] [nvarchar](100) NULL,
	[Occurrence] [nvarchar](10) NULL,
	[Day] [nvarchar](15) NULL,
	[Time] [nvarchar](15) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[CompanyInformation](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[CompanyName] [nvarchar](150) NULL,
	[Address] [nvarchar](300) NULL,
	[City] [nvarchar](150) NULL,
	[StateProvince] [nvarchar](150) NULL,
	[Country] [nvarchar](150) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[TimeZones](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[AreaCode] [nvarchar](10) NULL,
	[TimeZone] [nvarchar](10) NULL,
	[StartTime] [int] NULL,
	[EndTime] [int] NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[DoNotCallList](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[PhoneNumber] [nvarchar](50) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[Campaigns](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[CampaignName] [nvarchar](50) NULL,
	[CampaignCallerID] [nvarchar](25) NULL
) ON [PRIMARY]
GO
CREATE TABLE [dbo].[SurveyQuestions](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Question] [nvarchar](500) NULL
) ON [PRIMARY]
GO
INSERT INTO SystemStatus (SystemID, SystemStartStopFlag, SystemStatus, Reason, TotalsCalls, TotalEnquiries, ImportantInformation, DisconnectAllCallsFlag, TrialLoad, LoadDate) VALUES (1, 0, 'STOPPED', '', 0, 0, '', 0, '1', GETDATE())
GO
INSERT INTO ConfigurationSettings (CallRate, CallAnswerTimeout, CallTimeout, Disposition, MinDelayBetweenDisconnectedCalls) VALUES (0, 30, 0, '', '0')
GO
INSERT INTO CustomFields (CustomFieldName1, CustomFieldName2, CustomFieldName3, CustomFieldName4) VALUES ('Custom Field 1', 'Custom Field 2', 'Custom Field 3', 'Custom Field 4')
GO
INSERT INTO AgentInterfaceLanguage (Language) VALUES ('English')
GO
INSERT INTO Adi (Max) VALUES ('EEEE')
GO
