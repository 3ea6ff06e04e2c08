-- Local config data base: every table and column that src/ reads. Rows are the person's or the test's input,
-- except the name lists of sg_createrolestring (role creation cannot run without them).

-- 武将 hero samples
CREATE TABLE sg_hero (
    id INTEGER PRIMARY KEY,
    name TEXT,
    stars INTEGER NOT NULL DEFAULT 1,
    headpic TEXT,
    quanjiangpic TEXT,
    intro TEXT,
    heroevolution TEXT,
    forwardstep TEXT,
    quality INTEGER,
    nation INTEGER,
    color INTEGER,
    heromark INTEGER,
    hp INTEGER, atk INTEGER, def INTEGER, mdef INTEGER
);

-- 道具 item samples; fashion rows (type 14) use the gender-split columns "a|female,b|male"
CREATE TABLE sg_item (
    id INTEGER PRIMARY KEY,
    type INTEGER,
    combine_id INTEGER,
    stars INTEGER,
    category INTEGER,
    name TEXT,
    intro TEXT,
    icon1 TEXT,
    icon2 TEXT,
    suit_id INTEGER,
    zhanjiangpic TEXT,
    headpic TEXT,
    quanjiangpic TEXT,
    strengthlimit INTEGER,
    strengthcost TEXT,
    attr TEXT,
    growattr TEXT,
    collectattr TEXT,
    apart TEXT,
    scrap INTEGER,
    sellcopper INTEGER,
    recive TEXT
);

-- 宠物 pets
CREATE TABLE sg_pet (
    id INTEGER PRIMARY KEY,
    name TEXT,
    stars INTEGER,
    icon1 TEXT
);

-- 占星 astrology symbols
CREATE TABLE sg_aster (
    id INTEGER PRIMARY KEY,
    icon TEXT
);

-- VIP levels; gangcopys = "maxBuy|baseCost|costStep"
CREATE TABLE sg_vip (
    id INTEGER PRIMARY KEY,
    intro TEXT,
    gangcopys TEXT,
    welfare TEXT
);

-- 帮派副本 guild team dungeons
CREATE TABLE sg_teamcopy (
    id INTEGER PRIMARY KEY,
    name TEXT,
    minplayer INTEGER,
    icon TEXT,
    coins TEXT,
    dropinfo TEXT,
    next_teamcopy_id INTEGER
);

-- guild building levels: lvN = exp needed to reach level N
CREATE TABLE sg_levelup (
    id INTEGER PRIMARY KEY,
    lv1 INTEGER, lv2 INTEGER, lv3 INTEGER, lv4 INTEGER, lv5 INTEGER,
    lv6 INTEGER, lv7 INTEGER, lv8 INTEGER, lv9 INTEGER, lv10 INTEGER
);

-- 兵团 NPC corps
CREATE TABLE sg_army (
    id INTEGER PRIMARY KEY,
    name TEXT,
    pointid INTEGER
);

-- 关卡 stages; army_ids0 and headicon are parallel comma lists
CREATE TABLE sg_point (
    id INTEGER PRIMARY KEY,
    headicon TEXT,
    army_ids0 TEXT
);

-- 语言 texts by code
CREATE TABLE sg_language (
    id INTEGER PRIMARY KEY,
    text TEXT
);

-- 武将进阶 hero-advance materials
CREATE TABLE sg_heroforward (
    id INTEGER PRIMARY KEY,
    copper TEXT,
    items TEXT,
    card TEXT
);

-- 创建角色随机名 random names: value is a JSON array of strings
CREATE TABLE sg_createrolestring (
    id TEXT PRIMARY KEY,
    value TEXT
);

INSERT INTO sg_createrolestring (id, value) VALUES ('surname', '["张","王","李","赵","刘","关","孙","曹","诸葛","司马"]');
INSERT INTO sg_createrolestring (id, value) VALUES ('male_name', '["云","飞","羽","备","权","亮","超","忠","瑜","逊"]');
INSERT INTO sg_createrolestring (id, value) VALUES ('female_name', '["婵","香","姬","琰","蝉","英","月","乔","嫣","瑶"]');
