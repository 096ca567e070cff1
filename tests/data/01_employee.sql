INSERT INTO Company VALUES (1, 'Union Tools'), (2, 'Elite Castings');
INSERT INTO FinancialYear VALUES (1, 1, '2026-27', '2026-04-01', '2027-03-31'), (2, 2, '2026-27', '2026-04-01', '2027-03-31');
INSERT INTO Employee VALUES (10, 1, 'Asha Rao', NULL), (11, 1, 'Ravi Kumar', NULL), (12, 1, 'Meena Shah', NULL);
INSERT INTO Users VALUES (100, 'asha', 'pass1', 10, 1, NULL, 1), (101, 'ravi', 'pass2', 11, 1, NULL, 1), (102, 'meena', 'pass3', 12, 1, NULL, 1);
INSERT INTO QRCode VALUES ('QR-GATE-1', 'Main Gate');
INSERT INTO SalarySlip VALUES (10, 1, 1, '11', '2026', 30000, 5000, 2000);
