-- Approve: 0 pending, 1 approved, 2 rejected. Only a pending leave form may be changed, decided or deleted.
CREATE TABLE LeaveType (CompanyId INT, LeaveType VARCHAR(50), Days DECIMAL(5,1), FileReq TINYINT(1));
CREATE TABLE LeaveForm (UniquId INT AUTO_INCREMENT PRIMARY KEY, FormNo INT, EmployeeId INT, LeaveType VARCHAR(50),
    FromDate DATE, ToDate DATE, Days DECIMAL(5,1), Reason TEXT, FileName TEXT, Approve INT DEFAULT 0, Remark TEXT,
    CompanyId INT, FinancialYearId INT);
CREATE TABLE OutdoorAttendance (UniquId INT AUTO_INCREMENT PRIMARY KEY, EmployeeId INT, FromDate DATE, ToDate DATE,
    Reason TEXT, CompanyId INT);
CREATE VIEW LeaveFormView AS
SELECT UniquId, FormNo, EmployeeId, EmployeeName, LeaveType, DATE_FORMAT(FromDate, '%Y-%m-%d') FromDate,
    DATE_FORMAT(ToDate, '%Y-%m-%d') ToDate, Days, Reason, FileName, Approve, Remark, f.CompanyId, FinancialYearId
FROM LeaveForm f JOIN Employee USING (EmployeeId);
CREATE VIEW OutdoorView AS
SELECT UniquId, EmployeeId, EmployeeName, DATE_FORMAT(FromDate, '%Y-%m-%d') FromDate, DATE_FORMAT(ToDate, '%Y-%m-%d') ToDate,
    Reason, o.CompanyId
FROM OutdoorAttendance o JOIN Employee USING (EmployeeId);

DELIMITER //
CREATE FUNCTION NextLeaveFormNo(pCompanyId INT, pFinancialYearId INT) RETURNS INT READS SQL DATA
    RETURN (SELECT IFNULL(MAX(FormNo), 0) + 1 FROM LeaveForm WHERE CompanyId = pCompanyId AND FinancialYearId = pFinancialYearId)//

CREATE PROCEDURE GetMaxLeaveFormNo(IN pCompanyId INT, IN pFinancialYearId INT)
    SELECT NextLeaveFormNo(pCompanyId, pFinancialYearId) AS Value//

CREATE PROCEDURE GetEmployeeAssignLeave(IN pEmployeeName TEXT, IN pCompanyId INT)
    SELECT EmployeeId AS Id, EmployeeName AS Name FROM Employee
    WHERE CompanyId = pCompanyId AND EmployeeName LIKE CONCAT('%', pEmployeeName, '%') ORDER BY EmployeeName//

-- Lookups answer one row always: its Message is set when nothing was found.
-- Pending and approved forms up to pLeaveToDt are taken, but for pUniquId, the form being edited.
CREATE PROCEDURE GetEmployeeLeaveDetail(IN pLeaveType TEXT, IN pEmployeeName TEXT, IN pUniquId INT,
    IN pCompanyId INT, IN pLeaveToDt DATE)
    SELECT MAX(t.Days) - IFNULL(SUM(f.Days), 0) AS Balance, IF(COUNT(t.Days) = 0, 'Leave Type or Employee Not Found', NULL) AS Message
    FROM LeaveType t JOIN Employee e ON e.CompanyId = t.CompanyId AND e.EmployeeName = pEmployeeName
    LEFT JOIN LeaveForm f ON f.EmployeeId = e.EmployeeId AND f.LeaveType = t.LeaveType AND f.Approve < 2
        AND f.UniquId <> pUniquId AND f.FromDate <= pLeaveToDt
    WHERE t.CompanyId = pCompanyId AND t.LeaveType = pLeaveType//

CREATE PROCEDURE GetPageLoadLeaveFormData(IN pEmployeeId INT, IN pCompanyId INT)
    SELECT NextLeaveFormNo(pCompanyId, y.FinancialYearId) AS FormNo, e.EmployeeId, e.EmployeeName, y.FinancialYearId,
        DATE_FORMAT(CURDATE(), '%Y-%m-%d') AS FromDate, DATE_FORMAT(CURDATE(), '%Y-%m-%d') AS ToDate,
        IF(e.EmployeeId IS NULL, 'Employee Not Found', NULL) AS Message
    FROM (SELECT 1) x LEFT JOIN Employee e ON e.EmployeeId = pEmployeeId AND e.CompanyId = pCompanyId
    LEFT JOIN FinancialYear y ON y.CompanyId = pCompanyId AND CURDATE() BETWEEN y.FromDate AND y.ToDate//

CREATE PROCEDURE CheckLeaveTypeFileReq(IN pLeaveType TEXT, IN pCompanyId INT)
    SELECT MAX(FileReq) AS FileReq, IF(COUNT(*) = 0, 'Leave Type Not Found', NULL) AS Message
    FROM LeaveType WHERE CompanyId = pCompanyId AND LeaveType = pLeaveType//

