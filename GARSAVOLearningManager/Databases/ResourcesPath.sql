-- ResourcesPath.EDBC: where a copied resource goes on the learning machine.
--
-- SQLite text, built into <install folder>/Databases/ResourcesPath.EDBC by
-- GARSAVOLearningManager.databases.targets (sqlite3); opened by the Jet stand-in through
-- Mono.Data.Sqlite (INT -> Int32, DATETIME -> DateTime, TEXT -> String). Read by 005
-- AccessDataProvider.GetResourceRelativePath: the piece '<modelID>nameID' of the resource's
-- _MODELSPATH (pieces separated by '*') gives the id of a TB_STORAGEPATHNAMES row, whose _NAME is
-- appended to the root of the device's volume chosen for the copy.
--
-- Folder names: 1-6 for the models with 2.x lists (1 H6, 2 H7, 3 H3(2.0), 7 T2000(2.0)),
-- 11-16 for those with 1.0 lists (48 H3(1.0), 5 E50, 6 T2000).

BEGIN TRANSACTION;

-- _ID is the resource id (TB_RESOURCES._ID of Resources.sql).
CREATE TABLE TB_STORAGEPATHS (
    _ID          INT      NOT NULL PRIMARY KEY,
    _MODELSPATH  TEXT,
    _UPDATETIME  DATETIME
);

CREATE TABLE TB_STORAGEPATHNAMES (
    _ID          INT      NOT NULL PRIMARY KEY,
    _NAME        TEXT,
    _UPDATETIME  DATETIME
);

INSERT INTO TB_STORAGEPATHNAMES (_ID, _NAME, _UPDATETIME) VALUES
    (1,  '学习资源\同步视频', '2026-01-02 08:00:00'),
    (2,  '学习资源\同步课件', '2026-01-02 08:00:00'),
    (3,  '学习资源\同步练习', '2026-01-02 08:00:00'),
    (4,  '学习资源\名师辅导', '2026-01-02 08:00:00'),
    (5,  '学习资源\英语听力', '2026-01-02 08:00:00'),
    (6,  '学习资源\课外工具', '2026-01-02 08:00:00'),
    (11, '视频',              '2026-01-02 08:00:00'),
    (12, '课件',              '2026-01-02 08:00:00'),
    (13, '练习',              '2026-01-02 08:00:00'),
    (14, '名师',              '2026-01-02 08:00:00'),
    (15, '听力',              '2026-01-02 08:00:00'),
    (16, '工具',              '2026-01-02 08:00:00');

INSERT INTO TB_STORAGEPATHS (_ID, _MODELSPATH, _UPDATETIME) VALUES
    (3001, '<1>2*<2>2*<3>2*<7>2*<48>12*<5>12*<6>12', '2026-01-06 09:00:00'),
    (3002, '<1>3*<2>3*<3>3*<7>3*<48>13*<5>13*<6>13', '2026-01-06 09:00:00'),
    (3003, '<1>1*<2>1*<3>1*<7>1*<48>11*<5>11*<6>11', '2026-01-06 09:00:00'),
    (3004, '<1>4*<2>4*<3>4*<7>4*<48>14*<5>14*<6>14', '2026-01-06 09:00:00'),
    (3005, '<1>5*<2>5*<3>5*<7>5*<48>15*<5>15*<6>15', '2026-01-06 09:00:00'),
    (3006, '<1>3*<2>3*<3>3*<7>3*<48>13*<5>13*<6>13', '2026-01-06 09:00:00'),
    (3007, '<1>1*<2>1*<3>1*<7>1*<48>11*<5>11*<6>11', '2026-01-06 09:00:00'),
    (3008, '<1>2*<2>2*<3>2*<7>2*<48>12*<5>12*<6>12', '2026-01-06 09:00:00'),
    (3009, '<1>6*<2>6*<3>6*<7>6*<48>16*<5>16*<6>16', '2026-01-06 09:00:00'),
    (3010, '<1>3*<2>3*<3>3*<7>3*<48>13*<5>13*<6>13', '2026-01-06 09:00:00');

COMMIT;
