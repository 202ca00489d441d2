-- PowerInfoBank schema (T-SQL). Batches are split by lines holding only GO.
CREATE TABLE Category (
    CategoryID int IDENTITY(1,1) PRIMARY KEY,
    CategoryName nvarchar(100) NOT NULL
)
GO
CREATE TABLE States (
    stateid int PRIMARY KEY,
    statename nvarchar(60) NOT NULL
)
GO
INSERT INTO States (stateid, statename) VALUES
(1, 'Andhra Pradesh'), (2, 'Arunachal Pradesh'), (3, 'Assam'), (4, 'Bihar'), (5, 'Chhattisgarh'), (6, 'Goa'),
(7, 'Gujarat'), (8, 'Haryana'), (9, 'Himachal Pradesh'), (10, 'Jharkhand'), (11, 'Karnataka'), (12, 'Kerala'),
(13, 'Madhya Pradesh'), (14, 'Maharashtra'), (15, 'Manipur'), (16, 'Meghalaya'), (17, 'Mizoram'), (18, 'Nagaland'),
(19, 'Odisha'), (20, 'Punjab'), (21, 'Rajasthan'), (22, 'Sikkim'), (23, 'Tamil Nadu'), (24, 'Telangana'),
(25, 'Tripura'), (26, 'Uttar Pradesh'), (27, 'Uttarakhand'), (28, 'West Bengal'),
(29, 'Andaman and Nicobar Islands'), (30, 'Chandigarh'), (31, 'Dadra and Nagar Haveli and Daman and Diu'),
(32, 'Delhi'), (33, 'Jammu and Kashmir'), (34, 'Ladakh'), (35, 'Lakshadweep'), (36, 'Puducherry')
GO
CREATE TABLE PowerInfoBankCompany (
    CompanyID int IDENTITY(1,1) PRIMARY KEY,
    CategoryID int NOT NULL REFERENCES Category (CategoryID),
    Nme nvarchar(100) NOT NULL,
    prof nvarchar(500),
    Address1 nvarchar(200) NOT NULL,
    Address2 nvarchar(200),
    Area nvarchar(100),
    CityDist nvarchar(100),
    Stat int NOT NULL REFERENCES States (stateid),
    country nvarchar(60),
    pin int,
    StdCode int,
    Telno1 nvarchar(20),
    Telno2 nvarchar(20),
    fax nvarchar(20),
    EmailID nvarchar(100),
    Website nvarchar(100),
    Keywords nvarchar(200)
)
GO
CREATE TABLE ExecutiveDetails (
    ExecutiveID int IDENTITY(1,1) PRIMARY KEY,
    CompanyID int NOT NULL REFERENCES PowerInfoBankCompany (CompanyID),
    ExecutiveName nvarchar(100),
    Designation nvarchar(100),
    StdCode int,
    BoardLine nvarchar(20),
    DirectLine nvarchar(20),
    Fax nvarchar(20),
    Email nvarchar(100)
)
GO
CREATE VIEW companydetailsview AS
SELECT c.CompanyID, c.Nme AS CompanyName, g.CategoryName, c.CityDist, s.statename AS State, c.Telno1 AS Phone, c.EmailID, c.Website
FROM PowerInfoBankCompany c
JOIN Category g ON g.CategoryID = c.CategoryID
JOIN States s ON s.stateid = c.Stat
GO
