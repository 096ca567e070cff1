INSERT INTO Company VALUES (300, 'Works'), (301, 'Exports');
INSERT INTO FinancialYear VALUES (300, 300, 'Now', CURDATE() - INTERVAL 9 DAY, CURDATE() + INTERVAL 9 DAY), (301, 300, 'Old', '2020-04-01', '2021-03-31');
INSERT INTO Employee VALUES (300, 300, 'Zara', '/File/z.jpg'), (301, 300, 'Omar', NULL);
INSERT INTO Users VALUES (300, 'zara', 'p', 300, 300, NULL, 1);
INSERT INTO UserPermission VALUES (300, 300, 'Dashboard', 42, 'Quotation'), (300, 300, 'Dashboard', 23, 'Sales'),
    (300, 300, 'Transaction', 3, 'PO'), (300, 300, 'Transaction', 54, 'POR'), (300, 301, 'Report', 1, 'Ledger'), (300, 301, 'Report', 2, 'Stock');
INSERT INTO Trans1 (Trans1Id, CompanyId, FinancialYearId, TTypeId, TransNo, TransDate, CustomerName) VALUES
    (301, 300, 300, 42, 'Q-301', CURDATE(), 'Acme'), (302, 300, 300, 42, 'Q-302', CURDATE(), 'Bolt'),
    (304, 300, 301, 42, 'Q-304', '2020-05-01', 'Acme'), (305, 300, 300, 42, 'Q-305', CURDATE(), 'Cog'),
    (306, 300, 300, 57, 'D-306', CURDATE(), 'Cog');
