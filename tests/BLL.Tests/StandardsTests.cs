/*
 * Runs the add, read, update and delete paths of the standards, laws, controlled-document and
 * welding-procedure services against the shared Funs.DB database. Ids and codes are fresh GUIDs,
 * so rows left by earlier runs do not collide. The document services also own files: NewRoot
 * points Funs.RootPath at a new folder, and NewFile and Attach place files under it. The Document
 * helper checks that a delete removes the record's own upload and its menu's attachments but keeps
 * attachments filed under other menus. Updates with unknown ids are checked to change nothing.
 */
using System;
using System.IO;
using System.Linq;
using Model;
using Xunit;
using Company = BLL.HJGL_FileControl_CompanyStandardsService;
using Domestic = BLL.HJGL_FileControl_DomesticStandardsService;
using Foreign = BLL.HJGL_FileControl_ForeignStandardsService;
using Laws = BLL.HJGL_FileControl_DomesticLawsRegulationsService;
using Procedures = BLL.HJGL_WeldingManage_WeldingProcedureService;

namespace BLL.Tests
{
    /// <summary>Laws, standards, controlled documents and welding procedures.</summary>
    public class StandardsTests
    {
        private static string NewId() { return Guid.NewGuid().ToString(); }

        /// <summary>A fresh root folder set as Funs.RootPath.</summary>
        private static string NewRoot()
        {
            // NewRoot must run before NewFile and Attach, because their urls are relative to this
            // folder. Setting the static Funs.RootPath moves every later file lookup here.
            string root = Path.Combine(Path.GetTempPath(), "sggl-" + NewId());
            Directory.CreateDirectory(Path.Combine(root, "FileUpload"));
            Funs.RootPath = root;
            return root;
        }

        private static string NewFile(string root)
        {
            // The url is relative and uses a forward slash, the form stored in AttachUrl.
            // Path.Combine joins it to the root for disk access.
            string url = "FileUpload/" + NewId() + ".txt";
            File.WriteAllText(Path.Combine(root, url), "x");
            return url;
        }

        /// <summary>An attachment row and its file for a record under a menu; returns its url.</summary>
        private static string Attach(string root, string toKeyId, string menuId)
        {
            string url = NewFile(root);
            // ToKeyId ties the row to its record and MenuId to a menu. Document below shows that
            // deletes remove only rows under the record's own menu.
            Funs.DB.AttachFile.InsertOnSubmit(new AttachFile { AttachFileId = NewId(), ToKeyId = toKeyId, MenuId = menuId, AttachUrl = url });
            Funs.DB.SubmitChanges();
            return url;
        }

        private static int AttachRows(string toKeyId) { return Funs.DB.AttachFile.Count(x => x.ToKeyId == toKeyId); }

        [Fact]
        public void LawRegulationsAreAddedCheckedUpdatedAndDeleted()
        {
            string id = NewId(), type = NewId();
            // IsExistLawRegulationCode is true only when a different id of the same type holds the
            // code. The record's own id and another type both give false.
            Common_LawRegulationService.AddLawRegulation(new Common_LawRegulation { LawRegulationId = id, LawRegulationCode = 1, LawRegulationName = "安全法", Type = type, IsModel = true });
            Assert.True(Common_LawRegulationService.IsExistLawRegulationCode(NewId(), 1, type));
            Assert.False(Common_LawRegulationService.IsExistLawRegulationCode(id, 1, type));
            Assert.False(Common_LawRegulationService.IsExistLawRegulationCode(NewId(), 1, NewId()));

            // The update clears IsModel and adds ImplementationDate, and the read-back below
            // confirms every field.
            Common_LawRegulationService.UpdateLawRegulation(new Common_LawRegulation { LawRegulationId = id, LawRegulationCode = 2, LawRegulationName = "新法", ImplementationDate = new DateTime(2020, 5, 1), Type = type, IsModel = false });
            var law = Common_LawRegulationService.GetLawRegulationByLawRegulationId(id);
            Assert.Equal(new object[] { 2, "新法", new DateTime(2020, 5, 1), false }, new object[] { law.LawRegulationCode, law.LawRegulationName, law.ImplementationDate, law.IsModel });

            Common_LawRegulationService.DeleteLawRegulation(id);
            Assert.Null(Common_LawRegulationService.GetLawRegulationByLawRegulationId(id));
        }

