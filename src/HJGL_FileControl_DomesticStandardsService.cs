/*
 * Keeps domestic standard records in HJGL_FileControl_DomesticStandards, keyed by
 * DomesticStandardsId, through the data context from Funs.DB. A new record is built from the
 * caller's values and inserted. An update looks the row up by id and overwrites its editable
 * fields. A delete removes the stored upload and the attachment records for the id before the row
 * itself. Each write is committed with one SubmitChanges, and an unmatched id makes update and
 * delete do nothing.
 */
using System.Linq;
using System.Web;
using Model;
using System.Net.Mail;
using System.Net.Security;

namespace BLL
{
    /// <summary>
    /// 国内标准管理
    /// </summary>
    public static class HJGL_FileControl_DomesticStandardsService
    {
        /// <summary>
        /// 根据ID获取国内标准记录
        /// </summary>
        /// <param name="DomesticStandardsId"></param>
        /// <returns></returns>
        public static Model.HJGL_FileControl_DomesticStandards GetDomesticStandardsById(string DomesticStandardsId)
        {
            // Null comes back when no row carries this id.
            return Funs.DB.HJGL_FileControl_DomesticStandards.FirstOrDefault(e => e.DomesticStandardsId == DomesticStandardsId);
        }

        /// <summary>
        /// 根据ID增加国内标准记录
        /// </summary>
        /// <param name="DomesticStandards"></param>
        public static void AddDomesticStandards(Model.HJGL_FileControl_DomesticStandards DomesticStandards)
        {
            Model.SGGLDB db = Funs.DB;
            // A new entity receives copies of the caller's fields, so the passed object stays
            // untracked. The id comes from the caller and is not generated here.
            Model.HJGL_FileControl_DomesticStandards newDomesticStandards = new Model.HJGL_FileControl_DomesticStandards();
            newDomesticStandards.DomesticStandardsId = DomesticStandards.DomesticStandardsId;
            newDomesticStandards.DomesticStandardsCode = DomesticStandards.DomesticStandardsCode;
            newDomesticStandards.DomesticStandardsName = DomesticStandards.DomesticStandardsName;
            newDomesticStandards.Summary = DomesticStandards.Summary;
            newDomesticStandards.CompileDate = DomesticStandards.CompileDate;
            newDomesticStandards.AttachUrl = DomesticStandards.AttachUrl;
            newDomesticStandards.CompileMan = DomesticStandards.CompileMan;
            newDomesticStandards.CompileDate = DomesticStandards.CompileDate;
            newDomesticStandards.Remarks = DomesticStandards.Remarks;
            db.HJGL_FileControl_DomesticStandards.InsertOnSubmit(newDomesticStandards);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据ID修改国内标准记录
        /// </summary>
        /// <param name="DomesticStandards"></param>
        public static void UpdateDomesticStandards(Model.HJGL_FileControl_DomesticStandards DomesticStandards)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is found by the id inside the argument; when none exists the method returns
            // with no change and no error.
            Model.HJGL_FileControl_DomesticStandards newDomesticStandards = db.HJGL_FileControl_DomesticStandards.FirstOrDefault(e => e.DomesticStandardsId == DomesticStandards.DomesticStandardsId);
            if (newDomesticStandards != null)
            {
                // All editable fields are replaced as given, so null or empty values from the
                // caller overwrite stored ones, AttachUrl included.
                newDomesticStandards.DomesticStandardsCode = DomesticStandards.DomesticStandardsCode;
                newDomesticStandards.DomesticStandardsName = DomesticStandards.DomesticStandardsName;
                newDomesticStandards.Summary = DomesticStandards.Summary;
                newDomesticStandards.CompileDate = DomesticStandards.CompileDate;
                newDomesticStandards.AttachUrl = DomesticStandards.AttachUrl;
                newDomesticStandards.CompileMan = DomesticStandards.CompileMan;
                newDomesticStandards.CompileDate = DomesticStandards.CompileDate;
                newDomesticStandards.Remarks = DomesticStandards.Remarks;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据ID删除国内标准记录
        /// </summary>
        /// <param name="DomesticStandardsId"></param>
        public static void DeleteDomesticStandardsById(string DomesticStandardsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_DomesticStandards DomesticStandards = db.HJGL_FileControl_DomesticStandards.FirstOrDefault(e => e.DomesticStandardsId == DomesticStandardsId);
            if (DomesticStandards != null)
            {
                // An empty or null AttachUrl skips the file delete, since there is no stored path
                // to remove.
                if (!string.IsNullOrEmpty(DomesticStandards.AttachUrl))
                {
                    UploadFileService.DeleteFile(Funs.RootPath, DomesticStandards.AttachUrl);
                }
                // Attachment records linked to this id are cleared with a fixed identifier string
                // before the row delete is submitted.
                AttachFileService.DeleteAttachFile(Funs.RootPath, DomesticStandardsId, "44141764-C129-4E0B-A548-BB30748FB28A");
                // Queued here and written by the SubmitChanges that follows.
                db.HJGL_FileControl_DomesticStandards.DeleteOnSubmit(DomesticStandards);
                db.SubmitChanges();
            }
        }
    }
}
