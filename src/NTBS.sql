-- NTBS database: the tables that the pages use, and the books on sale.
CREATE TABLE UserProfile (
	UserName nvarchar(50) NOT NULL PRIMARY KEY,
	Password nvarchar(100) NOT NULL,
	FirstName nvarchar(50),
	MiddleName nvarchar(50),
	LastName nvarchar(50),
	Address1 nvarchar(100),
	Address2 nvarchar(100),
	City nvarchar(50),
	State nvarchar(50),
	PinCode nvarchar(10),
	Email nvarchar(100),
	Phone nvarchar(20)
)
GO
CREATE TABLE BookDetails (
	BookId int IDENTITY(1,1) PRIMARY KEY,
	Title nvarchar(100) NOT NULL,
	Price float NOT NULL,
	CategoryName nvarchar(50) NOT NULL
)
GO
CREATE TABLE Payment (
	BillNo int IDENTITY(1,1) PRIMARY KEY,
	TotalAmount float NOT NULL,
	UserName nvarchar(50) NOT NULL,
	CreditCardNum nvarchar(20) NOT NULL,
	CreditCardType nvarchar(20) NOT NULL,
	Currentdate datetime NOT NULL DEFAULT getdate()
)
GO
CREATE TABLE Bill (
	BillNo int NOT NULL REFERENCES Payment(BillNo),
	BookID int NOT NULL REFERENCES BookDetails(BookId)
)
GO
INSERT INTO BookDetails (Title, Price, CategoryName) VALUES
	('Programming in C#', 450, 'Computers'),
	('ASP.NET Web Forms', 395.5, 'Computers'),
	('SQL Server Basics', 320, 'Computers'),
	('The Old Man and the Sea', 150, 'Fiction'),
	('Pride and Prejudice', 199, 'Fiction'),
	('The Effective Executive', 275, 'Management')
GO
