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
    "wed_unit" varchar(4000),
    "edu_id" varchar(4000),
    "wed_sex" varchar(4000),
    "recorddate" timestamp,
    "wed_birthday" timestamp,
    "wed_workcode" varchar(4000),
    "wed_class" varchar(4000),
    "wed_ifonguard" boolean,
    "wed_remark" varchar(4000),
    "thicknessmin" numeric(18,4),
    "thicknessmax" numeric(18,4),
    "sizesmax" numeric(18,4),
    "sizesmin" numeric(18,4),
    "projectid" varchar(4000),
    "attachurl" varchar(4000),
    "isfacetrain" boolean,
    "myfinger" varchar(4000),
    "signatureurl" varchar(4000),
    "maxhantiao" numeric(18,4),
    "maxweldingwire" numeric(18,4),
    "isoam" boolean,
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
CREATE TABLE project_welder (
    "projectid" varchar(4000) NOT NULL,
    "wed_id" varchar(4000) NOT NULL,
    "isselected" boolean,
    "isapprove" boolean,
    PRIMARY KEY ("projectid", "wed_id")
);
CREATE TABLE weld_usingplan (
    "usingplanid" varchar(4000) NOT NULL,
    "usingmanone" varchar(4000),
    "usingmantwo" varchar(4000),
    PRIMARY KEY ("usingplanid")
);
CREATE TABLE hjgl_bs_ndttype (
    "ndt_id" varchar(4000) NOT NULL,
    "ndt_code" varchar(4000),
    "ndt_name" varchar(4000),
    "systype" varchar(4000),
    PRIMARY KEY ("ndt_id")
);
CREATE TABLE hjgl_bo_weldreportmain (
    "dreportid" varchar(4000) NOT NULL,
    "jot_welddate" timestamp NOT NULL,
    PRIMARY KEY ("dreportid")
);
CREATE TABLE hjgl_pw_isoinfo (
    "iso_id" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "bsu_id" varchar(4000),
    "ser_id" varchar(4000),
    "baw_id" varchar(4000),
    "iso_isono" varchar(4000),
    "iso_totaldin" numeric(18,4),
    "iso_paint" varchar(4000),
    "iso_insulator" varchar(4000),
    "ste_id" varchar(4000),
    "iso_executive" varchar(4000),
    "iso_dia" numeric(18,4),
    "iso_sch" varchar(4000),
    "iso_modifier" varchar(4000),
    "iso_modifydate" timestamp,
    "iso_creator" varchar(4000),
    "iso_createdate" timestamp,
    "iso_designpress" numeric(18,4),
    "iso_designtemperature" numeric(18,4),
    "iso_testpress" numeric(18,4),
    "iso_testtemperature" numeric(18,4),
    "isc_id" varchar(4000),
    "iso_remark" varchar(4000),
    "materialstandardid" varchar(4000),
    "pressuretestpackageno" varchar(4000),
    "operatingpressure" numeric(18,4),
    "operatingtemperature" numeric(18,4),
    "pipelineclass" varchar(4000),
    "pipelinelength" numeric(18,4),
    "leakagetest" varchar(4000),
    "testcategorynum" varchar(4000),
    "ishot" varchar(4000),
    "ishottype" varchar(4000),
    "joty_b_rate" varchar(4000),
    "joty_c_rate" varchar(4000),
    "joty_d_rate" varchar(4000),
    "joty_b_level" varchar(4000),
    "joty_c_level" varchar(4000),
    "joty_d_level" varchar(4000),
    "specification" varchar(4000),
    PRIMARY KEY ("iso_id")
);
CREATE TABLE hjgl_pw_jointinfo (
    "jot_id" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "jot_jointno" varchar(4000),
    "dreportid" varchar(4000),
    "iso_id" varchar(4000),
    "ste_id" varchar(4000),
    "ste_id2" varchar(4000),
    "jot_cellwelder" varchar(4000),
    "jot_floorwelder" varchar(4000),
    "wlo_code" varchar(4000),
    "jot_donedin" numeric(18,4),
    "is_compute" boolean,
    "jot_component1" varchar(4000),
    "jot_component2" varchar(4000),
    "jot_weldmat" varchar(4000),
    "jot_jointstatus" varchar(4000),
    "jot_dia" numeric(18,4),
    "jot_size" numeric(18,4),
    "jot_sch" varchar(4000),
    "jot_factsch" varchar(4000),
    "jot_jointflag" varchar(4000),
    "jot_trustflag" varchar(4000),
    "jot_jointdesc" varchar(4000),
    "jot_weldsilk" varchar(4000),
    "joty_id" varchar(4000),
    "jot_checkflag" varchar(4000),
    "jot_repairflag" varchar(4000),
    "wme_id" varchar(4000),
    "jst_id" varchar(4000),
    "is_proess" varchar(4000),
    "proesstypes" varchar(4000),
    "jot_preparetemp" numeric(18,4),
    "jot_celltemp" numeric(18,4),
    "jot_lasttemp" numeric(18,4),
    "jot_jointattribute" varchar(4000),
    "jot_remark" varchar(4000),
    "jot_location" varchar(4000),
    "installationid" varchar(4000),
    "ndtr_id" varchar(4000),
    "isspecial" boolean,
    "jot_qualifiedlevel" varchar(4000),
    "weldl" numeric(18,4),
    "jot_electricity" varchar(4000),
    "jot_voltage" varchar(4000),
    "pressuretestpackageno" varchar(4000),
    "hotproessremark" varchar(4000),
    "pointtype" varchar(4000),
    "rt_trustcode" varchar(4000),
    "rt_trustdate" timestamp,
    "rt_states" varchar(4000),
    "pt_trustcode" varchar(4000),
    "pt_trustdate" timestamp,
    "pt_states" varchar(4000),
    "mt_trustcode" varchar(4000),
    "mt_trustdate" timestamp,
    "mt_states" varchar(4000),
    "ut_trustcode" varchar(4000),
    "ut_trustdate" timestamp,
    "ut_states" varchar(4000),
    "paut_trustcode" varchar(4000),
    "paut_trustdate" timestamp,
    "paut_states" varchar(4000),
    "rt_filmnum" integer,
    "r_material" integer,
    "rtfeedbackdate" timestamp,
    "rt1_repairfilmnum" integer,
    "rt1_repairfilm" varchar(4000),
    "rt2_repairfilmnum" integer,
    "rt2_repairfilm" varchar(4000),
    "rt3_repairfilmnum" integer,
    "rt3_repairfilm" varchar(4000),
    "ptisrepair1" boolean,
    "ptisrepair2" boolean,
    "ptisrepair3" boolean,
    "mtisrepair1" boolean,
    "mtisrepair2" boolean,
    "mtisrepair3" boolean,
    "utisrepair1" boolean,
    "utisrepair2" boolean,
    "utisrepair3" boolean,
    "pautisrepair1" boolean,
    "pautisrepair2" boolean,
    "pautisrepair3" boolean,
    "hotproesstrustdate" timestamp,
    "hotproessresultok" boolean,
    "hotresultdate" timestamp,
    "hardtrustdate" timestamp,
    "hardtestresultok" boolean,
    "hardresultdate" timestamp,
    PRIMARY KEY ("jot_id")
);
CREATE TABLE hjgl_ch_hotproesstrust (
    "hotproesstrustid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "hotproesstrustcode" varchar(4000),
    "projectname" varchar(4000),
    "constructionno" varchar(4000),
    "trustunitid" varchar(4000),
    "trstmanid" varchar(4000),
    "createdate" timestamp,
    "trusttype" varchar(4000),
    "isprint" boolean,
    PRIMARY KEY ("hotproesstrustid")
);
CREATE TABLE hjgl_ch_hotproesstrustitem (
    "hotproesstrustitemid" varchar(4000) NOT NULL,
    "hotproesstrustid" varchar(4000),
    "jot_id" varchar(4000),
    "proesstypes" varchar(4000),
    "trustdate" timestamp,
    "iscomplete" boolean,
    "remark" varchar(4000),
    "trustitemid" varchar(4000),
    "hardtestresultid" varchar(4000),
    "hardrepairmark" varchar(4000),
    PRIMARY KEY ("hotproesstrustitemid")
);
CREATE TABLE hjgl_ch_hotproessresult (
    "hotproessresultid" varchar(4000) NOT NULL,
    "hotproesstrustid" varchar(4000),
    "proesstypes" varchar(4000),
    "jot_id" varchar(4000),
    "hotproesscurveno" varchar(4000),
    "isok" boolean,
    "resultdate" timestamp,
    "isneedhardtest" boolean,
    "remark" varchar(4000),
    PRIMARY KEY ("hotproessresultid")
);
CREATE TABLE hjgl_hotproess (
    "hotproessid" varchar(4000) NOT NULL,
    "hotproessno" varchar(4000),
    "proessdate" timestamp,
    "projectid" varchar(4000),
    "installationid" varchar(4000),
    "unitid" varchar(4000),
    "tabler" varchar(4000),
    "remark" varchar(4000),
    "proessmethod" varchar(4000),
    "proessequipment" varchar(4000),
    "ndtmethod" varchar(4000),
    "ndtrate" varchar(4000),
    "standards" varchar(4000),
    "inspectionnum" varchar(4000),
    "checknum" varchar(4000),
    "testweldnum" varchar(4000),
    "sendee" varchar(4000),
    "checkunitid" varchar(4000),
    "hotproesstrustid" varchar(4000),
    PRIMARY KEY ("hotproessid")
);
CREATE TABLE hjgl_hotproessitem (
    "hotproessitemid" varchar(4000) NOT NULL,
    "hotproessid" varchar(4000),
    "jot_id" varchar(4000),
    "pointcount" varchar(4000),
    "requiredt" varchar(4000),
    "actualt" varchar(4000),
    "proesstypes" varchar(4000),
    "requesttime" varchar(4000),
    "actualtime" varchar(4000),
    "recordchartno" varchar(4000),
    "hardnessreportno" varchar(4000),
    "hotproesstrustid" varchar(4000),
    "hotproessdate" timestamp,
    "sortindex" integer,
    "remark" varchar(4000),
    PRIMARY KEY ("hotproessitemid")
);
CREATE TABLE hjgl_ch_hardtestreport (
    "hardtestreportid" varchar(4000) NOT NULL,
    "hardtestreportcode" varchar(4000),
    "projectid" varchar(4000),
    "iso_id" varchar(4000),
    "trustunitid" varchar(4000),
    "testdate" timestamp,
    "instrumenttype" varchar(4000),
    "equipmentid" varchar(4000),
    "teststandard" varchar(4000),
    "auditman" varchar(4000),
    "testman" varchar(4000),
    "hothardcode" varchar(4000),
    "contractunit" varchar(4000),
    "hotproessstate" varchar(4000),
    "surfaceappearance" varchar(4000),
    "testmethod" varchar(4000),
    "materialstandard" varchar(4000),
    "testrate" varchar(4000),
    "testcount" varchar(4000),
    "ste_id" varchar(4000),
    "filetype" varchar(4000),
    "isprinttrust" boolean,
    "isprintreport" boolean,
    "printtrustdate" timestamp,
    "printreportdate" timestamp,
    "trustname" varchar(4000),
    "reportname" varchar(4000),
    "execstandard" varchar(4000),
    PRIMARY KEY ("hardtestreportid")
);
CREATE TABLE hjgl_ch_hardtestreportitem (
    "hardtestreportitemid" varchar(4000) NOT NULL,
    "hardtestreportid" varchar(4000),
    "jot_id" varchar(4000),
    "testpart" varchar(4000),
    "hardnessvalue" varchar(4000),
    "remark" varchar(4000),
    "sortindex" integer,
    "hotproesstrustid" varchar(4000),
    "flag" varchar(4000),
    "newflag" varchar(4000),
    "isshow" boolean,
    "checkdate" timestamp,
    PRIMARY KEY ("hardtestreportitemid")
);
CREATE TABLE hjgl_ch_hardtestresult (
    "hardtestresultid" varchar(4000) NOT NULL,
    "hardtestreportid" varchar(4000),
    "jot_id" varchar(4000),
    "isok" boolean,
    "resultdate" timestamp,
    "cannotcheck" boolean,
    "remark" varchar(4000),
    PRIMARY KEY ("hardtestresultid")
);
CREATE VIEW hjgl_view_ch_hotproesstrustitem AS
SELECT i.hotproesstrustitemid, i.hotproesstrustid, t.projectid, i.jot_id, iso.iso_isono,
       j.jot_jointno || COALESCE(i.hardrepairmark, '') AS jot_jointno, j.jot_jointdesc, s.ste_code,
       i.trustdate, i.hardtestresultid, i.hardrepairmark
