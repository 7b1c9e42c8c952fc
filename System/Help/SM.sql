-- Help texts per component and column or row (clsPub.GetHelpInfo, clsMainParaTable, clsOtherParaTable).
-- A row has either ColName or RowName, so the key is ID.
-- Remake: rm -f SM.mdb && sqlite3 SM.mdb < SM.sql
CREATE TABLE HelpInfo (ID INTEGER PRIMARY KEY, PartsName TEXT, ColName TEXT, RowName TEXT, SM TEXT, Stipulation TEXT);