        [Fact]
        public void ConstructionStandardsAreAddedCheckedUpdatedAndDeleted()
        {
            string id = NewId(), type = NewId(), grade = NewId();
            // The grade is padded with spaces, yet the grade list contains the bare grade, so the
            // padding does not survive into the list.
            Common_ConstructionStandardService.AddConstructionStandardList(new Common_ConstructionStandardList { StandardId = id, StandardCode = 7, StandardGrade = " " + grade + " ", StandardName = "条款", Type = type, IsSelected3 = true });
            Assert.True(Common_ConstructionStandardService.IsExistStandardCode(NewId(), 7, type));
            Assert.False(Common_ConstructionStandardService.IsExistStandardCode(id, 7, type));
            // A clause with no grade adds nothing to the grade list.
            Common_ConstructionStandardService.AddConstructionStandardList(new Common_ConstructionStandardList { StandardId = NewId(), StandardCode = 9, Type = type });
            Assert.Contains(grade, Common_ConstructionStandardService.GetStandardGradeList());

            Common_ConstructionStandardService.UpdateConstructionStandardList(new Common_ConstructionStandardList { StandardId = id, StandardCode = 8, StandardGrade = grade, Type = type, IsSelected90 = true });
            var standard = Common_ConstructionStandardService.GetConstructionStandardByStandardId(id);
            // Fields left null in the update object come back null: IsSelected3 and StandardName
            // are cleared. The update therefore copies every field, not only the set ones.
            Assert.Equal(new object[] { 8, null, true, null }, new object[] { standard.StandardCode, standard.IsSelected3, standard.IsSelected90, standard.StandardName });

            Common_ConstructionStandardService.DeleteConstructionStandardList(id);
            Assert.Null(Common_ConstructionStandardService.GetConstructionStandardByStandardId(id));
        }

        /// <summary>One document service: add, update, an unknown id's update, deletes with and without files.</summary>
        private static void Document(string menuId, Action<string, string, string> add, Action<string, string, string> update, Func<string, string> code, Action<string> delete)
        {
            // Each call makes a new root, so the file checks below see only this service's files.
            string root = NewRoot(), id = NewId(), url = NewFile(root);
            add(id, "1", url);
            // attached is filed under the service's own menu and otherMenu under a random one. The
            // delete must tell the two apart.
            string attached = Attach(root, id, menuId), otherMenu = Attach(root, id, NewId());
            update(id, "2", url);
            Assert.Equal("2", code(id));
            string unknown = NewId();
            // Updating an unknown id neither throws nor creates a record.
            update(unknown, "3", null);
            Assert.Null(code(unknown));

            delete(id);
            Assert.Null(code(id));
            // The delete removes both the record's own upload and the attachment under its menu.
            Assert.False(File.Exists(Path.Combine(root, url)) || File.Exists(Path.Combine(root, attached)));
            Assert.True(File.Exists(Path.Combine(root, otherMenu)));
            // The other menu's attachment keeps its file and its row, so one AttachFile row
            // remains for id.
            Assert.Equal(1, AttachRows(id));

            string bare = NewId();
            // A record with no upload and no attachments must still delete without error.
            add(bare, "1", null);
            delete(bare);
            Assert.Null(code(bare));
            Directory.Delete(root, true);
        }

