-- PostgreSQL schema of the SGGLDB tables and views that BLL uses (standing in for the SQL Server database).
CREATE TABLE sys_user (
    "userid" varchar(4000) NOT NULL,
    "account" varchar(4000),
    "username" varchar(4000),
    "usercode" varchar(4000),
    "password" varchar(4000),
    "ispost" boolean,
    "roleid" varchar(4000),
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
    "se_equipmentid" varchar(4000),
    "np_nondestructivepersonid" varchar(4000),
    "wed_usertype" varchar(4000),
    "wed_totaldin" numeric(18,4),
    "wed_totaljoint" integer,
    "wed_extenddin" numeric(18,4),
    "wed_extendjoint" integer,
    "wed_repairjoint" integer,
    "wed_totalfilm" integer,
    "wed_passfilm" integer,
    "wed_extendtotalfilm" integer,
    "wed_extendpassfilm" integer,
    "education" varchar(4000),
    "wed_states" varchar(4000),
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
    "weldid" varchar(4000),
    "projectid" varchar(4000),
    "useposition" varchar(4000),
    "teamgroupid" varchar(4000),
    "ste_id" varchar(4000),
    "ste_name" varchar(4000),
    "amount" numeric(18,4),
    "usingunit" varchar(4000),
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
    "projectid" varchar(4000),
    "installationid" varchar(4000),
    "bsu_id" varchar(4000),
    "jot_dailyreportno" varchar(4000),
    "cht_tabler" varchar(4000),
    "cht_tabledate" timestamp,
    "jot_remark" varchar(4000),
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
CREATE TABLE sys_system (
    "systemid" varchar(4000) NOT NULL,
    "systemname" varchar(4000),
    "ismoreproject" boolean,
    "isenable" boolean,
    "sorindex" integer,
    PRIMARY KEY ("systemid")
);
CREATE TABLE sys_menu (
    "menuid" varchar(4000) NOT NULL,
    "menumodule" varchar(4000),
    "sortindex" integer,
    PRIMARY KEY ("menuid")
);
CREATE TABLE buttontomenu (
    "buttontomenuid" varchar(4000) NOT NULL,
    "menuid" varchar(4000),
    "buttonname" varchar(4000),
    PRIMARY KEY ("buttontomenuid")
);
CREATE TABLE sys_buttonpower (
    "buttonpowerid" varchar(4000) NOT NULL,
    "roleid" varchar(4000),
    "menuid" varchar(4000),
    "buttontomenuid" varchar(4000),
    PRIMARY KEY ("buttonpowerid")
);
CREATE TABLE sys_rolepower (
    "rolepowerid" varchar(4000) NOT NULL,
    "roleid" varchar(4000),
    "menuid" varchar(4000),
    PRIMARY KEY ("rolepowerid")
);
CREATE TABLE project_user (
    "projectuserid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "userid" varchar(4000),
    "roleid" varchar(4000),
    PRIMARY KEY ("projectuserid")
);
CREATE TABLE project_rolepower (
    "rolepowerid" varchar(4000) NOT NULL,
    "roleid" varchar(4000),
    "projectid" varchar(4000),
    "menuid" varchar(4000),
    PRIMARY KEY ("rolepowerid")
);
CREATE TABLE project_rolebuttonpower (
    "buttonpowerid" varchar(4000) NOT NULL,
    "roleid" varchar(4000),
    "projectid" varchar(4000),
    "menuid" varchar(4000),
    "buttontomenuid" varchar(4000),
    PRIMARY KEY ("buttonpowerid")
);
CREATE TABLE project_userpower (
    "userpowerid" varchar(4000) NOT NULL,
    "userid" varchar(4000),
    "projectid" varchar(4000),
    "menuid" varchar(4000),
    PRIMARY KEY ("userpowerid")
);
CREATE TABLE project_userbuttonpower (
    "buttonpowerid" varchar(4000) NOT NULL,
    "userid" varchar(4000),
    "projectid" varchar(4000),
    "menuid" varchar(4000),
    "buttontomenuid" varchar(4000),
    PRIMARY KEY ("buttonpowerid")
);
CREATE TABLE base_project (
    "projectid" varchar(4000) NOT NULL,
    "projectcode" varchar(4000),
    "projectname" varchar(4000),
    "shortname" varchar(4000),
    "startdate" timestamp,
    "enddate" timestamp,
    "projectprincipal" varchar(4000),
    "technicalprincipal" varchar(4000),
    "secureprincipal" varchar(4000),
    "projectmanager" varchar(4000),
    "remark" varchar(4000),
    "isclosed" boolean,
    "testengineeringcode" varchar(4000),
    "createmanid" varchar(4000),
    "projectsoft" varchar(4000),
    "checkunitid" varchar(4000),
    "watchunit" varchar(4000),
    "teststandardid" varchar(4000),
    "equipmentname" varchar(4000),
    "tagnum" varchar(4000),
    "productnum" varchar(4000),
    "bodymaterial" varchar(4000),
    "subunit" varchar(4000),
    "powerisextracted" boolean,
    PRIMARY KEY ("projectid")
);
CREATE TABLE common_reportserver (
    "reportserverid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    PRIMARY KEY ("reportserverid")
);
CREATE TABLE project_sys_set (
    "setid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    PRIMARY KEY ("setid")
);
CREATE TABLE project_unit (
    "projectunitid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "unitid" varchar(4000),
    "unittype" varchar(4000),
    PRIMARY KEY ("projectunitid")
);
CREATE TABLE base_unit (
    "unitid" varchar(4000) NOT NULL,
    "unitname" varchar(4000),
    "unitcode" varchar(4000),
    "projectrange" varchar(4000),
    "corporate" varchar(4000),
    "address" varchar(4000),
    "telephone" varchar(4000),
    "fax" varchar(4000),
    "email" varchar(4000),
    "issubunit" boolean,
    "ismain" boolean,
    PRIMARY KEY ("unitid")
);
CREATE TABLE project_workarea (
    "workareaid" varchar(4000) NOT NULL,
    "workareacode" varchar(4000),
    "unitid" varchar(4000),
    "installationid" varchar(4000),
    "projectid" varchar(4000),
    "def" varchar(4000),
    "workareaname" varchar(4000),
    "supervisorunitid" varchar(4000),
    PRIMARY KEY ("workareaid")
);
CREATE TABLE audiflow (
    "audiflowid" varchar(4000) NOT NULL,
    "audiflowstep" integer,
    "auditflowname" varchar(4000),
    "flowmodule" varchar(4000),
    "nextauditflow" integer,
    "roleid" varchar(4000),
    "isflowend" boolean,
    PRIMARY KEY ("audiflowid")
);
CREATE TABLE hjgl_ch_trust (
    "ch_trustid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "ch_ndtmethod" varchar(4000),
    "ch_printdate" timestamp,
    PRIMARY KEY ("ch_trustid")
);
CREATE TABLE hjgl_ch_trustitem (
    "ch_trustitemid" varchar(4000) NOT NULL,
    "ch_trustid" varchar(4000),
    "record_printdate" timestamp,
    "batchdetailid" varchar(4000),
    "shootman" varchar(4000),
    "shootdate" timestamp,
    "equipmentid" varchar(4000),
    "states" varchar(4000),
    "feedbackman" varchar(4000),
    "feedbackdate" timestamp,
    "reportnoticedate" timestamp,
    "record_printer" varchar(4000),
    "unablecheck" boolean,
    "unablecheckreason" varchar(4000),
    PRIMARY KEY ("ch_trustitemid")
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
CREATE TABLE hjgl_bo_preweldreportmain (
    "jot_id" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    PRIMARY KEY ("jot_id")
);
CREATE TABLE hjgl_bs_jointtype (
    "joty_id" varchar(4000) NOT NULL,
    "joty_group" varchar(4000),
    "joty_name" varchar(4000),
    "projectsoft" varchar(4000),
    PRIMARY KEY ("joty_id")
);
CREATE TABLE hjgl_bs_weldmethod (
    "wme_id" varchar(4000) NOT NULL,
    "wme_name" varchar(4000),
    "wme_code" varchar(4000),
    PRIMARY KEY ("wme_id")
);
CREATE TABLE project_installation (
    "installationid" varchar(4000) NOT NULL,
    "installationname" varchar(4000),
    "projectid" varchar(4000),
    PRIMARY KEY ("installationid")
);
CREATE TABLE hjgl_bo_batch (
    "batchid" varchar(4000) NOT NULL,
    "batchcode" varchar(4000),
    "batchcondition" varchar(4000),
    "projectid" varchar(4000),
    "installationid" varchar(4000),
    "ndtr_id" varchar(4000),
    "joty_id" varchar(4000),
    "isc_id" varchar(4000),
    "ste_id" varchar(4000),
    "execstandardid" varchar(4000),
    "isspecial" boolean,
    "wed_id" varchar(4000),
    "iso_id" varchar(4000),
    "ser_id" varchar(4000),
    "testpackage" varchar(4000),
    "batchstartdate" timestamp,
    "batchisclosed" boolean,
    "batchclosedate" timestamp,
    "askcompletedate" timestamp,
    "submitaskdate" timestamp,
    "isprint" boolean,
    "isprintrttestingresult" boolean,
    "reportfeedback" varchar(4000),
    PRIMARY KEY ("batchid")
);
CREATE TABLE hjgl_tp_testpackage (
    "ptp_id" varchar(4000) NOT NULL,
    "ptp_testpackageno" varchar(4000),
    "ptp_testpackagename" varchar(4000),
    "ptp_testservice" varchar(4000),
    "ptp_testambienttemp" varchar(4000),
    "ptp_testmediumtemp" varchar(4000),
    "ptp_operationmedium" varchar(4000),
    "ptp_purgingmedium" varchar(4000),
    "ptp_cleaningmedium" varchar(4000),
    "projectid" varchar(4000),
    "installationid" varchar(4000),
    "pressuretest" varchar(4000),
    "isolationremoval" varchar(4000),
    "openvalve" varchar(4000),
    "waterspecification" varchar(4000),
    "installationspecification" varchar(4000),
    "workrecord" varchar(4000),
    "ndtconform" varchar(4000),
    "hotconform" varchar(4000),
    "installationcorrectness" varchar(4000),
    "isolationopening" varchar(4000),
    "cover" varchar(4000),
    "constructionplanask" varchar(4000),
    "meetrequirements" varchar(4000),
    "stainlesstestwater" varchar(4000),
    "componentreinspection" varchar(4000),
    "markclearly" varchar(4000),
    PRIMARY KEY ("ptp_id")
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
CREATE TABLE base_teamgroup (
    "teamgroupid" varchar(4000) NOT NULL,
    "projectid" varchar(4000),
    "unitid" varchar(4000),
    "teamgroupcode" varchar(4000),
    "teamgroupname" varchar(4000),
    "area" varchar(4000),
    "remark" varchar(4000),
    PRIMARY KEY ("teamgroupid")
);
CREATE TABLE hjgl_bs_welderqualifiedproject (
    "welderqualifiedprojectid" varchar(4000) NOT NULL,
    "wed_id" varchar(4000),
    "materialtype" varchar(4000),
    "limitdate" timestamp,
    "issteelstru" boolean,
    PRIMARY KEY ("welderqualifiedprojectid")
);
CREATE TABLE weld_weldtype (
    "weldtypeid" varchar(4000) NOT NULL,
    "weldunit" varchar(4000),
    PRIMARY KEY ("weldtypeid")
);
CREATE TABLE weld_weldinfo (
    "weldid" varchar(4000) NOT NULL,
    "weldcode" varchar(4000),
    "weldname" varchar(4000),
    "weldspec" varchar(4000),
    "weldtypeid" varchar(4000),
    "convertvalue" numeric(18,4),
    "warnamount" numeric(18,4),
    "steeltype" varchar(4000),
    "createman" varchar(4000),
    "modifyman" varchar(4000),
    PRIMARY KEY ("weldid")
);
CREATE TABLE hjgl_bs_control (
    "controlid" varchar(4000) NOT NULL,
    "dia" numeric(18,4),
    "size" numeric(18,4),
    PRIMARY KEY ("controlid")
);
CREATE TABLE hjgl_bs_slopetype (
    "jst_id" varchar(4000) NOT NULL,
    "jst_code" varchar(4000),
    PRIMARY KEY ("jst_id")
);
CREATE TABLE hjgl_bo_batchdetail (
    "batchdetailid" varchar(4000) NOT NULL,
    "batchid" varchar(4000),
    "jot_id" varchar(4000),
    PRIMARY KEY ("batchdetailid")
);
CREATE VIEW hjgl_view_matchpipematerial AS
SELECT p.pipematerialid, p.projectid, p.materialid, i.iso_isono, p.needcount, p.usedcount,
       p.needcount - p.usedcount AS nowneedcount
FROM hjgl_match_pipematerial p LEFT JOIN hjgl_pw_isoinfo i ON i.iso_id = p.iso_id;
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
CREATE VIEW view_useposition AS
SELECT DISTINCT projectid, useposition FROM weld_usingplan WHERE useposition IS NOT NULL;
