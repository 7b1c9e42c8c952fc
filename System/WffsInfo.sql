-- Formula notes per short bar ID (clsSingleJTable.ShowWffsInfo).
-- Remake: rm -f WffsInfo.mdb && sqlite3 WffsInfo.mdb < WffsInfo.sql
CREATE TABLE Wffs (Name TEXT PRIMARY KEY, WffsInfo TEXT, Ico TEXT);
