INSERT INTO Account VALUES (500, 1, 'Patil Traders', 1);
INSERT INTO Meeting (Id, CompanyId, UserId, AccountId, IsFromService, MeetingDate, StartTime, Status) VALUES
    (500, 1, 100, 500, 0, '2026-12-01', '10:00', 'Planned'), (501, 1, 100, 500, 0, '2026-12-01', '15:00', 'Ended');
INSERT INTO Meeting (Id) VALUES (502), (503), (504), (505);
INSERT INTO MeetingAttachment VALUES (501, 'a.pdf'), (501, 'b.pdf');
