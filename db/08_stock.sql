-- Stock: products, their QR labels, and collections (InOrOut / CollectionType 1 inward, 2 outward), one row a product.
CREATE TABLE Product (ProductId INT PRIMARY KEY, CompanyId INT, PartCode VARCHAR(50));
CREATE TABLE StockQR (UniqueID VARCHAR(100) PRIMARY KEY, CompanyId INT, ProductId INT, Qty INT);
CREATE TABLE ProductCollection (ProductCollectionId INT AUTO_INCREMENT PRIMARY KEY, CompanyId INT, UserId INT, InOrOut INT,
    CollectionDate DATE, Remark VARCHAR(300), ProductId INT, Qty INT, RackSectionId INT, UniqueID VARCHAR(100));

DELIMITER //
-- pProducts: JSON array of {ProductId, Qty}.
CREATE PROCEDURE SaveCollection(IN pCompanyId INT, IN pUserId INT, IN pInOrOut INT, IN pCollectionDate DATE, IN pRemark VARCHAR(300),
    IN pProducts LONGTEXT)
BEGIN
    INSERT INTO ProductCollection (CompanyId, UserId, InOrOut, CollectionDate, Remark, ProductId, Qty)
    SELECT pCompanyId, pUserId, pInOrOut, pCollectionDate, pRemark, j.ProductId, j.Qty
    FROM JSON_TABLE(pProducts, '$[*]' COLUMNS (ProductId INT PATH '$.ProductId', Qty INT PATH '$.Qty')) j;
END//

-- A product may come in while it is out of stock, and go out while it is in stock.
CREATE PROCEDURE CheckCollection(IN pProductId INT, IN pInOrOut INT)
BEGIN
    DECLARE vStock INT;
    SELECT IFNULL(SUM(IF(InOrOut = 1, Qty, -Qty)), 0) INTO vStock FROM ProductCollection WHERE ProductId = pProductId;
    IF pInOrOut = 1 AND vStock > 0 THEN
        SELECT 'Product Already In Stock' AS Message;
    ELSEIF pInOrOut = 2 AND vStock <= 0 THEN
        SELECT 'Product Not In Stock' AS Message;
    END IF;
END//

CREATE PROCEDURE CollectionList(IN pCompanyId INT, IN pCollectionType INT, IN pFromDate DATE, IN pToDate DATE)
BEGIN
    SELECT c.ProductCollectionId, DATE_FORMAT(c.CollectionDate, '%d-%m-%Y') AS CollectionDate, c.ProductId, p.PartCode, c.Qty,
        c.RackSectionId, c.Remark, c.UniqueID
    FROM ProductCollection c LEFT JOIN Product p ON p.ProductId = c.ProductId
    WHERE c.CompanyId = pCompanyId AND c.InOrOut = pCollectionType AND c.CollectionDate BETWEEN pFromDate AND pToDate
    ORDER BY c.CollectionDate, c.ProductCollectionId;
END//

CREATE PROCEDURE RemoveCollection(IN pUniquId INT)
BEGIN
    DELETE FROM ProductCollection WHERE ProductCollectionId = pUniquId;
    IF ROW_COUNT() = 0 THEN
        SELECT 'Collection Not Found' AS Message;
    END IF;
END//

-- pQRList: JSON array of {UniqueID}; each known label adds its product and quantity.
CREATE PROCEDURE SaveStockQRBased(IN pCompanyId INT, IN pUserId INT, IN pCollectionType INT, IN pQRList LONGTEXT)
BEGIN
    INSERT INTO ProductCollection (CompanyId, UserId, InOrOut, CollectionDate, ProductId, Qty, UniqueID)
    SELECT pCompanyId, pUserId, pCollectionType, CURDATE(), q.ProductId, q.Qty, q.UniqueID
    FROM JSON_TABLE(pQRList, '$[*]' COLUMNS (UniqueID VARCHAR(100) PATH '$.UniqueID')) j
    JOIN StockQR q ON q.UniqueID = j.UniqueID AND q.CompanyId = pCompanyId;
END//

CREATE PROCEDURE ChkQRUniqueID(IN pUniqueID VARCHAR(100), IN pCollectionType INT, IN pCompanyId INT, IN pUserId INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM StockQR WHERE UniqueID = pUniqueID AND CompanyId = pCompanyId) THEN
        SELECT 'Invalid QR Code' AS Message;
    ELSEIF EXISTS (SELECT 1 FROM ProductCollection WHERE UniqueID = pUniqueID AND InOrOut = pCollectionType) THEN
        SELECT 'QR Code Already Used' AS Message;
    ELSE
        SELECT q.UniqueID, q.ProductId, p.PartCode, q.Qty FROM StockQR q LEFT JOIN Product p ON p.ProductId = q.ProductId
        WHERE q.UniqueID = pUniqueID;
    END IF;
END//

CREATE PROCEDURE UpdateRackSection(IN pProductCollectionId INT, IN pRackSectionId INT, IN pUserId INT, IN pCompanyId INT)
BEGIN
    UPDATE ProductCollection SET RackSectionId = pRackSectionId WHERE ProductCollectionId = pProductCollectionId AND CompanyId = pCompanyId;
    IF ROW_COUNT() = 0 THEN
        SELECT 'Collection Not Found' AS Message;
    END IF;
END//

-- Ten rows a page, PageNumber from 1.
CREATE PROCEDURE TallySheetList(IN pCompanyId INT, IN pPartCode VARCHAR(50), IN pType INT, IN pPageNumber INT)
BEGIN
    DECLARE vSkip INT DEFAULT (GREATEST(pPageNumber, 1) - 1) * 10;
    SELECT c.ProductCollectionId, DATE_FORMAT(c.CollectionDate, '%d-%m-%Y') AS CollectionDate, c.ProductId, p.PartCode, c.Qty,
        c.RackSectionId, c.Remark, c.UniqueID
    FROM ProductCollection c JOIN Product p ON p.ProductId = c.ProductId
    WHERE c.CompanyId = pCompanyId AND p.PartCode = pPartCode AND c.InOrOut = pType
    ORDER BY c.CollectionDate DESC, c.ProductCollectionId DESC LIMIT 10 OFFSET vSkip;
END//

CREATE PROCEDURE GetPartCode(IN pCompanyId INT, IN pMasterValue VARCHAR(50))
BEGIN
    SELECT ProductId AS Id, PartCode AS Name FROM Product
    WHERE CompanyId = pCompanyId AND PartCode LIKE CONCAT('%', pMasterValue, '%') ORDER BY PartCode;
END//
DELIMITER ;
