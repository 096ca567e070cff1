INSERT INTO Account VALUES (900, 1, 'Apex', 1), (901, 1, 'Beta', 1);
INSERT INTO ServiceStaff VALUES (100, 1), (102, 1), (101, 0), (102, 0);
INSERT INTO ServiceMaster VALUES (900, 1, 'Type', 0, 'AMC'), (901, 1, 'Type', 0, 'Repair'), (902, 1, 'SubType', 900, 'Qtr'),
    (903, 1, 'SubType', 900, 'Year');
INSERT INTO ServiceCall VALUES (900, 1, 1, '2026-12-01', 900, 900, 902, 5, 1, 100, 101, 'Noise'),
    (901, 1, 1, '2026-12-02', 901, 901, 0, 6, 1, 100, 101, 'Trip'), (902, 1, 1, '2026-12-03', 900, 900, 903, 4, 3, 100, 101, 'Check'),
    (904, 2, 2, '2026-12-04', 0, 0, 0, 4, 1, 102, 102, 'Oven');
INSERT INTO AMCVisit (AMCVisitId, ServiceId, UserId, VisitDate, Status) VALUES (900, 900, 101, '2026-12-05', 'Assigned'),
    (901, 901, 101, '2026-12-05', 'Started'), (902, 902, 101, '2026-12-06', 'Done'), (903, 901, 102, '2026-12-05', 'Assigned'),
    (904, 904, 102, '2026-12-07', 'Assigned'), (905, 904, 102, '2026-12-08', 'Started');
