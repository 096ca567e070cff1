CREATE TABLE Meeting (Id INT AUTO_INCREMENT PRIMARY KEY, CompanyId INT, UserId INT, AccountId INT, IsFromService INT,
    ContactPerName TEXT, ContactPerNo TEXT, MeetingDate DATE, StartTime TEXT, Location TEXT, Remark TEXT,
    Status VARCHAR(20) DEFAULT 'Planned', Started DATETIME, StartLocation TEXT, Ended DATETIME, EndLocation TEXT, EndRemark TEXT, Note TEXT);
CREATE TABLE MeetingAttachment (Id INT, FileName TEXT);
CREATE VIEW MeetingView AS
    SELECT m.*, DATE_FORMAT(m.MeetingDate, '%d-%m-%Y') AS StartDate, DATE_FORMAT(m.Started, '%d-%m-%Y %H:%i') AS StartedOn,
        DATE_FORMAT(m.Ended, '%d-%m-%Y %H:%i') AS EndedOn, AccountName AS CustomerName, EmployeeName AS SalesPerson
    FROM Meeting m LEFT JOIN Account USING (AccountId) LEFT JOIN Users USING (UserId) LEFT JOIN Employee USING (EmployeeId);

CREATE FUNCTION MeetingMessage(pId INT) RETURNS TEXT
    RETURN IF(EXISTS (SELECT 1 FROM Meeting WHERE Id = pId), NULL, 'Meeting Not Found');

DELIMITER //
-- Id 0 plans a meeting; else StartMeeting (no file list) or EndMeeting (a file list) moves it on.
CREATE PROCEDURE SaveStartMeeting(IN pCustomerName TEXT, IN pLocation TEXT, IN pStartDate TEXT, IN pStartTime TEXT, IN pRemark TEXT,
    IN pContactPerName TEXT, IN pContactPerNo TEXT, IN pNewCustomerName TEXT, IN pCompanyId INT, IN pUserId INT, IN pId INT,
    IN pCustomerType INT, IN pIsFromService INT, IN pFiles TEXT)
BEGIN
    DECLARE vAccountId INT;
    DECLARE vStatus TEXT DEFAULT (SELECT Status FROM Meeting WHERE Id = pId);
    IF pId = 0 THEN
        IF pNewCustomerName <> '' THEN
            INSERT INTO Account (CompanyId, AccountName, AccountType) VALUES (pCompanyId, pNewCustomerName, pCustomerType);
            SET vAccountId = LAST_INSERT_ID();
        ELSE
            SET vAccountId = (SELECT MIN(AccountId) FROM Account WHERE CompanyId = pCompanyId AND AccountName = pCustomerName);
        END IF;
        IF vAccountId IS NULL THEN
            SELECT 'Customer Not Found' AS Message;
        ELSE
            INSERT INTO Meeting (CompanyId, UserId, AccountId, IsFromService, ContactPerName, ContactPerNo, MeetingDate, StartTime, Location, Remark)
            VALUES (pCompanyId, pUserId, vAccountId, pIsFromService, pContactPerName, pContactPerNo, pStartDate, pStartTime, pLocation, pRemark);
        END IF;
    ELSEIF vStatus IS NULL THEN
        SELECT 'Meeting Not Found' AS Message;
    ELSEIF pFiles IS NULL THEN
        IF vStatus = 'Planned' THEN
            UPDATE Meeting SET Status = 'Started', Started = NOW(), StartLocation = pLocation WHERE Id = pId;
        ELSE
            SELECT CONCAT('Meeting Already ', vStatus) AS Message;
        END IF;
    ELSEIF vStatus = 'Started' THEN
        UPDATE Meeting SET Status = 'Ended', Ended = NOW(), EndLocation = pLocation, EndRemark = pRemark WHERE Id = pId;
        INSERT INTO MeetingAttachment SELECT pId, FileName FROM JSON_TABLE(pFiles, '$[*]' COLUMNS (FileName TEXT PATH '$.FileName')) f;
    ELSE
        SELECT 'Meeting Not Started' AS Message;
    END IF;
