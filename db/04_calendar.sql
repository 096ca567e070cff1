-- Calendar tasks, contacts and leads, and the pickers that feed them.
CREATE TABLE Notification (NotificationId INT, AlertType INT, CompanyId INT, UserId INT, TaskDate DATE, Subject TEXT,
    Description TEXT, IsDone BOOL DEFAULT 0, PRIMARY KEY (NotificationId, AlertType));
-- ContactType 1 is a contact, 2 a lead; LeadType groups leads on the lead dashboard.
CREATE TABLE ContactLead (ContactLeadId INT AUTO_INCREMENT PRIMARY KEY, CompanyId INT, UserId INT, ContactType INT, LeadType INT,
    Name TEXT, Salesperson TEXT, Source TEXT, Project TEXT, ContactPerson TEXT, Email TEXT, MobileNo TEXT, FilePath TEXT,
    SubjectDescription TEXT, CreatedDate DATETIME DEFAULT NOW());
CREATE TABLE SalesPerson (Id INT PRIMARY KEY, CompanyId INT, Name TEXT);
CREATE TABLE CustomerSalesPerson (AccountId INT, UserId INT);
CREATE TABLE LeadSource (Id INT PRIMARY KEY, CompanyId INT, Name TEXT);
CREATE TABLE ProjectMaster (Id INT PRIMARY KEY, CompanyId INT, Name TEXT);

DELIMITER //
CREATE PROCEDURE DashboardCalender(pMonthId INT, pYearId INT, pCompanyId INT, pUserId INT)
BEGIN
    SELECT DATE_FORMAT(TaskDate, '%Y-%m-%d') AS TaskDate, COUNT(*) AS TaskCount FROM Notification
    WHERE CompanyId = pCompanyId AND UserId = pUserId AND MONTH(TaskDate) = pMonthId AND YEAR(TaskDate) = pYearId
    GROUP BY TaskDate;
END//

CREATE PROCEDURE DashboardCalenderTask(pDate TEXT, pCompanyId INT, pUserId INT)
BEGIN
    SELECT * FROM Notification WHERE CompanyId = pCompanyId AND UserId = pUserId AND TaskDate = pDate ORDER BY NotificationId;
END//

CREATE PROCEDURE DashboardTaskDetail(pNotificationId INT, pAlertType INT, pCompanyId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Notification WHERE NotificationId = pNotificationId AND AlertType = pAlertType AND CompanyId = pCompanyId) THEN
        SELECT * FROM Notification WHERE NotificationId = pNotificationId AND AlertType = pAlertType;
    ELSE
        SELECT 'Task Not Found' AS Message;
    END IF;
END//

CREATE PROCEDURE DashboardTaskDone(pNotificationId INT, pAlertType INT)
BEGIN
    UPDATE Notification SET IsDone = 1 WHERE NotificationId = pNotificationId AND AlertType = pAlertType;
    SELECT IF(COUNT(*), 'Success', 'Task Not Found') AS Message FROM Notification
    WHERE NotificationId = pNotificationId AND AlertType = pAlertType;
END//

CREATE PROCEDURE LeadDashboard(pCompanyId INT, pUserId INT)
BEGIN
    SELECT LeadType, COUNT(*) AS LeadCount FROM ContactLead WHERE CompanyId = pCompanyId AND ContactType = 2 GROUP BY LeadType;
END//

CREATE PROCEDURE LeadDashboardList(pCompanyId INT, pLeadType INT)
BEGIN
    SELECT * FROM ContactLead WHERE CompanyId = pCompanyId AND ContactType = 2 AND LeadType = pLeadType ORDER BY ContactLeadId DESC;
END//

-- A sales person sees only the customers assigned to them.
CREATE PROCEDURE CustomerList(pCompanyId INT, pCustomerType INT, pIsSalePerson TINYINT, pUserId INT)
BEGIN
    SELECT AccountId AS Id, AccountName AS Name FROM Account WHERE CompanyId = pCompanyId AND AccountType = pCustomerType
        AND (NOT pIsSalePerson OR AccountId IN (SELECT AccountId FROM CustomerSalesPerson WHERE UserId = pUserId)) ORDER BY Name;
END//

