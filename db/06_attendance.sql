-- Attendance and HR policy: reports and status over the shared Attendance table, employee files, HR policy.
CREATE TABLE EmpFile (AccountId INT, CompanyId INT, FinancialYearId INT, FileName VARCHAR(200), FilePath VARCHAR(300));
CREATE TABLE HRPolicy (CompanyId INT PRIMARY KEY, FilePath VARCHAR(300));
CREATE TABLE HRPolicyView (CompanyId INT, AccountId INT, PRIMARY KEY (CompanyId, AccountId));

DELIMITER //
-- Pages of 10 records; the first result set counts them all.
CREATE PROCEDURE AttendanceReportOf(IN pId INT, IN pFrom DATE, IN pTo DATE, IN pPage INT, IN pNight TINYINT)
BEGIN
    DECLARE vSkip INT DEFAULT GREATEST(pPage - 1, 0) * 10;
    SELECT COUNT(*) AS TotalRecords FROM Attendance
    WHERE EmployeeId = pId AND IsNight = pNight AND AttendanceDate BETWEEN pFrom AND pTo;
    SELECT DATE_FORMAT(AttendanceDate, '%d-%m-%Y') AS AttendanceDate, DATE_FORMAT(CheckIn, '%d-%m-%Y %H:%i') AS CheckIn, InLocation,
        DATE_FORMAT(CheckOut, '%d-%m-%Y %H:%i') AS CheckOut, OutLocation
    FROM Attendance WHERE EmployeeId = pId AND IsNight = pNight AND AttendanceDate BETWEEN pFrom AND pTo
    ORDER BY AttendanceDate DESC, AttendanceId DESC LIMIT 10 OFFSET vSkip;
END//

CREATE PROCEDURE AttendanceReport(IN pId INT, IN pFrom DATE, IN pTo DATE, IN pPage INT)
BEGIN
    CALL AttendanceReportOf(pId, pFrom, pTo, pPage, 0);
END//

CREATE PROCEDURE NightAttendanceReport(IN pId INT, IN pFrom DATE, IN pTo DATE, IN pPage INT)
BEGIN
    CALL AttendanceReportOf(pId, pFrom, pTo, pPage, 1);
END//

-- Today's latest record; a night shift begun yesterday counts while it is open. No row: not checked in.
CREATE PROCEDURE AttendanceStatusOf(IN pEmployeeId INT, IN pNight TINYINT)
BEGIN
    SELECT 1 AS IsCheckIn, CheckOut IS NOT NULL AS IsCheckOut, DATE_FORMAT(CheckIn, '%d-%m-%Y %H:%i') AS CheckIn,
        DATE_FORMAT(CheckOut, '%d-%m-%Y %H:%i') AS CheckOut
    FROM Attendance WHERE EmployeeId = pEmployeeId AND IsNight = pNight
        AND (AttendanceDate = CURDATE() OR AttendanceDate = CURDATE() - INTERVAL pNight DAY AND CheckOut IS NULL)
    ORDER BY AttendanceId DESC LIMIT 1;
END//

CREATE PROCEDURE AttendanceStatus(IN pEmployeeId INT)
BEGIN
    CALL AttendanceStatusOf(pEmployeeId, 0);
END//

CREATE PROCEDURE NightAttendanceStatus(IN pEmployeeId INT)
BEGIN
    CALL AttendanceStatusOf(pEmployeeId, 1);
END//

CREATE PROCEDURE YesterdayAttendanceOf(IN pUserId INT, IN pCompanyId INT, IN pNight TINYINT)
BEGIN
    SELECT DATE_FORMAT(a.AttendanceDate, '%d-%m-%Y') AS AttendanceDate, DATE_FORMAT(a.CheckIn, '%d-%m-%Y %H:%i') AS CheckIn,
        DATE_FORMAT(a.CheckOut, '%d-%m-%Y %H:%i') AS CheckOut
    FROM Users u JOIN Attendance a ON a.EmployeeId = u.EmployeeId
    WHERE u.UserId = pUserId AND u.CompanyId = pCompanyId AND a.IsNight = pNight AND a.AttendanceDate = CURDATE() - INTERVAL 1 DAY
    ORDER BY a.AttendanceId DESC LIMIT 1;
END//

CREATE PROCEDURE GetYesterdayAttendance(IN pUserId INT, IN pCompanyId INT)
BEGIN
    CALL YesterdayAttendanceOf(pUserId, pCompanyId, 0);
END//

CREATE PROCEDURE GetYesterdayNightAttendance(IN pUserId INT, IN pCompanyId INT)
BEGIN
    CALL YesterdayAttendanceOf(pUserId, pCompanyId, 1);
END//

CREATE PROCEDURE EmployeeAttendanceSummary(IN pEmployeeId INT, IN pFromDate DATE, IN pToDate DATE, IN pComId INT)
BEGIN
    SELECT DATEDIFF(pToDate, pFromDate) + 1 AS TotalDays, COUNT(DISTINCT a.AttendanceDate) AS PresentDays,
        COUNT(IF(a.IsNight = 1, 1, NULL)) AS NightShifts
    FROM Attendance a JOIN Employee e ON e.EmployeeId = a.EmployeeId
    WHERE a.EmployeeId = pEmployeeId AND e.CompanyId = pComId AND a.AttendanceDate BETWEEN pFromDate AND pToDate;
END//

CREATE PROCEDURE GetEmpFileAttachment(IN pFinancialYearId INT, IN pAccountId INT, IN pComId INT)
BEGIN
    SELECT FileName, FilePath FROM EmpFile
    WHERE FinancialYearId = pFinancialYearId AND AccountId = pAccountId AND CompanyId = pComId ORDER BY FileName;
END//

CREATE PROCEDURE GetHRPolicyFile(IN pComId INT, IN pAccountId INT, IN pUserId INT, IN pFinancialYearId INT)
BEGIN
    SELECT FilePath FROM HRPolicy WHERE CompanyId = pComId;
END//

CREATE PROCEDURE UpdateViewHrPolicyFile(IN pComId INT, IN pAccountId INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM HRPolicy WHERE CompanyId = pComId AND FilePath <> '') THEN
        SELECT 'No HR Policy Found!!!' AS Message;
    ELSE
        INSERT IGNORE INTO HRPolicyView VALUES (pComId, pAccountId);
    END IF;
END//

CREATE PROCEDURE CheckViewHrPolicyFileStatus(IN pComId INT, IN pAccountId INT)
BEGIN
    SELECT EXISTS (SELECT 1 FROM HRPolicyView WHERE CompanyId = pComId AND AccountId = pAccountId) AS IsViewed;
END//
DELIMITER ;
