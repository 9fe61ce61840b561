-- The host's tables, as far as the plug-in and the host's library stand-in use them (SQLite, T-SQL type names).
CREATE TABLE Stock (Id INTEGER PRIMARY KEY, Name nvarchar(100) NOT NULL);
CREATE TABLE TaxYear (Id INTEGER PRIMARY KEY, Name nvarchar(50) NOT NULL, CurrencyId int NOT NULL, BookingExchangeType int NOT NULL);
CREATE TABLE StockVoucherFile (Id INTEGER PRIMARY KEY, StockId int NOT NULL REFERENCES Stock (Id), TaxYearId int NOT NULL REFERENCES TaxYear (Id));
CREATE TABLE StockVoucherFileUser (StockVoucherFileId int NOT NULL REFERENCES StockVoucherFile (Id), UserId int NOT NULL, PRIMARY KEY (StockVoucherFileId, UserId));
CREATE TABLE StockMoveBookingType (Id INTEGER PRIMARY KEY, Name nvarchar(100) NOT NULL, Direction int NOT NULL);
CREATE TABLE Measure (Id INTEGER PRIMARY KEY, Sign nvarchar(10) NOT NULL);
CREATE TABLE Product (Id INTEGER PRIMARY KEY, MeasureId int REFERENCES Measure (Id), CostPrice decimal(18,4), StockCurrencyId int NOT NULL);
CREATE TABLE ProductName (ProductId int NOT NULL REFERENCES Product (Id), Language nvarchar(10) NOT NULL, Name nvarchar(200) NOT NULL, PRIMARY KEY (ProductId, Language));
CREATE TABLE ProductOperation (ProductId int PRIMARY KEY REFERENCES Product (Id), CurrencyId int NOT NULL, Wage decimal(18,4));
CREATE TABLE ProductOperationInputProduct (ProductId int NOT NULL REFERENCES ProductOperation (ProductId), InputProductId int NOT NULL REFERENCES Product (Id), Quantity decimal(18,4) NOT NULL);
CREATE TABLE ProductOperationByProduct (ProductId int NOT NULL REFERENCES ProductOperation (ProductId), ByProductId int NOT NULL REFERENCES Product (Id), Quantity decimal(18,4) NOT NULL);
CREATE TABLE ExchangeRate (Date datetime NOT NULL, TypeId int NOT NULL, FromCurrencyId int NOT NULL, ToCurrencyId int NOT NULL, Rate decimal(18,6) NOT NULL);
CREATE TABLE Avatar (Id INTEGER PRIMARY KEY, TypeId int NOT NULL);
CREATE TABLE AvatarRelation (Id INTEGER PRIMARY KEY, FromAvatarId int NOT NULL REFERENCES Avatar (Id) ON DELETE CASCADE, ToAvatarId int NOT NULL REFERENCES Avatar (Id) ON DELETE CASCADE,
    TypeId int NOT NULL, Created datetime NOT NULL, Name nvarchar(200), IsDefault bit NOT NULL);
CREATE TABLE StockMove (Id INTEGER PRIMARY KEY, AvatarId int NOT NULL REFERENCES Avatar (Id) ON DELETE CASCADE, StockId int NOT NULL REFERENCES Stock (Id),
    StockVoucherFileId int NOT NULL REFERENCES StockVoucherFile (Id), Direction int NOT NULL, TypeId int, IsGenerated bit, LayerId int, MoveDate datetime,
    CompletionDate datetime, OrdinalNumber int, CurrencyId int, TransactionTypeId int, CancellationState int, Name nvarchar(50), Reference nvarchar(50),
    InputFormat int, StockMoveBookingTypeId int REFERENCES StockMoveBookingType (Id), Rate decimal(18,6), timestamp rowversion NOT NULL DEFAULT (randomblob(8)));
CREATE TABLE Move (Id INTEGER PRIMARY KEY, StockMoveId int NOT NULL REFERENCES StockMove (Id) ON DELETE CASCADE, ProductId int NOT NULL REFERENCES Product (Id),
    Quantity decimal(18,4) NOT NULL, BillPrice decimal(18,4), UnitPrice decimal(18,4), OrdinalNumber int, Rate decimal(18,6), MeasureName nvarchar(10));
CREATE TABLE PluginParam (Id uniqueidentifier PRIMARY KEY, Value ntext);
CREATE TABLE SystemProfile (Name nvarchar(100) PRIMARY KEY, Value ntext);
