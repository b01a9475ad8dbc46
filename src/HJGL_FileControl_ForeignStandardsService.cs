/*
 * Keeps foreign standard records in HJGL_FileControl_ForeignStandards, keyed by
 * ForeignStandardsId, through the data context from Funs.DB. The add, update and delete methods
 * follow the same path: copy the caller's fields into a new or found entity, then commit with one
 * SubmitChanges. Deleting clears the uploaded file at AttachUrl and the attachment records for the
 * id first, then removes the row. An id that matches nothing yields null from the getter and no
 * change from update or delete.
 */
using System.Linq;
using System.Web;
using Model;
using System.Net.Mail;
using System.Net.Security;

namespace BLL
{
    /// <summary>
    /// 国外标准管理
    /// </summary>
    public static class HJGL_FileControl_ForeignStandardsService
    {
        /// <summary>
        /// 根据ID获取国外标准记录
        /// </summary>
        /// <param name="ForeignStandardsId"></param>
        /// <returns></returns>
        public static Model.HJGL_FileControl_ForeignStandards GetForeignStandardsById(string ForeignStandardsId)
        {
            // Gives the matching row, or null when the id is absent.
            return Funs.DB.HJGL_FileControl_ForeignStandards.FirstOrDefault(e => e.ForeignStandardsId == ForeignStandardsId);
        }

        /// <summary>
        /// 根据ID增加国外标准记录
        /// </summary>
        /// <param name="ForeignStandards"></param>
        public static void AddForeignStandards(Model.HJGL_FileControl_ForeignStandards ForeignStandards)
        {
            Model.SGGLDB db = Funs.DB;
            // Values are copied into a fresh entity instead of inserting the argument. The caller
            // supplies the id.
            Model.HJGL_FileControl_ForeignStandards newForeignStandards = new Model.HJGL_FileControl_ForeignStandards();
            newForeignStandards.ForeignStandardsId = ForeignStandards.ForeignStandardsId;
            newForeignStandards.ForeignStandardsCode = ForeignStandards.ForeignStandardsCode;
            newForeignStandards.ForeignStandardsName = ForeignStandards.ForeignStandardsName;
            newForeignStandards.Summary = ForeignStandards.Summary;
            newForeignStandards.CompileDate = ForeignStandards.CompileDate;
            newForeignStandards.AttachUrl = ForeignStandards.AttachUrl;
            newForeignStandards.CompileMan = ForeignStandards.CompileMan;
            newForeignStandards.CompileDate = ForeignStandards.CompileDate;
            newForeignStandards.Remarks = ForeignStandards.Remarks;
            db.HJGL_FileControl_ForeignStandards.InsertOnSubmit(newForeignStandards);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据ID修改国外标准记录
        /// </summary>
        /// <param name="ForeignStandards"></param>
        public static void UpdateForeignStandards(Model.HJGL_FileControl_ForeignStandards ForeignStandards)
        {
            Model.SGGLDB db = Funs.DB;
            // A lookup miss ends the method quietly with nothing written.
            Model.HJGL_FileControl_ForeignStandards newForeignStandards = db.HJGL_FileControl_ForeignStandards.FirstOrDefault(e => e.ForeignStandardsId == ForeignStandards.ForeignStandardsId);
            if (newForeignStandards != null)
            {
                // Each editable field takes the argument's value as is, so nulls overwrite stored
                // values, AttachUrl among them.
                newForeignStandards.ForeignStandardsCode = ForeignStandards.ForeignStandardsCode;
                newForeignStandards.ForeignStandardsName = ForeignStandards.ForeignStandardsName;
                newForeignStandards.Summary = ForeignStandards.Summary;
                newForeignStandards.CompileDate = ForeignStandards.CompileDate;
                newForeignStandards.AttachUrl = ForeignStandards.AttachUrl;
                newForeignStandards.CompileMan = ForeignStandards.CompileMan;
                newForeignStandards.CompileDate = ForeignStandards.CompileDate;
                newForeignStandards.Remarks = ForeignStandards.Remarks;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据ID删除国外标准记录
        /// </summary>
        /// <param name="ForeignStandardsId"></param>
        public static void DeleteForeignStandardsById(string ForeignStandardsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_ForeignStandards ForeignStandards = db.HJGL_FileControl_ForeignStandards.FirstOrDefault(e => e.ForeignStandardsId == ForeignStandardsId);
            if (ForeignStandards != null)
            {
                // The stored upload is removed only when a path is recorded.
                if (!string.IsNullOrEmpty(ForeignStandards.AttachUrl))
                {
                    UploadFileService.DeleteFile(Funs.RootPath, ForeignStandards.AttachUrl);
                }
                // The attachment records for this id are removed with a fixed identifier string
                // before the row is deleted.
                AttachFileService.DeleteAttachFile(Funs.RootPath, ForeignStandardsId, "49F3E237-B051-41A3-8842-7309F11E4BF8");
                // The row delete takes effect only at the SubmitChanges that follows.
                db.HJGL_FileControl_ForeignStandards.DeleteOnSubmit(ForeignStandards);
                db.SubmitChanges();
            }
        }
    }
}
