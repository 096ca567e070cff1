INSERT INTO Notification VALUES (400, 1, 400, 400, '2026-12-03', 'Call', 'Quote', 0), (401, 1, 400, 400, '2026-12-03', 'Visit', NULL, 0),
    (402, 2, 400, 400, '2026-12-09', 'Mail', NULL, 1), (403, 1, 400, 400, '2027-01-03', 'Plan', NULL, 0),
    (404, 1, 400, 401, '2026-12-03', 'Other', NULL, 0);
INSERT INTO Account VALUES (400, 400, 'Patil', 1), (401, 400, 'Patel', 1), (402, 400, 'Steel', 2);
INSERT INTO CustomerSalesPerson VALUES (401, 400);
INSERT INTO SalesPerson VALUES (400, 400, 'Kiran'), (401, 400, 'Amit');
INSERT INTO LeadSource VALUES (400, 400, 'Web'), (401, 400, 'Call');
INSERT INTO ProjectMaster VALUES (400, 400, 'Pune'), (401, 400, 'Agra');
INSERT INTO ContactLead (ContactLeadId, CompanyId, ContactType, LeadType, Name, SubjectDescription) VALUES
    (400, 400, 1, 1, 'Patil', 'Rates'), (401, 400, 1, 1, 'Shah', 'Demo'),
    (402, 400, 1, 1, 'Patil', 'Order'), (403, 400, 2, 1, 'Rao', NULL),
    (404, 400, 2, 1, 'Desai', NULL), (405, 400, 2, 2, 'Joshi', NULL);
