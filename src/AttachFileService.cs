/*
 * Deletes one record's attachments under one menu: first each stored file, then all matching rows
 * in a single submit.
 */
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 附件
    /// </summary>
    public static class AttachFileService
    {
        /// <summary>
        /// 删除某菜单下某记录的附件：根目录下的附件文件及附件记录
        /// </summary>
        /// <param name="rootPath">根目录</param>
        /// <param name="toKeyId">记录Id</param>
        /// <param name="menuId">菜单Id</param>
        public static void DeleteAttachFile(string rootPath, string toKeyId, string menuId)
        {
            Model.SGGLDB db = Funs.DB;
            var attachFiles = db.AttachFile.Where(x => x.ToKeyId == toKeyId && x.MenuId == menuId).ToList();
            foreach (var attachFile in attachFiles)
            {
                UploadFileService.DeleteFile(rootPath, attachFile.AttachUrl);
            }
            // This is reached only after every file deletion returns; an exception there leaves
            // all rows in place.
            db.AttachFile.DeleteAllOnSubmit(attachFiles);
            db.SubmitChanges();
        }
    }
}
