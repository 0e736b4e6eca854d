-- What the maker's server has beyond the catalogue that ships with the program.
--
-- The server stand-in (src/Catalogue.cs) builds its in-memory SQLite catalogue from
-- GARSAVOLearningManager/Databases/Resources.sql, Basics.sql and ResourcesPath.sql and then runs
-- this file, with {port} replaced by the port it listens on. Times are text 'yyyy-MM-dd HH:mm:ss'.
-- Every shipped row is dated 2026-01-06 or earlier, so an update asked for after that (the local
-- MAX(_UPDATETIME)) gets exactly the rows below, dated 2026-02-01:
--   - one new resource, 3011, filed under 第1课 数一数 (directory 10110, model 1);
--   - one changed resource, 3005 (new name).
-- TB_LECTURES is the server's own table (never sent by CaptureData): the lecture archives.

BEGIN TRANSACTION;

-- New resource 3011. Its file is not on the server yet: when it is added, set _FILESIZE here to
-- its length and _MD5 to its MD5 (upper-case hex; per 15 MiB block joined by ';' if larger). An
-- empty _MD5 makes the downloader skip the check.
INSERT INTO TB_RESOURCES (_ID, _NAME, _FILESIZE, _FILEEXT, _ISBN, _INTRO, _IMAGEPATH, _SCHOOLID, _TEACHERID, _GRADEID, _SUBJECTID, _PUBLISHERID, _CONTENTUPDATE, _EDITION, _HASLECTURE, _ADDTIME, _UPDATETIME, _FORMAT, _FILENAME) VALUES
    (3011, '一年级数学 第1课 数一数（同步视频）', 20480, 'avi', '9787107312352',
     '数一数：跟着老师数一数图中的物体，认识&nbsp;1-10。',
     NULL, 1, 2, 1, 2, 1, '新增数一数视频', '2024年秋季版', 0,
     '2026-02-01 09:00:00', '2026-02-01 09:00:00', '视频', '一年级数学_数一数视频.avi');

INSERT INTO TB_DIRECTORYRESOURCES (_DIRECTORYID, _RESOURCEID, _DIRECTORYSN, _RESOURCESN, _GRADEID, _SUBJECTID, _PUBLISHERID, _TEACHERID, _FORMAT, _UPDATETIME) VALUES
    (10110, 3011, 11, 3, 1, 2, 1, 2, '视频', '2026-02-01 09:00:00');

INSERT INTO TB_RESOURCESADDR (_ID, _URI, _MD5, _UPDATETIME) VALUES
    (3011, 'http://127.0.0.1:{port}/resources/一年级数学_数一数视频.avi', '', '2026-02-01 09:00:00');

-- Where it goes on the learning machine (同步视频 / 视频), as 3003 and 3007.
INSERT INTO TB_STORAGEPATHS (_ID, _MODELSPATH, _UPDATETIME) VALUES
    (3011, '<1>1*<2>1*<3>1*<7>1*<48>11*<5>11*<6>11', '2026-02-01 09:00:00');

-- Changed resource 3005: renamed.
UPDATE TB_RESOURCES
   SET _NAME = '一年级英语 Unit 1 Hello（课文听力·修订版）', _UPDATETIME = '2026-02-01 10:00:00'
 WHERE _ID = 3005;

-- Lecture archives (QueryLectureUrl), for the resources with _HASLECTURE = 1.
CREATE TABLE TB_LECTURES (
    _ID   INT PRIMARY KEY,   -- TB_RESOURCES._ID
    _URL  TEXT               -- absolute address of the lecture RAR
);

INSERT INTO TB_LECTURES (_ID, _URL) VALUES
    (3004, 'http://127.0.0.1:{port}/resources/3004_讲义.rar');

COMMIT;
