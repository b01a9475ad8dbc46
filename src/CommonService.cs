/*
 * Static helpers that build drop-down items for systems, answer menu and button permission
 * questions, copy role permissions into a project, and Base64-encode strings. Each permission
 * check looks the user up first. One fixed user id is granted everything. Other users are checked
 * by joining menu or button tables with role, project-role or per-user grant tables, moving from
 * one source to the next until a match is found. Every query goes through Funs.DB; ExtractionPower
 * writes the Project_RolePower and Project_RoleButtonPower rows that the project branches of
 * GetMenu and GetAllButtonPowerList1 later read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Text;
using System.Management;

namespace BLL
{
    /// <summary>
    /// 公共方法类
    /// </summary>
    public class CommonService
    {
        /// <summary>
        /// 取得是否有独立项目系统下拉项
        /// </summary>
        /// <returns></returns>
        public static ListItem[] GetIsMoreProjectSystemList()
        {
            // Only systems flagged both IsMoreProject and IsEnable are offered, ordered by
            // SorIndex; a null SystemName becomes empty item text so no ListItem gets a null
            // label.
            var minPro = from x in Funs.DB.Sys_System where x.IsMoreProject == true && x.IsEnable == true orderby x.SorIndex select x;
            List<Model.Sys_System> listStr = minPro.ToList();
            // The array is sized from the materialized list, so every slot is filled by the loop
            // and the item order matches the SorIndex order.
            ListItem[] list = new ListItem[listStr.Count()];
            for (int i = 0; i < listStr.Count(); i++)
            {
                list[i] = new ListItem(listStr[i].SystemName ?? "", listStr[i].SystemId);
            }

            return list;
        }

        /// <summary>
        /// 取得系统下拉项
        /// </summary>
        /// <returns></returns>
        public static ListItem[] GetHeadAndProjectSystemList(string systemId)
        {
            string projectSystemId;
            var minPro = (from x in Funs.DB.Sys_System where x.IsEnable == true orderby x.SorIndex select x).ToList();
            // For "1" every enabled system is returned. Any other id narrows the list to that id
            // and the next one up: "3" keeps systems "3" and "4" when GetNewInt reads "3" as 3.
            // The filtered list is sorted again by SorIndex.
            if (systemId != "1")
            {
                projectSystemId = (Funs.GetNewInt(systemId) + 1).ToString();
                minPro = minPro = minPro.Where(x => x.SystemId == systemId || x.SystemId == projectSystemId).OrderBy(x => x.SorIndex).ToList();
            }
            ListItem[] list = new ListItem[minPro.Count()];
            for (int i = 0; i < minPro.Count(); i++)
            {
                list[i] = new ListItem(minPro[i].SystemName ?? "", minPro[i].SystemId);
            }

            return list;
        }

        #region 是否存在系统菜单的判断
        /// <summary>
        /// 是否存在系统菜单的判断
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public static bool IsExistMenu(string menuId)
        {
            // Returns true as soon as any Sys_Menu row carries this id; a missing id gives false.
            if (Funs.DB.Sys_Menu.FirstOrDefault(e => e.MenuId == menuId) != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 是否存在菜单按钮的判断
        /// <summary>
        /// 是否存在菜单按钮的判断
        /// </summary>
        /// <param name="buttonToMenuId"></param>
        /// <returns></returns>
        public static bool isExistButtonToMenu(string buttonToMenuId)
        {
            // Same existence test as IsExistMenu, but against ButtonToMenu rows.
            if (Funs.DB.ButtonToMenu.FirstOrDefault(e => e.ButtonToMenuId == buttonToMenuId) != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 判断所拥有菜单下的按钮权限
        /// <summary>
        /// 判断所拥有菜单下的按钮权限
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <param name="buttonName">按钮名称</param>
        /// <returns></returns>
        public static bool GetAllButtonPowerList(string projectId, string userId, string menuId, string buttonName)
        {
            Model.SGGLDB db = Funs.DB;
            bool isGetPower = false;
            // An unknown user id leaves isGetPower false, so the method denies the button.
            Model.Sys_User user = Sys_UserService.GetUsersByUserId(userId);
            if (user != null)
            {
                //超级管理员权限
                if (user.UserId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")
                {
                    // The fixed user id is granted every button without any role lookup, and the
                    // role query below is skipped.
                    isGetPower = true;
                }

                // A button counts as granted when a Sys_ButtonPower row for the user's role and
                // this menu links, through ButtonToMenuId, to a ButtonToMenu row with the same
                // menu and button name. Users without a RoleId are denied.
                if (!string.IsNullOrEmpty(user.RoleId) && !isGetPower)
                {
                    var getPower = (from x in db.ButtonToMenu
                                    join y in db.Sys_ButtonPower
                                    on x.ButtonToMenuId equals y.ButtonToMenuId
                                    where y.RoleId == user.RoleId && y.MenuId == menuId && x.ButtonName == buttonName && x.MenuId == menuId
                                    select x);
                    // Count() sends the joined query to the database; one matching row is enough
                    // to grant the button.
                    if (getPower.Count() > 0)
                    {
                        isGetPower = true;
                    }
                }
            }
            return isGetPower;
        }
        #endregion 

        #region 判断所拥有菜单下的按钮权限
        /// <summary>
        /// 判断所拥有菜单下的按钮权限
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <param name="buttonName">按钮名称</param>
        /// <returns></returns>
        public static bool GetAllButtonPowerList1(string projectId, string userId, string menuId, string buttonName)
        {
            Model.SGGLDB db = Funs.DB;
            bool isGetPower = false;
            // The "选择" button is granted before the project or user is looked up, so it stays
            // available even in closed projects and for unknown users.
            if (buttonName=="选择")
            {
                return true;
            }
            Model.Base_Project project = BLL.Base_ProjectService.GetProjectByProjectId(projectId);
            if (project!=null  )
            {
                // A closed project denies every other button, including to the fixed user id,
                // because this return comes before the user lookup.
                if (project.IsClosed==true)
                {
                    return false;
                }
            }
            Model.Sys_User user = Sys_UserService.GetUsersByUserId(userId);
            if (user != null)
            {
                //超级管理员权限
                if (user.UserId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")
                {
                    isGetPower = true;
                }

                //查询本部门权限
                if (string.IsNullOrEmpty(projectId) && !string.IsNullOrEmpty(user.RoleId) && !isGetPower)
                {
                    // With no project id, permission comes only from the user's system role, using
                    // the same join as GetAllButtonPowerList.
                    var getPower = (from x in db.ButtonToMenu
                                    join y in db.Sys_ButtonPower
                                    on x.ButtonToMenuId equals y.ButtonToMenuId
                                    where y.RoleId == user.RoleId && y.MenuId == menuId && x.ButtonName == buttonName && x.MenuId == menuId
                                    select x);
                    if (getPower.Count() > 0)
                    {
                        isGetPower = true;
                    }
                }

                //查询人员特殊项目权限授权 
                if (!string.IsNullOrEmpty(projectId) && !isGetPower)
                {
                    // Inside a project, a per-user grant in Project_UserButtonPower for this
                    // project, menu and button name is checked first.
                    var getPower = (from x in db.ButtonToMenu
                                    join y in db.Project_UserButtonPower
                                    on x.ButtonToMenuId equals y.ButtonToMenuId
                                    where y.UserId == userId && y.MenuId == menuId && y.ProjectId == projectId && x.ButtonName == buttonName && x.MenuId == menuId
                                    select x);
                    if (getPower.Count() > 0)
                    {
                        isGetPower = true;
                    }

                    //查询项目角色权限
                    if (!isGetPower)
                    {
                        // If no per-user grant matched, the user's project role is looked up. An
                        // empty role id ends the search with a denial; otherwise the role's
                        // Project_RoleButtonPower rows for this project are checked.
                        var projectRoleId = BLL.Project_UserService.GetProjectRoleIdByUserId(projectId, userId);
                        if (!string.IsNullOrEmpty(projectRoleId))
                        {
                            var getPower1 = (from x in db.ButtonToMenu
                                             join y in db.Project_RoleButtonPower
                                             on x.ButtonToMenuId equals y.ButtonToMenuId
                                             where y.RoleId == projectRoleId && y.MenuId == menuId && y.ProjectId == projectId && x.ButtonName == buttonName && x.MenuId == menuId
                                             select x);

                            if (getPower1.Count() > 0)
                            {
                                isGetPower = true;
                            }
                        }
                    }

                }
            }
            return isGetPower;
        }
        #endregion  

        #region 通过角色ID取得所拥有权限的菜单
        /// <summary>
        /// 通过角色ID取得所拥有权限的菜单
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static List<Model.Sys_Menu> GetMenu(string projectId, string userId, string menuModule)
        {
            // The list stays empty when the user id is unknown, and the final Distinct and sort
            // then return an empty list.
            List<Model.Sys_Menu> listMenu = new List<Model.Sys_Menu>();
            Model.Sys_User user = Sys_UserService.GetUsersByUserId(userId);
            if (user != null)
            {
                //超级管理员权限
                if (user.UserId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")
                {
                    // The fixed user id sees every menu of the requested module, whatever the
                    // project.
                    listMenu = (from x in Funs.DB.Sys_Menu
                                where x.MenuModule == menuModule
                                orderby x.SortIndex
                                select x).ToList();
                }
                else
                {
                    //查询本部门权限
                    if (string.IsNullOrEmpty(projectId))
                    {
                        // With no project id, menus come from Sys_RolePower rows of the user's
                        // system role. A user with no role matches no rows and gets an empty list.
                        listMenu = (from x in Funs.DB.Sys_Menu
                                    join y in Funs.DB.Sys_RolePower
                                    on x.MenuId equals y.MenuId
                                    where x.MenuModule == menuModule && y.RoleId == user.RoleId
                                    orderby x.SortIndex
                                    select x).ToList();
                    }
                    else //查询特殊项目权限授权
                    {
                        // Menus granted to the user's project role are added only when a
                        // Project_User row links this user to the project.
                        Model.Project_User projectUser = BLL.Project_UserService.GetProject_UserByProjectIdUserId(projectId, userId);
                        if (projectUser != null)
                        {
                            IQueryable<Model.Sys_Menu> q = from x in Funs.DB.Sys_Menu
                                                           join y in Funs.DB.Project_RolePower
                                                                 on x.MenuId equals y.MenuId
                                                           where x.MenuModule == menuModule && y.RoleId == projectUser.RoleId && y.ProjectId == projectId
                                                           orderby x.SortIndex
                                                           select x;
                            if (q.Count() > 0)
                            {
                                listMenu.AddRange(q);
                            }
                        }
                        // Menus granted directly to the user in this project are added whether or
                        // not the user is a project member, so a non-member can still see
                        // individually granted menus.
                        IQueryable<Model.Sys_Menu> q1 = from x in Funs.DB.Sys_Menu
                                                        join y in Funs.DB.Project_UserPower
                                                              on x.MenuId equals y.MenuId
                                                        where x.MenuModule == menuModule && y.UserId == user.UserId && y.ProjectId == projectId
                                                        orderby x.SortIndex
                                                        select x;
                        if (q1.Count() > 0)
                        {
                            listMenu.AddRange(q1);
                        }
                    }
                }
            }
            // Merging the role and per-user results can list a menu twice and mixes two separately
            // sorted sequences. The combined list is therefore passed through Distinct and sorted
            // again by SortIndex. For the single-query branches this step only repeats the
            // existing order.
            listMenu = listMenu.Distinct().OrderBy(x => x.SortIndex).ToList();
            return listMenu;
        }
        #endregion

        #region 通过角色ID取得所拥有权限的菜单
        /// <summary>
        /// 通过角色ID取得所拥有权限的菜单
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static List<Model.Sys_Menu> GetMenuByRoleRower(string userId, string menuModule)
        {
            List<Model.Sys_Menu> listMenu = new List<Model.Sys_Menu>();
            Model.Sys_User user = Sys_UserService.GetUsersByUserId(userId);
            if (user != null)
            {
                //超级管理员权限
                if (user.UserId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")
                {
                    listMenu = (from x in Funs.DB.Sys_Menu
                                where x.MenuModule == menuModule
                                orderby x.SortIndex
                                select x).ToList();
                }
                else
                {
                    {
                        // Same rule as the no-project branch of GetMenu: menus come only from
                        // Sys_RolePower rows of the user's system role, with no project-level
                        // grants.
                        listMenu = (from x in Funs.DB.Sys_Menu
                                    join y in Funs.DB.Sys_RolePower
                                    on x.MenuId equals y.MenuId
                                    where x.MenuModule == menuModule && y.RoleId == user.RoleId
                                    orderby x.SortIndex
                                    select x).ToList();
                    }
                }
            }
            listMenu = listMenu.Distinct().OrderBy(x => x.SortIndex).ToList();
            return listMenu;
        }
        #endregion

        #region 抽取项目权限
        /// <summary>
        /// 抽取项目权限
        /// </summary>
        public static void ExtractionPower(string projectId)
        {
            // Every system role-to-menu grant whose menu belongs to module "3" or "5" is a
            // candidate for copying into the given project.
            var getRolePower = from x in Funs.DB.Sys_RolePower
                               join y in Funs.DB.Sys_Menu
                               on x.MenuId equals y.MenuId
                               where y.MenuModule == "3" || y.MenuModule == "5"
                               select x;
            if (getRolePower.Count() > 0)
            {
                foreach (var roleItem in getRolePower)
                {
                    // Each role and menu pair is copied only if the project has no such row yet,
                    // so calling ExtractionPower again for the same project adds only grants
                    // created since the last call.
                    var tempProRole = Funs.DB.Project_RolePower.FirstOrDefault(x => x.ProjectId == projectId && x.RoleId == roleItem.RoleId && x.MenuId == roleItem.MenuId);
                    if (tempProRole == null)
                    {
                        Model.Project_RolePower pRole = new Model.Project_RolePower
                        {
                            RoleId = roleItem.RoleId,
                            ProjectId = projectId,
                            MenuId = roleItem.MenuId
                        };
                        Project_RolePowerService.SaveProject_RolePower(pRole);
                    }
                }
            }

            // Button grants for the same modules are copied the same way, matched also on
            // ButtonToMenuId, so GetAllButtonPowerList1 can find them through the project role.
            var getButtonPower = from x in Funs.DB.Sys_ButtonPower
                                 join y in Funs.DB.Sys_Menu
                                 on x.MenuId equals y.MenuId
                                 where y.MenuModule == "3" || y.MenuModule == "5"
                                 select x;
            if (getButtonPower.Count() > 0)
            {
                foreach (var buttonItem in getButtonPower)
                {
                    var tempProButton = Funs.DB.Project_RoleButtonPower.FirstOrDefault(x => x.ProjectId == projectId && x.RoleId == buttonItem.RoleId && x.MenuId == buttonItem.MenuId && x.ButtonToMenuId == buttonItem.ButtonToMenuId);
                    if (tempProButton == null)
                    {
                        Model.Project_RoleButtonPower buttonPower = new Model.Project_RoleButtonPower
                        {
                            RoleId = buttonItem.RoleId,
                            ProjectId = projectId,
                            MenuId = buttonItem.MenuId,
                            ButtonToMenuId = buttonItem.ButtonToMenuId
                        };
                        Project_RoleButtonPowerService.SaveProject_RoleButtonPower(buttonPower);
                    }
                }
            }
        }
        #endregion

        #region Base64加密
        /// <summary>
        /// BASE64加密
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static string Base64Code(string Message)
        {
            // Encoding.Default is the platform's default encoding, so Base64Decode must run with
            // the same default to turn the bytes back into the original text; for example "A"
            // becomes "QQ==".
            byte[] bytes = Encoding.Default.GetBytes(Message);
            return Convert.ToBase64String(bytes);
        }
        #endregion

        #region Base64解密
        /// <summary>
        /// BASE64解密
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string Base64Decode(string message)
        {
            // Input that is not valid Base64 makes Convert.FromBase64String throw, and the
            // exception reaches the caller.
            byte[] bytes = Convert.FromBase64String(message);
            return Encoding.Default.GetString(bytes);
        }
        #endregion
    }
}
