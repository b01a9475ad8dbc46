/*
 * Exercises the BLL's system lists, menu and button permission checks, power extraction, audit
 * flows, projects, work areas and unit names against a live database. Helpers insert rows through
 * Funs.DB and submit at once. Nearly every key is a new Guid, so rows left by other tests or
 * earlier runs never match a query; the Admin id is the one user the tests share. Checks that must
 * see committed data open a fresh SGGLDB. OnOtherThread gives a service call a thread, and so a
 * context, apart from the test's own.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Threading;
using BLL;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>Systems, menu and button powers, audit flows, projects, work areas, units.</summary>
    public class SystemTests
    {
        /// <summary>
        /// Used both as a user id and as that user's role id. The tests expect the services to
        /// grant this user every menu and button, and every project of a soft.
        /// </summary>
        private const string Admin = "AF17168B-87BD-466E-1111-F0A0A1158F9B";
        /// <summary>
        /// A fresh Guid per key keeps each test's rows apart from every other row in the shared
        /// database.
        /// </summary>
        private static string Id() { return Guid.NewGuid().ToString(); }

        /// <summary>
        /// Inserts and submits at once through Funs.DB, so the row is stored before the next
        /// service call. It gives back the same object, so callers can read its key inline.
        /// </summary>
        private static T Save<T>(T row) where T : class
        {
            Funs.DB.GetTable<T>().InsertOnSubmit(row);
            Funs.DB.SubmitChanges();
            return row;
        }

        /// <summary>
        /// Only the Admin id repeats across tests and runs. The lookup skips the insert when that
        /// user already exists, which would otherwise clash on the key. Any other role gets a new
        /// id on every call, and User(null) makes a user with no role.
        /// </summary>
        private static string User(string roleId)
        {
            string id = roleId == Admin ? Admin : Id();
            if (Sys_UserService.GetUsersByUserId(id) == null)
                Save(new Sys_User { UserId = id, RoleId = roleId });
            return id;
        }

        /// <summary>
        /// The project goes through AddProject rather than Save. Its short name is "S" plus the
        /// code, and later checks read it back: GetProjectName(p1) is expected to give "SP1".
        /// </summary>
        private static string Project(string soft, string code, bool closed)
        {
            string id = Id();
            Base_ProjectService.AddProject(new Base_Project { ProjectId = id, ProjectCode = code, ProjectName = "项目" + code, ShortName = "S" + code, ProjectSoft = soft, IsClosed = closed, EquipmentName = "罐", ProductNum = "7" });
            return id;
        }

        /// <summary>Runs the action on a thread of its own, with a context of its own, and gives back what it threw.</summary>
        private static Exception OnOtherThread(Action action)
        {
            // The lambda writes into this captured local. It is read only after Join, so the
            // thread has finished and the value is settled; it stays null when nothing was thrown.
            Exception error = null;
            var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            thread.Start();
            thread.Join();
            return error;
        }

        private static string Menu(string module, int sort) { return Save(new Sys_Menu { MenuId = Id(), MenuModule = module, SortIndex = sort }).MenuId; }

        private static string Button(string menuId, string name) { return Save(new ButtonToMenu { ButtonToMenuId = Id(), MenuId = menuId, ButtonName = name }).ButtonToMenuId; }

        [Fact]
        public void SystemListsForDropDowns()
        {
            // A random numeric id from this range, along with n+1 and n+2, is unlikely to match a
            // system already in the table.
            int n = new Random().Next(1000000, 900000000);
            Save(new Sys_System { SystemId = n.ToString(), SystemName = "总部", IsEnable = true, IsMoreProject = true, SorIndex = 2 });
            Save(new Sys_System { SystemId = (n + 1).ToString(), IsEnable = true, SorIndex = 1 });
            // n+2 is a multi-project system but is disabled.
            Save(new Sys_System { SystemId = (n + 2).ToString(), IsEnable = false, IsMoreProject = true });

            var more = CommonService.GetIsMoreProjectSystemList().Select(x => x.Value).ToList();
            Assert.Contains(n.ToString(), more);
            // The disabled n+2 is left out even though IsMoreProject is set.
            Assert.DoesNotContain((n + 2).ToString(), more);
            var pair = CommonService.GetHeadAndProjectSystemList(n.ToString());
            // Exactly two entries come back. n+1 comes first because its SorIndex 1 sorts before
            // n's 2, and its pair reads "n+1:" because it has no name.
            Assert.Equal(new[] { (n + 1) + ":", n + ":总部" }, pair.Select(x => x.Value + ":" + x.Text));
            Assert.Contains(CommonService.GetHeadAndProjectSystemList("1"), x => x.Value == (n + 1).ToString());
        }

        [Fact]
        public void ButtonPowersFromRoleProjectRoleAndUserGrants()
        {
            string soft = Id(), role = Id(), projectRole = Id(), user = User(role), menu = Menu("M", 1);
            string add = Button(menu, "增加"), del = Button(menu, "删除"), save = Button(menu, "保存");
            string open = Project(soft, "P1", false), closed = Project(soft, "P2", true);
            // Three grant sources for one user: the system role may add, the project role (through
            // the Project_User link in the open project) may delete, and a direct user grant may
            // save.
            Save(new Sys_ButtonPower { ButtonPowerID = Id(), RoleId = role, MenuId = menu, ButtonToMenuId = add });
            Save(new Project_User { ProjectUserId = Id(), ProjectId = open, UserId = user, RoleId = projectRole });
            Save(new Project_RoleButtonPower { ButtonPowerId = Id(), ProjectId = open, RoleId = projectRole, MenuId = menu, ButtonToMenuId = del });
            Save(new Project_UserButtonPower { ButtonPowerId = Id(), ProjectId = open, UserId = user, MenuId = menu, ButtonToMenuId = save });

            Assert.True(CommonService.IsExistMenu(menu) && CommonService.isExistButtonToMenu(add));
            // Each check looks only in its own table, so a button id passed as a menu id is not
            // found, nor the other way round.
            Assert.False(CommonService.IsExistMenu(add) || CommonService.isExistButtonToMenu(menu));
            Assert.True(CommonService.GetAllButtonPowerList(open, user, menu, "增加"));
            // A user whose role is null gets no button, even one that some role is granted.
            Assert.False(CommonService.GetAllButtonPowerList(null, User(null), menu, "增加"));
            Assert.True(CommonService.GetAllButtonPowerList(null, User(Admin), menu, "删除"));

            // GetAllButtonPowerList1 treats the project differently from GetAllButtonPowerList, as
            // the cases below show.
            Func<string, string, string, bool> can = (p, u, b) => CommonService.GetAllButtonPowerList1(p, u, menu, b);
            Assert.True(can(null, user, "增加"));
            // Inside a project the system role's grant no longer counts; only project-role and
            // user grants do, as the next two lines show.
            Assert.False(can(open, user, "增加"));
            Assert.True(can(open, user, "删除"));
            Assert.True(can(open, user, "保存"));
            Assert.False(can(open, User(Id()), "删除"));
            // Admin passes even for a button name that no row grants.
            Assert.True(can(open, User(Admin), "打印"));
            // In a closed project even Admin is refused delete.
            Assert.False(can(closed, User(Admin), "删除"));
            // The "选择" button is allowed in a closed project for an id that was never saved as a
            // user.
            Assert.True(can(closed, Id(), "选择"));
        }

        [Fact]
        public void MenusFromRoleProjectRoleAndUserGrants()
        {
            // Sort indexes 2, 1 and 3 make m2, m1, m3 the expected order wherever all three
            // appear.
            string module = Id(), role = Id(), projectRole = Id(), user = User(role), project = Id();
            string m1 = Menu(module, 2), m2 = Menu(module, 1), m3 = Menu(module, 3);
            Save(new Sys_RolePower { RolePowerId = Id(), RoleId = role, MenuId = m1 });
            Save(new Sys_RolePower { RolePowerId = Id(), RoleId = role, MenuId = m2 });
            Save(new Project_RolePower { RolePowerId = Id(), RoleId = projectRole, ProjectId = project, MenuId = m3 });
            Save(new Project_RolePower { RolePowerId = Id(), RoleId = projectRole, ProjectId = project, MenuId = m2 });
            Save(new Project_UserPower { UserPowerId = Id(), UserId = user, ProjectId = project, MenuId = m3 });

            Func<string, string, string[]> menus = (p, u) => CommonService.GetMenu(p, u, module).Select(x => x.MenuId).ToArray();
            // With no project only the system role's menus count, ordered by SortIndex.
            Assert.Equal(new[] { m2, m1 }, menus(null, user));
            Assert.Equal(new[] { m2, m1 }, CommonService.GetMenuByRoleRower(user, module).Select(x => x.MenuId));
            // The user is not yet a project member, so only the direct user grant m3 applies.
            Assert.Equal(new[] { m3 }, menus(project, user));
            Save(new Project_User { ProjectUserId = Id(), ProjectId = project, UserId = user, RoleId = projectRole });
            // Membership adds the project role's m2; m3 shows once although both the project role
            // and the user grant it. m1, a system-role menu, stays out inside a project.
            Assert.Equal(new[] { m2, m3 }, menus(project, user));
            // Admin gets every menu of the module, in SortIndex order.
            Assert.Equal(new[] { m2, m1, m3 }, menus(project, User(Admin)));
            Assert.Empty(menus(null, Id()));
        }

        [Fact]
        public void ExtractionPowerCopiesRolePowersOfModulesThreeAndFiveOnce()
        {
            string role = Id(), project = Id(), m3 = Menu("3", 1), m5 = Menu("5", 1), b3 = Button(m3, "增加");
            // The module-4 menu gets a role power too, so that the test can show it is not copied.
            foreach (var m in new[] { m3, m5, Menu("4", 1) })
                Save(new Sys_RolePower { RolePowerId = Id(), RoleId = role, MenuId = m });
            Save(new Sys_ButtonPower { ButtonPowerID = Id(), RoleId = role, MenuId = m3, ButtonToMenuId = b3 });
            // m5 is already a project power before extraction, which tests that it is not
            // duplicated.
            Save(new Project_RolePower { RolePowerId = Id(), RoleId = role, ProjectId = project, MenuId = m5 });

            CommonService.ExtractionPower(project);
            // The second call must add nothing.
            CommonService.ExtractionPower(project);

            var menus = Funs.DB.Project_RolePower.Where(x => x.ProjectId == project && x.RoleId == role).Select(x => x.MenuId);
            // Exactly m3 and m5: module 4 is skipped, and neither the existing row nor the
            // repeated call makes a duplicate.
            Assert.Equal(new[] { m3, m5 }.OrderBy(x => x), menus.ToList().OrderBy(x => x));
            var button = Assert.Single(Funs.DB.Project_RoleButtonPower.Where(x => x.ProjectId == project && x.RoleId == role));
            // Concatenating both ids checks the menu and the button in one assertion.
            Assert.Equal(m3 + b3, button.MenuId + button.ButtonToMenuId);
        }

        [Fact]
        public void Base64EncodesAndDecodes()
        {
            // "YWJj" is the standard Base64 of the three ASCII bytes of "abc".
            Assert.Equal("YWJj", CommonService.Base64Code("abc"));
            // The round trip must keep Chinese characters, the space and the hyphen.
            Assert.Equal("焊口 A-1", CommonService.Base64Decode(CommonService.Base64Code("焊口 A-1")));
        }

        [Fact]
        public void RoleButtonPowersAreSavedAndDeletedPerModule()
        {
            string role = Id(), given = Id(), moduleA = Id(), ma = Menu(moduleA, 1), mb = Menu(Id(), 1);
            Sys_ButtonPowerService.SaveButtonPower(new Sys_ButtonPower { ButtonPowerID = given, RoleId = role, MenuId = ma, ButtonToMenuId = Button(ma, "增加") });
            Sys_ButtonPowerService.SaveButtonPower(new Sys_ButtonPower { RoleId = role, MenuId = mb, ButtonToMenuId = Button(mb, "增加") });
            // SaveButtonPower replaces the given ButtonPowerID with a key of its own, so no row
            // carries the given one.
            Assert.Null(Funs.DB.Sys_ButtonPower.FirstOrDefault(x => x.ButtonPowerID == given));

            Sys_ButtonPowerService.DeleteButtonPower(role, moduleA);
            // Deleting by role and module removes only the row whose menu is in moduleA; Single
            // also proves no other row of the role remains.
            Assert.Equal(mb, Funs.DB.Sys_ButtonPower.Single(x => x.RoleId == role).MenuId);
        }

        [Fact]
        public void AuditFlowStepsFirstNextAndLast()
        {
            string module = Id();
            // Steps are added out of order, and step 4 is the end, which tests that the reads sort
            // by step.
            foreach (int step in new[] { 4, 1, 2 })
                AudiFlowService.AddAuditFlow(new AudiFlow { FlowModule = module, AudiFlowStep = step, IsFlowEnd = step == 4 });

            var flows = AudiFlowService.GetAudiFlowsByFlowModule(module);
            Assert.Equal(new int?[] { 1, 2, 4 }, flows.Select(x => x.AudiFlowStep));
            Assert.Equal(1, AudiFlowService.GetFristAuditFlowStep(module).AudiFlowStep);
            // All later steps come back, not only the next one; after the last step the result is
            // null, not an empty list.
            Assert.Equal(new int?[] { 2, 4 }, AudiFlowService.GetNextAuditFlowStep(module, 1).Select(x => x.AudiFlowStep));
            Assert.Null(AudiFlowService.GetNextAuditFlowStep(module, 4));
            Assert.Equal(flows[1].AudiFlowId, AudiFlowService.GetAuditFlow(module, 2).AudiFlowId);
            string end = AudiFlowService.GetEndAuditFlowStep(module).AudiFlowId;
            Assert.Equal(flows[2].AudiFlowId, end);
            // 3 is the end step 4 minus one, not the existing step 2 before it.
            Assert.Equal(3, AudiFlowService.GetPreStepOfEndStep(module));
            // A null id counts as the end, and so does the first step; the end step's own id does
            // not.
            Assert.True(AudiFlowService.IsAuditFlowEnd(module, null));
            Assert.True(AudiFlowService.IsAuditFlowEnd(module, flows[0].AudiFlowId));
            Assert.False(AudiFlowService.IsAuditFlowEnd(module, end));

            AudiFlowService.UpdateAuditFlow(new AudiFlow { AudiFlowId = flows[1].AudiFlowId, FlowModule = module, AudiFlowStep = 3 });
            Assert.Equal(3, AudiFlowService.GetAudiFlowsByFlowModuleAndAudiFlowId(module, flows[1].AudiFlowId).AudiFlowStep);
            AudiFlowService.DeleteAuditFlow(end);
            Assert.Empty(AudiFlowService.GetEndAuditFlowStepList(module));
            // ThrowsAny accepts any InvalidOperationException subtype once the row is gone.
            Assert.ThrowsAny<InvalidOperationException>(() => AudiFlowService.DeleteAuditFlow(end));
        }

        [Fact]
        public void ProjectsAndAUsersProjectLists()
        {
            string soft = Id(), user = User(Id()), admin = User(Admin), std = Id(), rt = Id(), other = Id();
            string p1 = Project(soft, "P1", false), p2 = Project(soft, "P2", true), p3 = Project(soft, "P3", false);
            // p1 is linked twice to test that lists show it once; p3 has no link to the user.
            foreach (var p in new[] { p1, p1, p2 })
                Save(new Project_User { ProjectUserId = Id(), ProjectId = p, UserId = user });
            // Trust rt carries a fixed method id and the other trust carries "UT". rt gets two
            // unprinted items and one printed item, and the other trust gets one unprinted item.
            Save(new HJGL_CH_Trust { CH_TrustID = rt, ProjectId = p1, CH_NDTMethod = "20d2cbca-8b3d-434b-b1c1-181796986fa5" });
            Save(new HJGL_CH_Trust { CH_TrustID = other, ProjectId = p1, CH_NDTMethod = "UT" });
            foreach (var t in new[] { rt, rt, other })
                Save(new HJGL_CH_TrustItem { CH_TrustItemID = Id(), CH_TrustID = t });
            Save(new HJGL_CH_TrustItem { CH_TrustItemID = Id(), CH_TrustID = rt, Record_PrintDate = DateTime.Now });

            // The code clashes for another project id in the same soft, but not for the project's
            // own id.
            Assert.True(Base_ProjectService.IsExistProjectCode(Id(), "P1", soft));
            Assert.False(Base_ProjectService.IsExistProjectCode(p1, "P1", soft));
            Assert.Equal("P1/SP1", Base_ProjectService.GetProjectCode(p1) + "/" + Base_ProjectService.GetProjectName(p1));
            // p3's code becomes P0, which puts it last in the descending code order expected
            // below.
            Base_ProjectService.UpdateProject(new Base_Project { ProjectId = p3, ProjectCode = "P0", ProjectSoft = soft, IsClosed = false, TestStandardId = std });
            Assert.Equal(p3, Assert.Single(Base_ProjectService.GetProjectByTestStandardId(std)).ProjectId);

            // Ordered by code descending (P2, P1). p1 shows once despite two links, and the
            // unlinked p3 is missing.
            Assert.Equal(new[] { p2, p1 }, Base_ProjectService.GetProjectListByUserId(user, soft).Select(x => x.ProjectId));
            Assert.Equal(new[] { p2, p1, p3 }, Base_ProjectService.GetProjectListByUserId(admin, soft).Select(x => x.ProjectId));
            // The ids are joined in the same order, each followed by a comma, including the last.
            Assert.Equal(p2 + "," + p1 + ",", Base_ProjectService.GetStrProjectIds(user, soft));
            // Only open projects: closed p2 drops out.
            Assert.Equal(new[] { p1, p3 }, Base_ProjectService.GetOnProjectListByUserId(admin, soft).Select(x => x.ProjectId));
            Assert.Equal("施工号:(P1),设备名称:(罐),产品编号:(7)", Assert.Single(Base_ProjectService.GetYlrqProjectListByUserId(user, soft), x => x.ProjectId == p1).ProjectTextField);
            Assert.Equal("项目P1", Assert.Single(Base_ProjectService.GetOnProjectListByUser(user, soft)).ProjectName);
            // p1's count of 2 matches rt's two items without a print date; the printed item and
            // the UT trust's item are not counted.
            Assert.Equal(2, Assert.Single(Base_ProjectService.GetOnProjectListByRT(user, soft)).isExists);
            // p1's 1 matches the UT trust's single item; p3 has no trusts.
            Assert.Equal(new[] { 1, 0 }, Base_ProjectService.GetOnProjectListByNoRT(admin, soft).Select(x => x.isExists));
            // "null" gives every project of the user. "True" gives only closed p2, while
            // lower-case "true" gives only open p1.
            Assert.Equal(new[] { p2, p1 }, Base_ProjectService.GetProjectListByUserIdAndState(user, "null", soft).Select(x => x.ProjectId));
            Assert.Equal(new[] { p2 }, Base_ProjectService.GetProjectListByUserIdAndState(admin, "True", soft).Select(x => x.ProjectId));
            Assert.Equal(new[] { p1 }, Base_ProjectService.GetProjectListByUserIdAndState(user, "true", soft).Select(x => x.ProjectId));

            // A role power linked to p1 checks that DeleteProject removes it along with the
            // project.
            Save(new Project_RolePower { RolePowerId = Id(), ProjectId = p1 });
            Base_ProjectService.DeleteProject(p1);
            Assert.Null(Base_ProjectService.GetProjectByProjectId(p1));
            Assert.False(Funs.DB.Project_User.Any(x => x.ProjectId == p1) || Funs.DB.Project_RolePower.Any(x => x.ProjectId == p1));

            // A project that another user changed after it was read is not deleted, and neither are its links.
            Save(new Project_User { ProjectUserId = Id(), ProjectId = p3, UserId = user });
            Assert.IsType<ChangeConflictException>(OnOtherThread(() =>
            {
                // The read loads p3 into this thread's context before the other context changes
                // the row.
                Base_ProjectService.GetProjectByProjectId(p3);
                using (var other = new SGGLDB(Funs.ConnString)) { other.Base_Project.Single(x => x.ProjectId == p3).ProjectName = "改名"; other.SubmitChanges(); }
                Base_ProjectService.DeleteProject(p3);
            }));
            // A fresh context reads the database rather than any cached rows.
            Assert.True(new SGGLDB(Funs.ConnString).Project_User.Any(x => x.ProjectId == p3));
        }

        [Fact]
        public void WorkAreasAndTheirCodes()
        {
            string project = Id(), unit = Id(), inst = Id();
            // The given "given" id is expected to be replaced by one the service makes.
            Project_WorkAreaService.AddWorkArea(new Project_WorkArea { WorkAreaId = "given", ProjectId = project, UnitId = unit, InstallationId = inst, WorkAreaCode = "9" });
            Project_WorkAreaService.AddWorkArea(new Project_WorkArea { ProjectId = project, UnitId = unit, InstallationId = Id(), WorkAreaCode = "10" });

            var list = Project_WorkAreaService.GetWorkAreaListByUnit(project, unit);
            // Codes sort as strings, so "10" comes before "9"; list[1] is therefore the first area
            // added.
            Assert.Equal(new[] { "10", "9" }, list.Select(x => x.WorkAreaCode));
            string id = list[1].WorkAreaId;
            Assert.NotEqual("given", id);
            // A clash needs the same project, code and installation on another area; the area's
            // own id or another installation does not clash.
            Assert.True(Project_WorkAreaService.IsExistWorkAreaCode(project, "9", Id(), inst));
            Assert.False(Project_WorkAreaService.IsExistWorkAreaCode(project, "9", id, inst));
            Assert.False(Project_WorkAreaService.IsExistWorkAreaCode(project, "9", Id(), Id()));

            Project_WorkAreaService.updateWorkArea(new Project_WorkArea { WorkAreaId = id, ProjectId = project, UnitId = unit, InstallationId = inst, WorkAreaCode = "1" });
            Assert.Equal(id, Project_WorkAreaService.GetWorkAreaByWorkAreaCode("1", project).WorkAreaId);
            Project_WorkAreaService.DeleteWorkArea(id);
            Assert.Equal(0, Project_WorkAreaService.GeWorkAreaCountByWorkAreaId(id));

            // Another thread, like another web request, writes through a context of its own, not
            // through this thread's, which holds the row as it was before another user changed it.
            string other = list[0].WorkAreaId;
            // The change is committed from a separate context, so this thread's Funs.DB still
            // holds the old row.
            using (var db = new SGGLDB(Funs.ConnString)) { db.Project_WorkArea.Single(x => x.WorkAreaId == other).WorkAreaName = "改名"; db.SubmitChanges(); }
            // The update must not throw a change conflict: null means the action threw nothing.
            Assert.Null(OnOtherThread(() => Project_WorkAreaService.updateWorkArea(new Project_WorkArea { WorkAreaId = other, ProjectId = project, UnitId = unit, WorkAreaCode = "11" })));
            Assert.Equal("11", new SGGLDB(Funs.ConnString).Project_WorkArea.Single(x => x.WorkAreaId == other).WorkAreaCode);
        }

        [Fact]
        public void UnitNamesFromIds()
        {
            string a = Save(new Base_Unit { UnitId = Id(), UnitName = "建设单位" }).UnitId, b = Save(new Base_Unit { UnitId = Id(), UnitName = "施工单位" }).UnitId;
            // Ids are split at '|', an unknown id is skipped, and the names keep the order of the
            // ids, joined with commas.
            Assert.Equal("施工单位,建设单位", ConvertObject.ConvertUnitNameById(b + "|" + Id() + "|" + a));
            Assert.Equal("", ConvertObject.ConvertUnitNameById(Id()));
        }
    }
}
