-- DownloadedResources.EDBC: the empty template of the download queue.
--
-- SQLite text, built into <install folder>/Databases/DownloadedResources.EDBC by
-- GARSAVOLearningManager.databases.targets (sqlite3). At start the program copies it to
-- <LocalEnvironmentDirectory>Databases\DownloadedResources.EDBC when that file is missing
-- (013 StartupInterface) and works on that copy only (005 AccessDataProvider:
-- LoadDownloadResource, Get{Max,Min}DownloadPriority, DownloadResource_Insert/Delete/Update).
-- Opened by the Jet stand-in through Mono.Data.Sqlite (INT -> Int32, DOUBLE -> Double,
-- DATETIME -> DateTime stored as text 'yyyy-MM-dd HH:mm:ss', TEXT -> String).
--
-- _ID is a resource id and has the type of TB_RESOURCES._ID (Resources.sql): LocalCache merges
-- this table into the resources by _ID. _State holds a ResourceState number, _Progress runs from
-- 0 to 1, _DataSource is the program's DataSource number, _FinishedTime is set on completion.

BEGIN TRANSACTION;

CREATE TABLE TB_DownloadedResources (
    _ID                INT      NOT NULL PRIMARY KEY,
    _LocalResourcePath TEXT,
    _State             INT,
    _DownloadPriority  INT,
    _Progress          DOUBLE,
    _FinishedTime      DATETIME,
    _DataSource        INT,
    _UPDATETIME        DATETIME
);

COMMIT;