CREATE PROCEDURE AddContact(pName TEXT, pSalesperson TEXT, pSource TEXT, pProject TEXT, pContactPerson TEXT, pEmail TEXT,
    pMobileNo TEXT, pFilePath TEXT, pSubjectDescription TEXT, pCompanyId INT, pUserId INT, pIsContact TINYINT)
BEGIN
    INSERT INTO ContactLead VALUES (NULL, pCompanyId, pUserId, IF(pIsContact, 1, 2), 1, pName, pSalesperson, pSource, pProject,
        pContactPerson, pEmail, pMobileNo, pFilePath, pSubjectDescription, NOW());
END//

CREATE PROCEDURE AddNewLead(pName TEXT, pSalesperson TEXT, pSource TEXT, pContactPerson TEXT, pEmail TEXT,
    pMobileNo TEXT, pFilePath TEXT, pSubjectDescription TEXT, pCompanyId INT, pUserId INT)
BEGIN
    CALL AddContact(pName, pSalesperson, pSource, NULL, pContactPerson, pEmail, pMobileNo, pFilePath, pSubjectDescription,
        pCompanyId, pUserId, 0);
END//

CREATE PROCEDURE SalesPersonList(pCompanyId INT)
BEGIN
    SELECT Id, Name FROM SalesPerson WHERE CompanyId = pCompanyId ORDER BY Name;
END//

CREATE PROCEDURE SourceList(pCompanyId INT)
BEGIN
    SELECT Id, Name FROM LeadSource WHERE CompanyId = pCompanyId ORDER BY Name;
END//

CREATE PROCEDURE ProjectMasterList(pCompanyId INT)
BEGIN
    SELECT Id, Name FROM ProjectMaster WHERE CompanyId = pCompanyId ORDER BY Name;
END//

CREATE PROCEDURE ContactLeadList(pCompanyId INT, pContactType INT, pPageNumber INT)
BEGIN
    DECLARE vSkip INT DEFAULT GREATEST(pPageNumber - 1, 0) * 10;
    SELECT * FROM ContactLead WHERE CompanyId = pCompanyId AND ContactType = pContactType
    ORDER BY ContactLeadId DESC LIMIT 10 OFFSET vSkip;
END//

CREATE PROCEDURE SearchContactLeadList(pSearch TEXT, pCompanyId INT, pContactType INT)
BEGIN
    SELECT * FROM ContactLead WHERE CompanyId = pCompanyId AND ContactType = pContactType
        AND CONCAT_WS(' ', Name, ContactPerson, MobileNo, Email) LIKE CONCAT('%', pSearch, '%') ORDER BY ContactLeadId DESC;
END//

-- A contact's history: the entries saved under its name.
CREATE PROCEDURE ViewContactHistoryList(pUniquId INT, pCompanyId INT, pContactType INT, pPageNumber INT)
BEGIN
    DECLARE vSkip INT DEFAULT GREATEST(pPageNumber - 1, 0) * 10;
    SELECT * FROM ContactLead WHERE CompanyId = pCompanyId AND ContactType = pContactType
        AND Name = (SELECT Name FROM ContactLead WHERE ContactLeadId = pUniquId)
    ORDER BY ContactLeadId DESC LIMIT 10 OFFSET vSkip;
END//

CREATE PROCEDURE GetSubject(pCustomerName TEXT)
BEGIN
    SELECT ContactLeadId AS Id, SubjectDescription AS Name FROM ContactLead WHERE Name = pCustomerName ORDER BY Id DESC;
END//

CREATE PROCEDURE AccountLedgerNameList(pMasterName TEXT, pCompanyId INT, pUserId INT)
BEGIN
    SELECT AccountId AS Id, AccountName AS Name FROM Account
    WHERE CompanyId = pCompanyId AND AccountName LIKE CONCAT('%', pMasterName, '%') ORDER BY Name;
END//

CREATE PROCEDURE ValAccountLedgerName(pMasterName TEXT, pCompanyId INT, pUserId INT)
BEGIN
    SELECT IF(EXISTS (SELECT 1 FROM Account WHERE CompanyId = pCompanyId AND AccountName = pMasterName), 'Success',
        'Account Ledger Name Not Found') AS Message;
END//
DELIMITER ;
