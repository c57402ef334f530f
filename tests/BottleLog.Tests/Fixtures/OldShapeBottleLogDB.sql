-- A BottleLog database of the old shape, before migrations 1-5: old table and column names,
-- plain-text passwords and the shop-wide low-stock limit in Settings.
CREATE DATABASE [BottleLogDB];
GO
USE [BottleLogDB];
GO
CREATE TABLE [dbo].[Drugs] (
    [DrugId] INT NOT NULL PRIMARY KEY,
    [DrugName] NVARCHAR(200) NOT NULL,
    [ItemCategory] NVARCHAR(50) NULL,
    [ItemSpecification] NVARCHAR(50) NULL,
    [DrugStock] INT NOT NULL,
    [ItemBarcode] NVARCHAR(100) NULL,
    [ItemPrice] DECIMAL(18, 2) NOT NULL,
    [ItemActualPrice] DECIMAL(18, 2) NOT NULL,
    [ItemLocalCode] NVARCHAR(50) NULL,
    [NoOfBottles] INT NOT NULL,
    [Status] BIT NOT NULL,
    [DateOfRemoved] DATE NULL
);
CREATE TABLE [dbo].[Load] ([Id] INT NOT NULL PRIMARY KEY, [DrugId] INT NOT NULL, [date] DATE NOT NULL, [quantity] INT NOT NULL, [DrugStockInCase] INT NULL);
CREATE TABLE [dbo].[Consume] ([Id] INT NOT NULL PRIMARY KEY, [ItemId] INT NOT NULL, [date] DATE NOT NULL, [consume] INT NOT NULL, [sellingPrice] DECIMAL(18, 2) NOT NULL, [actualPrice] DECIMAL(18, 2) NOT NULL);
CREATE TABLE [dbo].[DailyBalanceStock] ([B_Id] INT NOT NULL PRIMARY KEY, [ItemId] INT NOT NULL, [date] DATE NOT NULL, [OpeningBalance] INT NOT NULL, [ClosingBalance] INT NOT NULL);
CREATE TABLE [dbo].[MonthlyBalanceStock] ([B_Id] INT NOT NULL PRIMARY KEY, [ItemId] INT NOT NULL, [date] DATE NOT NULL, [OpeningBalance] INT NOT NULL, [ClosingBalance] INT NOT NULL);
CREATE TABLE [dbo].[Credentials] ([CrId] INT NOT NULL PRIMARY KEY, [Username] NVARCHAR(50) NOT NULL, [Password] NVARCHAR(50) NULL);
CREATE TABLE [dbo].[ShopDetails] ([sh_id] INT NOT NULL PRIMARY KEY, [shopName] NVARCHAR(200) NULL, [shopAddress] NVARCHAR(300) NULL, [shopContactDetails] NVARCHAR(100) NULL, [shopLicenseNo] NVARCHAR(100) NULL);
CREATE TABLE [dbo].[Settings] ([Parameter] NVARCHAR(100) NOT NULL PRIMARY KEY, [Value] NVARCHAR(200) NULL);
INSERT INTO [dbo].[Drugs] VALUES (1, N'Old Monk', N'Strong', N'650ml', 40, N'4001', 130, 100, N'OM', 12, 1, NULL);
INSERT INTO [dbo].[Drugs] VALUES (2, N'Sula', N'Wine', N'750ml', 7, N'4002', 550, 400, N'SU', 6, 1, NULL);
INSERT INTO [dbo].[Load] VALUES (1, 1, '12/01/2026', 24, 2);
INSERT INTO [dbo].[Consume] VALUES (1, 1, '12/01/2026', 3, 130, 100);
INSERT INTO [dbo].[DailyBalanceStock] VALUES (1, 1, '12/01/2026', 19, 40);
INSERT INTO [dbo].[MonthlyBalanceStock] VALUES (1, 1, '12/01/2026', 19, 40);
INSERT INTO [dbo].[Credentials] VALUES (1, N'admin', N'oldadmin');
INSERT INTO [dbo].[Credentials] VALUES (2, N'counter', N'sell123');
INSERT INTO [dbo].[ShopDetails] VALUES (1, N'Old Shop', N'Main Road', N'555', N'L-42');
INSERT INTO [dbo].[Settings] VALUES (N'LowStockWarningLimit', N'8');
GO
