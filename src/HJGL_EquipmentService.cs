/*
 * Reads and writes inspection-equipment rows through LINQ to SQL on the context from Funs.DB.
 * Unlike the consumables service, adding keeps the EquipmentId supplied by the caller, so the
 * caller must set a unique key first. IsExitEquipmentCode is the check to call before saving to
 * keep equipment codes unique. Update and delete look the row up by ID and do nothing when it is
 * missing. Every write goes out through SubmitChanges immediately.
 */
namespace BLL
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    /// <summary>
    /// 检测设备信息
    /// </summary>
    public static class HJGL_EquipmentService
    {
        /// <summary>
        /// 根据Id查询设备信息
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Equipment GetEquipmentById(string equipmentId)
        {
            // Returns null when no equipment has this ID.
            return Funs.DB.HJGL_BS_Equipment.FirstOrDefault(e => e.EquipmentId == equipmentId);
        }

        /// <summary>
        /// 添加设备信息
        /// </summary>
        /// <param name="equipment"></param>
        public static void AddEquipment(Model.HJGL_BS_Equipment equipment)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Equipment newEquipment = new Model.HJGL_BS_Equipment();
            // The key comes straight from the caller; nothing here generates or checks it, so a
            // null or already used ID first meets the database on SubmitChanges.
            newEquipment.EquipmentId = equipment.EquipmentId;
            newEquipment.EquipmentCode = equipment.EquipmentCode;
            newEquipment.EquipmentName = equipment.EquipmentName;
            newEquipment.Remarks = equipment.Remarks;
            newEquipment.FocalSize = equipment.FocalSize;
            newEquipment.FilmModel = equipment.FilmModel;
            newEquipment.IntensifyingWay = equipment.IntensifyingWay;
            newEquipment.LineEnergy = equipment.LineEnergy;
            db.HJGL_BS_Equipment.InsertOnSubmit(newEquipment);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新设备信息
        /// </summary>
        /// <param name="equipment"></param>
        public static void UpdateEquipment(Model.HJGL_BS_Equipment equipment)
        {
            Model.SGGLDB db = Funs.DB;
            // Matches by the caller's EquipmentId, then overwrites all seven other fields, null
            // values from the passed object included.
            Model.HJGL_BS_Equipment newEquipment = db.HJGL_BS_Equipment.FirstOrDefault(e => e.EquipmentId == equipment.EquipmentId);
            if (newEquipment != null)
            {
                newEquipment.EquipmentCode = equipment.EquipmentCode;
                newEquipment.EquipmentName = equipment.EquipmentName;
                newEquipment.Remarks = equipment.Remarks;
                newEquipment.FocalSize = equipment.FocalSize;
                newEquipment.FilmModel = equipment.FilmModel;
                newEquipment.IntensifyingWay = equipment.IntensifyingWay;
                newEquipment.LineEnergy = equipment.LineEnergy;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据Id删除设备信息
        /// </summary>
        /// <param name="equipmentId"></param>
        public static void DeleteEquipmentById(string equipmentId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Equipment equipment = db.HJGL_BS_Equipment.FirstOrDefault(e => e.EquipmentId == equipmentId);
            // A missing ID is ignored, so deleting the same ID twice has no further effect.
            if (equipment != null)
            {
                db.HJGL_BS_Equipment.DeleteOnSubmit(equipment);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据设备编号判断是否存在
        /// </summary>
        /// <param name="equipmentCode">设备编号</param>
        /// <returns>true false</returns>
        public static bool IsExitEquipmentCode(string equipmentCode, string id)
        {
            // Excluding the given ID lets an edit keep its own code; e.g. code "R-01" held only by
            // ID "e1" gives false for ("R-01","e1") and true for ("R-01","e2").
            Model.HJGL_BS_Equipment equipment = Funs.DB.HJGL_BS_Equipment.FirstOrDefault(x => x.EquipmentCode == equipmentCode && x.EquipmentId != id);
            if (equipment != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取设备信息清单
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_BS_Equipment> GetEquipmentList()
        {
            // Returns every equipment row ordered by equipment code; an empty table gives an empty
            // list, not null.
            var q = (from x in Funs.DB.HJGL_BS_Equipment
                    orderby x.EquipmentCode
                    select x).ToList();
            return q;
        }
    }
}
