CREATE DATABASE PecesDB
GO
USE PecesDB
GO
CREATE TABLE Tickets (
    TicketID INT IDENTITY(1,1) PRIMARY KEY,
    Nombre NVARCHAR(100) NOT NULL,
    Rut NVARCHAR(12) NOT NULL,
    Telefono NVARCHAR(20) NOT NULL,
    Email NVARCHAR(254) NOT NULL,
    Clienttype NVARCHAR(20) NOT NULL,
    Nombreproducto NVARCHAR(100) NOT NULL,
    DescriptionProduct NVARCHAR(500) NOT NULL
)
GO
CREATE PROCEDURE sp_InsertarTicket
    @Nombre NVARCHAR(100), @Rut NVARCHAR(12), @Telefono NVARCHAR(20), @Email NVARCHAR(254),
    @Clienttype NVARCHAR(20), @Nombreproducto NVARCHAR(100), @DescriptionProduct NVARCHAR(500)
AS
    INSERT INTO Tickets (Nombre, Rut, Telefono, Email, Clienttype, Nombreproducto, DescriptionProduct)
    VALUES (@Nombre, @Rut, @Telefono, @Email, @Clienttype, @Nombreproducto, @DescriptionProduct)
GO
CREATE PROCEDURE sp_ObtenerTickets
AS
    SELECT TicketID, Nombre, Rut, Telefono, Email, Clienttype, Nombreproducto, DescriptionProduct FROM Tickets
GO
CREATE PROCEDURE sp_EliminarTicket
    @TicketID INT
AS
    DELETE FROM Tickets WHERE TicketID = @TicketID
GO
