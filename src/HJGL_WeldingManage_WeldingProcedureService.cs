/*
 * Manages welding procedure qualification records in HJGL_WeldingProcedure_WeldingProcedure
 * through the data context from Funs.DB. Add and update copy the same set of fields from the
 * caller's object: base metals, filler data, position, method, impact diameter and thickness
 * ranges, heat treatment and test results. Add copies them into a new entity; update copies them
 * into the row found by WeldingProcedureId. Delete removes the attachment records for the id and
 * then the row. IsWeldingProcedureCode lets callers check that a code is not already used by
 * another record before they add or update one.
 */
using System.Linq;
using System.Web;
using Model;
using System.Net.Mail;
using System.Net.Security;

namespace BLL
{
    /// <summary>
    /// 焊口管理的焊接工艺评定
    /// </summary>
    public static class HJGL_WeldingManage_WeldingProcedureService
    {
        /// <summary>
        /// 根据焊接工艺评定Id获取焊接工艺评定记录
        /// </summary>
        /// <param name="weldingProcedureId"></param>
        /// <returns></returns>
        public static Model.HJGL_WeldingProcedure_WeldingProcedure GetWeldingProcedureById(string weldingProcedureId)
        {
            // Returns null when no record has this WeldingProcedureId.
            return Funs.DB.HJGL_WeldingProcedure_WeldingProcedure.FirstOrDefault(e => e.WeldingProcedureId == weldingProcedureId);
        }

