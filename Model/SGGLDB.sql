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
CREATE TABLE hjgl_bs_weldmaterial (
    "wmt_id" varchar(4000) NOT NULL,
    "wmt_matcode" varchar(4000),
    "wmt_matname" varchar(4000),
    "wmt_mattype" varchar(4000),
    "wmt_remark" varchar(4000),
    PRIMARY KEY ("wmt_id")
);
CREATE TABLE hjgl_bs_equipment (
    "equipmentid" varchar(4000) NOT NULL,
    "equipmentcode" varchar(4000),
    "equipmentname" varchar(4000),
    "remarks" varchar(4000),
    "focalsize" varchar(4000),
    "filmmodel" varchar(4000),
    "intensifyingway" varchar(4000),
    "lineenergy" varchar(4000),
    PRIMARY KEY ("equipmentid")
);
CREATE TABLE hjgl_bs_steel (
    "ste_id" varchar(4000) NOT NULL,
    "ste_code" varchar(4000),
    "ste_name" varchar(4000),
    "ste_steeltype" varchar(4000),
    "ste_remark" varchar(4000),
    "materialtype" varchar(4000),
    "materialgroup" varchar(4000),
    "hardquastandard" varchar(4000),
    "isuse" boolean,
    PRIMARY KEY ("ste_id")
);
CREATE TABLE hjgl_bs_materialcompare (
    "materialcompareid" varchar(4000) NOT NULL,
    "ste_id" varchar(4000),
    "wme_id" varchar(4000),
    "wmt_id1" varchar(4000),
    "wmt_id2" varchar(4000),
    "remark" varchar(4000),
    PRIMARY KEY ("materialcompareid")
);
CREATE TABLE hjgl_bs_materialgroup (
    "materialgroupid" varchar(4000) NOT NULL,
    "materialgroupcode" varchar(4000),
    "materialgroup" varchar(4000),
    "materialclassid" varchar(4000),
    "remark" varchar(4000),
    PRIMARY KEY ("materialgroupid")
);
CREATE TABLE hjgl_bs_materialstandard (
    "materialstandardid" varchar(4000) NOT NULL,
    "materialstandardcode" varchar(4000),
    "materialstandardname" varchar(4000),
    "remark" varchar(4000),
    PRIMARY KEY ("materialstandardid")
);
CREATE TABLE hjgl_bs_service (
    "ser_id" varchar(4000) NOT NULL,
    "ser_code" varchar(4000),
    "ser_name" varchar(4000),
    "ser_abbreviate" varchar(4000),
    "ser_remark" varchar(4000),
    PRIMARY KEY ("ser_id")
);
CREATE TABLE hjgl_bs_weldcontrol (
    "weldcontrolid" varchar(4000) NOT NULL,
    "execstandardid" varchar(4000),
    "isc_id" varchar(4000),
    "jotyid" varchar(4000),
    "joty_rate" varchar(4000),
    "joty_level" varchar(4000),
    "jotyid_c" varchar(4000),
    "joty_c_rate" varchar(4000),
    "joty_c_level" varchar(4000),
    "jotyid_d" varchar(4000),
    "joty_d_rate" varchar(4000),
    "joty_d_level" varchar(4000),
    PRIMARY KEY ("weldcontrolid")
);
