-- Organizer.mdb, the events database; the build makes it with sqlite3 when there is none.
-- Events_PSDefault 1 marks the system event types, 0 the user's own.
CREATE TABLE Events (
	Events_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Events_EventName VARCHAR(35) NOT NULL,
	Events_PSDefault INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE Bdays (
	Bdays_Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Events_Id INTEGER NOT NULL REFERENCES Events (Events_Id),
	Bdays_Name VARCHAR(35) NOT NULL,
	Bdays_Date DATETIME NOT NULL,
	Bdays_Time DATETIME,
	Bdays_Notes TEXT,
	Bdays_AlertDays INTEGER NOT NULL DEFAULT 7,
	Bdays_DaysTil INTEGER NOT NULL DEFAULT 0,
	Bdays_IsReOccurring INTEGER NOT NULL DEFAULT 1
);
INSERT INTO Events (Events_EventName, Events_PSDefault) VALUES ('Birthdays', 1);
INSERT INTO Events (Events_EventName, Events_PSDefault) VALUES ('Anniversaries', 1);
INSERT INTO Events (Events_EventName, Events_PSDefault) VALUES ('Holidays', 1);
INSERT INTO Events (Events_EventName, Events_PSDefault) VALUES ('Reminders', 1);
INSERT INTO Events (Events_EventName, Events_PSDefault) VALUES ('Events', 1);
