CREATE TABLE ServiceMaster (MasterId INT PRIMARY KEY, CompanyId INT, MasterType TEXT, ParentId INT, Name TEXT);
CREATE TABLE ServiceStaff (UserId INT, IsCoordinator BOOL);
CREATE TABLE ServiceCall (ServiceId INT PRIMARY KEY, CompanyId INT, FinancialYearId INT, ServiceDate DATE,
    AccountId INT, TypeId INT, SubTypeId INT, PriorityId INT, StatusId INT, CoordinatorId INT, UserId INT, Complaint TEXT);
CREATE TABLE AMCVisit (AMCVisitId INT PRIMARY KEY, ServiceId INT, UserId INT, VisitDate DATE, Status TEXT DEFAULT 'Assigned',
    Started DATETIME, StartLocation TEXT, Ended DATETIME, EndLocation TEXT, Remark TEXT, Amount DECIMAL(12,2), ModeofPayment TEXT,
    QuotRequired BOOL);
CREATE TABLE VisitFile (AMCVisitId INT, FileName TEXT);
INSERT INTO ServiceMaster VALUES (1, 0, 'Status', 0, 'Open'), (2, 0, 'Status', 0, 'Pending'), (3, 0, 'Status', 0, 'Done'),
    (4, 0, 'Priority', 0, 'Low'), (5, 0, 'Priority', 0, 'Medium'), (6, 0, 'Priority', 0, 'High');

CREATE FUNCTION MasterName(pId INT) RETURNS TEXT RETURN (SELECT Name FROM ServiceMaster WHERE MasterId = pId);
CREATE FUNCTION StaffName(pUserId INT) RETURNS TEXT RETURN (SELECT EmployeeName FROM Users JOIN Employee USING (EmployeeId) WHERE UserId = pUserId);

CREATE VIEW ServiceView AS
    SELECT c.*, DATE_FORMAT(ServiceDate, '%d-%m-%Y') AS ServiceOn, AccountName AS CustomerName, MasterName(TypeId) AS TypeName,
        MasterName(SubTypeId) AS SubTypeName, MasterName(PriorityId) AS Priority, MasterName(StatusId) AS Status,
        StaffName(CoordinatorId) AS Coordinator, StaffName(c.UserId) AS ServicePerson
    FROM ServiceCall c LEFT JOIN Account USING (AccountId);
CREATE VIEW VisitView AS
    SELECT v.*, c.CompanyId, AccountName AS CustomerName, StaffName(v.UserId) AS ServicePerson, DATE_FORMAT(VisitDate, '%d-%m-%Y') AS VisitOn
    FROM AMCVisit v JOIN ServiceCall c USING (ServiceId) LEFT JOIN Account USING (AccountId);

DELIMITER //
-- TabID 0: every status tab; pYearId 0: every year.
CREATE PROCEDURE ServiceDashboardDetail(pTabID INT, pCompanyId INT, pUserId INT, pYearId INT)
    IF pTabID = 0 OR pTabID IN (SELECT MasterId FROM ServiceMaster WHERE MasterType = 'Status') THEN
        SELECT s.MasterId AS TabID, s.Name AS TabName, COUNT(c.ServiceId) AS Count FROM ServiceMaster s
        LEFT JOIN ServiceCall c ON StatusId = MasterId AND c.CompanyId = pCompanyId AND UserId = pUserId AND pYearId IN (0, FinancialYearId)
        WHERE MasterType = 'Status' AND pTabID IN (0, MasterId) GROUP BY MasterId;
    ELSE
        SELECT 'Tab Not Found' AS Message;
    END IF//

CREATE PROCEDURE ServiceDashboardTab(pCompanyId INT, pUserId INT) CALL ServiceDashboardDetail(0, pCompanyId, pUserId, 0)//

-- UniquId: a status id (tab); ServiceType: a type's name; empty for all.
CREATE PROCEDURE ServiceDashboardList(pUniquId TEXT, pSearchText TEXT, pServiceType TEXT, pUserId INT, pCompanyId INT,
    pFinancialYearId INT, pPageNumber INT, pPageSize INT)
