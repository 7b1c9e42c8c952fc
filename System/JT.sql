-- Template of a project's JT.mdb: adjusted lengths per bar ID (clsSingleJTable, clsGJ).
-- Remake: rm -f JT.mdb && sqlite3 JT.mdb < JT.sql
CREATE TABLE SingleJ (JID TEXT PRIMARY KEY, TLen TEXT, TRealLen TEXT);
