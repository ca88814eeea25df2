-- DataCenter.mdb：构建时由此脚本生成（SQLite 代替 Jet，见 README）。
CREATE TABLE tb_SystemSetting (
    SystemName TEXT PRIMARY KEY,
    SystemValue TEXT
);
INSERT INTO tb_SystemSetting (SystemName, SystemValue) VALUES ('RegiterCode', '');

CREATE TABLE tb_Website (
    ID INTEGER PRIMARY KEY,
    Name TEXT,
    Remark TEXT,
    Url TEXT,
    CollectionTemplate TEXT,
    WebsiteTemplate TEXT,
    AssemblyName TEXT
);
INSERT INTO tb_Website VALUES (1, '当当网', '按图书名称、作者、出版社或类目采集', 'http://www.dangdang.com/', 'BookInfoCollectionDangDang.DangDangTemplate.xml', 'BookInfoCollectionDangDang.DangDangTemplate', 'BookInfoCollectionDangDang.dll');
INSERT INTO tb_Website VALUES (2, '当当网组合条件', '按类目、出版社、上架时间和出版日期采集', 'http://www.dangdang.com/', 'BookInfoCollectionDangDang2.DangDangTemplate.xml', 'BookInfoCollectionDangDang2.DangDangTemplate', 'BookInfoCollectionDangDang2.dll');
INSERT INTO tb_Website VALUES (3, '卓越网', '按图书名称、作者、出版社、类目或其它类目网址采集', 'http://www.joyo.com/', 'BookInfoCollectionJoyo.JoyoTemplate.xml', 'BookInfoCollectionJoyo.JoyoTemplate', 'BookInfoCollectionJoyo.dll');
INSERT INTO tb_Website VALUES (4, '卓越网图书组合条件', '可以自由组合图书', 'http://www.joyo.com/', 'BookInfoCollectionJoyo2.JoyoTemplate.xml', 'BookInfoCollectionJoyo2.JoyoTemplate', 'BookInfoCollectionJoyo2.dll');
INSERT INTO tb_Website VALUES (5, '卓越网图书排行榜', '按排行榜类目和时间采集', 'http://www.amazon.cn/', 'BookInfoCollectionJoyoRank.JoyoTemplate.xml', 'BookInfoCollectionJoyoRank.JoyoTemplate', 'BookInfoCollectionJoyoRank.dll');

CREATE TABLE tb_BookInfo (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    BookName TEXT,
    Price REAL,
    Author TEXT,
    Code TEXT,
    AuthorSummary TEXT,
    PressName TEXT,
    BookLocalImgName TEXT,
    BookIllustrationLocalImgName TEXT,
    Url TEXT,
    Kind TEXT,
    CheapPrice REAL,
    Package TEXT,
    PrintBookCount TEXT,
    PrintCount TEXT,
    BookStyle TEXT,
    BookCount TEXT,
    PrintVersion TEXT,
    Remark TEXT,
    Country TEXT,
    EditRecommend TEXT,
    BookCatalog TEXT,
    CreateDate TEXT,
    VipPrice TEXT,
    SVipPrice TEXT,
    ExistBuyPic TEXT,
    CollectionDate TEXT,
    DataSourceText TEXT,
    Reserve1 TEXT,
    Reserve2 TEXT,
    Reserve3 TEXT,
    Reserve4 TEXT
);
