-- BottleLog's database: every table under its current name, stamped at schema version 5 so a new
-- database runs no migration.
CREATE DATABASE [BottleLogDB];
GO
USE [BottleLogDB];
GO
CREATE TABLE [dbo].[Products] (
    [ProductId] INT NOT NULL PRIMARY KEY,
    [ProductName] NVARCHAR(200) NOT NULL,
    [Category] NVARCHAR(50) NULL,
    [Specification] NVARCHAR(50) NULL,
    [CurrentStock] INT NOT NULL DEFAULT 0,
    [Barcode] NVARCHAR(100) NULL,
    [PurchasePrice] DECIMAL(18, 2) NOT NULL DEFAULT 0,
    [SellingPrice] DECIMAL(18, 2) NOT NULL DEFAULT 0,
    [ItemCode] NVARCHAR(50) NULL,
    [BottlesPerCase] INT NOT NULL DEFAULT 1,
    [Status] BIT NOT NULL DEFAULT 1,
    [RemovedDate] DATE NULL,
    [MinStock] INT NOT NULL DEFAULT 5
);
CREATE TABLE [dbo].[PurchaseMaster] (
    [Id] INT NOT NULL PRIMARY KEY,
    [ProductId] INT NOT NULL,
    [date] DATE NOT NULL,
    [quantity] INT NOT NULL,
    [StockInCase] INT NULL
);
CREATE TABLE [dbo].[SaleMaster] (
    [Id] INT NOT NULL PRIMARY KEY,
    [ProductId] INT NOT NULL,
    [date] DATE NOT NULL,
    [QuantitySold] INT NOT NULL,
    [SellingPrice] DECIMAL(18, 2) NOT NULL,
    [PurchasePrice] DECIMAL(18, 2) NOT NULL
);
CREATE TABLE [dbo].[DailyBalanceStock] (
    [BalanceId] INT NOT NULL PRIMARY KEY,
    [ProductId] INT NOT NULL,
    [date] DATE NOT NULL,
    [OpeningBalance] INT NOT NULL,
    [ClosingBalance] INT NOT NULL
);
CREATE TABLE [dbo].[MonthlyBalanceStock] (
    [BalanceId] INT NOT NULL PRIMARY KEY,
    [ProductId] INT NOT NULL,
    [date] DATE NOT NULL,
    [OpeningBalance] INT NOT NULL,
    [ClosingBalance] INT NOT NULL
);
CREATE TABLE [dbo].[Users] (
    [UserId] INT NOT NULL PRIMARY KEY,
    [Username] NVARCHAR(50) NOT NULL,
    [Password] NVARCHAR(50) NULL,
    [PasswordHash] NVARCHAR(300) NULL,
    [StockScreen] BIT NULL,
    [SaleScreen] BIT NULL,
    [OCBalanceScreen] BIT NULL,
    [ReportsScreen] BIT NULL,
    [SettingsScreen] BIT NULL
);
CREATE TABLE [dbo].[ShopDetails] (
    [ShopId] INT NOT NULL PRIMARY KEY,
    [ShopName] NVARCHAR(200) NULL,
    [ShopAddress] NVARCHAR(300) NULL,
    [ShopContact] NVARCHAR(100) NULL,
    [ShopLicenseNo] NVARCHAR(100) NULL
);
CREATE TABLE [dbo].[Settings] (
    [Parameter] NVARCHAR(100) NOT NULL PRIMARY KEY,
    [Value] NVARCHAR(200) NULL
);
CREATE TABLE [dbo].[SchemaVersion] (
    [Version] INT NOT NULL
);
INSERT INTO [dbo].[ShopDetails] ([ShopId], [ShopName], [ShopAddress], [ShopContact], [ShopLicenseNo])
    VALUES (1, N'BottleLog Shop', N'', N'', N'');
INSERT INTO [dbo].[SchemaVersion] ([Version]) VALUES (5);
GO
