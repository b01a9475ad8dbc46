/*
 * Reads, checks, inserts, updates and deletes rows of the law and regulation catalogue through
 * Funs.DB, and each write commits at once with SubmitChanges. AddLawRegulation and
 * UpdateLawRegulation copy the same fields, so both need changing when a column is added.
 * IsExistLawRegulationCode tests whether a code is already used within a Type. Update and Delete
 * throw when the id is not found, while the lookup returns null.
 */
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 法律法规目录方法
    /// </summary>
    public class Common_LawRegulationService
    {
        /// <summary>
        /// 根据法律法规ID获取一个法律法规档案
        /// </summary>
        /// <param name="lawRegulationId"></param>
        /// <returns></returns>
        public static Model.Common_LawRegulation GetLawRegulationByLawRegulationId(string lawRegulationId)
        {
            // Null when no row has this id.
            return Funs.DB.Common_LawRegulation.FirstOrDefault(x => x.LawRegulationId == lawRegulationId);
        }

        /// <summary>
        /// 判断法律法规序号是否存在
        /// </summary>
        /// <param name="lawRegulationId"></param>
        /// <param name="lawRegulationCode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsExistLawRegulationCode(string lawRegulationId, int lawRegulationCode, string type)
        {
            bool isCode = false;
            // The result is true when another row of the same Type already has this code. The row
            // with lawRegulationId is left out, so re-saving a record with its own code passes.
            // Example: X has code 3 and type A, Y has code 3 and type B. Checking code 3 and type
            // A with X's id returns false.
            Model.Common_LawRegulation lawRegulation = Funs.DB.Common_LawRegulation.FirstOrDefault(x => x.LawRegulationCode == lawRegulationCode
                && x.LawRegulationId != lawRegulationId && x.Type == type);
            if (lawRegulation != null)
            {
                isCode = true;
            }
            return isCode;
        }

        /// <summary>
        /// 添加法律法规信息
        /// </summary>
        /// <param name="lawRegulation"></param>
        public static void AddLawRegulation(Model.Common_LawRegulation lawRegulation)
        {
            Model.SGGLDB db = Funs.DB;
            // The id is taken from the argument, not generated, so the caller must assign
            // LawRegulationId before calling. The argument itself is not attached to the context.
            Model.Common_LawRegulation newLawRegulation = new Model.Common_LawRegulation();
            newLawRegulation.LawRegulationId = lawRegulation.LawRegulationId;
            newLawRegulation.LawRegulationCode = lawRegulation.LawRegulationCode;
            newLawRegulation.LawRegulationName = lawRegulation.LawRegulationName;
            newLawRegulation.ApproveDate = lawRegulation.ApproveDate;
            newLawRegulation.AffectiveDate = lawRegulation.AffectiveDate;
            newLawRegulation.RevisionDate = lawRegulation.RevisionDate;
            newLawRegulation.ImplementationDate = lawRegulation.ImplementationDate;
            newLawRegulation.AttentionItem = lawRegulation.AttentionItem;
            newLawRegulation.AttachUrl = lawRegulation.AttachUrl;
            newLawRegulation.IsModel = lawRegulation.IsModel;
            newLawRegulation.LawRegulationGrade = lawRegulation.LawRegulationGrade;
            newLawRegulation.Type = lawRegulation.Type;
            db.Common_LawRegulation.InsertOnSubmit(newLawRegulation);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改法律法规信息
        /// </summary>
        /// <param name="lawRegulation"></param>
        public static void UpdateLawRegulation(Model.Common_LawRegulation lawRegulation)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when the id is unknown. The key is never
            // changed, and every other listed field is overwritten, nulls included.
            Model.Common_LawRegulation newLawRegulation = db.Common_LawRegulation.First(e => e.LawRegulationId == lawRegulation.LawRegulationId);
            newLawRegulation.LawRegulationCode = lawRegulation.LawRegulationCode;
            newLawRegulation.LawRegulationName = lawRegulation.LawRegulationName;
            newLawRegulation.ApproveDate = lawRegulation.ApproveDate;
            newLawRegulation.AffectiveDate = lawRegulation.AffectiveDate;
            newLawRegulation.RevisionDate = lawRegulation.RevisionDate;
            newLawRegulation.ImplementationDate = lawRegulation.ImplementationDate;
            newLawRegulation.AttentionItem = lawRegulation.AttentionItem;
            newLawRegulation.AttachUrl = lawRegulation.AttachUrl;
            newLawRegulation.IsModel = lawRegulation.IsModel;
            newLawRegulation.LawRegulationGrade = lawRegulation.LawRegulationGrade;
            newLawRegulation.Type = lawRegulation.Type;
            db.SubmitChanges();
        }

        /// <summary>
        /// 删除法律法规信息
        /// </summary>
        /// <param name="lawRegulationId"></param>
        public static void DeleteLawRegulation(string lawRegulationId)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws when no row matches, so a missing id raises an exception instead of
            // being ignored.
            Model.Common_LawRegulation lawRegulation = db.Common_LawRegulation.First(e => e.LawRegulationId == lawRegulationId);
            db.Common_LawRegulation.DeleteOnSubmit(lawRegulation);
            db.SubmitChanges();
        }
    }

}
