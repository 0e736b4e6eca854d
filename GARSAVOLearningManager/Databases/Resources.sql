-- Resources.EDBC: the resource catalogue of the main program (schema and a small catalogue).
--
-- SQLite text, built into <install folder>/Databases/Resources.EDBC by
-- GARSAVOLearningManager.databases.targets (sqlite3). The Jet stand-in (stubs/OleDb) opens the file
-- through Mono.Data.Sqlite, which types each column by its declared type name:
--   INT -> Int32, DOUBLE -> Double, DATETIME -> DateTime (stored as text 'yyyy-MM-dd HH:mm:ss'),
--   TEXT -> String.
-- Read by 005 AccessDataProvider (LoadResource, LoadCatalog, LoadModuleName, LoadDirectoryName,
-- GetScanInfo, GetDirectoryTable, GetFormat), written by 014 DBUpdate. 014 inserts with
-- INSERT INTO [T] VALUES(...) (no column list, so the column order below is the order of the
-- values) and takes the primary key columns to be the first columns of each table.
--
-- Ids of this catalogue (Basics.sql holds grades, subjects, publishers, schools, teachers and
-- the resource addresses; ResourcesPath.sql the folders on the device):
--   models (Config/Models.xml): 1 H6 (list V2.0), 2 H7 (list V2.1), 48 H3(1.0) (list V1.0)
--   modules: 1 同步学习, 2 名师辅导, 3 考试测评, 100 课外工具
--   catalogs: model 1: 101..105, model 2: 201, 202, 203, 205, model 48: 481, 482, 485
--   directory hierarchy: each catalog id is also a row (its name); the other rows of catalog c
--     have ids c*100+n; every row lists its ancestors and itself in _DIRECTORY2.._DIRECTORY13
--   resources: 3001..3010

BEGIN TRANSACTION;

-- Modules (top level of the catalogue).
CREATE TABLE TB_MODULES (
    _ID          INT      NOT NULL PRIMARY KEY,
    _NAME        TEXT,
    _UPDATETIME  DATETIME
);

-- Catalogs: one per module, model and grade group. _SN orders them (read as _MODULESN).
CREATE TABLE TB_CATALOGS (
    _ID          INT      NOT NULL PRIMARY KEY,
    _MODULESID   INT,              -- TB_MODULES._ID
    _MODELID     INT,              -- model id of Config/Models.xml
    _ALIAS       TEXT,             -- shown instead of the catalog's name when not empty
    _GRADEGROUP  TEXT,             -- 小学 / 中学
    _SN          INT,
    _UPDATETIME  DATETIME
);

