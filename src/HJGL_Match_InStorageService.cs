/*
 * Reads, inserts, updates and deletes in-storage document headers keyed by InStorageId. The State
 * stored here decides, in HJGL_Match_InStorageItemService, whether deleting a document's rows
 * reverses the storage totals.
 */
using System.Linq;
using Model;
namespace BLL
{
    public class HJGL_Match_InStorageService
    {
        public static Model.HJGL_Match_InStorage GetHJGL_Match_InStorageByInStorageId(string InStorageId)
        {
            // Returns null when no header has this id.
            return Funs.DB.HJGL_Match_InStorage.FirstOrDefault(e => e.InStorageId == InStorageId);
        }

        /// <summary>
        /// 添加
        /// </summary>
        public static void AddHJGL_Match_InStorage(Model.HJGL_Match_InStorage inStorage)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies each field into a new entity; InStorageId comes from the caller, as none is
            // generated here.
            Model.HJGL_Match_InStorage newInStorage = new Model.HJGL_Match_InStorage();
            newInStorage.InStorageId = inStorage.InStorageId;
            newInStorage.InStorageCode = inStorage.InStorageCode;
            newInStorage.ProjectId = inStorage.ProjectId;
            newInStorage.UnitId = inStorage.UnitId;
            newInStorage.InTime = inStorage.InTime;
            newInStorage.CompileMan = inStorage.CompileMan;
            newInStorage.State = inStorage.State;
            db.HJGL_Match_InStorage.InsertOnSubmit(newInStorage);
            db.SubmitChanges();
        }
        /// <summary>
        /// 修改
        /// </summary>
        public static void UpdateHJGL_Match_InStorage(Model.HJGL_Match_InStorage inStorage)
        {
            Model.SGGLDB db = Funs.DB;
            // Every field except the key is overwritten; an unknown id changes nothing and raises
            // no error.
            Model.HJGL_Match_InStorage newInStorage = db.HJGL_Match_InStorage.FirstOrDefault(e => e.InStorageId == inStorage.InStorageId);
            if (newInStorage != null)
            {
                newInStorage.InStorageCode = inStorage.InStorageCode;
                newInStorage.ProjectId = inStorage.ProjectId;
                newInStorage.UnitId = inStorage.UnitId;
                newInStorage.InTime = inStorage.InTime;
                newInStorage.CompileMan = inStorage.CompileMan;
                newInStorage.State = inStorage.State;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据InStorageId删除
        /// </summary>
        public static void DeleteHJGL_Match_InStorage(string InStorageId)
        {
            Model.SGGLDB db = Funs.DB;
            // Removes only the header row; its material rows and storage totals are handled by
            // HJGL_Match_InStorageItemService.
            Model.HJGL_Match_InStorage HJGL_Match_InStorage = db.HJGL_Match_InStorage.FirstOrDefault(e => e.InStorageId == InStorageId);
            if (HJGL_Match_InStorage != null)
            {
                db.HJGL_Match_InStorage.DeleteOnSubmit(HJGL_Match_InStorage);
                db.SubmitChanges();
            }
        }
    }
}
