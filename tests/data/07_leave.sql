INSERT INTO Employee VALUES (700, 1, 'Leela Vaz', NULL), (701, 1, 'Neela Vaz', NULL);
INSERT INTO LeaveType VALUES (1, 'Sick', 10, 1);
INSERT INTO LeaveForm (UniquId, FormNo, EmployeeId, LeaveType, FromDate, Days, Approve, CompanyId, FinancialYearId)
VALUES (700, 5, 700, 'Sick', '2026-12-01', 2, 1, 1, 1), (701, 6, 700, 'Sick', '2026-12-10', 1, 0, 1, 1),
    (702, 7, 700, 'Sick', '2026-12-20', 1, 2, 1, 1), (703, 1, 701, 'Sick', '2026-11-02', 1, 0, 1, 1),
    (704, 2, 701, 'Sick', '2026-11-09', 1, 0, 1, 1);
INSERT INTO OutdoorAttendance VALUES (700, 700, '2026-12-03', NULL, 'A', 1), (701, 700, '2026-12-04', NULL, 'B', 1);