-- Directory hierarchy: each row is a node of a catalog's tree and at the same time the name of
-- every level column that holds its id. The levels the program reads:
--   _DIRECTORY2, _DIRECTORY3: sub-catalogs (the program's Directory2 / Directory3 tabs)
--   _DIRECTORY5: publisher version (人教版 ...), _DIRECTORY8: subject, _DIRECTORY9: topic (专题)
--   _DIRECTORY6 or else _DIRECTORY10: chapter, _DIRECTORY11.._DIRECTORY13: sections below it
-- _SN is the order among siblings (read as _LEVELSN), _SORTEDNUM the order of the rows inside
-- their catalog (depth first, so that the rows of one folder come one after another).
CREATE TABLE TB_DIRECTORYHIERARCHY (
    _ID          INT      NOT NULL PRIMARY KEY,
    _NAME        TEXT,
    _SN          INT,
    _CATALOGID   INT,              -- TB_CATALOGS._ID
    _DIRECTORY2  INT,
    _DIRECTORY3  INT,
    _DIRECTORY4  INT,
    _DIRECTORY5  INT,
    _DIRECTORY6  INT,
    _DIRECTORY7  INT,
    _DIRECTORY8  INT,
    _DIRECTORY9  INT,
    _DIRECTORY10 INT,
    _DIRECTORY11 INT,
    _DIRECTORY12 INT,
    _DIRECTORY13 INT,
    _SORTEDNUM   INT,
    _UPDATETIME  DATETIME
);

-- Resources filed under hierarchy rows. The key is the pair (_DIRECTORYID, _RESOURCEID).
-- _GRADEID, _SUBJECTID, _PUBLISHERID, _TEACHERID and _FORMAT repeat the resource's values
-- (the program filters on them); _GRADEID 0 means every grade.
CREATE TABLE TB_DIRECTORYRESOURCES (
    _DIRECTORYID INT      NOT NULL, -- TB_DIRECTORYHIERARCHY._ID
    _RESOURCEID  INT      NOT NULL, -- TB_RESOURCES._ID
    _DIRECTORYSN INT,
    _RESOURCESN  INT,
    _GRADEID     INT,
    _SUBJECTID   INT,
    _PUBLISHERID INT,
    _TEACHERID   INT,
    _FORMAT      TEXT,
    _UPDATETIME  DATETIME,
    PRIMARY KEY (_DIRECTORYID, _RESOURCEID)
);

-- Resources. _ID has the type of TB_DownloadedResources._ID (DownloadedResources.sql): the
-- program merges the two tables by _ID. _INTRO may hold HTML entities and the two characters
-- \r\n as text. _HASLECTURE 1 marks a resource with a lecture (the web service gives its address).
CREATE TABLE TB_RESOURCES (
    _ID            INT      NOT NULL PRIMARY KEY,
    _NAME          TEXT,
    _FILESIZE      INT,
    _FILEEXT       TEXT,
    _ISBN          TEXT,
    _INTRO         TEXT,
    _IMAGEPATH     TEXT,
    _SCHOOLID      INT,
    _TEACHERID     INT,
    _GRADEID       INT,
    _SUBJECTID     INT,
    _PUBLISHERID   INT,
    _CONTENTUPDATE TEXT,
    _EDITION       TEXT,
    _HASLECTURE    INT,
    _ADDTIME       DATETIME,
    _UPDATETIME    DATETIME,
    _FORMAT        TEXT,
    _FILENAME      TEXT
);

INSERT INTO TB_MODULES (_ID, _NAME, _UPDATETIME) VALUES
    (1,   '同步学习', '2026-01-02 08:00:00'),
    (2,   '名师辅导', '2026-01-02 08:00:00'),
    (3,   '考试测评', '2026-01-02 08:00:00'),
    (100, '课外工具', '2026-01-02 08:00:00');

INSERT INTO TB_CATALOGS (_ID, _MODULESID, _MODELID, _ALIAS, _GRADEGROUP, _SN, _UPDATETIME) VALUES
    -- model 1 (H6)
    (101, 1,   1,  NULL,         '小学', 1, '2026-01-03 08:00:00'),
    (102, 1,   1,  NULL,         '中学', 2, '2026-01-03 08:00:00'),
    (103, 2,   1,  NULL,         '小学', 3, '2026-01-03 08:00:00'),
    (104, 3,   1,  NULL,         '小学', 4, '2026-01-03 08:00:00'),
    (105, 100, 1,  '课外工具箱', '小学', 5, '2026-01-03 08:00:00'),
    -- model 2 (H7)
    (201, 1,   2,  NULL,         '小学', 1, '2026-01-03 08:00:00'),
    (202, 1,   2,  NULL,         '中学', 2, '2026-01-03 08:00:00'),
    (203, 2,   2,  NULL,         '小学', 3, '2026-01-03 08:00:00'),
    (205, 100, 2,  '课外工具箱', '小学', 5, '2026-01-03 08:00:00'),
    -- model 48 (H3(1.0))
    (481, 1,   48, NULL,         '小学', 1, '2026-01-03 08:00:00'),
    (482, 1,   48, NULL,         '中学', 2, '2026-01-03 08:00:00'),
    (485, 100, 48, '课外工具箱', '小学', 5, '2026-01-03 08:00:00');

-- Catalog rows: the names of the catalogs (their ids are the catalogs' ids).
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _SORTEDNUM, _UPDATETIME) VALUES
    (101, '小学同步辅导', 1, 101, 1,  '2026-01-04 08:00:00'),
    (102, '初中同步辅导', 2, 102, 15, '2026-01-04 08:00:00'),
    (103, '名师精华讲堂', 3, 103, 23, '2026-01-04 08:00:00'),
    (104, '单元测试',     4, 104, 28, '2026-01-04 08:00:00'),
    (105, '学习工具',     5, 105, 32, '2026-01-04 08:00:00'),
    (201, '小学同步辅导', 1, 201, 34, '2026-01-04 08:00:00'),
    (202, '初中同步辅导', 2, 202, 41, '2026-01-04 08:00:00'),
    (203, '名师精华讲堂', 3, 203, 46, '2026-01-04 08:00:00'),
    (205, '学习工具',     5, 205, 50, '2026-01-04 08:00:00'),
    (481, '小学同步辅导', 1, 481, 52, '2026-01-04 08:00:00'),
    (482, '初中同步辅导', 2, 482, 60, '2026-01-04 08:00:00'),
    (485, '学习工具',     5, 485, 64, '2026-01-04 08:00:00');

-- Catalog 101 (model 1, 同步学习, 小学): 一年级上册 / 人教版 / 语文, 数学; 外研版 / 英语.
-- Its deepest path reaches _DIRECTORY13: 语文 / 第一单元 识字 / 第1课 天地人 / 第一课时 / 课堂练习.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY2, _DIRECTORY5, _DIRECTORY8, _DIRECTORY10, _DIRECTORY11, _DIRECTORY12, _DIRECTORY13, _SORTEDNUM, _UPDATETIME) VALUES
    (10101, '一年级上册',      1, 101, 10101, NULL,  NULL,  NULL,  NULL,  NULL,  NULL,  2,  '2026-01-04 08:00:00'),
    (10102, '人教版',          1, 101, 10101, 10102, NULL,  NULL,  NULL,  NULL,  NULL,  3,  '2026-01-04 08:00:00'),
    (10103, '语文',            1, 101, 10101, 10102, 10103, NULL,  NULL,  NULL,  NULL,  4,  '2026-01-04 08:00:00'),
    (10104, '第一单元 识字',   1, 101, 10101, 10102, 10103, 10104, NULL,  NULL,  NULL,  5,  '2026-01-04 08:00:00'),
    (10105, '第1课 天地人',    1, 101, 10101, 10102, 10103, 10104, 10105, NULL,  NULL,  6,  '2026-01-04 08:00:00'),
    (10106, '第一课时',        1, 101, 10101, 10102, 10103, 10104, 10105, 10106, NULL,  7,  '2026-01-04 08:00:00'),
    (10107, '课堂练习',        1, 101, 10101, 10102, 10103, 10104, 10105, 10106, 10107, 8,  '2026-01-04 08:00:00'),
    (10108, '数学',            2, 101, 10101, 10102, 10108, NULL,  NULL,  NULL,  NULL,  9,  '2026-01-04 08:00:00'),
    (10109, '第一单元 准备课', 1, 101, 10101, 10102, 10108, 10109, NULL,  NULL,  NULL,  10, '2026-01-04 08:00:00'),
    (10110, '第1课 数一数',    1, 101, 10101, 10102, 10108, 10109, 10110, NULL,  NULL,  11, '2026-01-04 08:00:00'),
    (10111, '外研版',          2, 101, 10101, 10111, NULL,  NULL,  NULL,  NULL,  NULL,  12, '2026-01-04 08:00:00'),
    (10112, '英语',            3, 101, 10101, 10111, 10112, NULL,  NULL,  NULL,  NULL,  13, '2026-01-04 08:00:00'),
    (10113, 'Unit 1 Hello',    1, 101, 10101, 10111, 10112, 10113, NULL,  NULL,  NULL,  14, '2026-01-04 08:00:00');

