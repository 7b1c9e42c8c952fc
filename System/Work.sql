-- Empty project store, copied to <code>.LBGJ5 for each new project (clsWork.CreateDBWork).
-- One row per project file: Name is the file name, Data its bytes.
-- Remake: rm -f Work.mdb && sqlite3 Work.mdb < Work.sql
CREATE TABLE File (Name TEXT PRIMARY KEY, Data BLOB);
