-- PostgreSQL schema of the SGGLDB tables and views that BLL uses (standing in for the SQL Server database).
CREATE TABLE sys_user (
    "userid" varchar(4000) NOT NULL,
    "account" varchar(4000),
    "username" varchar(4000),
    "usercode" varchar(4000),
    "password" varchar(4000),
    "ispost" boolean,
    PRIMARY KEY ("userid")
);
CREATE TABLE hjgl_bs_welder (
    "wed_id" varchar(4000) NOT NULL,
    "wed_code" varchar(4000),
    "wed_name" varchar(4000),
    "identitycard" varchar(4000),
    "limitdate" timestamp,
    PRIMARY KEY ("wed_id")
);
CREATE TABLE hjgl_match_material (
    "materialid" varchar(4000) NOT NULL,
    "code" varchar(4000),
    "name" varchar(4000),
    "standard" varchar(4000),
    "projectid" varchar(4000),
    "unit" varchar(4000),
    "steelname" varchar(4000),
    PRIMARY KEY ("materialid")
);
CREATE TABLE hjgl_match_pipematerial (
    "pipematerialid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "materialid" varchar(4000),
    "iso_id" varchar(4000),
    "needcount" numeric(18,4),
    "usedcount" numeric(18,4),
    PRIMARY KEY ("pipematerialid")
);
CREATE TABLE hjgl_pw_isoinfo (
    "iso_id" varchar(4000) NOT NULL,
    "iso_isono" varchar(4000),
    PRIMARY KEY ("iso_id")
);
CREATE TABLE hjgl_match_storage (
    "storageid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "materialid" varchar(4000),
    "incount" numeric(18,4),
    "outcount" numeric(18,4),
    PRIMARY KEY ("storageid")
);
CREATE TABLE hjgl_match_instorage (
    "instorageid" varchar(4000) NOT NULL,
    "instoragecode" varchar(4000),
    "projectid" varchar(4000),
    "unitid" varchar(4000),
    "intime" timestamp,
    "compileman" varchar(4000),
    "state" varchar(4000),
    PRIMARY KEY ("instorageid")
);
CREATE TABLE hjgl_match_instorageitem (
    "instorageitemid" varchar(4000) NOT NULL,
    "instorageid" varchar(4000),
    "materialid" varchar(4000),
    "incount" numeric(18,4),
    PRIMARY KEY ("instorageitemid")
);
CREATE TABLE weld_stockin (
    "stockinid" varchar(4000) NOT NULL,
    "weldid" varchar(4000),
    "amount" numeric(18,4),
    "weight" numeric(18,4),
    "recycleamount" numeric(18,4),
    "recycleweight" numeric(18,4),
    "materialman" varchar(4000),
    "instockdate" timestamp,
    "isreview" boolean,
    "reviewman" varchar(4000),
    "reviewdate" timestamp,
    "reviewresult" varchar(4000),
    "attachurl" varchar(4000),
    "warrantybook" varchar(4000),
    "heartno" varchar(4000),
    "supplierid" varchar(4000),
    "unitstoreid" varchar(4000),
    "flag" varchar(4000),
    "usingamount" numeric(18,4),
    "number" varchar(4000),
    "issure" boolean,
    "sureman" varchar(4000),
    PRIMARY KEY ("stockinid")
);
CREATE TABLE weld_usingplan (
    "usingplanid" varchar(4000) NOT NULL,
    "weldid" varchar(4000),
    "projectid" varchar(4000),
    "useposition" varchar(4000),
    "teamgroupid" varchar(4000),
    "ste_id" varchar(4000),
    "ste_name" varchar(4000),
    "amount" numeric(18,4),
    "usingunit" varchar(4000),
    "usingmanone" varchar(4000),
    "usingmantwo" varchar(4000),
    "inputdate" timestamp,
    "orderdate" timestamp,
    "ordertime" varchar(4000),
    "canceldate" timestamp,
    "iscancel" boolean,
    "cancelresult" varchar(4000),
    "issubmit" boolean,
    "inputman" varchar(4000),
    "issteelstru" boolean,
    "finishman" varchar(4000),
    "isfinish" boolean,
    "isneedconfirm" boolean,
    PRIMARY KEY ("usingplanid")
);
CREATE TABLE weld_usingmat (
    "usingmatid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "useposition" varchar(4000),
    "weldid" varchar(4000),
    "usingplanid" varchar(4000),
    "amount" numeric(18,4),
    "twoamount" numeric(18,4),
    "usingman" varchar(4000),
    "usingdate" timestamp,
    "storeman" varchar(4000),
    "warrantybook" varchar(4000),
    "number" varchar(4000),
    "stockinid" varchar(4000),
    "returnmattop" numeric(18,4),
    "isclose" boolean,
    "isontime" boolean,
    "iswelderconfirm" boolean,
    "isstoremanconfirm" boolean,
    PRIMARY KEY ("usingmatid")
);
CREATE TABLE weldrecordin (
    "weldrecordinid" varchar(4000) NOT NULL,
    "welderid" varchar(4000),
    "weldmothed" varchar(4000),
    "qualifiedprojectcode" varchar(4000),
    "weldingdate" timestamp,
    "projectcode" varchar(4000),
    "weldjoint" varchar(4000),
    PRIMARY KEY ("weldrecordinid")
);
CREATE TABLE sp_welderokrate (
    "rateid" varchar(4000) NOT NULL,
    "unitid" varchar(4000),
    "years" varchar(4000),
    "months" varchar(4000),
    "totalfilmnum" integer,
    "onetoatalfilmnum" integer,
    "onetoataljointnum" integer,
    "onepassjointnum" integer,
    "onepassfilmnum" integer,
    "onerepairfilmnum" integer,
    "tworepairfilmnum" integer,
    "threerepairfilmnum" integer,
    "crepairfilmnum" integer,
    "norepairfilmnum" integer,
    "kpassfilmnum" integer,
    "rmaterialfilmnum" integer,
    "okrate" numeric(18,4),
    "okjointrate" numeric(18,4),
    "remark" varchar(4000),
    PRIMARY KEY ("rateid")
);
CREATE TABLE sp_welderokratestatistics (
    "rateid" varchar(4000) NOT NULL,
    "years" varchar(4000),
    "months" varchar(4000),
    "totalfilmnum" integer,
    "onetoatalfilmnum" integer,
    "onepassfilmnum" integer,
    "onerepairfilmnum" integer,
    "tworepairfilmnum" integer,
    "threerepairfilmnum" integer,
    "crepairfilmnum" integer,
    "norepairfilmnum" integer,
    "kpassfilmnum" integer,
    "rmaterialfilmnum" integer,
    "okrate" numeric(18,4),
    "remark" varchar(4000),
    PRIMARY KEY ("rateid")
);
CREATE VIEW hjgl_view_matchpipematerial AS
SELECT p.pipematerialid, p.projectid, p.materialid, i.iso_isono, p.needcount, p.usedcount,
       p.needcount - p.usedcount AS nowneedcount
FROM hjgl_match_pipematerial p LEFT JOIN hjgl_pw_isoinfo i ON i.iso_id = p.iso_id;