END//

CREATE PROCEDURE ViewMeetingList(IN pStartDate TEXT, IN pCompanyId INT, IN pUserId INT, IN pIsFromService INT)
BEGIN
    SELECT * FROM MeetingView
    WHERE MeetingDate = pStartDate AND CompanyId = pCompanyId AND UserId = pUserId AND IsFromService = pIsFromService ORDER BY StartTime;
    SELECT a.* FROM MeetingAttachment a JOIN Meeting m USING (Id)
    WHERE MeetingDate = pStartDate AND CompanyId = pCompanyId AND UserId = pUserId AND IsFromService = pIsFromService;
END//

CREATE PROCEDURE ViewMeeting(IN pId INT)
BEGIN
    IF MeetingMessage(pId) IS NULL THEN
        SELECT * FROM MeetingView WHERE Id = pId;
    ELSE
        SELECT MeetingMessage(pId) AS Message;
    END IF;
END//

CREATE PROCEDURE CancelMeeting(IN pId INT)
BEGIN
    UPDATE Meeting SET Status = 'Cancelled' WHERE Id = pId;
    SELECT MeetingMessage(pId) AS Message;
END//

CREATE PROCEDURE DeleteMeeting(IN pId INT)
BEGIN
    SELECT MeetingMessage(pId) AS Message;
    DELETE FROM MeetingAttachment WHERE Id = pId;
    DELETE FROM Meeting WHERE Id = pId;
END//

CREATE PROCEDURE RescheduledAddMeeting(IN pRescheduledDate DATE, IN pMeetingId INT, IN pCompanyId INT, IN pUserId INT)
BEGIN
    UPDATE Meeting SET MeetingDate = pRescheduledDate, Status = 'Planned' WHERE Id = pMeetingId;
    SELECT MeetingMessage(pMeetingId) AS Message;
END//

CREATE PROCEDURE UpdateNoteMeetingDetail(IN pUniquId INT, IN pNote TEXT, IN pUserId INT, IN pCompanyId INT)
BEGIN
    UPDATE Meeting SET Note = pNote WHERE Id = pUniquId;
    SELECT MeetingMessage(pUniquId) AS Message;
END//

CREATE PROCEDURE MeetingReportDetail(IN pFromDate DATE, IN pToDate DATE, IN pCompanyId INT, IN pUserId INT)
BEGIN
    SELECT COUNT(*) AS TotalMeeting, SUM(Status = 'Ended') AS EndedMeeting
    FROM Meeting WHERE MeetingDate BETWEEN pFromDate AND pToDate AND CompanyId = pCompanyId AND UserId = pUserId;
END//

-- SalesPerson: user ids, comma-separated; ViewType 1-4 keeps one status, 0 all.
CREATE PROCEDURE ViewMeetingDetailReportList(IN pFromDate DATE, IN pToDate DATE, IN pSalesPerson TEXT, IN pViewType INT,
    IN pCompanyId INT, IN pUserId INT)
BEGIN
    SELECT * FROM MeetingView WHERE MeetingDate BETWEEN pFromDate AND pToDate AND CompanyId = pCompanyId AND FIND_IN_SET(UserId, pSalesPerson)
        AND (pViewType = 0 OR Status = ELT(pViewType, 'Planned', 'Started', 'Ended', 'Cancelled')) ORDER BY MeetingDate, StartTime;
END//

CREATE PROCEDURE ViewMeetingDetailReportViewList(IN pFromDate DATE, IN pSalePersonId TEXT, IN pViewType INT, IN pCompanyId INT, IN pUserId INT)
BEGIN
    CALL ViewMeetingDetailReportList(pFromDate, pFromDate, pSalePersonId, pViewType, pCompanyId, pUserId);
END//

CREATE PROCEDURE ViewMeetingDetailList(IN pFromDate DATE, IN pToDate DATE, IN pCompanyId INT, IN pUserId INT)
BEGIN
    CALL ViewMeetingDetailReportList(pFromDate, pToDate, pUserId, 0, pCompanyId, pUserId);
END//
DELIMITER ;