FROM hjgl_ch_hotproesstrustitem i
JOIN hjgl_ch_hotproesstrust t ON t.hotproesstrustid = i.hotproesstrustid
LEFT JOIN hjgl_pw_jointinfo j ON j.jot_id = i.jot_id
LEFT JOIN hjgl_pw_isoinfo iso ON iso.iso_id = j.iso_id
LEFT JOIN hjgl_bs_steel s ON s.ste_id = j.ste_id;
CREATE VIEW pv_ch_hotproesstrustitem AS
SELECT i.hotproesstrustitemid, i.proesstypes FROM hjgl_ch_hotproesstrustitem i;
CREATE VIEW hjgl_view_jointinfo AS
SELECT j.jot_id, j.jot_jointdesc, s.ste_name AS ste_name1
FROM hjgl_pw_jointinfo j LEFT JOIN hjgl_bs_steel s ON s.ste_id = j.ste_id;
CREATE VIEW hjgl_view_jointinfoandisoinfo AS
SELECT j.jot_id, i.iso_isono, j.jot_jointno
FROM hjgl_pw_jointinfo j JOIN hjgl_pw_isoinfo i ON i.iso_id = j.iso_id;
CREATE VIEW view_hotproessitem AS
SELECT h.hotproessitemid, h.hotproessid, h.jot_id FROM hjgl_hotproessitem h;
CREATE VIEW hjgl_view_ch_hardtestreportitem AS
SELECT i.hardtestreportitemid, i.hardtestreportid, r.projectid, i.jot_id
FROM hjgl_ch_hardtestreportitem i JOIN hjgl_ch_hardtestreport r ON r.hardtestreportid = i.hardtestreportid;
