-- Dashboard and approvals: transactions awaiting approval by type, user permissions, device tokens.
CREATE TABLE TransType (TTypeId INT PRIMARY KEY, TransName VARCHAR(50));
INSERT INTO TransType VALUES (42, 'Quotation'), (3, 'PO'), (54, 'POR'), (45, 'OA'), (57, 'DC'), (23, 'Sales Invoice');
-- Status: 0 awaiting approval, 1 approved, 2 rejected.
CREATE TABLE Trans1 (Trans1Id INT PRIMARY KEY, CompanyId INT, FinancialYearId INT, TTypeId INT, TransNo VARCHAR(30),
    TransDate DATE, CustomerName VARCHAR(150), Amount DECIMAL(14,2), QtyType INT DEFAULT 0, Einvoice INT DEFAULT 0,
    KindAttn VARCHAR(100), Status INT DEFAULT 0, Remark VARCHAR(500), ApprovedBy INT);
CREATE TABLE UserPermission (UserId INT, CompanyId INT, Kind VARCHAR(20), MenuId INT, MenuName VARCHAR(100));
CREATE TABLE UserToken (UserId INT PRIMARY KEY, Token VARCHAR(500));

DELIMITER //
CREATE FUNCTION CurrentFY(pCompanyId INT) RETURNS INT READS SQL DATA
    RETURN (SELECT MAX(FinancialYearId) FROM FinancialYear WHERE CompanyId = pCompanyId AND CURDATE() BETWEEN FromDate AND ToDate)//

CREATE PROCEDURE OtherDashboardDetail(IN pCompanyId INT, IN pUserId INT, IN pFYearId INT)
BEGIN
    SELECT y.TTypeId, y.TransName, COUNT(t.Trans1Id) AS Count FROM TransType y LEFT JOIN Trans1 t
        ON t.TTypeId = y.TTypeId AND t.CompanyId = pCompanyId AND t.FinancialYearId = pFYearId AND t.Status = 0
    GROUP BY y.TTypeId, y.TransName ORDER BY y.TransName;
END//

CREATE PROCEDURE DashboardDetail(IN pCompanyId INT, IN pUserId INT)
BEGIN
    CALL OtherDashboardDetail(pCompanyId, pUserId, CurrentFY(pCompanyId));
END//

-- Pages of 10, newest first; an empty filter matches every row.
CREATE PROCEDURE OtherDashboardListWithFilter(IN pCustomerName VARCHAR(150), IN pNo VARCHAR(30), IN pUserId INT, IN pTTypeId INT,
    IN pCompanyId INT, IN pPageNumber INT, IN pFYearId INT)
BEGIN
    DECLARE vSkip INT DEFAULT GREATEST(pPageNumber - 1, 0) * 10;
    SELECT Trans1Id AS UniquId, TransNo AS No, DATE_FORMAT(TransDate, '%d-%m-%Y') AS Date, CustomerName, Amount FROM Trans1
    WHERE CompanyId = pCompanyId AND FinancialYearId = pFYearId AND TTypeId = pTTypeId AND Status = 0
        AND CustomerName LIKE CONCAT('%', IFNULL(pCustomerName, ''), '%') AND TransNo LIKE CONCAT('%', IFNULL(pNo, ''), '%')
    ORDER BY TransDate DESC, Trans1Id DESC LIMIT 10 OFFSET vSkip;
END//

CREATE PROCEDURE DashboardListWithFilter(IN pCustomerName VARCHAR(150), IN pNo VARCHAR(30), IN pUserId INT, IN pTTypeId INT,
    IN pCompanyId INT, IN pPageNumber INT)
BEGIN
    CALL OtherDashboardListWithFilter(pCustomerName, pNo, pUserId, pTTypeId, pCompanyId, pPageNumber, CurrentFY(pCompanyId));
END//

CREATE PROCEDURE DashboardList(IN pUserId INT, IN pTTypeId INT, IN pCompanyId INT, IN pPageNumber INT)
BEGIN
    CALL DashboardListWithFilter('', '', pUserId, pTTypeId, pCompanyId, pPageNumber);
END//

CREATE PROCEDURE DashboardAppoval(IN pUniquId INT, IN pApprove INT, IN pRemark VARCHAR(500), IN pCompanyId INT, IN pUserId INT)
BEGIN
    DECLARE vStatus INT;
    SELECT Status INTO vStatus FROM Trans1 WHERE Trans1Id = pUniquId AND CompanyId = pCompanyId;
    IF vStatus IS NULL THEN
        SELECT 'Transaction Not Found' AS Message;
    ELSEIF vStatus <> 0 THEN
        SELECT 'Transaction Already Approved or Rejected' AS Message;
    ELSE
        UPDATE Trans1 SET Status = IF(pApprove = 1, 1, 2), Remark = pRemark, ApprovedBy = pUserId WHERE Trans1Id = pUniquId;
        SELECT 'Success' AS Message;
    END IF;
