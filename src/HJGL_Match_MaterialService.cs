/*
 * Reads and writes test-piece material rows (HJGL_Match_Material) through the Funs.DB data
 * context. Lookups return null when nothing matches. The existence checks leave out one material
 * ID, so a row being edited is not counted as its own duplicate. Add builds a new entity with a
 * generated key. Update and delete first reload the stored row, do nothing if it is gone, and
 * otherwise submit at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public static class HJGL_Match_MaterialService
    {
        /// <summary>
        /// 根据材质ID获取材质信息
        /// </summary>
        /// <param name="materialId">材质ID</param>
        /// <returns></returns>
        public static Model.HJGL_Match_Material GetMaterialByMaterialId(string materialId)
        {
            // Returns null when no row has this ID.
            return Funs.DB.HJGL_Match_Material.FirstOrDefault(e => e.MaterialId == materialId);
        }

        /// <summary>
        /// 根据材质编号获取材质信息
        /// </summary>
        /// <param name="code">材质编号</param>
        /// <returns></returns>
        public static Model.HJGL_Match_Material GetMaterialByMaterialCode(string code)
        {
            // The code is matched across all projects; if several rows share it, whichever row the
            // query yields first is returned, and null if none does.
            return Funs.DB.HJGL_Match_Material.FirstOrDefault(e => e.Code == code);
        }

        /// <summary>
        /// 根据材质ID、材质编号判断是否存在该试件材质
        /// </summary>
        /// <param name="materialId">材质ID</param>
        /// <param name="code">材质编号</param>
        /// <returns></returns>
        public static bool IsExistMaterialByMaterialIdCode(string materialId, string code)
        {
            // True when another row in any project already uses this code; passing the edited
            // row's own ID leaves that row out of the check.
            return Funs.DB.HJGL_Match_Material.FirstOrDefault(e => e.Code == code && e.MaterialId != materialId) != null;
        }

        /// <summary>
        /// 根据材质ID、材质名称判断是否存在该试件材质
        /// </summary>
        /// <param name="materialId">材质ID</param>
        /// <param name="name">材质名称</param>
        /// <returns></returns>
        public static bool IsExistMaterialByMaterialIdName(string materialId, string name)
        {
            // Applies the same rule as the code check, but to the name.
            return Funs.DB.HJGL_Match_Material.FirstOrDefault(e => e.Name == name && e.MaterialId != materialId) != null;
        }

        /// <summary>
        /// 添加试件材质
        /// </summary>
        /// <param name="material"></param>
        public static void AddMaterial(Model.HJGL_Match_Material material)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_Material newMaterial = new Model.HJGL_Match_Material();
            // The key is always generated here, so any MaterialId set on the argument is ignored.
            newMaterial.MaterialId = SQLHelper.GetNewID(typeof(Model.HJGL_Match_Material));
            newMaterial.Code = material.Code;
            newMaterial.Name = material.Name;
            newMaterial.Standard = material.Standard;
            newMaterial.ProjectId = material.ProjectId;
            newMaterial.UNIT = material.UNIT;
            newMaterial.SteelName = material.SteelName;
            db.HJGL_Match_Material.InsertOnSubmit(newMaterial);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改试件材质
        /// </summary>
        /// <param name="material"></param>
        public static void UpdateMaterial(Model.HJGL_Match_Material material)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is loaded and saved through the single context held in db, because only
            // entities that context tracks are submitted; an unknown ID makes the call a silent
            // no-op.
            Model.HJGL_Match_Material newMaterial = db.HJGL_Match_Material.FirstOrDefault(e => e.MaterialId == material.MaterialId);
            if (newMaterial != null)
            {
                newMaterial.Code = material.Code;
                newMaterial.Name = material.Name;
                newMaterial.Standard = material.Standard;
                newMaterial.ProjectId = material.ProjectId;
                newMaterial.UNIT = material.UNIT;
                newMaterial.SteelName = material.SteelName;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除试件材质
        /// </summary>
        /// <param name="materialId">材质ID</param>
        public static void DeleteMaterial(string materialId)
        {
            Model.SGGLDB db = Funs.DB;
            // Deleting an ID that is not present does nothing and raises no error.
            Model.HJGL_Match_Material material = db.HJGL_Match_Material.FirstOrDefault(e => e.MaterialId == materialId);
            if (material != null)
            {
                db.HJGL_Match_Material.DeleteOnSubmit(material);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断试件材质是否重复
        /// </summary>
        /// <param name="code"></param>
        /// <param name="projectId"></param>
        /// <param name="materialId"></param>
        /// <returns></returns>
        public static bool IsExitMaterialCode(string code, string projectId, string materialId)
        {
            // Unlike IsExistMaterialByMaterialIdCode, this check is scoped to one project.
            // Example: code A1 exists in projects P1 and P2; checking A1 for P1 with the ID of
            // P1's row excludes that row by ID and the P2 row by project, so the count is 0 and
            // the result is false.
            int count = Funs.DB.HJGL_Match_Material.Where(x => x.Code == code && x.ProjectId == projectId && x.MaterialId != materialId).Count();
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取单位试件材质
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_Match_Material> GetMaterialNameList(string projectId)
        {
            // Returns every material of the project sorted by code, or an empty list when it has
            // none.
            return Funs.DB.HJGL_Match_Material.Where(x => x.ProjectId == projectId).OrderBy(x => x.Code).ToList();
        }
    }
}