-- Catalog 102 (model 1, 同步学习, 中学): 七年级上册 / 人教版 / 数学, 英语.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY2, _DIRECTORY5, _DIRECTORY8, _DIRECTORY10, _DIRECTORY11, _SORTEDNUM, _UPDATETIME) VALUES
    (10201, '七年级上册',                   1, 102, 10201, NULL,  NULL,  NULL,  NULL,  16, '2026-01-04 08:00:00'),
    (10202, '人教版',                       1, 102, 10201, 10202, NULL,  NULL,  NULL,  17, '2026-01-04 08:00:00'),
    (10203, '数学',                         1, 102, 10201, 10202, 10203, NULL,  NULL,  18, '2026-01-04 08:00:00'),
    (10204, '第一章 有理数',                1, 102, 10201, 10202, 10203, 10204, NULL,  19, '2026-01-04 08:00:00'),
    (10205, '1.1 正数和负数',               1, 102, 10201, 10202, 10203, 10204, 10205, 20, '2026-01-04 08:00:00'),
    (10206, '英语',                         2, 102, 10201, 10202, 10206, NULL,  NULL,  21, '2026-01-04 08:00:00'),
    (10207, 'Starter Unit 1 Good morning!', 1, 102, 10201, 10202, 10206, 10207, NULL,  22, '2026-01-04 08:00:00');

