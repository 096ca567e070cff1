INSERT INTO Employee VALUES (600, 1, 'Tara Nair', NULL), (601, 1, 'Vikram Das', NULL);
INSERT INTO Users VALUES (601, 'vikram', 'p', 601, 1, NULL, 1);
INSERT INTO Attendance (EmployeeId, AttendanceDate, IsNight, CheckIn)
SELECT 601, DATE '2025-11-01' + INTERVAL seq DAY, seq > 11, NOW() FROM seq_0_to_13
UNION ALL SELECT 601, CURDATE() - INTERVAL 1 DAY, 1, NOW();
INSERT INTO EmpFile VALUES (601, 1, 1, 'B', '/File/E/b.pdf'), (601, 1, 1, 'A', '/File/E/a.pdf'), (601, 1, 2, 'C', '/File/E/c.pdf');
INSERT INTO HRPolicy VALUES (1, '/File/HR/1.pdf');
