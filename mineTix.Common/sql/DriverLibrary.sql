-- Driver library (MariaDB): serial drivers with their commands and options, and the
-- manufacturer lists. Load into MineTixDriverLibrary and MineTixDriverLibraryTest.
-- The readers take columns by position from SELECT *, so the column order is part of the
-- contract. Procedure parameters carry the names the SqlClient callers bind; parameters a caller
-- leaves out arrive as NULL.

CREATE TABLE IF NOT EXISTS DeviceBase (
	DeviceBaseID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	DriverFileName VARCHAR(255) NOT NULL,
	PortType TINYINT UNSIGNED NOT NULL,
	DeviceType TINYINT UNSIGNED NOT NULL,
	Manufacturer VARCHAR(100) NOT NULL,
	DriverName VARCHAR(100) NOT NULL,
	ModelNumberCollection VARCHAR(1000) NOT NULL,
	Version VARCHAR(50) NOT NULL,
	SerialManufacturerID INT NOT NULL,
	DeviceDescription VARCHAR(1000) NOT NULL,
	DateAdded DATETIME,
	DateUpdated DATETIME,
	SerialBaudRate TINYINT UNSIGNED NOT NULL,
	SerialProtocol TINYINT UNSIGNED NOT NULL,
	SerialDataBits TINYINT UNSIGNED NOT NULL,
	SerialParity TINYINT UNSIGNED NOT NULL,
	SerialStopBits TINYINT UNSIGNED NOT NULL,
	SerialMaintenanceReset INT NOT NULL,
	SerialLampReset INT NOT NULL,
	SerialStartOperation INT NOT NULL,
	SerialStartTransmit VARCHAR(1000) NOT NULL,
	SerialStartReceive VARCHAR(1000) NOT NULL,
	DeviceNotes TEXT NOT NULL,
	InternalComments TEXT NOT NULL,
	Rom VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS DeviceCommandCollection (
	DeviceCommandID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	DeviceBaseID INT NOT NULL,
	PortType SMALLINT,
	DateAdded DATETIME,
	DateUpdated DATETIME,
	CommandDataType VARCHAR(1) NOT NULL,
	CommandIndex INT NOT NULL,
	CommandName VARCHAR(100) NOT NULL,
	Transmit VARCHAR(1000) NOT NULL,
	Receive VARCHAR(1000) NOT NULL,
	Operation INT NOT NULL,
	IntegerOperation INT,
	IntegerTransmit VARCHAR(1000),
	IntegerOperational VARCHAR(1000),
	KEY IX_DeviceCommandCollection_DeviceBaseID (DeviceBaseID)
);

CREATE TABLE IF NOT EXISTS DeviceCommandOptionCollection (
	DeviceCommandOptionID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	DeviceCommandID INT NOT NULL,
	DeviceBaseID INT,
	PortType SMALLINT,
	DateAdded DATETIME,
	DateUpdated DATETIME,
	CommandOptionIndex INT NOT NULL,
	CommandOptionName VARCHAR(100) NOT NULL,
	Operation INT NOT NULL,
	Transmit VARCHAR(1000) NOT NULL,
	Receive VARCHAR(1000) NOT NULL,
	Feedback VARCHAR(1000) NOT NULL,
	KEY IX_DeviceCommandOptionCollection_DeviceCommandID (DeviceCommandID)
);

CREATE TABLE IF NOT EXISTS Manufacturer (
	ManufacturerID SMALLINT NOT NULL PRIMARY KEY,
	ManufacturerName VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS ManufacturerModel (
	ManufacturerModelID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ManufacturerID SMALLINT NOT NULL,
	ModelGroup VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS SerialManufacturer (
	SerialManufacturerID SMALLINT NOT NULL PRIMARY KEY,
	SerialManufacturerName VARCHAR(100) NOT NULL
);

DELIMITER //

DROP PROCEDURE IF EXISTS DataServiceDeviceSerialAdd //
-- Returns the new DeviceBaseID as the first column of the only row.
CREATE PROCEDURE DataServiceDeviceSerialAdd (
	IN DriverFileName VARCHAR(255),
	IN PortType TINYINT UNSIGNED,
	IN DeviceType TINYINT UNSIGNED,
	IN Manufacturer VARCHAR(100),
	IN DriverName VARCHAR(100),
	IN ModelNumberCollection VARCHAR(1000),
	IN Rom VARCHAR(255),
	IN Version VARCHAR(50),
	IN SerialManufacturerID INT,
	IN DeviceDescription VARCHAR(1000),
	IN SerialBaudRate TINYINT UNSIGNED,
	IN SerialProtocol TINYINT UNSIGNED,
	IN SerialDataBits TINYINT UNSIGNED,
	IN SerialParity TINYINT UNSIGNED,
	IN SerialStopBits TINYINT UNSIGNED,
	IN SerialMaintenanceReset INT,
	IN SerialLampReset INT,
	IN SerialStartOperation INT,
	IN SerialStartTransmit VARCHAR(1000),
	IN SerialStartReceive VARCHAR(1000),
	IN DeviceNotes TEXT,
	IN InternalComments TEXT)
BEGIN
	INSERT INTO DeviceBase (DriverFileName, PortType, DeviceType, Manufacturer, DriverName,
		ModelNumberCollection, Version, SerialManufacturerID, DeviceDescription, DateAdded, DateUpdated,
		SerialBaudRate, SerialProtocol, SerialDataBits, SerialParity, SerialStopBits,
		SerialMaintenanceReset, SerialLampReset, SerialStartOperation, SerialStartTransmit,
		SerialStartReceive, DeviceNotes, InternalComments, Rom)
	VALUES (DriverFileName, PortType, DeviceType, Manufacturer, DriverName,
		ModelNumberCollection, Version, SerialManufacturerID, DeviceDescription, NOW(), NOW(),
		SerialBaudRate, SerialProtocol, SerialDataBits, SerialParity, SerialStopBits,
		SerialMaintenanceReset, SerialLampReset, SerialStartOperation, SerialStartTransmit,
		SerialStartReceive, DeviceNotes, InternalComments, Rom);
	SELECT LAST_INSERT_ID() AS DeviceBaseID;
END //

DROP PROCEDURE IF EXISTS DataServiceDeviceSerialUpdate //
CREATE PROCEDURE DataServiceDeviceSerialUpdate (
	IN DeviceBaseID INT,
	IN DriverFileName VARCHAR(255),
	IN DeviceType TINYINT UNSIGNED,
	IN Manufacturer VARCHAR(100),
	IN DriverName VARCHAR(100),
	IN ModelNumberCollection VARCHAR(1000),
	IN Rom VARCHAR(255),
	IN Version VARCHAR(50),
	IN SerialManufacturerID INT,
	IN DeviceDescription VARCHAR(1000),
	IN SerialBaudRate TINYINT UNSIGNED,
	IN SerialProtocol TINYINT UNSIGNED,
	IN SerialDataBits TINYINT UNSIGNED,
	IN SerialParity TINYINT UNSIGNED,
	IN SerialStopBits TINYINT UNSIGNED,
	IN SerialMaintenanceReset INT,
	IN SerialLampReset INT,
	IN SerialStartOperation INT,
	IN SerialStartTransmit VARCHAR(1000),
	IN SerialStartReceive VARCHAR(1000),
	IN DeviceNotes TEXT,
	IN InternalComments TEXT)
BEGIN
	UPDATE DeviceBase d SET d.DriverFileName = DriverFileName, d.DeviceType = DeviceType,
		d.Manufacturer = Manufacturer, d.DriverName = DriverName,
		d.ModelNumberCollection = ModelNumberCollection, d.Rom = Rom, d.Version = Version,
		d.SerialManufacturerID = SerialManufacturerID, d.DeviceDescription = DeviceDescription,
		d.DateUpdated = NOW(), d.SerialBaudRate = SerialBaudRate, d.SerialProtocol = SerialProtocol,
		d.SerialDataBits = SerialDataBits, d.SerialParity = SerialParity,
		d.SerialStopBits = SerialStopBits, d.SerialMaintenanceReset = SerialMaintenanceReset,
		d.SerialLampReset = SerialLampReset, d.SerialStartOperation = SerialStartOperation,
		d.SerialStartTransmit = SerialStartTransmit, d.SerialStartReceive = SerialStartReceive,
		d.DeviceNotes = DeviceNotes, d.InternalComments = InternalComments
	WHERE d.DeviceBaseID = DeviceBaseID;
END //

DROP PROCEDURE IF EXISTS DataServiceDeviceSerialDelete //
-- Removes the driver with its commands and their options.
CREATE PROCEDURE DataServiceDeviceSerialDelete (
	IN DeviceBaseID INT)
BEGIN
	DELETE o FROM DeviceCommandOptionCollection o
		JOIN DeviceCommandCollection c ON c.DeviceCommandID = o.DeviceCommandID
		WHERE c.DeviceBaseID = DeviceBaseID;
	DELETE c FROM DeviceCommandCollection c WHERE c.DeviceBaseID = DeviceBaseID;
	DELETE d FROM DeviceBase d WHERE d.DeviceBaseID = DeviceBaseID;
END //

DROP PROCEDURE IF EXISTS DataServiceGetDeviceBaseCollection //
-- NULL or empty arguments do not filter.
CREATE PROCEDURE DataServiceGetDeviceBaseCollection (
	IN Manufacturer VARCHAR(100),
	IN DriverName VARCHAR(100),
	IN Version VARCHAR(50))
BEGIN
	SELECT * FROM DeviceBase d
	WHERE (IFNULL(Manufacturer, '') = '' OR d.Manufacturer = Manufacturer)
		AND (IFNULL(DriverName, '') = '' OR d.DriverName = DriverName)
		AND (IFNULL(Version, '') = '' OR d.Version = Version)
	ORDER BY d.Manufacturer, d.DriverName, d.Version;
END //

DROP PROCEDURE IF EXISTS DataServiceDeviceCommandSerialAdd //
-- Returns the new DeviceCommandID as the first column of the only row.
CREATE PROCEDURE DataServiceDeviceCommandSerialAdd (
	IN DeviceBaseID INT,
	IN CommandDataType VARCHAR(1),
	IN CommandIndex INT,
	IN CommandName VARCHAR(100),
	IN Transmit VARCHAR(1000),
	IN Receive VARCHAR(1000),
	IN Operation INT,
	IN IntegerOperation INT,
	IN IntegerTransmit VARCHAR(1000),
	IN IntegerOperational VARCHAR(1000))
BEGIN
	INSERT INTO DeviceCommandCollection (DeviceBaseID, DateAdded, DateUpdated, CommandDataType,
		CommandIndex, CommandName, Transmit, Receive, Operation, IntegerOperation, IntegerTransmit,
		IntegerOperational)
	VALUES (DeviceBaseID, NOW(), NOW(), CommandDataType, CommandIndex, CommandName, Transmit, Receive,
		Operation, IntegerOperation, IntegerTransmit, IntegerOperational);
	SELECT LAST_INSERT_ID() AS DeviceCommandID;
END //

DROP PROCEDURE IF EXISTS DataServiceDeviceCommandSerialUpdate //
-- Touches the command row and its driver's DateUpdated: two rows.
CREATE PROCEDURE DataServiceDeviceCommandSerialUpdate (
	IN DeviceCommandID INT,
	IN CommandDataType VARCHAR(1),
	IN CommandIndex INT,
	IN CommandName VARCHAR(100),
	IN Transmit VARCHAR(1000),
	IN Receive VARCHAR(1000),
	IN Operation INT,
	IN IntegerOperation INT,
	IN IntegerTransmit VARCHAR(1000),
	IN IntegerOperational VARCHAR(1000))
BEGIN
	UPDATE DeviceCommandCollection c JOIN DeviceBase d ON d.DeviceBaseID = c.DeviceBaseID
	SET c.CommandDataType = CommandDataType, c.CommandIndex = CommandIndex,
		c.CommandName = CommandName, c.Transmit = Transmit, c.Receive = Receive,
		c.Operation = Operation, c.IntegerOperation = IntegerOperation,
		c.IntegerTransmit = IntegerTransmit, c.IntegerOperational = IntegerOperational,
		c.DateUpdated = NOW(), d.DateUpdated = NOW()
	WHERE c.DeviceCommandID = DeviceCommandID;
END //

DROP PROCEDURE IF EXISTS DataServiceDeviceCommandAdd //
-- Adds a command to the driver named by Manufacturer, DriverName and Version.
CREATE PROCEDURE DataServiceDeviceCommandAdd (
	IN Manufacturer VARCHAR(100),
	IN DriverName VARCHAR(100),
	IN Version VARCHAR(50),
	IN PortType SMALLINT,
	IN CommandDataType VARCHAR(1),
	IN CommandIndex INT,
	IN CommandName VARCHAR(100),
	IN AllowTransmit BOOLEAN,
	IN CheckForReturn BOOLEAN,
	IN AllowDuringPowerOff BOOLEAN,
	IN UseReturnLengthValue BOOLEAN,
	IN DataConvert BOOLEAN,
	IN ReportError BOOLEAN,
	IN ReturnReceivedValue BOOLEAN,
	IN IncludeChecksum BOOLEAN,
	IN Transmit VARCHAR(1000),
	IN Receive VARCHAR(1000),
	IN Operation INT)
BEGIN
	INSERT INTO DeviceCommandCollection (DeviceBaseID, PortType, DateAdded, DateUpdated,
		CommandDataType, CommandIndex, CommandName, Transmit, Receive, Operation)
	SELECT d.DeviceBaseID, PortType, NOW(), NOW(), CommandDataType, CommandIndex, CommandName,
		Transmit, Receive, Operation
	FROM DeviceBase d
	WHERE d.Manufacturer = Manufacturer AND d.DriverName = DriverName AND d.Version = Version;
END //

DROP PROCEDURE IF EXISTS DataServiceDeviceCommandUpdate //
CREATE PROCEDURE DataServiceDeviceCommandUpdate (
	IN DeviceCommandID INT,
	IN Manufacturer VARCHAR(100),
	IN DriverName VARCHAR(100),
	IN Version VARCHAR(50),
	IN PortType SMALLINT,
	IN CommandDataType VARCHAR(1),
	IN CommandIndex INT,
	IN CommandName VARCHAR(100),
	IN AllowTransmit BOOLEAN,
	IN CheckForReturn BOOLEAN,
	IN AllowDuringPowerOff BOOLEAN,
	IN UseReturnLengthValue BOOLEAN,
	IN DataConvert BOOLEAN,
	IN ReportError BOOLEAN,
	IN ReturnReceivedValue BOOLEAN,
	IN IncludeChecksum BOOLEAN,
	IN Operation INT,
	IN Transmit VARCHAR(1000),
	IN Receive VARCHAR(1000))
BEGIN
	UPDATE DeviceCommandCollection c
	SET c.PortType = PortType, c.CommandDataType = CommandDataType, c.CommandIndex = CommandIndex,
		c.CommandName = CommandName, c.Operation = Operation, c.Transmit = Transmit,
		c.Receive = Receive, c.DateUpdated = NOW()
	WHERE c.DeviceCommandID = DeviceCommandID;
END //

DROP PROCEDURE IF EXISTS DataServiceDeviceCommandDelete //
-- Removes the command and its options. The driver-name arguments are accepted and not needed.
CREATE PROCEDURE DataServiceDeviceCommandDelete (
	IN DeviceCommandID INT,
	IN Manufacturer VARCHAR(100),
	IN DriverName VARCHAR(100),
	IN Version VARCHAR(50),
	IN CommandName VARCHAR(100))
BEGIN
	DELETE o FROM DeviceCommandOptionCollection o WHERE o.DeviceCommandID = DeviceCommandID;
	DELETE c FROM DeviceCommandCollection c WHERE c.DeviceCommandID = DeviceCommandID;
END //

DROP PROCEDURE IF EXISTS DeviceCommandOptionSerialAdd //
-- Returns the new DeviceCommandOptionID as the first column of the only row.
CREATE PROCEDURE DeviceCommandOptionSerialAdd (
	IN DeviceCommandID INT,
	IN CommandOptionIndex INT,
	IN CommandOptionName VARCHAR(100),
	IN Operation INT,
	IN Transmit VARCHAR(1000),
	IN Receive VARCHAR(1000),
	IN Feedback VARCHAR(1000))
BEGIN
	INSERT INTO DeviceCommandOptionCollection (DeviceCommandID, DeviceBaseID, DateAdded, DateUpdated,
		CommandOptionIndex, CommandOptionName, Operation, Transmit, Receive, Feedback)
	SELECT DeviceCommandID, c.DeviceBaseID, NOW(), NOW(), CommandOptionIndex, CommandOptionName,
		Operation, Transmit, Receive, Feedback
	FROM (SELECT 1) one LEFT JOIN DeviceCommandCollection c ON c.DeviceCommandID = DeviceCommandID;
	SELECT LAST_INSERT_ID() AS DeviceCommandOptionID;
END //

DROP PROCEDURE IF EXISTS DeviceCommandOptionSerialUpdate //
CREATE PROCEDURE DeviceCommandOptionSerialUpdate (
	IN DeviceCommandOptionID INT,
	IN DeviceCommandID INT,
	IN CommandOptionIndex INT,
	IN CommandOptionName VARCHAR(100),
	IN Operation INT,
	IN Transmit VARCHAR(1000),
	IN Receive VARCHAR(1000),
	IN Feedback VARCHAR(1000))
BEGIN
	UPDATE DeviceCommandOptionCollection o
	SET o.DeviceCommandID = DeviceCommandID, o.CommandOptionIndex = CommandOptionIndex,
		o.CommandOptionName = CommandOptionName, o.Operation = Operation, o.Transmit = Transmit,
		o.Receive = Receive, o.Feedback = Feedback, o.DateUpdated = NOW()
	WHERE o.DeviceCommandOptionID = DeviceCommandOptionID;
END //

DROP PROCEDURE IF EXISTS DeviceCommandOptionDelete //
CREATE PROCEDURE DeviceCommandOptionDelete (
	IN DeviceCommandOptionID INT)
BEGIN
	DELETE o FROM DeviceCommandOptionCollection o WHERE o.DeviceCommandOptionID = DeviceCommandOptionID;
END //

DROP PROCEDURE IF EXISTS DeviceCommandOptionCollectionDeleteByCommandID //
CREATE PROCEDURE DeviceCommandOptionCollectionDeleteByCommandID (
	IN DeviceCommandID INT)
BEGIN
	DELETE o FROM DeviceCommandOptionCollection o WHERE o.DeviceCommandID = DeviceCommandID;
END //

DROP PROCEDURE IF EXISTS DataServiceGetManufacturerCollection //
CREATE PROCEDURE DataServiceGetManufacturerCollection ()
BEGIN
	SELECT m.ManufacturerID, m.ManufacturerName FROM Manufacturer m ORDER BY m.ManufacturerName;
END //

DROP PROCEDURE IF EXISTS DataServiceGetManufacturerModelGroups //
-- A NULL ManufacturerID lists the model groups of every manufacturer.
CREATE PROCEDURE DataServiceGetManufacturerModelGroups (
	IN ManufacturerID SMALLINT)
BEGIN
	SELECT mm.ManufacturerID, m.ManufacturerName, mm.ModelGroup
	FROM ManufacturerModel mm JOIN Manufacturer m ON m.ManufacturerID = mm.ManufacturerID
	WHERE ManufacturerID IS NULL OR mm.ManufacturerID = ManufacturerID
	ORDER BY m.ManufacturerName, mm.ModelGroup;
END //

DROP PROCEDURE IF EXISTS DataServiceGetSerialManufacturerCollection //
CREATE PROCEDURE DataServiceGetSerialManufacturerCollection ()
BEGIN
	SELECT s.SerialManufacturerID, s.SerialManufacturerName FROM SerialManufacturer s
	ORDER BY s.SerialManufacturerName;
END //

DELIMITER ;
