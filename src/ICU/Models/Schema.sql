-- ICU.Models 的数据库结构 (PostgreSQL)

-- 字典: 一个字典类型下的编码和名称. The types the plug-in reads: dic_nursingbedinfo (床位), and
-- for the item picker dic_doctor (医生), dic_nurse (护士), dic_diagnosis (诊断), dic_department (科室),
-- dic_ward (病区), dic_feemissing (费用缺项), dic_surgery (手术名称)
CREATE TABLE s_diction (
    dic_type  varchar(50)  NOT NULL,
    code      varchar(50)  NOT NULL,
    name      varchar(100) NOT NULL,
    PRIMARY KEY (dic_type, code)
);

-- ICU 住院记录: 一行一次入科
CREATE TABLE icu_stay (
    id             serial       PRIMARY KEY,
    zhuyuan_id     varchar(50)  NOT NULL,             -- 住院号
    careid         varchar(50),                       -- 主索引号
    p_name         varchar(100),                      -- 姓名
    p_sex          varchar(10),                       -- 性别
    p_age          numeric(5,1),                      -- 年龄
    bed_code       varchar(50),                       -- 床号
    keshi          varchar(100),                      -- 科室
    bingqu         varchar(100),                      -- 病区
    ys             varchar(100),                      -- 医生
    hs             varchar(100),                      -- 护士
    zd             varchar(200),                      -- 诊断
    ssmc           varchar(200),                      -- 手术名称
    xx             varchar(200),                      -- 费用缺项
    into_icu_time  timestamp    NOT NULL,             -- 入ICU时间
    is_out_icu     boolean      NOT NULL DEFAULT false, -- 异常转科
    in_start_time  timestamp    NOT NULL,             -- 入科时间
    in_end_time    timestamp                          -- 出科时间, 在科时为空
);