BEGIN
    DECLARE vSkip INT DEFAULT (pPageNumber - 1) * pPageSize;
    SELECT * FROM ServiceView WHERE UserId = pUserId AND CompanyId = pCompanyId AND FinancialYearId = pFinancialYearId
        AND IFNULL(pUniquId, 0) IN (0, StatusId) AND IFNULL(pServiceType, '') IN ('', TypeName)
        AND CONCAT_WS(' ', ServiceId, CustomerName, Complaint) LIKE CONCAT('%', IFNULL(pSearchText, ''), '%')
    ORDER BY ServiceDate, ServiceId LIMIT vSkip, pPageSize;
END//

CREATE PROCEDURE ServiceDetails(pServiceId INT, pCompanyId INT)
    SELECT v.*, IF(ServiceId IS NULL, 'Service Not Found', NULL) AS Message
    FROM (SELECT 1) x LEFT JOIN ServiceView v ON ServiceId = pServiceId AND CompanyId = pCompanyId//

-- Statuses and priorities have CompanyId 0; a subtype's parent is its type.
CREATE PROCEDURE MasterList(pType TEXT, pCompanyId INT, pParent TEXT)
    SELECT MasterId AS Id, Name FROM ServiceMaster
    WHERE MasterType = pType AND CompanyId = pCompanyId AND (pParent IS NULL OR MasterName(ParentId) = pParent) ORDER BY Id//

CREATE PROCEDURE getServiceStatusList() CALL MasterList('Status', 0, NULL)//
CREATE PROCEDURE getPriorityList() CALL MasterList('Priority', 0, NULL)//
CREATE PROCEDURE getTypeList(pCompanyId INT) CALL MasterList('Type', pCompanyId, NULL)//
CREATE PROCEDURE getSubTypeList(pmasterName TEXT, pCompanyId INT) CALL MasterList('SubType', pCompanyId, pmasterName)//

CREATE PROCEDURE StaffList(pCoordinator INT, pName TEXT, pCompanyId INT)
    SELECT UserId AS Id, EmployeeName AS Name FROM ServiceStaff JOIN Users u USING (UserId) JOIN Employee USING (EmployeeId)
    WHERE IsCoordinator = pCoordinator AND u.CompanyId = pCompanyId AND EmployeeName LIKE CONCAT('%', IFNULL(pName, ''), '%')
    ORDER BY Name//

CREATE PROCEDURE getServiceCoordinatorList(pmasterName TEXT, pCompanyId INT) CALL StaffList(1, pmasterName, pCompanyId)//
CREATE PROCEDURE getServicePersonList(pmasterName TEXT, pCompanyId INT) CALL StaffList(0, pmasterName, pCompanyId)//

-- pUsers: comma-separated user ids; pTab 1-4: one status, 0: all; NULL users or dates: no limit.
CREATE PROCEDURE VisitList(pTab INT, pText TEXT, pFrom DATE, pTo DATE, pCompanyId INT, pUsers TEXT)
    SELECT * FROM VisitView WHERE CompanyId = pCompanyId AND (pUsers IS NULL OR FIND_IN_SET(UserId, pUsers))
        AND VisitDate BETWEEN IFNULL(pFrom, VisitDate) AND IFNULL(pTo, VisitDate)
        AND pTab IN (0, FIND_IN_SET(Status, 'Assigned,Started,Done,Pending')) AND IFNULL(CustomerName, '') LIKE CONCAT('%', IFNULL(pText, ''), '%')
    ORDER BY VisitDate, AMCVisitId//

CREATE PROCEDURE ViewAssignVisits(pCalenderDate DATE, pCompanyId INT, pUserId INT)
    CALL VisitList(0, NULL, pCalenderDate, pCalenderDate, pCompanyId, pUserId)//

CREATE PROCEDURE ViewAssignVisitsFilter(pTabID INT, pSearchText TEXT, pFromDate DATE, pToDate DATE, pCompanyId INT, pUserId INT)
    CALL VisitList(pTabID, pSearchText, pFromDate, pToDate, pCompanyId, pUserId)//

