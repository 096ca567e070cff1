INSERT INTO Product VALUES (800, 1, 'EC-800'), (801, 1, 'EC-801');
INSERT INTO StockQR VALUES ('Q1', 1, 801, 3);
INSERT INTO ProductCollection (ProductCollectionId, CompanyId, InOrOut, CollectionDate, ProductId, Qty) VALUES
    (800, 1, 1, '2025-01-10', 800, 5), (801, 1, 1, '2025-01-12', 800, 2), (802, 1, 2, '2025-01-15', 800, 1), (803, 1, 1, '2025-02-01', 801, 1);
