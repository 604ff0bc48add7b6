-- Creates the museum database that the desktop app opens (connection string "Entities" in
-- App.config): sqlcmd -S "(localdb)\MSSQLLocalDB" -i Museum.sql
-- Floors and genders are reference rows that no window adds. The other rows are SAMPLE DATA: every
-- add window numbers a new row as the largest id + 1, so each table needs a first row.
CREATE DATABASE Museum;
GO
USE Museum;
GO

CREATE TABLE dbo.Floors (
    FloorID int NOT NULL PRIMARY KEY,
    FloorNumber int NULL
);
CREATE TABLE dbo.Genders (
    GenderID int NOT NULL PRIMARY KEY,
    GenderName nchar(10) NULL
);
CREATE TABLE dbo.Posts (
    PostID int NOT NULL PRIMARY KEY,
    PostName nchar(50) NULL,
    Salary money NULL
);
CREATE TABLE dbo.Halls (
    HallID int NOT NULL PRIMARY KEY,
    HallName nchar(50) NULL,
    Floor int NULL CONSTRAINT FK_Halls_Floors REFERENCES dbo.Floors (FloorID)
);
CREATE TABLE dbo.Workers (
    WorkerID int NOT NULL PRIMARY KEY,
    FirstName nchar(50) NULL,
    MiddleName nchar(50) NULL,
    LastName nchar(50) NULL,
    Gender int NULL CONSTRAINT FK_Workers_Genders REFERENCES dbo.Genders (GenderID),
    Birthday date NULL,
    Post int NULL CONSTRAINT FK_Workers_Posts REFERENCES dbo.Posts (PostID),
    Phone nvarchar(20) NULL
);
CREATE TABLE dbo.Excursions (
    ExcursionID int NOT NULL PRIMARY KEY,
    HallExcursion int NULL CONSTRAINT FK_Excursions_Halls REFERENCES dbo.Halls (HallID),
    Responsible int NULL CONSTRAINT FK_Excursions_Workers REFERENCES dbo.Workers (WorkerID),
    TimeExcursion nchar(10) NULL,
    DateExcursion date NULL,
    CountPeople int NULL,
    Price money NULL
);
CREATE TABLE dbo.Exhibits (
    ExhibitID int NOT NULL PRIMARY KEY,
    ExhibitName nchar(50) NULL,
    Description nchar(200) NULL,
    Responsible int NULL CONSTRAINT FK_Exhibits_Workers REFERENCES dbo.Workers (WorkerID),
    HallExhibit int NULL CONSTRAINT FK_Exhibits_Halls REFERENCES dbo.Halls (HallID)
);
CREATE TABLE dbo.sysdiagrams (
    name sysname NOT NULL,
    principal_id int NOT NULL,
    diagram_id int NOT NULL PRIMARY KEY,
    version int NULL,
    definition varbinary(max) NULL
);
GO

-- Today's excursions with the hall's name and the guide's three names.
CREATE PROCEDURE dbo.ExcursionToday
AS
SELECT e.ExcursionID, h.HallName, w.FirstName, w.MiddleName, w.LastName,
       e.TimeExcursion, e.DateExcursion, e.CountPeople, e.Price
FROM dbo.Excursions e
JOIN dbo.Halls h ON h.HallID = e.HallExcursion
JOIN dbo.Workers w ON w.WorkerID = e.Responsible
WHERE e.DateExcursion = CAST(GETDATE() AS date)
ORDER BY e.TimeExcursion;
GO

INSERT INTO dbo.Floors (FloorID, FloorNumber) VALUES (1, 1), (2, 2), (3, 3);
INSERT INTO dbo.Genders (GenderID, GenderName) VALUES (1, N'Мужской'), (2, N'Женский');

-- SAMPLE DATA
INSERT INTO dbo.Posts (PostID, PostName, Salary) VALUES
    (1, N'Экскурсовод', 30000), (2, N'Хранитель', 35000);
INSERT INTO dbo.Halls (HallID, HallName, Floor) VALUES
    (1, N'Зал истории города', 1), (2, N'Зал природы края', 2);
INSERT INTO dbo.Workers (WorkerID, FirstName, MiddleName, LastName, Gender, Birthday, Post, Phone) VALUES
    (1, N'Мария', N'Петровна', N'Иванова', 2, '1980-04-12', 1, N'+7 900 000-00-01'),
    (2, N'Андрей', N'Ильич', N'Кузнецов', 1, '1975-09-30', 2, N'+7 900 000-00-02');
INSERT INTO dbo.Excursions (ExcursionID, HallExcursion, Responsible, TimeExcursion, DateExcursion, CountPeople, Price) VALUES
    (1, 1, 1, N'10:00', CAST(GETDATE() AS date), 15, 300),
    (2, 2, 1, N'14:00', DATEADD(day, 1, CAST(GETDATE() AS date)), 10, 300);
INSERT INTO dbo.Exhibits (ExhibitID, ExhibitName, Description, Responsible, HallExhibit) VALUES
    (1, N'Швейная машина', N'Ручная швейная машина начала XX века', 2, 1);
INSERT INTO dbo.sysdiagrams (name, principal_id, diagram_id, version, definition) VALUES
    (N'Sample', 1, 1, 1, NULL);
GO
