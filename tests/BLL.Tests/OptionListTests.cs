/*
 * Checks that several static services return fixed lists: the yes/no and control-point drop lists,
 * two report lookups and the hourly order time slots.
 */
using System.Linq;
using BLL;
using Xunit;

namespace BLL.Tests
{
    /// <summary>Fixed option lists.</summary>
    public class OptionListTests
    {
        [Fact]
        public void OptionListsHoldTheirFixedItems()
        {
            var yesNo = DropListService.IsTrueOrFalseDrpList();
            Assert.Equal(new[] { "True", "False" }, yesNo.Select(x => x.Value).ToArray());
            Assert.Equal(new[] { "A级", "AH级", "B级", "BH级", "C级", "H级" }, DropListService.CQMS_WBSControlPointList().Select(x => x.Id).ToArray());
            // This report service returns null, while the Common_ReportPrintService one below
            // returns a dictionary read by report name.
            Assert.Null(ReportPrintService.PrintReport());
            var reports = Common_ReportPrintService.PrintReport();
            Assert.Equal("1", reports["焊接系统_管道焊接工作记录"]);
            Assert.Equal("500", reports["焊接系统_热处理委托单（新）"]);
            var slots = DropListService.OrderTimeList();
            // Only the first and last slots are compared, so a change to the slots in between does
            // not fail this check.
            Assert.Equal(new[] { "7:00 - 8:00", "20:00 - 21:00" }, new[] { slots.First().Value, slots.Last().Value });
        }
    }
}
