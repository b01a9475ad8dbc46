/*
 * Imports welded-joint records for a project. SaveJointInfo resolves the project by code and the
 * ISO drawing by number, and returns silently if either is missing. It then resolves steel, joint
 * type, slope type, weld method and installation by trimmed names, and builds a joint record from
 * them. A joint with no match is inserted through its own data context. A matching joint is
 * overwritten only when it has no hot-process trust items and its batch is not closed.
 * SaveBatchJointInfo feeds a list through SaveJointInfo one item at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace BLL
{
    public static class APIJointInfoService
    {
        /// <summary>
        /// 保存焊口信息
        /// </summary>
        /// <param name="addItem">焊口信息</param>
        public static void SaveJointInfo(Model.JointInfoItem addItem)
        {
            // Diameters at or above this value mark the joint as special. A diameter of 500 is
            // special and 499 is not.
            int specialDia = 500;
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                Model.Base_Project project = db.Base_Project.FirstOrDefault(z => z.ProjectCode == addItem.ProjectCode);
                if (project != null)
                {
                    Model.HJGL_PW_IsoInfo iso = db.HJGL_PW_IsoInfo.FirstOrDefault(z => z.ProjectId == project.ProjectId && z.ISO_IsoNo == addItem.ISO_IsoNo.Trim());
                    if (iso != null)
                    {
                        // A non-null result here decides later between updating this joint and
                        // inserting a new one.
                        Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(z => z.ProjectId == project.ProjectId && z.ISO_ID == iso.ISO_ID && z.JOT_JointNo == addItem.JOT_JointNo.Trim());
                        Model.Project_Installation installation = db.Project_Installation.FirstOrDefault(x => x.InstallationName == addItem.InstallationName.Trim() && x.ProjectId == project.ProjectId);
                        Model.HJGL_BS_Steel steel1 = db.HJGL_BS_Steel.FirstOrDefault(z => z.STE_Code == addItem.STE_Name1.Trim());
                        // STE_Name2 is the only input checked for null before trimming, because
                        // the second steel is optional.
                        Model.HJGL_BS_Steel steel2 = db.HJGL_BS_Steel.FirstOrDefault(z => z.STE_Code == (addItem.STE_Name2 != null ? addItem.STE_Name2.Trim() : null));
                        // Joint types only match when ProjectSoft is "2".
                        Model.HJGL_BS_JointType jointType = db.HJGL_BS_JointType.FirstOrDefault(x => x.JOTY_Name == addItem.JOTY_Name.Trim() && x.ProjectSoft == "2");
                        Model.HJGL_BS_SlopeType slopeType = db.HJGL_BS_SlopeType.FirstOrDefault(x => x.JST_Code == addItem.JST_Name.Trim());
                        Model.HJGL_BS_WeldMethod weldMethod = db.HJGL_BS_WeldMethod.FirstOrDefault(x => x.WME_Code == addItem.WME_Name.Trim());

                        // A fresh record is built on every call. On the update path it receives
                        // the existing JOT_ID and replaces the stored values.
                        Model.HJGL_PW_JointInfo newJoint = new Model.HJGL_PW_JointInfo();
                        newJoint.ProjectId = project.ProjectId;
                        // The joint number is stored as given, while the match above used the
                        // trimmed value.
                        newJoint.JOT_JointNo = addItem.JOT_JointNo;
                        newJoint.ISO_ID = iso.ISO_ID;
                        newJoint.IS_Proess = iso.IsHot;
                        newJoint.ProessTypes = iso.IsHotType;
                        newJoint.InstallationId = installation != null ? installation.InstallationId : null;

                        if (jointType != null)
                        {
                            newJoint.JOTY_ID = jointType.JOTY_ID;
                            // Group "1" takes the ISO's B rate and level, "2" takes C, and "3"
                            // takes D. Any other group leaves NDTR_ID and JOT_QualifiedLevel
                            // unset.
                            if (jointType.JOTY_Group == "1")
                            {
                                newJoint.NDTR_ID = iso.Joty_B_Rate;
                                newJoint.JOT_QualifiedLevel = iso.Joty_B_Level;
                            }
                            else if (jointType.JOTY_Group == "2")
                            {
                                newJoint.NDTR_ID = iso.Joty_C_Rate;
                                newJoint.JOT_QualifiedLevel = iso.Joty_C_Level;
                            }
                            else if (jointType.JOTY_Group == "3")
                            {
                                newJoint.NDTR_ID = iso.Joty_D_Rate;
                                newJoint.JOT_QualifiedLevel = iso.Joty_D_Level;
                            }
                        }
                        else
                        {
                            newJoint.JOTY_ID = null;
                        }

                        // Each steel falls back on the other. If only STE_Name1 resolves, both
                        // STE_ID and STE_ID2 get steel1's ID. They are null only when neither
                        // resolves.
                        if (steel1 != null)
                        {
                            newJoint.STE_ID = steel1.STE_ID;
                        }
                        else if (steel2 != null)
                        {
                            newJoint.STE_ID = steel2.STE_ID;
                        }
                        else
                        {
                            newJoint.STE_ID = null;
                        }

                        if (steel2 != null)
                        {
                            newJoint.STE_ID2 = steel2.STE_ID;
                        }
                        else if (steel1 != null)
                        {
                            newJoint.STE_ID2 = steel1.STE_ID;
                        }
                        else
                        {
                            newJoint.STE_ID2 = null;
                        }

                        newJoint.JST_ID = slopeType != null ? slopeType.JST_ID : null;

                        // Any other value, including null or empty, becomes "活动".
                        if (addItem.JOT_JointAttribute == "固定" || addItem.JOT_JointAttribute == "活动")
                        {
                            newJoint.JOT_JointAttribute = addItem.JOT_JointAttribute;
                        }
                        else
                        {
                            newJoint.JOT_JointAttribute = "活动";
                        }

                        newJoint.WME_ID = weldMethod != null ? weldMethod.WME_ID : null;
                        newJoint.JOT_Dia = addItem.Dia;
                        newJoint.JOT_Sch = addItem.Sch;
                        newJoint.IsSpecial = false;

                        // Without a diameter, IsSpecial stays false and neither the size nor the
                        // description is set.
                        if (addItem.Dia.HasValue)
                        {
                            if (addItem.Dia >= specialDia)
                            {
                                newJoint.IsSpecial = true;
                            }
                            // JOT_Size is only assigned when a size is found for the diameter.
                            // Otherwise it stays unset.
                            decimal? size = HJGL_ControlService.GetSizeByDia(addItem.Dia.Value);
                            if (size.HasValue)
                            {
                                newJoint.JOT_Size = size;
                            }
                            if (!string.IsNullOrEmpty(addItem.Sch))
                            {
                                // For example, Dia 219 and Sch "S40" give "Φ219×S40".
                                newJoint.JOT_JointDesc = "Φ" + addItem.Dia.Value.ToString() + "×" + addItem.Sch;
                            }
                        }

                        if (joint != null)
                        {
                            List<Model.HJGL_CH_HotProessTrustItem> trustItems = HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByJOT_ID(joint.JOT_ID);
                            // This lookup runs on Funs.DB rather than the local context, and it
                            // takes the first batch that contains the joint.
                            Model.HJGL_BO_Batch batch = (from x in Funs.DB.HJGL_BO_Batch
                                                         join y in Funs.DB.HJGL_BO_BatchDetail on x.BatchId equals y.BatchId
                                                         where y.JOT_ID == joint.JOT_ID
                                                         select x).FirstOrDefault();
                            bool isClosed = false;
                            // Only an explicit true counts as closed.
                            if (batch != null && batch.BatchIsClosed == true)
                            {
                                isClosed = true;
                            }
                            // 未进行热处理委托且批未关闭时才更新
                            if (trustItems.Count == 0 && !isClosed)
                            {
                                newJoint.JOT_ID = joint.JOT_ID;
                                // The update goes through HJGL_PW_JointInfoService rather than the
                                // local context, so nothing is submitted on db on this path.
                                HJGL_PW_JointInfoService.UpdateJointInfo(newJoint);
                            }
                        }
                        else
                        {
                            // Only inserts use the local context, and they are committed at once
                            // by SubmitChanges.
                            newJoint.JOT_ID = SQLHelper.GetNewID();
                            db.HJGL_PW_JointInfo.InsertOnSubmit(newJoint);
                            db.SubmitChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 批量保存焊口信息
        /// </summary>
        /// <param name="addItems">焊口信息集合</param>
        public static void SaveBatchJointInfo(List<Model.JointInfoItem> addItems)
        {
            // Each item opens and commits its own context. An exception on one item stops the
            // remaining items, while earlier items stay saved.
            if (addItems.Count() > 0)
            {
                foreach (Model.JointInfoItem item in addItems)
                {
                    SaveJointInfo(item);
                }
            }
        }
    }
}
