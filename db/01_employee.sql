-- Masters shared by every area, and the Employee jobs: login, attendance by QR code, image, salary slip.
CREATE TABLE Company (CompanyId INT PRIMARY KEY, CompanyName VARCHAR(100));
CREATE TABLE FinancialYear (FinancialYearId INT PRIMARY KEY, CompanyId INT, YearName VARCHAR(20), FromDate DATE, ToDate DATE);
CREATE TABLE Employee (EmployeeId INT PRIMARY KEY, CompanyId INT, EmployeeName VARCHAR(100), ImagePath VARCHAR(300));
CREATE TABLE Users (UserId INT PRIMARY KEY, UserName VARCHAR(100) UNIQUE, Password VARCHAR(100) COLLATE utf8mb4_nopad_bin, EmployeeId INT, CompanyId INT,
    DeviceId VARCHAR(200), IsActive TINYINT(1) DEFAULT 1);
CREATE TABLE Account (AccountId INT AUTO_INCREMENT PRIMARY KEY, CompanyId INT, AccountName VARCHAR(150), AccountType INT);
CREATE TABLE QRCode (QRCode VARCHAR(100) PRIMARY KEY, Location VARCHAR(150));
CREATE TABLE Attendance (AttendanceId INT AUTO_INCREMENT PRIMARY KEY, EmployeeId INT, AttendanceDate DATE, IsNight TINYINT(1),
    QRCode VARCHAR(100), CheckIn DATETIME, InLocation VARCHAR(150), InLatitude VARCHAR(30), InLongitude VARCHAR(30),
    CheckOut DATETIME, OutLocation VARCHAR(150), OutLatitude VARCHAR(30), OutLongitude VARCHAR(30));
CREATE TABLE SalarySlip (AccountId INT, CompanyId INT, FinancialYearId INT, Month VARCHAR(10), Year VARCHAR(4),
    Basic DECIMAL(12,2), Allowance DECIMAL(12,2), Deduction DECIMAL(12,2));

DELIMITER //
CREATE PROCEDURE UserLogin(IN pUserName VARCHAR(100), IN pPassword VARCHAR(100), IN pDeviceId VARCHAR(200))
BEGIN
    IF EXISTS (SELECT 1 FROM Users WHERE UserName = pUserName AND Password = pPassword AND IsActive = 1) THEN
        UPDATE Users SET DeviceId = pDeviceId WHERE UserName = pUserName;
        SELECT u.UserId, u.UserName, u.EmployeeId, e.EmployeeName, u.CompanyId
        FROM Users u LEFT JOIN Employee e ON e.EmployeeId = u.EmployeeId WHERE u.UserName = pUserName;
    ELSE
        SELECT 'Invalid UserName or Password' AS Message;
    END IF;
END//

CREATE PROCEDURE ChangePassword(IN pUserName VARCHAR(100), IN pOldPassword VARCHAR(100), IN pNewPassword VARCHAR(100))
BEGIN
    IF EXISTS (SELECT 1 FROM Users WHERE UserName = pUserName AND Password = pOldPassword) THEN
        UPDATE Users SET Password = pNewPassword WHERE UserName = pUserName;
        SELECT 'Success' AS Message;
    ELSE
        SELECT 'Old Password is incorrect' AS Message;
    END IF;
END//

-- Check-in (CheckInOut 1) opens a record at the scanned QR code; check-out closes the open one.
-- A night shift's check-out may fall on the day after its check-in.
CREATE PROCEDURE RecordAttendance(IN pEmployeeId INT, IN pLocation VARCHAR(150), IN pQRCode VARCHAR(100), IN pCheckInOut INT,
    IN pLatitude VARCHAR(30), IN pLongitude VARCHAR(30), IN pNight TINYINT)
