/*
 * Maintains role button permissions in Sys_ButtonPower. One method clears a role's permissions for
 * one menu module, and another inserts a single permission row with a generated id. Menu existence
 * is checked against Sys_Menu.
 */
using System.Linq;

namespace BLL
{
    public class Sys_ButtonPowerService
    {
        /// <summary>
        /// 根据角色Id删除按钮菜单权限
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="systemValue"></param>
        public static void DeleteButtonPower(string roleId, string systemValue)
        {
            Model.SGGLDB db = Funs.DB;
            // The inner join on MenuId limits the delete to permissions whose menu belongs to
            // module systemValue. The role's rows for other modules stay, and so do rows whose
            // menu is missing from Sys_Menu.
            var btn = from x in db.Sys_ButtonPower
                      join y in db.Sys_Menu
                      on x.MenuId equals y.MenuId
                      where x.RoleId == roleId && y.MenuModule == systemValue
                      select x;
            // Count runs its own query before the delete, and SubmitChanges is called even when
            // nothing matched.
            if (btn.Count() > 0)
            {
                db.Sys_ButtonPower.DeleteAllOnSubmit(btn);
            }
            db.SubmitChanges();
        }

        /// <summary>
        /// 批量保存按钮菜单权限
        /// </summary>
        /// <param name="btn"></param>
        public static void SaveButtonPower(Model.Sys_ButtonPower btn)
        {
            Model.SGGLDB db = Funs.DB;
            // Each call inserts and commits one row, so saving many permissions takes one call and
            // one commit per row. Any ButtonPowerID on the argument is ignored.
            var newBtnId = SQLHelper.GetNewID(typeof(Model.Sys_ButtonPower));
            Model.Sys_ButtonPower btnPower = new Model.Sys_ButtonPower();
            btnPower.ButtonPowerID = newBtnId;
            btnPower.RoleId = btn.RoleId;
            btnPower.MenuId = btn.MenuId;
            btnPower.ButtonToMenuId = btn.ButtonToMenuId;
            db.Sys_ButtonPower.InsertOnSubmit(btnPower);
            db.SubmitChanges();
        }

        /// <summary>
        /// 判断菜单与按钮是否存在
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public static bool IsExistMenu(string menuId)
        {
            // Only Sys_Menu is queried, so true means a menu row with this id exists.
            Model.Sys_Menu table = Funs.DB.Sys_Menu.FirstOrDefault(e => e.MenuId == menuId);
            if (table != null)
            {
                return true;
            }
            return false;
        }

        public static bool isExistButtonToMenu(string buttonToMenuId)
        {
            return false;
        }


    }
}
