CREATE TABLE OperatorLogins (Id, Username);
CREATE TABLE Customers (CustomerId, Name, Guid);
CREATE TABLE DriverActions (Id, Action);
CREATE TABLE Locations (Id, Address, Lat, Lng);
CREATE TABLE DriverLogs (DriverLogId, CustomerId, TimeStamp DATETIME, LocationId, DriverAction_Id);