BEGIN
    DECLARE vId INT;
    SELECT MAX(AttendanceId) INTO vId FROM Attendance WHERE EmployeeId = pEmployeeId AND IsNight = pNight
        AND CheckOut IS NULL AND AttendanceDate >= CURDATE() - INTERVAL pNight DAY;
    IF NOT EXISTS (SELECT 1 FROM QRCode WHERE QRCode = pQRCode) THEN
        SELECT 'Invalid QR Code' AS Message;
    ELSEIF pCheckInOut <> 1 AND vId IS NULL THEN
        SELECT 'Please Check In First' AS Message;
    ELSE
        IF pCheckInOut = 1 THEN
            INSERT INTO Attendance (EmployeeId, AttendanceDate, IsNight, QRCode, CheckIn, InLocation, InLatitude, InLongitude)
            VALUES (pEmployeeId, CURDATE(), pNight, pQRCode, NOW(), pLocation, pLatitude, pLongitude);
            SET vId = LAST_INSERT_ID();
        ELSE
            UPDATE Attendance SET CheckOut = NOW(), OutLocation = pLocation, OutLatitude = pLatitude, OutLongitude = pLongitude
            WHERE AttendanceId = vId;
        END IF;
        SELECT e.EmployeeId, e.EmployeeName, IFNULL(a.OutLocation, a.InLocation) AS Location,
            DATE_FORMAT(a.CheckIn, '%d-%m-%Y %H:%i') AS CheckIn, DATE_FORMAT(a.CheckOut, '%d-%m-%Y %H:%i') AS CheckOut
        FROM Attendance a JOIN Employee e ON e.EmployeeId = a.EmployeeId WHERE a.AttendanceId = vId;
    END IF;
END//

CREATE PROCEDURE GetEmployeeDetail(IN pEmployeeId INT, IN pUserId INT, IN pLocation VARCHAR(150), IN pQRCode VARCHAR(100),
    IN pCheckInOut INT, IN pLatitude VARCHAR(30), IN pLongitude VARCHAR(30))
BEGIN
    CALL RecordAttendance(pEmployeeId, pLocation, pQRCode, pCheckInOut, pLatitude, pLongitude, 0);
END//

CREATE PROCEDURE GetNightEmployeeDetail(IN pEmployeeId INT, IN pUserId INT, IN pLocation VARCHAR(150), IN pQRCode VARCHAR(100),
    IN pCheckInOut INT, IN pLatitude VARCHAR(30), IN pLongitude VARCHAR(30))
BEGIN
    CALL RecordAttendance(pEmployeeId, pLocation, pQRCode, pCheckInOut, pLatitude, pLongitude, 1);
END//

CREATE PROCEDURE SaveEmployeeImage(IN pEmployeeId INT, IN pImagePath VARCHAR(300))
BEGIN
    IF EXISTS (SELECT 1 FROM Employee WHERE EmployeeId = pEmployeeId) THEN
        UPDATE Employee SET ImagePath = pImagePath WHERE EmployeeId = pEmployeeId;
        SELECT 'Success' AS Message;
    ELSE
        SELECT 'Employee Not Found' AS Message;
    END IF;
END//

-- An unknown user gets an empty Message, which the controller answers with 400.
CREATE PROCEDURE CheckStatus(IN pUserId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Users WHERE UserId = pUserId) THEN
        SELECT UserId, IsActive, IF(IsActive = 1, 'Active', 'InActive') AS Message FROM Users WHERE UserId = pUserId;
    ELSE
        SELECT '' AS Message;
    END IF;
END//

CREATE PROCEDURE GetEmployeeSalarySlip(IN pAccountId INT, IN pMonth VARCHAR(10), IN pYear VARCHAR(4), IN pCompanyId INT, IN pFinancialYearId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM SalarySlip WHERE AccountId = pAccountId AND Month = pMonth AND Year = pYear AND CompanyId = pCompanyId) THEN
        SELECT e.EmployeeName, s.Month, s.Year, s.Basic, s.Allowance, s.Deduction, s.Basic + s.Allowance - s.Deduction AS NetSalary
        FROM SalarySlip s JOIN Employee e ON e.EmployeeId = s.AccountId
        WHERE s.AccountId = pAccountId AND s.Month = pMonth AND s.Year = pYear AND s.CompanyId = pCompanyId;
    ELSE
        SELECT 'No Salary Slip Found' AS Message;
    END IF;
END//
DELIMITER ;
