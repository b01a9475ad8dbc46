using System.Web.UI.WebControls;

namespace BLL
{
    /// <summary>
    /// 报表打印帮助类
    /// </summary>
    public class ReportPrintService
    {
        /// <summary>
        /// 打印报表列表
        /// </summary>
        public static ListItem[] PrintReport()
        {
            // Always returns null, so callers must handle a null list.
            return null;
        }
    }
}
