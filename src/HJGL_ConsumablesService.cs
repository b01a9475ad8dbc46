/*
 * Keeps the weld-material (consumables) table in step with callers through LINQ to SQL queries on
 * the context from Funs.DB. Lookups return the first matching row or null. The code check lets a
 * caller reject a duplicate material code before saving. Add, update and delete each write at once
 * through SubmitChanges. Add and update copy only code, name, type and remark from the caller's
 * object, so other columns set on that object are not written by them.
 */
namespace BLL
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public static class HJGL_ConsumablesService
    {

        /// <summary>
        /// 根据消耗品ID获取消耗品实体
        /// </summary>
        /// <param name="ConsumablesId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_WeldMaterial getConsumablesByConsumablesId(string ConsumablesId)
        {
            // Returns null when no row has this ID.
            return Funs.DB.HJGL_BS_WeldMaterial.FirstOrDefault(e => e.WMT_ID == ConsumablesId);
        }

        /// <summary>
        /// 根据消耗品编号判断是否存在消耗品
        /// </summary>
        /// <param name="consumablesCode">消耗品编号</param>
        /// <returns>true false</returns>
        public static bool IsExistConsumablesCode(string consumablesCode, string consumablesId)
        {
            // The row being edited is excluded by ID, so saving a record with its own unchanged
            // code is not a clash; e.g. code "A1" held only by ID "x" gives false for ("A1","x")
            // and true for ("A1","y").
            Model.HJGL_BS_WeldMaterial Consumables = Funs.DB.HJGL_BS_WeldMaterial.FirstOrDefault(x => x.WMT_MatCode == consumablesCode && x.WMT_ID != consumablesId);
            if (Consumables != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///添加消耗品
        /// </summary>
        /// <param name="Consumables"></param>
        public static void AddConsumables(Model.HJGL_BS_WeldMaterial Consumables)
        {
            Model.SGGLDB db = Funs.DB;

            // The key is generated here and any WMT_ID already set on the passed object is not
            // used, so the caller cannot read the new ID back from its own object afterwards.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_WeldMaterial));
            Model.HJGL_BS_WeldMaterial newMediaProcessing = new Model.HJGL_BS_WeldMaterial();
            newMediaProcessing.WMT_ID = newKeyID;
            newMediaProcessing.WMT_MatCode = Consumables.WMT_MatCode;
            newMediaProcessing.WMT_MatName = Consumables.WMT_MatName;
            newMediaProcessing.WMT_MatType = Consumables.WMT_MatType;
            newMediaProcessing.WMT_Remark = Consumables.WMT_Remark;
            // The row is only queued until SubmitChanges writes it.
            db.HJGL_BS_WeldMaterial.InsertOnSubmit(newMediaProcessing);
            db.SubmitChanges();

        }

        /// <summary>
        /// 修改消耗品
        /// </summary>
        /// <param name="Consumables"></param>
        public static void updateConsumables(Model.HJGL_BS_WeldMaterial Consumables)
        {
            Model.SGGLDB db = Funs.DB;
            // The target row is found by the passed object's WMT_ID; if none matches, the method
            // returns without writing or reporting anything.
            Model.HJGL_BS_WeldMaterial newMediaProcessing = db.HJGL_BS_WeldMaterial.FirstOrDefault(e => e.WMT_ID == Consumables.WMT_ID);
            if (newMediaProcessing != null)
            {
                newMediaProcessing.WMT_MatCode = Consumables.WMT_MatCode;
                newMediaProcessing.WMT_MatName = Consumables.WMT_MatName;
                newMediaProcessing.WMT_MatType = Consumables.WMT_MatType;
                newMediaProcessing.WMT_Remark = Consumables.WMT_Remark;
                newMediaProcessing.WMT_Remark = Consumables.WMT_Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据消耗品Id删除消耗品信息
        /// </summary>
        /// <param name="ConsumablesId"></param>
        public static void DeleteConsumables(string ConsumablesId)
        {
            Model.SGGLDB db = Funs.DB;
            // An unknown ID leaves the table unchanged and raises nothing.
            Model.HJGL_BS_WeldMaterial Consumables = db.HJGL_BS_WeldMaterial.FirstOrDefault(e => e.WMT_ID == ConsumablesId);
            if (Consumables != null)
            {
                db.HJGL_BS_WeldMaterial.DeleteOnSubmit(Consumables);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据材料编码获取材料实体
        /// </summary>
        /// <param name="materialCode">材料编码</param>
        /// <returns></returns>
        public static Model.HJGL_BS_WeldMaterial GetMaterialByMaterialCode(string materialCode)
        {
            // Matches on the material code rather than the ID; if several rows share a code, which
            // one comes back is not fixed by any ordering here.
            return Funs.DB.HJGL_BS_WeldMaterial.FirstOrDefault(x => x.WMT_MatCode == materialCode);
        }
        public static List<Model.HJGL_BS_WeldMaterial> GetMaterialList(string type)
        {
            // A null type makes the filter false for every row, giving an empty list rather than
            // all materials; results are sorted by material code.
            return (from x in Funs.DB.HJGL_BS_WeldMaterial
                    where type != null && x.WMT_MatType == type
                    orderby x.WMT_MatCode
                    select x).ToList();
        }
    }
}
