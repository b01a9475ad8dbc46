/*
 * Handles the material rows of an in-storage document, each pairing an InStorageId with a
 * MaterialId and an InCount. Rows are added, read and updated one at a time, and an update changes
 * InCount only. Deleting all rows of a document first reverses their counts in the per-material
 * storage totals when the document's State is "1". It reads the header through
 * HJGL_Match_InStorageService and adjusts totals through HJGL_Match_StorageService.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public class HJGL_Match_InStorageItemService
    {
        public static Model.HJGL_Match_InStorageItem GetInHJGL_Match_InStorageItemByInStorageIdMaterialId(string InStorageId, string MaterialId)
        {
            // Returns the first row for this document and material pair, or null when the material
            // is not on the document.
            return Funs.DB.HJGL_Match_InStorageItem.FirstOrDefault(e => e.InStorageId == InStorageId && e.MaterialId == MaterialId);
        }
        /// <summary>
        /// 添加
        /// </summary>
        public static void AddInStorageItem(Model.HJGL_Match_InStorageItem inStorageItem)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies the four fields into a new entity; the caller supplies InStorageItemId, as
            // none is generated here.
            Model.HJGL_Match_InStorageItem newInStorageItem = new Model.HJGL_Match_InStorageItem();
            newInStorageItem.InStorageItemId = inStorageItem.InStorageItemId;
            newInStorageItem.InStorageId = inStorageItem.InStorageId;
            newInStorageItem.MaterialId = inStorageItem.MaterialId;
            newInStorageItem.InCount = inStorageItem.InCount;
            db.HJGL_Match_InStorageItem.InsertOnSubmit(newInStorageItem);
            db.SubmitChanges();
        }
        /// <summary>
        /// 修改
        /// </summary>
        public static void UpdateInStorageItem(Model.HJGL_Match_InStorageItem InStorageItem)
        {
            Model.SGGLDB db = Funs.DB;
            // Only InCount is changed, and the storage totals are not adjusted here; an unknown id
            // changes nothing.
            Model.HJGL_Match_InStorageItem newInStorageItem = db.HJGL_Match_InStorageItem.FirstOrDefault(e => e.InStorageItemId == InStorageItem.InStorageItemId);
            if (newInStorageItem != null)
            {
                newInStorageItem.InCount = InStorageItem.InCount;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据InStorageItemId删除
        /// </summary>
        public static void DelInStorageItemByinStorageItemId(string inStorageItemId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_InStorageItem HJGL_Match_InStorageItem = db.HJGL_Match_InStorageItem.FirstOrDefault(e => e.InStorageItemId == inStorageItemId);
            if (HJGL_Match_InStorageItem != null)
            {
                db.HJGL_Match_InStorageItem.DeleteOnSubmit(HJGL_Match_InStorageItem);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据InStorageId删除
        /// </summary>
        public static void DelInStorageItemByInStorageId(string InStorageId)
        {
            List<Model.HJGL_Match_InStorageItem> InStorageItem = (from x in Funs.DB.HJGL_Match_InStorageItem
                                                                  where x.InStorageId == InStorageId
                                                                  select x).ToList();
            // With no rows, the header is not read and nothing is written.
            if (InStorageItem.Count() > 0)
            {
                Model.HJGL_Match_InStorage InStorage = BLL.HJGL_Match_InStorageService.GetHJGL_Match_InStorageByInStorageId(InStorageId);
                // Storage totals are reversed only when the header exists and its State is "1"; in
                // any other state the rows are deleted without touching the totals.
                if (InStorage != null && InStorage.State == "1")
                {
                    foreach (var item in InStorageItem)
                    {
                        Model.HJGL_Match_Storage stroge = BLL.HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(item.MaterialId);
                        if (stroge != null)
                        {
                            // Subtracts the row's quantity from the material's stored total: a
                            // total InCount of 50 and a row InCount of 20 leave 30. Materials with
                            // no storage row are skipped.
                            stroge.InCount = stroge.InCount - item.InCount;
                            BLL.HJGL_Match_StorageService.UpdateHJGL_Match_Storage(stroge);
                        }
                    }
                }
                // Rows are deleted after the totals have been adjusted, whether or not any
                // adjustment took place.
                Funs.DB.HJGL_Match_InStorageItem.DeleteAllOnSubmit(InStorageItem);
                Funs.DB.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据inStorageId获取
        /// </summary>
        public static List<Model.HJGL_Match_InStorageItem> getInStorageItemByInStorageId(string InStorageId)
        {
            // Ordered by MaterialId, so callers get a stable order; the list is empty when the
            // document has no rows.
            var InStorageItem = from x in Funs.DB.HJGL_Match_InStorageItem
                                where x.InStorageId == InStorageId
                                orderby x.MaterialId
                                select x;
            return InStorageItem.ToList();
        }
    }
}
