/*
 * Exercises BLL helpers that reach outside the process: NPOI workbook export and import, SMTP
 * sending, an LDAP directory, face-picture training and matching, a native matching library loaded
 * by name, and reflection. xUnit builds a new instance for every test, so the constructor points
 * the shared static Funs.RootPath at a fresh folder before each one. NewDir gives every test its
 * own temp folder for workbooks, attachments and pictures. The mail and directory tests use fixed
 * local addresses and a fixed maildir path, so those services must be running before the suite
 * starts.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using BLL;
using BLL.Common;
using NPOI.HSSF.UserModel;
using Xunit;

namespace BLL.Tests
{
    /// <summary>Excel, mail, directory, face pictures, native calls, invoke by name, on the stand-ins that scripts/hosts.sh starts and builds.</summary>
    public class OutsideHostsTests
    {
        // The failures are logged in Funs.RootPath: give them a folder that exists.
        public OutsideHostsTests() { Funs.RootPath = NewDir(); }

        /// <summary>
        /// A GUID in the folder name keeps the folders of different tests and runs apart. The
        /// folders are not deleted afterwards.
        /// </summary>
        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sggl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void DataSetGoesToXlsxAndBack()
        {
            // Six column types let the read-back below show how each type is written: every value
            // comes back as a string.
            var table = new DataTable("焊口");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Qty", typeof(int));
            table.Columns.Add("Day", typeof(DateTime));
            table.Columns.Add("Big", typeof(long));
            table.Columns.Add("Ratio", typeof(float));
            table.Columns.Add("Key", typeof(Guid));
            Guid key = Guid.NewGuid();
            // 5000000000 is larger than int.MaxValue, so the long column would show any cut to 32
            // bits.
            table.Rows.Add("张三", 12, new DateTime(2024, 5, 6), 5000000000L, 1.5f, key);
            var ds = new DataSet();
            ds.Tables.Add(table);
            string xlsx = Path.Combine(NewDir(), "out.xlsx");
            // An older, larger export is at the path already: the new workbook takes its place whole.
            var older = new DataSet();
            older.Tables.Add("旧").Columns.Add("Name");
            // 500 rows make the older workbook larger than the new one, so bytes left past the new
            // end would fail the archive check below.
            for (int i = 0; i < 500; i++) older.Tables[0].Rows.Add("旧焊口" + i);
            NPOIHelper.DataSetToExcel(older, xlsx);

            // DataSetToExcel returns the path it wrote to.
            Assert.Equal(xlsx, NPOIHelper.DataSetToExcel(ds, xlsx));
            // TestArchive(true) reads every entry and checks its data, so a stale tail from the
            // older file would make it fail.
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(xlsx)) Assert.True(zip.TestArchive(true));

            string msg;
            // With the title flag set, the first row gives the column names and the table takes
            // its sheet's name. An empty msg means the read found no error.
            DataTable titled = NPOIHelper.ExcelToDataSet(xlsx, out msg, true).Tables["焊口"];
            Assert.Equal("", msg);
            Assert.Equal(new[] { "Name", "Qty", "Day", "Big", "Ratio", "Key" }, titled.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            // Every cell comes back as text: the date in the current culture's DateTime.ToString
            // form, the long unchanged, the float as 1.5 and the Guid in its default format.
            Assert.Equal(new object[] { "张三", "12", new DateTime(2024, 5, 6).ToString(), "5000000000", "1.5", key.ToString() }, titled.Rows[0].ItemArray);

            // Without the flag, columns are named by letter, A, B and so on, and the title row is
            // kept as data, which gives two rows.
            DataTable byLetter = NPOIHelper.ExcelToDataSet(xlsx, out msg).Tables[0];
            Assert.Equal(2, byLetter.Rows.Count);
            Assert.Equal("Name", byLetter.Rows[0]["A"]);
            Assert.Equal("12", byLetter.Rows[1]["B"]);

            // FirstTitleExcelToDataTable also takes its column names from the first row.
            DataTable first = NPOIHelper.FirstTitleExcelToDataTable(xlsx);
            Assert.Equal("张三", first.Rows[0]["Name"]);
            Assert.Equal("12", first.Rows[0]["Qty"]);
        }

        [Fact]
        public void XlsIsReadWithNumbersAndDates()
        {
            // A legacy .xls is built with HSSF, so the binary reader is tested alongside the .xlsx
            // path above.
            string xls = Path.Combine(NewDir(), "in.xls");
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            var head = sheet.CreateRow(0);
            head.CreateCell(0).SetCellValue("Name");
            head.CreateCell(1).SetCellValue("Qty");
            head.CreateCell(2).SetCellValue("Day");
            var row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue("李四");
            row.CreateCell(1).SetCellValue(3.5);
            var date = row.CreateCell(2);
            date.SetCellValue(new DateTime(2024, 5, 6));
            var style = book.CreateCellStyle();
            // Built-in format 14 is Excel's short date format. Without it the date cell would be
            // an ordinary number.
            style.DataFormat = 14;
            date.CellStyle = style;
            // A yes/no cell and a sixth cell past the title; row 2 is left out, row 3 follows it.
            row.CreateCell(3).SetCellValue(true);
            // Cell F at index 5 lies past the three titles, and cell E is never created.
            row.CreateCell(5).SetCellValue("备注");
            sheet.CreateRow(3).CreateCell(0).SetCellValue("王五");
            using (var fs = File.Create(xls)) book.Write(fs);

            DataTable plain = NPOIHelper.ExcelToDataTable(xls);
            // The table has six columns, so the widest row, not the title row, sets the column
            // count.
            Assert.Equal(6, plain.Columns.Count);
            // Rows[1] is the sheet's second row, so ExcelToDataTable keeps the title row as data.
            // 3.5 keeps its fraction in the string.
            Assert.Equal(new object[] { "李四", "3.5", "备注" }, new[] { plain.Rows[1]["A"], plain.Rows[1]["B"], plain.Rows[1]["F"] });

            string msg;
            DataTable byLetter = NPOIHelper.ExcelToDataSet(xls, out msg).Tables["Sheet1"];
            Assert.Equal("3.5", byLetter.Rows[1]["B"]);
            Assert.Equal(new DateTime(2024, 5, 6).ToString(), byLetter.Rows[1]["C"]);
            // A boolean cell is read as the upper-case text TRUE.
            Assert.Equal("TRUE", byLetter.Rows[1]["D"]);
            DataTable titled = NPOIHelper.ExcelToDataSet(xls, out msg, true).Tables[0];
            Assert.Equal(new DateTime(2024, 5, 6).ToString(), titled.Rows[0]["Day"]);
            // The missing row 2 still becomes a row, with DBNull in Name, so row 3's data lands at
            // index 2.
            Assert.Equal(new object[] { DBNull.Value, "王五" }, new[] { titled.Rows[1]["Name"], titled.Rows[2]["Name"] });

            DataTable first = NPOIHelper.FirstTitleExcelToDataTable(xls);
            Assert.Equal("3.5", first.Rows[0]["Qty"]);
            // FirstTitleExcelToDataTable keeps the missing row too, which puts 王五 at index 2.
            Assert.Equal("王五", first.Rows[2]["Name"]);
            string upper = Path.Combine(Path.GetDirectoryName(xls), "IN.XLS");
            File.Copy(xls, upper);
            // An upper-case .XLS extension is still read as a legacy workbook.
            Assert.Equal("3.5", NPOIHelper.FirstTitleExcelToDataTable(upper).Rows[0]["Qty"]);
            // A path with no file gives null rather than an exception.
            Assert.Null(NPOIHelper.FirstTitleExcelToDataTable(Path.Combine(Path.GetDirectoryName(xls), "missing.xls")));
        }

        [Fact]
        public void MailWithTwoReceiversAndAnAttachmentArrives()
        {
            // A unique subject lets the test pick its own message out of a maildir that earlier
            // runs have also filled.
            string subject = "weld report " + Guid.NewGuid().ToString("N");
            string attachment = Path.Combine(NewDir(), "report.txt");
            File.WriteAllText(attachment, "joint 17 passed");

            Assert.True(SendEmailService.SendEmail("qa@sggl.test", "a@sggl.test;Bob <b@sggl.test>;", subject, "see the report", attachment, "pw"));

            // aiosmtpd's maildir (scripts/hosts.sh)
            string mail = Directory.GetFiles("/tmp/sggl-hosts/mail/new").Select(File.ReadAllText).Single(m => m.Contains(subject));
            // The stored message's X-RcptTo header lists both receivers as bare addresses, in the
            // order given.
            Assert.Contains("X-RcptTo: a@sggl.test, b@sggl.test", mail);
            Assert.Contains("From: qa@sggl.test", mail);
            // The body and the attachment are base64 encoded in the message, so the expected text
            // is encoded the same way before the search.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("see the report")), mail);
            Assert.Contains("report.txt", mail);
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("joint 17 passed")), mail);

            // A send that fails returns false instead of throwing.
            Assert.False(SendEmailService.SendEmail("qa@nowhere.invalid", "a@sggl.test", subject, "x", null, "pw"));
        }

        [Fact]
        public void DirectoryIsConnectedAndItsOUsFound()
        {
            // slapd of stubs/ldap (scripts/hosts.sh)
            const string domain = "127.0.0.1:3389/dc=sggl,dc=test", admin = "cn=admin,dc=sggl,dc=test";
            // A wrong password gives null rather than an exception. The password is passed through
            // CommonService.Base64Code before the call.
            Assert.Null(ADomainService.IsConnected(domain, admin, CommonService.Base64Code("wrong")));
            // With the right password, IsConnected returns the entry that the OU lookups start
            // from.
            var entry = ADomainService.IsConnected(domain, admin, CommonService.Base64Code("secret"));
            Assert.NotNull(entry);

            // The path is split on '/'. The leading "sggl" segment does not appear in the result,
            // whose distinguished name lists the OUs innermost first, above the domain's dc parts.
            var team = ADomainService.IsExistOU(entry, "sggl", "sggl/Company/Welding/Team1");
            Assert.Equal("OU=Team1", team.Name);
            Assert.EndsWith("OU=Team1,OU=Welding,OU=Company,dc=sggl,dc=test", team.Path);
            // A path whose last OU does not exist gives null.
            Assert.Null(ADomainService.IsExistOU(ADomainService.IsConnected(domain, admin, CommonService.Base64Code("secret")), "sggl", "Company/Nowhere"));
        }

        /// <summary>
        /// Draws a 64x64 PNG of either a black circle or black vertical stripes on white. 40 grey
        /// pixels are placed at random spots from the seed, so the same seed always gives the same
        /// picture, and two pictures of one shape differ only in their noise.
        /// </summary>
        private static string Draw(string dir, string name, bool circle, int seed)
        {
            var random = new Random(seed);
            string path = Path.Combine(dir, name + ".png");
            using (var bitmap = new Bitmap(64, 64))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                if (circle)
                    g.FillEllipse(Brushes.Black, 12, 12, 40, 40);
                else
                    for (int x = 0; x < 64; x += 8) g.FillRectangle(Brushes.Black, x, 0, 4, 64);
                for (int i = 0; i < 40; i++) bitmap.SetPixel(random.Next(64), random.Next(64), Color.Gray);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void FacePicturesAreTrainedAndRecognised()
        {
            // The stand-in keeps its model beside itself: start from an empty one.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LibOpenCV.model.yml"));
            string dir = NewDir();
            // Each training call here returns 1. The two shapes are trained under different
            // labels.
            Assert.Equal(1, libOpenCV.DoTrainImage(Draw(dir, "round", true, 1), "张三"));
            Assert.Equal(1, libOpenCV.DoTrainImage(Draw(dir, "stripes", false, 2), "李四"));

            // The check pictures reuse each shape with seed 3. Their noise therefore differs from
            // the trained pictures, but each must still match its shape's label.
            foreach (var picture in new[] { Tuple.Create("round2", true, "张三"), Tuple.Create("stripes2", false, "李四") })
            {
                string label = null;
                double distance = -1;
                // The result comes only through the callback, so null and -1 show whether it ran.
                CheckCallBack back = (l, d) => { label = l; distance = d; };
                libOpenCV.DoCheckImage(Draw(dir, picture.Item1, picture.Item2, 3), back);
                Assert.Equal(picture.Item3, label);
                // The test checks that a non-negative distance was reported, not how large it is.
                Assert.True(distance >= 0);
            }
        }

        [Fact]
        public void MatcherComparesItsTwoStrings()
        {
            // process returns 1 for equal strings and 0 when only the last digit differs.
            Assert.Equal(1, RefComm.process("110101199001011234", "110101199001011234"));
            Assert.Equal(0, RefComm.process("110101199001011234", "110101199001011235"));
        }

        /// <summary>
        /// The delegate's signature and calling convention must match the native export, or the
        /// call through it misbehaves.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int Process(string a, string b);

        [Fact]
        public void NativeFunctionIsCalledByName()
        {
            // Like Windows' LoadLibrary, a bare name is found beside the program.
            var lib = new DllInvoke("Matchdll.dll");
            // Invoke looks up the export by name and wraps it as a delegate of the given type.
            var process = (Process)lib.Invoke("process", typeof(Process));
            Assert.Equal(1, process("A1", "A1"));
            Assert.Equal(0, process("A1", "A2"));
            // KeepAlive keeps lib reachable until this point, so it is not collected while the
            // delegate is still being called.
            GC.KeepAlive(lib);
            // A failed load is reported with its error code, not kept as a handle.
            Assert.Contains("(126)", Assert.Throws<DllNotFoundException>(() => new DllInvoke("/no/such/lib.so")).Message);
        }

        [Fact]
        public void PublicMethodIsInvokedByName()
        {
            // Found by its name, the method is called with no arguments: one that takes some refuses them.
            Assert.Throws<TargetParameterCountException>(() => MethodRefelect.InvokeMethod(null, "BLL", "Funs", "GetNewIntOrZero"));
            // An unknown method name and an empty name both return without throwing.
            MethodRefelect.InvokeMethod(null, "BLL", "Funs", "NoSuchMethod");
            MethodRefelect.InvokeMethod(null, "BLL", "Funs", "");
        }
    }
}
