/*
 * Reads and writes rows of HJGL_BS_MaterialCompare through the data context returned by Funs.DB.
 * Each row pairs an STE_ID and a WME_ID with two WMT_ID values and a remark. Neither write method
 * checks that an STE_ID/WME_ID pair is unique; IsExistMaterialCompare is the check for that. The
 * count methods report how many rows reference a given STE, WME or WMT id.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    public static class HJGL_MaterialCompareService
    {
        /// <summary>
        /// Looks up by primary key and returns null when no row has that id.
        /// </summary>
        public static Model.HJGL_BS_MaterialCompare getMaterialCompare(string materialCompareId)
        {
            return Funs.DB.HJGL_BS_MaterialCompare.FirstOrDefault(e => e.MaterialCompareId == materialCompareId);
        }

        /// <summary>
        /// 判断指定材料代替是否存在
        /// </summary>
        /// <param name="steId"></param>
        /// <param name="wmeId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExistMaterialCompare(string steId, string wmeId, string id)
        {
            // The row being edited is left out by its id, so a row never conflicts with itself.
            // With a stored row (STE A, WME B, id 1), checking A/B with id 1 gives false, while
            // checking A/B with id 2 or any id no row holds gives true.
            Model.HJGL_BS_MaterialCompare materialCompare = Funs.DB.HJGL_BS_MaterialCompare.FirstOrDefault(x => x.STE_ID == steId &&  x.WME_ID == wmeId
                && x.MaterialCompareId != id);
            if (materialCompare != null)
            {
                return true;
            }

            return false;
        }

        public static Model.HJGL_BS_MaterialCompare GetMaterialCompare(string steId, string wmeId)
        {
            Model.SGGLDB db = Funs.DB;
            // Returns the first row for the pair, or null. If several rows share the pair, the
            // query has no ordering, so which one comes back is not fixed.
            return db.HJGL_BS_MaterialCompare.FirstOrDefault(x => x.STE_ID == steId && x.WME_ID == wmeId);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="mc"></param>
        public static void AddMaterialCompare(Model.HJGL_BS_MaterialCompare mc)
        {
            Model.SGGLDB db = Funs.DB;
            // Any MaterialCompareId on mc is ignored and the key always comes from
            // SQLHelper.GetNewID. The new key is neither written back to mc nor returned.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_MaterialCompare));

            Model.HJGL_BS_MaterialCompare newMaterialCompare = new Model.HJGL_BS_MaterialCompare();
            newMaterialCompare.MaterialCompareId = newKeyID;
            newMaterialCompare.STE_ID = mc.STE_ID;
            newMaterialCompare.WME_ID = mc.WME_ID;
            newMaterialCompare.WMT_ID1 = mc.WMT_ID1;
            newMaterialCompare.WMT_ID2 = mc.WMT_ID2;
            newMaterialCompare.Remark = mc.Remark;
            db.HJGL_BS_MaterialCompare.InsertOnSubmit(newMaterialCompare);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改材料代替
        /// </summary>
        /// <param name="mc"></param>
        public static void updateMaterialCompare(Model.HJGL_BS_MaterialCompare mc)
        {
            Model.SGGLDB db = Funs.DB;
            // Every field except the key is overwritten from mc, so null fields in mc clear the
            // stored values. When no row matches, nothing is saved and no error is raised.
            Model.HJGL_BS_MaterialCompare newMaterialCompare = db.HJGL_BS_MaterialCompare.FirstOrDefault(e => e.MaterialCompareId == mc.MaterialCompareId);
            if (newMaterialCompare != null)
            {
                newMaterialCompare.STE_ID = mc.STE_ID;
                newMaterialCompare.WME_ID = mc.WME_ID;
                newMaterialCompare.WMT_ID1 = mc.WMT_ID1;
                newMaterialCompare.WMT_ID2 = mc.WMT_ID2;
                newMaterialCompare.Remark = mc.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除单条记录信息
        /// </summary>
        /// <param name="materialCompareId"></param>
        public static void DeleteMaterialCompare(string materialCompareId)
        {
            Model.SGGLDB db = Funs.DB;
            // Deleting an id that is not stored does nothing.
            Model.HJGL_BS_MaterialCompare materialCompare = db.HJGL_BS_MaterialCompare.FirstOrDefault(e => e.MaterialCompareId == materialCompareId);
            if (materialCompare != null)
            {
                db.HJGL_BS_MaterialCompare.DeleteOnSubmit(materialCompare);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 查询条件列表
        /// </summary>
        /// <returns></returns>
        public static ListItem[] SearchList()
        {
            // Offers one search option, with display text 材质 and value STE_Name. That value
            // matches the property name used on steel records.
            ListItem[] list = new ListItem[1];

            list[0] = new ListItem("材质", "STE_Name");

            return list;
        }

        /// <summary>
        /// 获取指定主材质的材料代替数量
        /// </summary>
        /// <param name="wme_Id"></param>
        /// <returns></returns>
        public static int GetMaterialCompareCountByWME(string wme_Id)
        {
            // The matching rows are loaded into memory and then counted; the result is 0 when none
            // match.
            return  Funs.DB.HJGL_BS_MaterialCompare.Where(x => x.WME_ID == wme_Id).ToList().Count();
        }

        public static int GetMaterialCompareCountByste(string ste_Id)
        {
            return Funs.DB.HJGL_BS_MaterialCompare.Where(x => x.STE_ID == ste_Id).ToList().Count();
        }

        public static int GetMaterialCompareCountByWMT(string wmt_Id)
        {
            // The filter works per row, so a row counts once even when both WMT_ID1 and WMT_ID2
            // equal wmt_Id.
            return Funs.DB.HJGL_BS_MaterialCompare.Where(x => x.WMT_ID1 == wmt_Id || x.WMT_ID2 == wmt_Id).ToList().Count();
        }
    }
}
