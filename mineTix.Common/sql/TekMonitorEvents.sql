-- Monitor event and asset log with the daily usage summary (MariaDB).
-- Load into the database that tvReportSettings.DatabaseName names.
-- Procedure parameters carry the names the SqlClient callers bind; the ODBC callers bind by
-- position in the order given here.

CREATE TABLE IF NOT EXISTS TekMonitorEventLog (
	EventId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	SerialNumber VARCHAR(50) NOT NULL,
	EventTimeStamp DATETIME NOT NULL,
	PortName VARCHAR(50),
	CommandName VARCHAR(100),
	CommandValue VARCHAR(255),
	HeaderCommandType VARCHAR(1),
	HeaderPort INT,
	HeaderDataType VARCHAR(1),
	HeaderDataIndex INT,
	HeaderOptionIndex INT,
	KEY IX_TekMonitorEventLog_Serial (SerialNumber, EventTimeStamp)
);

CREATE TABLE IF NOT EXISTS TekMonitorAsset (
	SerialNumber VARCHAR(50) NOT NULL PRIMARY KEY,
	ProjectName VARCHAR(80),
	Location VARCHAR(100),
	Building VARCHAR(100),
	GroupName VARCHAR(100),
	Room VARCHAR(100),
	MonitorName VARCHAR(100),
	IPAddress VARCHAR(50),
	TekMonitorAssetNumber VARCHAR(50),
	DeviceManufacturer VARCHAR(100),
	DeviceModelNumber VARCHAR(100),
	DeviceSerialNumber VARCHAR(100),
	DeviceAssetNumber VARCHAR(50),
	Device2Manufacturer VARCHAR(100),
	Device2ModelNumber VARCHAR(100),
	Device2SerialNumber VARCHAR(100),
	Device2AssetNumber VARCHAR(50),
	PurchaseDate VARCHAR(50),
	Installer VARCHAR(100),
	InstallationDate VARCHAR(50),
	WarrantyDate VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS TekMonitorDailySummary (
	SummaryDate DATE NOT NULL,
	ProjectName VARCHAR(80) NOT NULL,
	SerialNumber VARCHAR(50) NOT NULL,
	EventCount INT NOT NULL,
	PRIMARY KEY (SummaryDate, ProjectName, SerialNumber)
);

DELIMITER //

DROP PROCEDURE IF EXISTS TekMonitorEventLogInsert //
-- Returns the new EventId as the first column of the only row.
CREATE PROCEDURE TekMonitorEventLogInsert (
	IN SerialNumber VARCHAR(50),
	IN EventTimeStamp DATETIME,
	IN PortName VARCHAR(50),
	IN CommandName VARCHAR(100),
	IN CommandValue VARCHAR(255),
	IN HeaderCommandType VARCHAR(1),
	IN HeaderPort INT,
	IN HeaderDataType VARCHAR(1),
	IN HeaderDataIndex INT,
	IN HeaderOptionIndex INT)
BEGIN
	INSERT INTO TekMonitorEventLog (SerialNumber, EventTimeStamp, PortName, CommandName, CommandValue,
		HeaderCommandType, HeaderPort, HeaderDataType, HeaderDataIndex, HeaderOptionIndex)
	VALUES (SerialNumber, EventTimeStamp, PortName, CommandName, CommandValue,
		HeaderCommandType, HeaderPort, HeaderDataType, HeaderDataIndex, HeaderOptionIndex);
	SELECT LAST_INSERT_ID() AS EventId;
END //

DROP PROCEDURE IF EXISTS TekMonitorAssetUpdate //
-- Inserts the monitor's asset row or replaces its fields.
CREATE PROCEDURE TekMonitorAssetUpdate (
	IN SerialNumber VARCHAR(50),
	IN ProjectName VARCHAR(80),
	IN Location VARCHAR(100),
	IN Building VARCHAR(100),
	IN GroupName VARCHAR(100),
	IN Room VARCHAR(100),
	IN MonitorName VARCHAR(100),
	IN IPAddress VARCHAR(50),
	IN TekMonitorAssetNumber VARCHAR(50),
	IN DeviceManufacturer VARCHAR(100),
	IN DeviceModelNumber VARCHAR(100),
	IN DeviceSerialNumber VARCHAR(100),
	IN DeviceAssetNumber VARCHAR(50),
	IN Device2Manufacturer VARCHAR(100),
	IN Device2ModelNumber VARCHAR(100),
	IN Device2SerialNumber VARCHAR(100),
	IN Device2AssetNumber VARCHAR(50),
	IN PurchaseDate VARCHAR(50),
	IN Installer VARCHAR(100),
	IN InstallationDate VARCHAR(50),
	IN WarrantyDate VARCHAR(50))
BEGIN
	REPLACE INTO TekMonitorAsset (SerialNumber, ProjectName, Location, Building, GroupName, Room,
		MonitorName, IPAddress, TekMonitorAssetNumber, DeviceManufacturer, DeviceModelNumber,
		DeviceSerialNumber, DeviceAssetNumber, Device2Manufacturer, Device2ModelNumber,
		Device2SerialNumber, Device2AssetNumber, PurchaseDate, Installer, InstallationDate, WarrantyDate)
	VALUES (SerialNumber, ProjectName, Location, Building, GroupName, Room,
		MonitorName, IPAddress, TekMonitorAssetNumber, DeviceManufacturer, DeviceModelNumber,
		DeviceSerialNumber, DeviceAssetNumber, Device2Manufacturer, Device2ModelNumber,
		Device2SerialNumber, Device2AssetNumber, PurchaseDate, Installer, InstallationDate, WarrantyDate);
END //

DROP PROCEDURE IF EXISTS TekMonitorDailySummary //
-- Counts the project's events of the last 24 hours per monitor into today's summary rows.
CREATE PROCEDURE TekMonitorDailySummary (
	IN ProjectName VARCHAR(80))
BEGIN
	DELETE s FROM TekMonitorDailySummary s
		WHERE s.SummaryDate = CURDATE() AND s.ProjectName = ProjectName;
	INSERT INTO TekMonitorDailySummary (SummaryDate, ProjectName, SerialNumber, EventCount)
		SELECT CURDATE(), a.ProjectName, e.SerialNumber, COUNT(*)
		FROM TekMonitorEventLog e JOIN TekMonitorAsset a ON a.SerialNumber = e.SerialNumber
		WHERE a.ProjectName = ProjectName AND e.EventTimeStamp >= NOW() - INTERVAL 1 DAY
		GROUP BY a.ProjectName, e.SerialNumber;
END //

DROP PROCEDURE IF EXISTS TekMonitorEventSummary //
-- The project's events between StartDate and EndDate with the asset fields of each monitor.
CREATE PROCEDURE TekMonitorEventSummary (
	IN StartDate DATETIME,
	IN EndDate DATETIME,
	IN ProjectName VARCHAR(80))
BEGIN
	SELECT e.EventId, e.SerialNumber, a.MonitorName, a.Location, a.Building, a.GroupName, a.Room,
		a.IPAddress, e.EventTimeStamp, e.PortName, e.CommandName, e.CommandValue
	FROM TekMonitorEventLog e JOIN TekMonitorAsset a ON a.SerialNumber = e.SerialNumber
	WHERE a.ProjectName = ProjectName AND e.EventTimeStamp BETWEEN StartDate AND EndDate
	ORDER BY e.SerialNumber, e.EventTimeStamp, e.EventId;
END //

DELIMITER ;