CREATE PROCEDURE SaveLeaveForm(IN pUniquId INT, IN pFormNo INT, IN pEmployeeId INT, IN pLeaveType TEXT, IN pFromDate DATE,
    IN pToDate DATE, IN pDays DECIMAL(5,1), IN pReason TEXT, IN pFileName TEXT, IN pCompanyId INT, IN pFinancialYearId INT)
BEGIN
    IF pUniquId = 0 THEN
        INSERT INTO LeaveForm VALUES (NULL, pFormNo, pEmployeeId, pLeaveType, pFromDate, pToDate, pDays, pReason, pFileName, 0, NULL,
            pCompanyId, pFinancialYearId);
    ELSE
        UPDATE LeaveForm SET LeaveType = pLeaveType, FromDate = pFromDate, ToDate = pToDate, Days = pDays, Reason = pReason,
            FileName = pFileName WHERE UniquId = pUniquId AND Approve = 0;
    END IF;
    SELECT IF(ROW_COUNT() > 0, 'Success', 'Pending Leave Form Not Found') AS Message;
END//

-- flag: 0 all, 1 pending, 2 approved, 3 rejected.
CREATE PROCEDURE LeaveFormList(IN pEmployeeId INT, IN pflag INT, IN pCompanyId INT)
    SELECT * FROM LeaveFormView WHERE EmployeeId = pEmployeeId AND CompanyId = pCompanyId AND (pflag = 0 OR Approve = pflag - 1)
    ORDER BY UniquId DESC//

CREATE PROCEDURE EditLeaveForm(IN pUniquId INT)
    SELECT v.*, IF(v.UniquId IS NULL, 'Leave Form Not Found', NULL) AS Message
    FROM (SELECT 1) x LEFT JOIN LeaveFormView v ON v.UniquId = pUniquId//

CREATE PROCEDURE DeleteLeaveForm(IN pUniquId INT)
BEGIN
    DELETE FROM LeaveForm WHERE UniquId = pUniquId AND Approve = 0;
    SELECT IF(ROW_COUNT() > 0, 'Success', 'Pending Leave Form Not Found') AS Message;
END//

CREATE PROCEDURE LeaveFormAppovalList(IN pCompanyId INT, IN pApprove INT)
    SELECT * FROM LeaveFormView WHERE CompanyId = pCompanyId AND Approve = pApprove ORDER BY UniquId//

CREATE PROCEDURE ChangeApproveLeaveForm(IN pUniquId INT, IN pApprove INT, IN pRemark TEXT, IN pCompanyId INT)
BEGIN
    UPDATE LeaveForm SET Approve = pApprove, Remark = pRemark
    WHERE UniquId = pUniquId AND CompanyId = pCompanyId AND Approve = 0 AND pApprove IN (1, 2);
    SELECT IF(ROW_COUNT() > 0, 'Success', 'Pending Leave Form Not Found') AS Message;
END//

CREATE PROCEDURE SaveOutdoorAttendanceForm(IN pUniquId INT, IN pEmployeeId INT, IN pFromDate DATE, IN pToDate DATE,
    IN pReason TEXT, IN pCompanyId INT)
BEGIN
    IF pUniquId = 0 THEN
        INSERT INTO OutdoorAttendance VALUES (NULL, pEmployeeId, pFromDate, pToDate, pReason, pCompanyId);
    ELSE
        UPDATE OutdoorAttendance SET FromDate = pFromDate, ToDate = pToDate, Reason = pReason WHERE UniquId = pUniquId;
    END IF;
    SELECT IF(ROW_COUNT() > 0, 'Success', 'Outdoor Attendance Not Found') AS Message;
END//

-- Outdoor forms have no approval: no flag.
CREATE PROCEDURE OutdoorAttendanceList(IN pEmployeeId INT, IN pCompanyId INT)
    SELECT * FROM OutdoorView WHERE EmployeeId = pEmployeeId AND CompanyId = pCompanyId ORDER BY UniquId DESC//

CREATE PROCEDURE EditOutdoorAttendanceForm(IN pUniquId INT)
    SELECT v.*, IF(v.UniquId IS NULL, 'Outdoor Attendance Not Found', NULL) AS Message
    FROM (SELECT 1) x LEFT JOIN OutdoorView v ON v.UniquId = pUniquId//

CREATE PROCEDURE DeleteOutdoorAttendanceForm(IN pUniquId INT)
BEGIN
    DELETE FROM OutdoorAttendance WHERE UniquId = pUniquId;
    SELECT IF(ROW_COUNT() > 0, 'Success', 'Outdoor Attendance Not Found') AS Message;
END//
DELIMITER ;
