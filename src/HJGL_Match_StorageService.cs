/*
 * Reads, inserts and updates stock rows (HJGL_Match_Storage); the allocation in
 * HJGL_Match_PipeMaterialService treats InCount minus OutCount as the quantity still available.
 * Insert and update each submit immediately through Funs.DB.
 */
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 库存管理业务类
    /// </summary>
    public static class HJGL_Match_StorageService
    {
        /// <summary>
        /// 根据试件材质ID获取库存管理
        /// </summary>
        /// <param name="MaterialId">试件材质ID</param>
        /// <returns></returns>
        public static Model.HJGL_Match_Storage GetHJGL_Match_StorageByMaterialId(string MaterialId)
        {
            // Returns the first stock row of this material from any project, or null if there is
            // none.
            return Funs.DB.HJGL_Match_Storage.FirstOrDefault(e => e.MaterialId ==  MaterialId);
        }


        /// <summary>
        /// 添加库存管理
        /// </summary>
        /// <param name="HJGL_Match_Storage">库存管理实体</param>
        public static void AddHJGL_Match_Storage(Model.HJGL_Match_Storage HJGL_Match_Storage)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_Storage newHJGL_Match_Storage = new Model.HJGL_Match_Storage();
            // Unlike the other add methods, this one generates no key, so the caller must supply
            // StorageId.
            newHJGL_Match_Storage.StorageId = HJGL_Match_Storage.StorageId;
            newHJGL_Match_Storage.ProjectId = HJGL_Match_Storage.ProjectId;
            newHJGL_Match_Storage.MaterialId = HJGL_Match_Storage.MaterialId;
            newHJGL_Match_Storage.InCount = HJGL_Match_Storage.InCount;
            newHJGL_Match_Storage.OutCount = HJGL_Match_Storage.OutCount;
            db.HJGL_Match_Storage.InsertOnSubmit(newHJGL_Match_Storage);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改库存管理
        /// </summary>
        /// <param name="HJGL_Match_Storage">库存管理实体</param>
        public static void UpdateHJGL_Match_Storage(Model.HJGL_Match_Storage HJGL_Match_Storage)
        {
            Model.SGGLDB db = Funs.DB;
            // Only InCount and OutCount change; the row keeps its stored project and material, and
            // an unknown StorageId does nothing.
            Model.HJGL_Match_Storage newHJGL_Match_Storage = db.HJGL_Match_Storage.FirstOrDefault(e => e.StorageId == HJGL_Match_Storage.StorageId);
            if (newHJGL_Match_Storage != null)
            {
                newHJGL_Match_Storage.InCount = HJGL_Match_Storage.InCount;
                newHJGL_Match_Storage.OutCount = HJGL_Match_Storage.OutCount;
                db.SubmitChanges();
            }
        }
    }
}
