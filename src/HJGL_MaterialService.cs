/*
 * Reads and writes HJGL_BS_Steel material records through Funs.DB. It supports lookups by id,
 * code, MaterialType or MaterialGroup, a list of records in use, insert with a generated key,
 * update, delete, and a code check. The writes do not check for duplicate STE_Code values
 * themselves; IsExitSteelCode provides that check. Only GetSteelList filters on IsUse, so the
 * other lookups return records whatever their IsUse value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace BLL
{
    public static class HJGL_MaterialService
    {
        /// <summary>
        /// 根据steId查找Steel
        /// </summary>
        /// <param name="steId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Steel GetSteelBySteID(string steId)
        {
            // Returns null when no record has that id.
            return Funs.DB.HJGL_BS_Steel.FirstOrDefault(e => e.STE_ID == steId);
        }

        public static List<Model.HJGL_BS_Steel> GetSteelByMaterialType(string type)
        {
            // Matches the text passed exactly and returns an empty list when nothing matches.
            return Funs.DB.HJGL_BS_Steel.Where(x => x.MaterialType == type).ToList();
        }

        //材质组
        public static List<Model.HJGL_BS_Steel> GetSteelByMaterialGroup(string groups)
        {
            // Matches the group text exactly, with no IsUse filter.
            return Funs.DB.HJGL_BS_Steel.Where(x => x.MaterialGroup == groups).ToList();
        }
        /// <summary>
        /// 增加Steel信息
        /// </summary>
        /// <param name="steel"></param>
        public static void AddSteel(Model.HJGL_BS_Steel steel)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Steel newSteel = new Model.HJGL_BS_Steel();
            // Any STE_ID set on the argument is replaced by a key from SQLHelper.GetNewID. That
            // key is not passed back to the caller.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_Steel));
            newSteel.STE_ID = newKeyID;
            newSteel.STE_Code = steel.STE_Code;
            newSteel.STE_Name = steel.STE_Name;
            newSteel.STE_SteelType = steel.STE_SteelType;
            newSteel.STE_Remark = steel.STE_Remark;
            newSteel.MaterialType = steel.MaterialType;
            newSteel.MaterialGroup = steel.MaterialGroup;
            newSteel.HardQuaStandard = steel.HardQuaStandard;
            newSteel.IsUse = steel.IsUse;
            db.HJGL_BS_Steel.InsertOnSubmit(newSteel);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改Steel信息
        /// </summary>
        /// <param name="steel"></param>
        public static void UpdateSteel(Model.HJGL_BS_Steel steel)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies every field except STE_ID, so the argument must carry full values. Nothing
            // happens when STE_ID matches no record.
            Model.HJGL_BS_Steel newSteel = db.HJGL_BS_Steel.FirstOrDefault(e => e.STE_ID == steel.STE_ID);
            if (newSteel != null)
            {
                newSteel.STE_Code = steel.STE_Code;
                newSteel.STE_Name = steel.STE_Name;
                newSteel.STE_SteelType = steel.STE_SteelType;
                newSteel.STE_Remark = steel.STE_Remark;
                newSteel.MaterialType = steel.MaterialType;
                newSteel.MaterialGroup = steel.MaterialGroup;
                newSteel.HardQuaStandard = steel.HardQuaStandard;
                newSteel.IsUse = steel.IsUse;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据编号删除Steel信息
        /// </summary>
        /// <param name="ste_Id"></param>
        public static void DeleteSteel(string ste_Id)
        {
            Model.SGGLDB db = Funs.DB;
            // Does nothing when the id is missing. Rows in HJGL_BS_MaterialCompare can hold this
            // STE_ID, and GetMaterialCompareCountByste gives their count.
            Model.HJGL_BS_Steel steel = db.HJGL_BS_Steel.FirstOrDefault(e => e.STE_ID == ste_Id);
            if (steel != null)
            {
                db.HJGL_BS_Steel.DeleteOnSubmit(steel);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断指定编码是否存在
        /// </summary>
        /// <param name="ste_code"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitSteelCode(string ste_code, string id)
        {
            // The current record's own id is left out, so saving an unchanged code returns false.
            // Reusing another record's code returns true.
            Model.HJGL_BS_Steel steel = Funs.DB.HJGL_BS_Steel.FirstOrDefault(x => x.STE_Code == ste_code && x.STE_ID != id);
            if (steel != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据steelCode查找
        /// </summary>
        /// <param name="steelCode"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Steel GetSteelBySteelCode(string steelCode)
        {
            // Returns the first match by code, or null. Codes are only unique if callers checked
            // with IsExitSteelCode.
            return Funs.DB.HJGL_BS_Steel.FirstOrDefault(x => x.STE_Code == steelCode);
        }



        public static List<Model.HJGL_BS_Steel> GetSteelList()
        {
            // Leaves out records whose IsUse is not true and orders the rest by STE_Code.
            return Funs.DB.HJGL_BS_Steel.Where(x => x.IsUse == true).OrderBy(x => x.STE_Code).ToList();
        }
    }
}