        [Fact]
        public void ControlledDocumentsDeleteTheirUploadedFileAndAttachments()
        {
            // Each call passes a menu GUID and lambdas that build the entity with only id, code
            // and AttachUrl set. The ?. lets the code lookup return null once the record is gone.
            Document("6C2AB5BD-7285-4EA7-B3C3-94746E9FFDB3",
                (id, c, url) => Company.AddCompanyStandards(new HJGL_FileControl_CompanyStandards { CompanyStandardsId = id, CompanyStandardsCode = c, AttachUrl = url }),
                (id, c, url) => Company.UpdateCompanyStandards(new HJGL_FileControl_CompanyStandards { CompanyStandardsId = id, CompanyStandardsCode = c, AttachUrl = url }),
                id => Company.GetCompanyStandardsById(id)?.CompanyStandardsCode, Company.DeleteCompanyStandardsById);
            Document("E968A3B0-8BEF-4584-9589-4DF32F46A757",
                (id, c, url) => Laws.AddDomesticLawsRegulations(new HJGL_FileControl_DomesticLawsRegulations { DomesticLawsRegulationsId = id, DomesticLawsRegulationsCode = c, AttachUrl = url }),
                (id, c, url) => Laws.UpdateDomesticLawsRegulations(new HJGL_FileControl_DomesticLawsRegulations { DomesticLawsRegulationsId = id, DomesticLawsRegulationsCode = c, AttachUrl = url }),
                id => Laws.GetDomesticLawsRegulationsById(id)?.DomesticLawsRegulationsCode, Laws.DeleteDomesticLawsRegulationsById);
            Document("44141764-C129-4E0B-A548-BB30748FB28A",
                (id, c, url) => Domestic.AddDomesticStandards(new HJGL_FileControl_DomesticStandards { DomesticStandardsId = id, DomesticStandardsCode = c, AttachUrl = url }),
                (id, c, url) => Domestic.UpdateDomesticStandards(new HJGL_FileControl_DomesticStandards { DomesticStandardsId = id, DomesticStandardsCode = c, AttachUrl = url }),
                id => Domestic.GetDomesticStandardsById(id)?.DomesticStandardsCode, Domestic.DeleteDomesticStandardsById);
            Document("49F3E237-B051-41A3-8842-7309F11E4BF8",
                (id, c, url) => Foreign.AddForeignStandards(new HJGL_FileControl_ForeignStandards { ForeignStandardsId = id, ForeignStandardsCode = c, AttachUrl = url }),
                (id, c, url) => Foreign.UpdateForeignStandards(new HJGL_FileControl_ForeignStandards { ForeignStandardsId = id, ForeignStandardsCode = c, AttachUrl = url }),
                id => Foreign.GetForeignStandardsById(id)?.ForeignStandardsCode, Foreign.DeleteForeignStandardsById);
        }

        [Fact]
        public void StandardsGetANewIdAndKeepCodesUnique()
        {
            string code = NewId();
            // AddStandard replaces the given StandardId with its own, so the record is found again
            // by its unique code.
            HJGL_StandardService.AddStandard(new HJGL_BS_Standard { StandardId = "ignored", StandardCode = code, Remark = "r" });
            var standard = HJGL_StandardService.GetStandardList().Single(x => x.StandardCode == code);
            Assert.NotEqual("ignored", standard.StandardId);
            // IsExitStandardCode is true only when the code belongs to a different id.
            Assert.False(HJGL_StandardService.IsExitStandardCode(code, standard.StandardId));
            Assert.True(HJGL_StandardService.IsExitStandardCode(code, NewId()));

            HJGL_StandardService.UpdateStandard(new HJGL_BS_Standard { StandardId = standard.StandardId, StandardCode = code + "x" });
            // An update with an unknown id leaves the real record alone, even though it carries
            // the old code.
            HJGL_StandardService.UpdateStandard(new HJGL_BS_Standard { StandardId = NewId(), StandardCode = code });
            Assert.Equal(code + "x", HJGL_StandardService.GetStandardById(standard.StandardId).StandardCode);
            // Remark was absent from the update, so it has been cleared.
            Assert.Null(HJGL_StandardService.GetStandardById(standard.StandardId).Remark);
            // After the rename, the old code is free for any id.
            Assert.False(HJGL_StandardService.IsExitStandardCode(code, NewId()));

            HJGL_StandardService.DeleteStandardById(standard.StandardId);
            Assert.Null(HJGL_StandardService.GetStandardById(standard.StandardId));
        }