-- Catalog 103 (model 1, 名师辅导, 小学): 人教版 / 语文 / topic 看图写话专题（推荐）. The catalog's
-- name holds 精华: there the program shortens resource names after the topic's name and marks
-- resources with a lecture.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY5, _DIRECTORY8, _DIRECTORY9, _DIRECTORY10, _SORTEDNUM, _UPDATETIME) VALUES
    (10301, '人教版',               1, 103, 10301, NULL,  NULL,  NULL,  24, '2026-01-04 08:00:00'),
    (10302, '语文',                 1, 103, 10301, 10302, NULL,  NULL,  25, '2026-01-04 08:00:00'),
    (10303, '看图写话专题（推荐）', 1, 103, 10301, 10302, 10303, NULL,  26, '2026-01-04 08:00:00'),
    (10304, '春天来了',             1, 103, 10301, 10302, 10303, 10304, 27, '2026-01-04 08:00:00');

-- Catalog 104 (model 1, 考试测评, 小学): 人教版 / 数学 / 第一单元测试.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY5, _DIRECTORY8, _DIRECTORY10, _SORTEDNUM, _UPDATETIME) VALUES
    (10401, '人教版',       1, 104, 10401, NULL,  NULL,  29, '2026-01-04 08:00:00'),
    (10402, '数学',         1, 104, 10401, 10402, NULL,  30, '2026-01-04 08:00:00'),
    (10403, '第一单元测试', 1, 104, 10401, 10402, 10403, 31, '2026-01-04 08:00:00');

-- Catalog 105 (model 1, 课外工具 = module 100, 小学): one tool.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY10, _SORTEDNUM, _UPDATETIME) VALUES
    (10501, '英汉小词典', 1, 105, 10501, 33, '2026-01-04 08:00:00');

-- Catalog 201 (model 2, 同步学习, 小学): 人教版 / 语文, 数学.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY5, _DIRECTORY8, _DIRECTORY10, _DIRECTORY11, _SORTEDNUM, _UPDATETIME) VALUES
    (20101, '人教版',          1, 201, 20101, NULL,  NULL,  NULL,  35, '2026-01-04 08:00:00'),
    (20102, '语文',            1, 201, 20101, 20102, NULL,  NULL,  36, '2026-01-04 08:00:00'),
    (20103, '第一单元 识字',   1, 201, 20101, 20102, 20103, NULL,  37, '2026-01-04 08:00:00'),
    (20104, '第1课 天地人',    1, 201, 20101, 20102, 20103, 20104, 38, '2026-01-04 08:00:00'),
    (20105, '数学',            2, 201, 20101, 20105, NULL,  NULL,  39, '2026-01-04 08:00:00'),
    (20106, '第一单元 准备课', 1, 201, 20101, 20105, 20106, NULL,  40, '2026-01-04 08:00:00');

