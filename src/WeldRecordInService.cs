/*
 * Reads, inserts, updates and deletes WeldRecordIn rows through the LINQ to SQL context from
 * Funs.DB, and each write ends in SubmitChanges. Lookups go by record id or by welder id and
 * return null when nothing matches. Update and delete do nothing for an unknown id.
 */
using System.Linq;

namespace BLL
{
    public static class WeldRecordInService
    {
        /// <summary>
        /// 根据Id查找资料
        /// </summary>
        /// <param name="WeldRecordInId"></param>
        /// <returns></returns>
        public static Model.WeldRecordIn GetWeldRecorById(string WeldRecordInId)
        {
            var Welder= Funs.DB.WeldRecordIn.FirstOrDefault(e => e.WeldRecordInId == WeldRecordInId);
            return Welder;
        }
        /// <summary>
        /// 根据WelderId查找资料
        /// </summary>
        /// <param name="WelderId"></param>
        /// <returns></returns>
        public static Model.WeldRecordIn GetWeldRecorByWelderId(string WelderId)
        {
            // No ordering is applied, so when one welder has several records, the row returned is
            // whichever the query yields first.
            var Welder = Funs.DB.WeldRecordIn.FirstOrDefault(e => e.WelderId == WelderId);
            return Welder;
        }
        /// <summary>
        /// 添加资料
        /// </summary>
        /// <param name="WeldRecor"></param>
        public static void AddWeldRecor(Model.WeldRecordIn WeldRecor)
        {
            // A new entity is filled field by field instead of the argument being inserted. The id
            // comes from the caller, so it must be set and unique before this is called.
            Model.WeldRecordIn newWeldRecor = new Model.WeldRecordIn();
            newWeldRecor.WeldRecordInId = WeldRecor.WeldRecordInId;
            newWeldRecor.WelderId = WeldRecor.WelderId;
            newWeldRecor.WeldMothed = WeldRecor.WeldMothed;
            newWeldRecor.QualifiedProjectCode = WeldRecor.QualifiedProjectCode;
            newWeldRecor.WeldingDate = WeldRecor.WeldingDate;
            newWeldRecor.ProjectCode = WeldRecor.ProjectCode;
            newWeldRecor.WeldJoint = WeldRecor.WeldJoint;
            Funs.DB.WeldRecordIn.InsertOnSubmit(newWeldRecor);
            Funs.DB.SubmitChanges();
        }
        /// <summary>
        /// 修改资料
        /// </summary>
        /// <param name="WeldRecor"></param>
        public static void UpdateWeldRecor(Model.WeldRecordIn WeldRecor)
        {
            // The record is matched on WeldRecordInId, which is never changed. Every other field
            // is overwritten with the caller's values, nulls included.
            Model.WeldRecordIn newWeldRecor = Funs.DB.WeldRecordIn.FirstOrDefault(e => e.WeldRecordInId == WeldRecor.WeldRecordInId);
            if (newWeldRecor != null)
            {
                newWeldRecor.WelderId = WeldRecor.WelderId;
                newWeldRecor.WeldMothed = WeldRecor.WeldMothed;
                newWeldRecor.QualifiedProjectCode = WeldRecor.QualifiedProjectCode;
                newWeldRecor.WeldingDate = WeldRecor.WeldingDate;
                newWeldRecor.ProjectCode = WeldRecor.ProjectCode;
                newWeldRecor.WeldJoint = WeldRecor.WeldJoint;
                Funs.DB.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据Id删除资料
        /// </summary>
        /// <param name="WeldRecordInId"></param>
        public static void DeleteWeldRecorById(string WeldRecordInId)
        {
            // The context is read once into a local, so the lookup, DeleteOnSubmit and
            // SubmitChanges all go through the same instance.
            Model.SGGLDB db = Funs.DB;
            Model.WeldRecordIn WeldRecor = db.WeldRecordIn.FirstOrDefault(e => e.WeldRecordInId == WeldRecordInId);
            if (WeldRecor != null)
            {
                db.WeldRecordIn.DeleteOnSubmit(WeldRecor);
                db.SubmitChanges();
            }
        }
    }
}
