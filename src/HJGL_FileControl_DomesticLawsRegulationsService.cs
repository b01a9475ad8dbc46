/*
 * Keeps records of domestic laws and regulations in HJGL_FileControl_DomesticLawsRegulations,
 * keyed by DomesticLawsRegulationsId, through the data context from Funs.DB. Adding copies the
 * caller's values into a new entity and inserts it. Updating finds the stored row by id and
 * overwrites its editable fields. Deleting first removes the uploaded file named by AttachUrl and
 * the attachment records tied to the id, and only then deletes the row. Each write ends in one
 * SubmitChanges, and an id that matches nothing makes update and delete return without changes.
 */
using System.Linq;
using System.Web;
using Model;
using System.Net.Mail;
using System.Net.Security;

namespace BLL
{
    /// <summary>
    /// 国内法律法规管理
    /// </summary>
    public static class HJGL_FileControl_DomesticLawsRegulationsService
    {
        /// <summary>
        /// 根据ID获取国外国内法律法规标准记录
        /// </summary>
        /// <param name="domesticLawsRegulationsId"></param>
        /// <returns></returns>
        public static Model.HJGL_FileControl_DomesticLawsRegulations GetDomesticLawsRegulationsById(string domesticLawsRegulationsId)
        {
            // Returns null when no record has this id.
            return Funs.DB.HJGL_FileControl_DomesticLawsRegulations.FirstOrDefault(e => e.DomesticLawsRegulationsId == domesticLawsRegulationsId);
        }

        /// <summary>
        /// 根据ID增加国外国内法律法规标准记录
        /// </summary>
        /// <param name="domesticLawsRegulations"></param>
        public static void AddDomesticLawsRegulations(Model.HJGL_FileControl_DomesticLawsRegulations domesticLawsRegulations)
        {
            Model.SGGLDB db = Funs.DB;
            // The argument is copied field by field into a new entity, so the caller's object is
            // never attached to the context. The id must be set by the caller, because nothing
            // here generates one.
            Model.HJGL_FileControl_DomesticLawsRegulations newdomesticLawsRegulations = new Model.HJGL_FileControl_DomesticLawsRegulations();
            newdomesticLawsRegulations.DomesticLawsRegulationsId = domesticLawsRegulations.DomesticLawsRegulationsId;
            newdomesticLawsRegulations.DomesticLawsRegulationsCode = domesticLawsRegulations.DomesticLawsRegulationsCode;
            newdomesticLawsRegulations.DomesticLawsRegulationsName = domesticLawsRegulations.DomesticLawsRegulationsName;
            newdomesticLawsRegulations.Summary = domesticLawsRegulations.Summary;
            newdomesticLawsRegulations.CompileDate = domesticLawsRegulations.CompileDate;
            newdomesticLawsRegulations.AttachUrl = domesticLawsRegulations.AttachUrl;
            newdomesticLawsRegulations.CompileMan = domesticLawsRegulations.CompileMan;
            newdomesticLawsRegulations.CompileDate = domesticLawsRegulations.CompileDate;
            newdomesticLawsRegulations.Remarks = domesticLawsRegulations.Remarks;
            db.HJGL_FileControl_DomesticLawsRegulations.InsertOnSubmit(newdomesticLawsRegulations);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据ID修改国外国内法律法规标准记录
        /// </summary>
        /// <param name="domesticLawsRegulations"></param>
        public static void UpdateDomesticLawsRegulations(Model.HJGL_FileControl_DomesticLawsRegulations domesticLawsRegulations)
        {
            Model.SGGLDB db = Funs.DB;
            // A missing record means the update is skipped silently; the id itself is never
            // rewritten.
            Model.HJGL_FileControl_DomesticLawsRegulations newdomesticLawsRegulations = db.HJGL_FileControl_DomesticLawsRegulations.FirstOrDefault(e => e.DomesticLawsRegulationsId == domesticLawsRegulations.DomesticLawsRegulationsId);
            if (newdomesticLawsRegulations != null)
            {
                // Every listed field is overwritten with the argument's value, nulls included. A
                // caller that passes a null AttachUrl therefore clears the stored file path.
                newdomesticLawsRegulations.DomesticLawsRegulationsCode = domesticLawsRegulations.DomesticLawsRegulationsCode;
                newdomesticLawsRegulations.DomesticLawsRegulationsName = domesticLawsRegulations.DomesticLawsRegulationsName;
                newdomesticLawsRegulations.Summary = domesticLawsRegulations.Summary;
                newdomesticLawsRegulations.CompileDate = domesticLawsRegulations.CompileDate;
                newdomesticLawsRegulations.AttachUrl = domesticLawsRegulations.AttachUrl;
                newdomesticLawsRegulations.CompileMan = domesticLawsRegulations.CompileMan;
                newdomesticLawsRegulations.CompileDate = domesticLawsRegulations.CompileDate;
                newdomesticLawsRegulations.Remarks = domesticLawsRegulations.Remarks;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据ID删除国外国内法律法规标准记录
        /// </summary>
        /// <param name="domesticLawsRegulationsId"></param>
        public static void DeleteDomesticLawsRegulationsById(string domesticLawsRegulationsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_DomesticLawsRegulations domesticLawsRegulations = db.HJGL_FileControl_DomesticLawsRegulations.FirstOrDefault(e => e.DomesticLawsRegulationsId == domesticLawsRegulationsId);
            if (domesticLawsRegulations != null)
            {
                // The uploaded file is deleted only when a path is stored; an empty or null
                // AttachUrl skips this step.
                if (!string.IsNullOrEmpty(domesticLawsRegulations.AttachUrl))
                {
                    UploadFileService.DeleteFile(Funs.RootPath, domesticLawsRegulations.AttachUrl);
                }
                // Attachment records for this id are removed with a fixed identifier string. This
                // happens before the row delete is queued and submitted, so the files are gone by
                // the time the row goes.
                AttachFileService.DeleteAttachFile(Funs.RootPath, domesticLawsRegulationsId, "E968A3B0-8BEF-4584-9589-4DF32F46A757");
                // The delete is only queued here; SubmitChanges on the next line sends it to the
                // database.
                db.HJGL_FileControl_DomesticLawsRegulations.DeleteOnSubmit(domesticLawsRegulations);
                db.SubmitChanges();
            }
        }
    }
}