-- Catalog 202 (model 2, 同步学习, 中学): 人教版 / 数学.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY5, _DIRECTORY8, _DIRECTORY10, _DIRECTORY11, _SORTEDNUM, _UPDATETIME) VALUES
    (20201, '人教版',         1, 202, 20201, NULL,  NULL,  NULL,  42, '2026-01-04 08:00:00'),
    (20202, '数学',           1, 202, 20201, 20202, NULL,  NULL,  43, '2026-01-04 08:00:00'),
    (20203, '第一章 有理数',  1, 202, 20201, 20202, 20203, NULL,  44, '2026-01-04 08:00:00'),
    (20204, '1.1 正数和负数', 1, 202, 20201, 20202, 20203, 20204, 45, '2026-01-04 08:00:00');

-- Catalog 203 (model 2, 名师辅导, 小学): 语文 / 看图写话专题（推荐）.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY8, _DIRECTORY9, _DIRECTORY10, _SORTEDNUM, _UPDATETIME) VALUES
    (20301, '语文',                 1, 203, 20301, NULL,  NULL,  47, '2026-01-04 08:00:00'),
    (20302, '看图写话专题（推荐）', 1, 203, 20301, 20302, NULL,  48, '2026-01-04 08:00:00'),
    (20303, '春天来了',             1, 203, 20301, 20302, 20303, 49, '2026-01-04 08:00:00');

-- Catalog 205 (model 2, 课外工具, 小学).
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY10, _SORTEDNUM, _UPDATETIME) VALUES
    (20501, '英汉小词典', 1, 205, 20501, 51, '2026-01-04 08:00:00');

-- Catalog 481 (model 48, 同步学习, 小学): 人教版 / 语文; 外研版 / 英语. Chapters in _DIRECTORY6
-- (the V1.0 list takes _DIRECTORY6 at the place of an empty _DIRECTORY10).
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY5, _DIRECTORY6, _DIRECTORY8, _DIRECTORY11, _SORTEDNUM, _UPDATETIME) VALUES
    (48101, '人教版',        1, 481, 48101, NULL,  NULL,  NULL,  53, '2026-01-04 08:00:00'),
    (48102, '语文',          1, 481, 48101, NULL,  48102, NULL,  54, '2026-01-04 08:00:00'),
    (48103, '第一单元 识字', 1, 481, 48101, 48103, 48102, NULL,  55, '2026-01-04 08:00:00'),
    (48104, '第1课 天地人',  1, 481, 48101, 48103, 48102, 48104, 56, '2026-01-04 08:00:00'),
    (48105, '外研版',        2, 481, 48105, NULL,  NULL,  NULL,  57, '2026-01-04 08:00:00'),
    (48106, '英语',          1, 481, 48105, NULL,  48106, NULL,  58, '2026-01-04 08:00:00'),
    (48107, 'Unit 1 Hello',  1, 481, 48105, 48107, 48106, NULL,  59, '2026-01-04 08:00:00');

-- Catalog 482 (model 48, 同步学习, 中学): 人教版 / 英语.
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY5, _DIRECTORY8, _DIRECTORY10, _SORTEDNUM, _UPDATETIME) VALUES
    (48201, '人教版',                       1, 482, 48201, NULL,  NULL,  61, '2026-01-04 08:00:00'),
    (48202, '英语',                         1, 482, 48201, 48202, NULL,  62, '2026-01-04 08:00:00'),
    (48203, 'Starter Unit 1 Good morning!', 1, 482, 48201, 48202, 48203, 63, '2026-01-04 08:00:00');

