/*
 * Deletes an uploaded file given its URL relative to a root folder.
 */
using System.IO;

namespace BLL
{
    /// <summary>
    /// 上传文件
    /// </summary>
    public static class UploadFileService
    {
        /// <summary>
        /// 删除根目录下 url 所指的上传文件；url 为空或文件不存在时不做任何事
        /// </summary>
        public static void DeleteFile(string rootPath, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            string path = Path.Combine(rootPath ?? "", url.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
