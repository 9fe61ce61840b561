-- Demo data: user 1, tax years 2025 and 2026 (current, id 2) in HUF (1); EUR (2) at 400 HUF.
INSERT INTO SystemProfile (Name, Value) VALUES ('Data.Language.Default', 'hu');
INSERT INTO Stock (Id, Name) VALUES (1, 'Alkatrész raktár'), (2, 'Késztermék raktár'), (3, 'Melléktermék raktár');
INSERT INTO TaxYear (Id, Name, CurrencyId, BookingExchangeType) VALUES (1, '2025', 1, 1), (2, '2026', 1, 1);
INSERT INTO StockVoucherFile (Id, StockId, TaxYearId) VALUES (1, 1, 1), (2, 1, 2), (3, 2, 2), (4, 3, 2);
INSERT INTO StockVoucherFileUser (StockVoucherFileId, UserId) VALUES (1, 1), (2, 1), (3, 1), (4, 1);
INSERT INTO StockMoveBookingType (Id, Name, Direction) VALUES (1, 'Gyártási bevételezés', 1), (2, 'Gyártási kiadás', -1);
INSERT INTO Measure (Id, Sign) VALUES (1, 'db'), (2, 'kg');
INSERT INTO Product (Id, MeasureId, CostPrice, StockCurrencyId) VALUES (100, 1, NULL, 1), (101, 2, 1200, 1), (102, 1, 2.5, 2), (103, 2, 0, 1);
INSERT INTO ProductName (ProductId, Language, Name) VALUES (100, 'hu', 'Asztal'), (101, 'hu', 'Faanyag'), (102, 'hu', 'Csavar'), (103, 'hu', 'Fűrészpor');
INSERT INTO ProductOperation (ProductId, CurrencyId, Wage) VALUES (100, 1, 5000);
INSERT INTO ProductOperationInputProduct (ProductId, InputProductId, Quantity) VALUES (100, 101, 2), (100, 102, 8);
INSERT INTO ProductOperationByProduct (ProductId, ByProductId, Quantity) VALUES (100, 103, 0.5);
INSERT INTO ExchangeRate (Date, TypeId, FromCurrencyId, ToCurrencyId, Rate) VALUES ('2026-01-01 00:00:00.000', 1, 2, 1, 400);