        [Fact]
        public void TestStandardsAreFoundByCodeAndKeepCodesUnique()
        {
            string code = NewId();
            // The record is added with no id and found again by its code.
            HJGL_TestStandardService.AddTestStandard(new HJGL_BS_TestStandard { TestStandardCode = code, TestStandardName = "RT" });
            var test = HJGL_TestStandardService.GetTestStandardByTestStandardCode(code);
            Assert.Equal("RT", test.TestStandardName);
            Assert.Contains(HJGL_TestStandardService.GetTestStandardNameList(), x => x.TestStandardId == test.TestStandardId);
            Assert.False(HJGL_TestStandardService.IsExitTestStandardCode(code, test.TestStandardId));
            Assert.True(HJGL_TestStandardService.IsExitTestStandardCode(code, NewId()));

            HJGL_TestStandardService.UpdateTestStandard(new HJGL_BS_TestStandard { TestStandardId = test.TestStandardId, TestStandardCode = code, TestStandardName = "UT" });
            // The update with an unknown id changes nothing, so the name stays UT instead of PT.
            HJGL_TestStandardService.UpdateTestStandard(new HJGL_BS_TestStandard { TestStandardId = NewId(), TestStandardCode = code, TestStandardName = "PT" });
            Assert.Equal("UT", HJGL_TestStandardService.GetTestStandardByTestStandardId(test.TestStandardId).TestStandardName);

            HJGL_TestStandardService.DeleteTestStandard(test.TestStandardId);
            // After the delete, the lookup by code finds nothing.
            Assert.Null(HJGL_TestStandardService.GetTestStandardByTestStandardCode(code));
        }

        [Fact]
        public void WeldingProceduresCheckCodesAndDeleteTheirAttachments()
        {
            string root = NewRoot(), id = NewId(), code = NewId(), menuId = "63CD1C52-1A87-4946-9CA7-8C3C2CB0CA2E";
            Procedures.AddWeldingProcedure(new HJGL_WeldingProcedure_WeldingProcedure { WeldingProcedureId = id, WeldingProcedureCode = code, MinImpactDia = 25.5m, IsHotTreatment = true, CompileDate = new DateTime(2021, 3, 4) });
            // With a null id, the check finds the code in any record. With an id, it skips that
            // record.
            Assert.True(Procedures.IsWeldingProcedureCode(null, code));
            Assert.True(Procedures.IsWeldingProcedureCode(NewId(), code));
            Assert.False(Procedures.IsWeldingProcedureCode(id, code));

            Procedures.UpdateWeldingProcedure(new HJGL_WeldingProcedure_WeldingProcedure { WeldingProcedureId = id, WeldingProcedureCode = code, MaxImpactDia = 60m, Bend = "合格" });
            Procedures.UpdateWeldingProcedure(new HJGL_WeldingProcedure_WeldingProcedure { WeldingProcedureId = NewId(), WeldingProcedureCode = code });
            var procedure = Procedures.GetWeldingProcedureById(id);
            // Fields missing from the update come back null, so MinImpactDia and IsHotTreatment
            // are cleared. The second update, with an unknown id, has no effect.
            Assert.Equal(new object[] { null, 60m, "合格", null }, new object[] { procedure.MinImpactDia, procedure.MaxImpactDia, procedure.Bend, procedure.IsHotTreatment });

            string url = Attach(root, id, menuId);
            // The delete removes the record's attachment row and file, and afterwards its code no
            // longer counts as taken.
            Procedures.DeleteWeldingProcedureById(id);
            Assert.Null(Procedures.GetWeldingProcedureById(id));
            Assert.False(File.Exists(Path.Combine(root, url)));
            Assert.Equal(0, AttachRows(id));
            Assert.False(Procedures.IsWeldingProcedureCode(null, code));
            Directory.Delete(root, true);
        }
    }
}