END//

CREATE PROCEDURE ViewAppoval(IN pUniquId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Trans1 WHERE Trans1Id = pUniquId) THEN
        SELECT TTypeId AS TransType, QtyType, Einvoice, CompanyId, KindAttn FROM Trans1 WHERE Trans1Id = pUniquId;
    ELSE
        SELECT 'Transaction Not Found' AS Message;
    END IF;
END//

-- Named by the report selection formulas of ViewAppoval.
CREATE PROCEDURE Rpt_Invoices(IN pTrans1Id INT)
BEGIN
    SELECT Trans1Id, TTypeId, TransNo, TransDate, CustomerName, KindAttn, Amount FROM Trans1 WHERE Trans1Id = pTrans1Id;
END//

CREATE PROCEDURE Rpt_QuotationList(IN pTrans1Id INT)
BEGIN
    CALL Rpt_Invoices(pTrans1Id);
END//

CREATE PROCEDURE UserPermissions(IN pCompanyId INT, IN pUserId INT, IN pKind VARCHAR(20))
BEGIN
    SELECT MenuId AS Id, MenuName AS Name FROM UserPermission
    WHERE CompanyId = pCompanyId AND UserId = pUserId AND Kind = pKind ORDER BY MenuId;
END//

CREATE PROCEDURE DashboardPermission(IN pCompanyId INT, IN pUserId INT)
BEGIN
    CALL UserPermissions(pCompanyId, pUserId, 'Dashboard');
END//

CREATE PROCEDURE TransactionPermission(IN pCompanyId INT, IN pUserId INT)
BEGIN
    CALL UserPermissions(pCompanyId, pUserId, 'Transaction');
END//

CREATE PROCEDURE ReportPermission(IN pCompanyId INT, IN pUserId INT)
BEGIN
    CALL UserPermissions(pCompanyId, pUserId, 'Report');
END//

-- The user's own company and those where the user holds any permission.
CREATE PROCEDURE getCompanyList(IN pUserId INT)
BEGIN
    SELECT CompanyId, CompanyName FROM Company WHERE CompanyId IN
        (SELECT CompanyId FROM Users WHERE UserId = pUserId UNION SELECT CompanyId FROM UserPermission WHERE UserId = pUserId)
    ORDER BY CompanyId;
END//

CREATE PROCEDURE getAllCompanyList()
BEGIN
    SELECT CompanyId, CompanyName FROM Company ORDER BY CompanyId;
END//

CREATE PROCEDURE getFYList(IN pCompanyId INT)
BEGIN
    SELECT FinancialYearId, YearName, DATE_FORMAT(FromDate, '%d-%m-%Y') AS FromDate, DATE_FORMAT(ToDate, '%d-%m-%Y') AS ToDate
    FROM FinancialYear WHERE CompanyId = pCompanyId ORDER BY FromDate DESC;
END//

CREATE PROCEDURE GetProfileDetail(IN pUserId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Users WHERE UserId = pUserId) THEN
        SELECT e.EmployeeName, u.UserName, c.CompanyName, e.ImagePath FROM Users u
        LEFT JOIN Employee e ON e.EmployeeId = u.EmployeeId LEFT JOIN Company c ON c.CompanyId = u.CompanyId WHERE u.UserId = pUserId;
    ELSE
        SELECT 'User Not Found' AS Message;
    END IF;
END//

CREATE PROCEDURE getEmployeeList(IN pCompanyId INT)
BEGIN
    SELECT EmployeeId AS Id, EmployeeName AS Name FROM Employee WHERE CompanyId = pCompanyId ORDER BY EmployeeName;
END//

CREATE PROCEDURE PushNotification(IN pUserId INT, IN pToken VARCHAR(500))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Users WHERE UserId = pUserId) THEN
        SELECT 'User Not Found' AS Message;
    ELSEIF IFNULL(pToken, '') = '' THEN
        SELECT 'Please Provide Token' AS Message;
    ELSE
        INSERT INTO UserToken VALUES (pUserId, pToken) ON DUPLICATE KEY UPDATE Token = pToken;
        SELECT UserId, Token FROM UserToken WHERE UserId = pUserId;
    END IF;
END//
DELIMITER ;
