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
    PRIMARY KEY ("wed_id")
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
    PRIMARY KEY ("projectunitid")
);
CREATE TABLE base_unit (
    "unitid" varchar(4000) NOT NULL,
    "unitname" varchar(4000),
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
    PRIMARY KEY ("ch_trustid")
);
CREATE TABLE hjgl_ch_trustitem (
    "ch_trustitemid" varchar(4000) NOT NULL,
    "ch_trustid" varchar(4000),
    "record_printdate" timestamp,
    PRIMARY KEY ("ch_trustitemid")
);