-- Catalog 485 (model 48, 课外工具, 小学).
INSERT INTO TB_DIRECTORYHIERARCHY (_ID, _NAME, _SN, _CATALOGID, _DIRECTORY10, _SORTEDNUM, _UPDATETIME) VALUES
    (48501, '英汉小词典', 1, 485, 48501, 65, '2026-01-04 08:00:00');

INSERT INTO TB_DIRECTORYRESOURCES (_DIRECTORYID, _RESOURCEID, _DIRECTORYSN, _RESOURCESN, _GRADEID, _SUBJECTID, _PUBLISHERID, _TEACHERID, _FORMAT, _UPDATETIME) VALUES
    -- model 1
    (10105, 3001, 6,  1, 1, 1, 1, 1, '课件',      '2026-01-06 09:30:00'),
    (10105, 3003, 6,  2, 1, 1, 1, 1, '视频',      '2026-01-06 09:30:00'),
    (10107, 3010, 8,  1, 1, 1, 1, 1, '试题,课件', '2026-01-06 09:30:00'),
    (10110, 3002, 11, 1, 1, 2, 1, 2, '试题',      '2026-01-06 09:30:00'),
    (10110, 3006, 11, 2, 1, 2, 1, 2, '试题',      '2026-01-06 09:30:00'),
    (10113, 3005, 14, 1, 1, 3, 4, 4, '音频',      '2026-01-06 09:30:00'),
    (10205, 3007, 20, 1, 7, 2, 1, 3, '视频',      '2026-01-06 09:30:00'),
    (10207, 3008, 22, 1, 7, 3, 1, 4, '课件',      '2026-01-06 09:30:00'),
    (10304, 3004, 27, 1, 1, 1, 1, 3, '视频',      '2026-01-06 09:30:00'),
    (10403, 3006, 31, 1, 1, 2, 1, 2, '试题',      '2026-01-06 09:30:00'),
    (10501, 3009, 33, 1, 0, 3, 4, 4, '电子书',    '2026-01-06 09:30:00'),
    -- model 2
    (20104, 3001, 38, 1, 1, 1, 1, 1, '课件',      '2026-01-06 09:30:00'),
    (20104, 3003, 38, 2, 1, 1, 1, 1, '视频',      '2026-01-06 09:30:00'),
    (20104, 3010, 38, 3, 1, 1, 1, 1, '试题,课件', '2026-01-06 09:30:00'),
    (20106, 3002, 40, 1, 1, 2, 1, 2, '试题',      '2026-01-06 09:30:00'),
    (20106, 3006, 40, 2, 1, 2, 1, 2, '试题',      '2026-01-06 09:30:00'),
    (20204, 3007, 45, 1, 7, 2, 1, 3, '视频',      '2026-01-06 09:30:00'),
    (20303, 3004, 49, 1, 1, 1, 1, 3, '视频',      '2026-01-06 09:30:00'),
    (20501, 3009, 51, 1, 0, 3, 4, 4, '电子书',    '2026-01-06 09:30:00'),
    -- model 48
    (48104, 3001, 56, 1, 1, 1, 1, 1, '课件',      '2026-01-06 09:30:00'),
    (48104, 3003, 56, 2, 1, 1, 1, 1, '视频',      '2026-01-06 09:30:00'),
    (48107, 3005, 59, 1, 1, 3, 4, 4, '音频',      '2026-01-06 09:30:00'),
    (48203, 3008, 63, 1, 7, 3, 1, 4, '课件',      '2026-01-06 09:30:00'),
    (48501, 3009, 65, 1, 0, 3, 4, 4, '电子书',    '2026-01-06 09:30:00');

