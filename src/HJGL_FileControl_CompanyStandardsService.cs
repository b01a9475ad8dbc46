/*
 * Keeps the company standards records in the HJGL_FileControl_CompanyStandards table through LINQ
 * to SQL, with one lookup by id plus add, update and delete that each read through Funs.DB. Add
 * copies the caller's id unchanged. Update and delete first load the row by id and do nothing when
 * it is absent. Delete also removes the uploaded file named by AttachUrl and the attachment
 * records tied to the id before it removes the row itself.
 */
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 公司质量体系
    /// </summary>
    public static class HJGL_FileControl_CompanyStandardsService
    {
        /// <summary>
        /// 根据CompanyStandards获取CompanyStandards
        /// </summary>
        /// <param name="CompanyStandardsId">标准规范Id</param>
        /// <returns></returns>
        public static Model.HJGL_FileControl_CompanyStandards GetCompanyStandardsById(string CompanyStandardsId)
        {
            // Returns null when no row has this id.
            return Funs.DB.HJGL_FileControl_CompanyStandards.FirstOrDefault(e => e.CompanyStandardsId == CompanyStandardsId);
        }

        /// <summary>
        /// 添加CompanyStandards信息
        /// </summary>
        /// <param name="CompanyStandards"></param>
        public static void AddCompanyStandards(Model.HJGL_FileControl_CompanyStandards CompanyStandards)
        {
            // The context is held in a local so the new entity is queued and submitted on the same
            // instance.
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_CompanyStandards newStandard = new HJGL_FileControl_CompanyStandards();
            // The id is taken from the caller rather than generated, as the standard and test
            // standard services do, so it must be set and unique before this call.
            newStandard.CompanyStandardsId = CompanyStandards.CompanyStandardsId;
            newStandard.CompanyStandardsCode = CompanyStandards.CompanyStandardsCode;
            newStandard.CompanyStandardsName = CompanyStandards.CompanyStandardsName;
            newStandard.Summary = CompanyStandards.Summary;
            newStandard.CompileDate = CompanyStandards.CompileDate;
            newStandard.AttachUrl = CompanyStandards.AttachUrl;
            newStandard.CompileMan = CompanyStandards.CompileMan;
            newStandard.CompileDate = CompanyStandards.CompileDate;
            newStandard.Remarks = CompanyStandards.Remarks;

            // InsertOnSubmit only queues the row, and nothing is written until SubmitChanges.
            db.HJGL_FileControl_CompanyStandards.InsertOnSubmit(newStandard);
            db.SubmitChanges();

        }

        /// <summary>
        /// 修改CompanyStandards信息
        /// </summary>
        /// <param name="CompanyStandards"></param>
        public static void UpdateCompanyStandards(Model.HJGL_FileControl_CompanyStandards CompanyStandards)
        {
            Model.SGGLDB db = Funs.DB;
            // The loaded entity is tracked by db, so assigning its fields below and calling
            // SubmitChanges on that same db writes the update.
            Model.HJGL_FileControl_CompanyStandards newStandard = db.HJGL_FileControl_CompanyStandards.FirstOrDefault(e => e.CompanyStandardsId == CompanyStandards.CompanyStandardsId);
            if (newStandard != null)
            {
                newStandard.CompanyStandardsCode = CompanyStandards.CompanyStandardsCode;
                newStandard.CompanyStandardsName = CompanyStandards.CompanyStandardsName;
                newStandard.Summary = CompanyStandards.Summary;
                newStandard.CompileDate = CompanyStandards.CompileDate;
                newStandard.AttachUrl = CompanyStandards.AttachUrl;
                newStandard.CompileMan = CompanyStandards.CompileMan;
                newStandard.CompileDate = CompanyStandards.CompileDate;
                newStandard.Remarks = CompanyStandards.Remarks;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据CompanyStandards删除一个CompanyStandards信息
        /// </summary>
        /// <param name="CompanyStandardsId"></param>
        public static void DeleteCompanyStandardsById(string CompanyStandardsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_CompanyStandards newStandard = db.HJGL_FileControl_CompanyStandards.FirstOrDefault(e => e.CompanyStandardsId == CompanyStandardsId);
            if (newStandard != null)
            {
                // The stored file is deleted only when a path was recorded.
                if (!string.IsNullOrEmpty(newStandard.AttachUrl))
                {
                    UploadFileService.DeleteFile(Funs.RootPath, newStandard.AttachUrl);
                }

                // Removes attachment records keyed by this record's id together with a fixed
                // identifier.
                AttachFileService.DeleteAttachFile(Funs.RootPath, CompanyStandardsId, "6C2AB5BD-7285-4EA7-B3C3-94746E9FFDB3");

                db.HJGL_FileControl_CompanyStandards.DeleteOnSubmit(newStandard);
                db.SubmitChanges();
            }
        }

    }
}