CREATE PROCEDURE AssignVisitDateList(pCompanyId INT, pUserId INT)
    SELECT DISTINCT CONCAT(VisitDate) AS VisitDate FROM VisitView WHERE CompanyId = pCompanyId AND UserId = pUserId ORDER BY 1//

CREATE PROCEDURE StartService(pLocation TEXT, pServiceId INT, pAMCVisitId INT)
BEGIN
    UPDATE AMCVisit SET Status = 'Started', Started = NOW(), StartLocation = pLocation
    WHERE AMCVisitId = pAMCVisitId AND ServiceId = pServiceId AND Status = 'Assigned';
    IF ROW_COUNT() = 0 THEN
        SELECT 'Visit Not Found or Already Started' AS Message;
    END IF;
END//

-- The call takes the status named like the visit's.
CREATE PROCEDURE CloseVisit(pStatus TEXT, pRemark TEXT, pLocation TEXT, pAmount DECIMAL(12,2), pMode TEXT, pFiles TEXT,
    pServiceId INT, pAMCVisitId INT, pQuot BOOL)
BEGIN
    UPDATE AMCVisit SET Status = pStatus, Ended = NOW(), EndLocation = pLocation, Remark = pRemark, Amount = pAmount,
        ModeofPayment = pMode, QuotRequired = pQuot WHERE AMCVisitId = pAMCVisitId AND ServiceId = pServiceId AND Status = 'Started';
    IF ROW_COUNT() = 0 THEN
        SELECT 'Visit Not Started' AS Message;
    ELSE
        INSERT INTO VisitFile SELECT pAMCVisitId, FileName FROM JSON_TABLE(pFiles, '$[*]' COLUMNS (FileName TEXT PATH '$.FileName')) f;
        UPDATE ServiceCall SET StatusId = (SELECT MasterId FROM ServiceMaster WHERE MasterType = 'Status' AND Name = pStatus)
        WHERE ServiceId = pServiceId;
    END IF;
END//

CREATE PROCEDURE DoneAndCloseService(pRemark TEXT, pLocation TEXT, pReceive BOOL, pAmount DECIMAL(12,2), pMode TEXT, pFiles TEXT,
    pServiceId INT, pAMCVisitId INT, pQuot BOOL)
    CALL CloseVisit('Done', pRemark, pLocation, IF(pReceive, pAmount, NULL), IF(pReceive, pMode, NULL), pFiles, pServiceId, pAMCVisitId, pQuot)//

CREATE PROCEDURE PendingAndCloseService(pRemark TEXT, pLocation TEXT, pFiles TEXT, pServiceId INT, pAMCVisitId INT, pQuot BOOL)
    CALL CloseVisit('Pending', pRemark, pLocation, NULL, NULL, pFiles, pServiceId, pAMCVisitId, pQuot)//

CREATE PROCEDURE ViewVisitScheduleReportList(pFromDate DATE, pToDate DATE, pSalesPerson TEXT, pViewType INT, pCompanyId INT)
    CALL VisitList(pViewType, NULL, pFromDate, pToDate, pCompanyId, pSalesPerson)//

CREATE PROCEDURE ViewVisitScheduleReportViewList(pFromDate DATE, pSalePersonId TEXT, pViewType INT, pCompanyId INT)
    CALL VisitList(pViewType, NULL, pFromDate, pFromDate, pCompanyId, pSalePersonId)//

CREATE PROCEDURE ViewAssignCompanyWiseVisit(pCompanyId INT) CALL VisitList(0, NULL, NULL, NULL, pCompanyId, NULL)//

CREATE PROCEDURE ViewAssignCompanyWiseVisitReport(pTabID INT, pSearchText TEXT, pFromDate DATE, pToDate DATE, pCompanyId INT)
    CALL VisitList(pTabID, pSearchText, pFromDate, pToDate, pCompanyId, NULL)//
DELIMITER ;
