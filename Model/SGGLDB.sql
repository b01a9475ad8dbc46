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
CREATE TABLE common_lawregulation (
    "lawregulationid" varchar(4000) NOT NULL,
    "lawregulationcode" integer,
    "lawregulationname" varchar(4000),
    "approvedate" timestamp,
    "affectivedate" timestamp,
    "revisiondate" timestamp,
    "implementationdate" timestamp,
    "attentionitem" varchar(4000),
    "attachurl" varchar(4000),
    "ismodel" boolean,
    "lawregulationgrade" varchar(4000),
    "type" varchar(4000),
    PRIMARY KEY ("lawregulationid")
);
CREATE TABLE common_constructionstandardlist (
    "standardid" varchar(4000) NOT NULL,
    "standardcode" integer,
    "standardgrade" varchar(4000),
    "standardno" varchar(4000),
    "standardname" varchar(4000),
    "attachurl" varchar(4000),
    "isselected1" boolean,
    "isselected2" boolean,
    "isselected3" boolean,
    "isselected4" boolean,
    "isselected5" boolean,
    "isselected6" boolean,
    "isselected7" boolean,
    "isselected8" boolean,
    "isselected9" boolean,
    "isselected10" boolean,
    "isselected11" boolean,
    "isselected12" boolean,
    "isselected13" boolean,
    "isselected14" boolean,
    "isselected15" boolean,
    "isselected16" boolean,
    "isselected17" boolean,
    "isselected18" boolean,
    "isselected19" boolean,
    "isselected20" boolean,
    "isselected21" boolean,
    "isselected22" boolean,
    "isselected23" boolean,
    "isselected90" boolean,
    "ismodel" boolean,
    "type" varchar(4000),
    PRIMARY KEY ("standardid")
);
CREATE TABLE hjgl_filecontrol_companystandards (
    "companystandardsid" varchar(4000) NOT NULL,
    "companystandardscode" varchar(4000),
    "companystandardsname" varchar(4000),
    "summary" varchar(4000),
    "compiledate" timestamp,
    "attachurl" varchar(4000),
    "compileman" varchar(4000),
    "remarks" varchar(4000),
    PRIMARY KEY ("companystandardsid")
);
CREATE TABLE hjgl_filecontrol_domesticlawsregulations (
    "domesticlawsregulationsid" varchar(4000) NOT NULL,
    "domesticlawsregulationscode" varchar(4000),
    "domesticlawsregulationsname" varchar(4000),
    "summary" varchar(4000),
    "compiledate" timestamp,
    "attachurl" varchar(4000),
    "compileman" varchar(4000),
    "remarks" varchar(4000),
    PRIMARY KEY ("domesticlawsregulationsid")
);
CREATE TABLE hjgl_filecontrol_domesticstandards (
    "domesticstandardsid" varchar(4000) NOT NULL,
    "domesticstandardscode" varchar(4000),
    "domesticstandardsname" varchar(4000),
    "summary" varchar(4000),
    "compiledate" timestamp,
    "attachurl" varchar(4000),
    "compileman" varchar(4000),
    "remarks" varchar(4000),
    PRIMARY KEY ("domesticstandardsid")
);
CREATE TABLE hjgl_filecontrol_foreignstandards (
    "foreignstandardsid" varchar(4000) NOT NULL,
    "foreignstandardscode" varchar(4000),
    "foreignstandardsname" varchar(4000),
    "summary" varchar(4000),
    "compiledate" timestamp,
    "attachurl" varchar(4000),
    "compileman" varchar(4000),
    "remarks" varchar(4000),
    PRIMARY KEY ("foreignstandardsid")
);
CREATE TABLE hjgl_bs_standard (
    "standardid" varchar(4000) NOT NULL,
    "standardcode" varchar(4000),
    "remark" varchar(4000),
    PRIMARY KEY ("standardid")
);
CREATE TABLE hjgl_bs_teststandard (
    "teststandardid" varchar(4000) NOT NULL,
    "teststandardcode" varchar(4000),
    "teststandardname" varchar(4000),
    "remark" varchar(4000),
    PRIMARY KEY ("teststandardid")
);
CREATE TABLE hjgl_weldingprocedure_weldingprocedure (
    "weldingprocedureid" varchar(4000) NOT NULL,
    "weldingprocedurecode" varchar(4000),
    "compiledate" timestamp,
    "ste_id1" varchar(4000),
    "ste_id2" varchar(4000),
    "specifications" varchar(4000),
    "weldingmodel" varchar(4000),
    "weldinggrade" varchar(4000),
    "weldingspecifications" varchar(4000),
    "weldingposition" varchar(4000),
    "weldingmethodid" varchar(4000),
    "minimpactdia" numeric(18,4),
    "maximpactdia" numeric(18,4),
    "minimpactthickness" numeric(18,4),
    "maximpactthickness" numeric(18,4),
    "nominimpactthickness" numeric(18,4),
    "nomaximpactthickness" numeric(18,4),
    "ishottreatment" boolean,
    "standardid" varchar(4000),
    "remark" varchar(4000),
    "jointtype" varchar(4000),
    "motorization" varchar(4000),
    "protectivegas" varchar(4000),
    "stretching" varchar(4000),
    "bend" varchar(4000),
    "toattack" varchar(4000),
    "others" varchar(4000),
    PRIMARY KEY ("weldingprocedureid")
);
CREATE TABLE attachfile (
    "attachfileid" varchar(4000) NOT NULL,
    "tokeyid" varchar(4000),
    "attachurl" varchar(4000),
    "menuid" varchar(4000),
    PRIMARY KEY ("attachfileid")
);
