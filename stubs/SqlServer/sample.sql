-- Sample data for the SQL Server stand-in: two databases and their procedures.
-- The stand-in reads CREATE DATABASE, USE and the heads of CREATE PROCEDURE; the bodies are never run.
CREATE DATABASE Shop
GO
CREATE DATABASE Staff
GO
USE Shop
GO
CREATE PROCEDURE dbo.GetOrder
    @OrderId int
AS
    SELECT * FROM Orders WHERE OrderId = @OrderId
GO
CREATE PROCEDURE dbo.AddOrder
    @CustomerId int,
    @OrderDate datetime,
    @Notes nvarchar(200) = NULL,
    @OrderId int OUTPUT
AS
    INSERT INTO Orders (CustomerId, OrderDate, Notes) VALUES (@CustomerId, @OrderDate, @Notes)
    SET @OrderId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE dbo.SaveCustomer
    @CustomerId int,
    @FirstName nvarchar(50),
    @LastName nvarchar(50),
    @Email varchar(100),
    @Phone varchar(20) = NULL,
    @Street nvarchar(100),
    @City nvarchar(50),
    @PostCode char(8),
    @Country nvarchar(50) = 'UK',
    @Active bit = 1,
    @CreditLimit money,
    @Joined datetime
AS
    UPDATE Customers SET FirstName = @FirstName WHERE CustomerId = @CustomerId
GO
USE Staff
GO
CREATE PROCEDURE dbo.GetEmployee
    @EmployeeId int,
    @IncludeManager bit = 0
AS
    SELECT * FROM Employees WHERE EmployeeId = @EmployeeId
GO
CREATE PROCEDURE dbo.ListDepartments
AS
    SELECT * FROM Departments
GO