-- The files are served by the server stand-in at http://127.0.0.1:8765/resources/<_FILENAME>
-- (TB_RESOURCESADDR in Basics.sql). _FILESIZE is the size of that file.
INSERT INTO TB_RESOURCES (_ID, _NAME, _FILESIZE, _FILEEXT, _ISBN, _INTRO, _IMAGEPATH, _SCHOOLID, _TEACHERID, _GRADEID, _SUBJECTID, _PUBLISHERID, _CONTENTUPDATE, _EDITION, _HASLECTURE, _ADDTIME, _UPDATETIME, _FORMAT, _FILENAME) VALUES
    (3001, '一年级语文 第1课 天地人（识字课件）', 563, 'zip', '9787107312345',
     '识字课件：天、地、人、你、我、他。\r\n配套动画&nbsp;3&nbsp;个，生字书写演示&hellip;',
     NULL, 1, 1, 1, 1, 1, NULL, '2024年秋季版', 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '课件', '一年级语文_天地人课件.zip'),
    (3002, '一年级数学 第1课 数一数（课堂练习题）', 4647, 'rar', '9787107312352',
     '数一数：10&nbsp;以内数的认识，练习题与答案各一份。\r\n例：3&nbsp;&times;&nbsp;1&nbsp;=&nbsp;3',
     NULL, 1, 2, 1, 2, 1, NULL, '2024年秋季版', 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '试题', '一年级数学_数一数练习.rar'),
    (3003, '一年级语文 第1课 天地人（同步视频）', 41955385, 'mp4', '9787107312345',
     '名师同步讲解第1课《天地人》，时长约&nbsp;20&nbsp;分钟。',
     NULL, 1, 1, 1, 1, 1, '新增第1课视频', '2024年秋季版', 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '视频', '同步视频_第一课.mp4'),
    (3004, '看图写话专题-春天来了', 21795, 'avi', NULL,
     '看图写话：观察春天的图画，说一说、写一写。\r\n附讲义（含练习）。',
     NULL, 1, 3, 1, 1, 1, NULL, '2024年秋季版', 1,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '视频', '名师讲堂_春天来了.avi'),
    (3005, '一年级英语 Unit 1 Hello（课文听力）', 14895, 'mp3', '9787513500001',
     'Unit&nbsp;1&nbsp;Hello 课文朗读与听力练习&hellip;',
     NULL, 1, 4, 1, 3, 4, NULL, '2024年版', 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '音频', '一年级英语_Unit1听力.mp3'),
    (3006, '一年级数学 第一单元测试卷', 6714, 'pdf', NULL,
     '第一单元测试卷（满分&nbsp;100&nbsp;分），附答案。',
     NULL, 1, 2, 1, 2, 1, NULL, '2024年秋季版', 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '试题', '一年级数学_第一单元测试卷.pdf'),
    (3007, '七年级数学 1.1 正数和负数（同步视频）', 19645, 'avi', '9787107313007',
     '正数和负数的意义；0&nbsp;既不是正数也不是负数。\r\n例：-3&nbsp;&lt;&nbsp;0&nbsp;&lt;&nbsp;2',
     NULL, 2, 3, 7, 2, 1, NULL, '2024年秋季版', 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '视频', '七年级数学_正数和负数.avi'),
    (3008, '七年级英语 Starter Unit 1 Good morning!（课件）', 9735, 'ppt', '9787107313014',
     'Starter&nbsp;Unit&nbsp;1 课件：问候语、字母&nbsp;A-H。',
     NULL, 2, 4, 7, 3, 1, NULL, '2024年秋季版', 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '课件', '七年级英语_StarterUnit1课件.ppt'),
    (3009, '英汉小词典', 9345, 'txt', NULL,
     '说明：常用英汉词汇约&nbsp;3000&nbsp;条，适合各年级。',
     NULL, 1, 4, 0, 3, 4, NULL, NULL, 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '电子书', '英汉小词典.txt'),
    (3010, '一年级语文 第1课 天地人（课堂练习）', 5034, 'doc', NULL,
     '第一课时课堂练习：认一认、连一连、写一写。',
     NULL, 1, 1, 1, 1, 1, NULL, '2024年秋季版', 0,
     '2026-01-05 09:00:00', '2026-01-06 09:00:00', '试题,课件', '一年级语文_天地人课堂练习.doc');

COMMIT;