        /// <summary>
        /// 根据焊接工艺评定ID增加焊接工艺评定记录
        /// </summary>
        /// <param name="weldingProcedure"></param>
        public static void AddWeldingProcedure(Model.HJGL_WeldingProcedure_WeldingProcedure weldingProcedure)
        {
            Model.SGGLDB db = Funs.DB;
            // A new entity is filled from the argument rather than inserting the argument itself;
            // the id must already be set by the caller.
            Model.HJGL_WeldingProcedure_WeldingProcedure newWeldingProcedure = new Model.HJGL_WeldingProcedure_WeldingProcedure();
            newWeldingProcedure.WeldingProcedureId = weldingProcedure.WeldingProcedureId; 
            newWeldingProcedure.WeldingProcedureCode = weldingProcedure.WeldingProcedureCode; 
            newWeldingProcedure.CompileDate = weldingProcedure.CompileDate;
            newWeldingProcedure.STE_ID1 = weldingProcedure.STE_ID1;
            newWeldingProcedure.STE_ID2 = weldingProcedure.STE_ID2;
            newWeldingProcedure.Specifications = weldingProcedure.Specifications;
            newWeldingProcedure.WeldingModel = weldingProcedure.WeldingModel;
            newWeldingProcedure.WeldingGrade = weldingProcedure.WeldingGrade;
            newWeldingProcedure.WeldingSpecifications = weldingProcedure.WeldingSpecifications;
            newWeldingProcedure.WeldingPosition = weldingProcedure.WeldingPosition;
            newWeldingProcedure.WeldingMethodId = weldingProcedure.WeldingMethodId;
            // The impact diameter and thickness bounds are stored exactly as passed, with no
            // conversion or comparison between the minimum and maximum.
            newWeldingProcedure.MinImpactDia = weldingProcedure.MinImpactDia;
            newWeldingProcedure.MaxImpactDia = weldingProcedure.MaxImpactDia;
            newWeldingProcedure.MinImpactThickness = weldingProcedure.MinImpactThickness;
            newWeldingProcedure.MaxImpactThickness = weldingProcedure.MaxImpactThickness;
            newWeldingProcedure.NoMinImpactThickness = weldingProcedure.NoMinImpactThickness;
            newWeldingProcedure.NoMaxImpactThickness = weldingProcedure.NoMaxImpactThickness;
            newWeldingProcedure.IsHotTreatment = weldingProcedure.IsHotTreatment;
            newWeldingProcedure.StandardId = weldingProcedure.StandardId;
            newWeldingProcedure.Remark = weldingProcedure.Remark;
            newWeldingProcedure.JointType = weldingProcedure.JointType;
            newWeldingProcedure.Motorization = weldingProcedure.Motorization;
            newWeldingProcedure.ProtectiveGas = weldingProcedure.ProtectiveGas;
            newWeldingProcedure.Stretching = weldingProcedure.Stretching;
            newWeldingProcedure.Bend = weldingProcedure.Bend;
            newWeldingProcedure.ToAttack = weldingProcedure.ToAttack;
            newWeldingProcedure.Others = weldingProcedure.Others;
            db.HJGL_WeldingProcedure_WeldingProcedure.InsertOnSubmit(newWeldingProcedure);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据焊接工艺评定修改焊接工艺评定记录
        /// </summary>
        /// <param name="weldingProcedure"></param>
        public static void UpdateWeldingProcedure(Model.HJGL_WeldingProcedure_WeldingProcedure weldingProcedure)
        {
            Model.SGGLDB db = Funs.DB;
            // When no row has the argument's id the update is skipped silently, so an unsaved
            // record is not created here.
            Model.HJGL_WeldingProcedure_WeldingProcedure newWeldingProcedure = db.HJGL_WeldingProcedure_WeldingProcedure.FirstOrDefault(e => e.WeldingProcedureId == weldingProcedure.WeldingProcedureId);
            if (newWeldingProcedure != null)
            {
                // Every field but the id is overwritten, nulls included, so the caller must pass a
                // fully populated object to avoid clearing data.
                newWeldingProcedure.WeldingProcedureCode = weldingProcedure.WeldingProcedureCode;
                newWeldingProcedure.CompileDate = weldingProcedure.CompileDate;
                newWeldingProcedure.STE_ID1 = weldingProcedure.STE_ID1;
                newWeldingProcedure.STE_ID2 = weldingProcedure.STE_ID2;
                newWeldingProcedure.Specifications = weldingProcedure.Specifications;
                newWeldingProcedure.WeldingModel = weldingProcedure.WeldingModel;
                newWeldingProcedure.WeldingGrade = weldingProcedure.WeldingGrade;
                newWeldingProcedure.WeldingSpecifications = weldingProcedure.WeldingSpecifications;
                newWeldingProcedure.WeldingPosition = weldingProcedure.WeldingPosition;
                newWeldingProcedure.WeldingMethodId = weldingProcedure.WeldingMethodId;
                newWeldingProcedure.MinImpactDia = weldingProcedure.MinImpactDia;
                newWeldingProcedure.MaxImpactDia = weldingProcedure.MaxImpactDia;
                newWeldingProcedure.MinImpactThickness = weldingProcedure.MinImpactThickness;
                newWeldingProcedure.MaxImpactThickness = weldingProcedure.MaxImpactThickness;
                newWeldingProcedure.NoMinImpactThickness = weldingProcedure.NoMinImpactThickness;
                newWeldingProcedure.NoMaxImpactThickness = weldingProcedure.NoMaxImpactThickness;
                newWeldingProcedure.IsHotTreatment = weldingProcedure.IsHotTreatment;
                newWeldingProcedure.StandardId = weldingProcedure.StandardId;
                newWeldingProcedure.Remark = weldingProcedure.Remark;
                newWeldingProcedure.JointType = weldingProcedure.JointType;
                newWeldingProcedure.Motorization = weldingProcedure.Motorization;
                newWeldingProcedure.ProtectiveGas = weldingProcedure.ProtectiveGas;
                newWeldingProcedure.Stretching = weldingProcedure.Stretching;
                newWeldingProcedure.Bend = weldingProcedure.Bend;
                newWeldingProcedure.ToAttack = weldingProcedure.ToAttack;
                newWeldingProcedure.Others = weldingProcedure.Others;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊接工艺评定ID删除焊接工艺评定记录
        /// </summary>
        /// <param name="weldingProcedureId"></param>
        public static void DeleteWeldingProcedureById(string weldingProcedureId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_WeldingProcedure_WeldingProcedure weldingProcedure = db.HJGL_WeldingProcedure_WeldingProcedure.FirstOrDefault(e => e.WeldingProcedureId == weldingProcedureId);
            if (weldingProcedure != null)
            {
                // Only attachment records are cleaned up, using a fixed identifier string. This
                // entity has no AttachUrl path to delete, unlike the file-control services.
                AttachFileService.DeleteAttachFile(Funs.RootPath, weldingProcedureId, "63CD1C52-1A87-4946-9CA7-8C3C2CB0CA2E");
                db.HJGL_WeldingProcedure_WeldingProcedure.DeleteOnSubmit(weldingProcedure);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断焊接工艺评定编号是否已存在
        /// </summary>
        /// <param name="weldingProcedureId"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsWeldingProcedureCode(string weldingProcedureId, string code)
        {
            // Looks for any other record using the same code. A row counts when its id differs
            // from the given one, or when the given id is null and the row has an id. Example: a
            // stored row has id a and code W-01. The call (a, W-01) finds only the record itself
            // and gives false. The calls (b, W-01) and (null, W-01) both find it and give true.
            var q = Funs.DB.HJGL_WeldingProcedure_WeldingProcedure.FirstOrDefault(x => (x.WeldingProcedureId != weldingProcedureId || weldingProcedureId == null && x.WeldingProcedureId != null) && x.WeldingProcedureCode == code);
            // Any matching row means the code is taken, so the result is true; no match gives
            // false.
            if (q != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
    }
}
