/*
 * Drives the main tab control and a listing of the form's controls. Each menu handler builds a
 * page name by replacing the first five characters of its menu item's Name with "Pag", asks
 * tabControlCheckHave whether a page with that Name is open (which also selects it), and otherwise
 * adds and selects the page held in a form field. tabCtrMain_MouseDown removes the selected page
 * when its close mark is clicked; the page object stays in its field, so the matching menu item
 * can put it back. button6_Click_1 writes section headers to lrtxtLog and hands the controls of
 * fixed panels and group boxes to CMDMethod for printing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;


namespace UHFDemo
{
    public partial class HRUHFDemo : Form
    {
        /// <summary>
        /// Lists a fixed set of containers in a fixed order. Each section writes a header line to
        /// lrtxtLog and then visits the container's direct children. A Panel or GroupBox child is
        /// opened one level further, and its children are passed to CMDMethod.PrintFormControl. Any
        /// other child is passed directly. In the generic block the container child itself is never
        /// passed to PrintFormControl, only its children, and a GroupBox child also gets a
        /// Name:Text line through PrintMsg. The sections differ only in the extra nesting noted
        /// further down.
        /// </summary>
        private void button6_Click_1(object sender, EventArgs e)
        {
            // Marks the start of the pl_A01 section. The lines for its controls come from
            // CMDMethod calls rather than WriteLog, so this method fixes only the order in which
            // the calls happen.
            WriteLog(lrtxtLog, "=============pl_A01=========================", 1);

            // Only the direct children of pl_A01 are enumerated here. One more level is reached by
            // the inner loop.
            foreach (Control Control in this.pl_A01.Controls)
            {
                // Panels and group boxes are treated as containers: their children are printed,
                // but they are not. A GroupBox nested one level deeper is therefore reached only
                // as a whole control handed to PrintFormControl.
                if (Control is Panel || Control is GroupBox)
                {
                    // The as-cast yields null for a Panel, so only a GroupBox gets a heading line.
                    // For a group box named gbA with the caption Port, the line is "gbA:Port".
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    // Every direct child of the container goes to PrintFormControl, including any
                    // Panel or GroupBox nested inside it. This loop does not descend any further
                    // itself.
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    // A plain control placed directly on pl_A01 is printed without any heading
                    // line.
                    CMDMethod.PrintFormControl(Control);
                }
            }


            // The same one-level block is repeated for plServer_A02. Changing how controls are
            // listed means changing every copy of this block.
            WriteLog(lrtxtLog, "=============plServer_A02=========================", 1);
            foreach (Control Control in this.plServer_A02.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // The plClient_A03 section follows the same block and appears in the output after
            // plServer_A02.
            WriteLog(lrtxtLog, "=============plClient_A03=========================", 1);
            foreach (Control Control in this.plClient_A03.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }


            // The output order of the sections is the order of these blocks. Moving a block moves
            // its section in the log.
            WriteLog(lrtxtLog, "=============pl_B01=========================", 1);
            foreach (Control Control in this.pl_B01.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // The pl_B01_1 section uses the unchanged one-level block.
            WriteLog(lrtxtLog, "===============pl_B01_1=======================", 1);
            foreach (Control Control in this.pl_B01_1.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // The pl_B01_4 section uses the unchanged one-level block.
            WriteLog(lrtxtLog, "===============pl_B01_4=======================", 1);
            foreach (Control Control in this.pl_B01_4.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }


            // The pl_B02_1 header also serves the two group boxes listed after this block, because
            // they have no header of their own.
            WriteLog(lrtxtLog, "===============pl_B02_1=======================", 1);
            foreach (Control Control in this.pl_B02_1.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // gbNoneWriteEPC is listed without a header, so its lines follow the pl_B02_1 controls
            // directly.
            foreach (Control Control in this.gbNoneWriteEPC.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }
            // gbQuicklyWriteEPC is likewise listed without a header, right after gbNoneWriteEPC.
            foreach (Control Control in this.gbQuicklyWriteEPC.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // The pl_B03_1 section uses the unchanged one-level block.
            WriteLog(lrtxtLog, "===============pl_B03_1=======================", 1);
            foreach (Control Control in this.pl_B03_1.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // pl_B04_1 differs from the generic block only inside the GroupBox case below.
            WriteLog(lrtxtLog, "===============pl_B04_1=======================", 1);
            foreach (Control Control in this.pl_B04_1.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);

                        // For a GroupBox child of pl_B04_1, the Name:Text lines of its own
                        // GroupBox children are printed first. This method never visits the
                        // contents of those nested boxes: the loop below passes them to
                        // PrintFormControl as whole controls.
                        foreach (Control gbControl1 in Control.Controls)
                        {
                            if (gbControl1 is GroupBox)
                            {
                                GroupBox gbControl2 = gbControl1 as GroupBox;
                                if (gbControl2 != null)
                                {
                                    CMDMethod.PrintMsg.PrintMessage(gbControl2.Name + ":" + gbControl2.Text, 0);
                                }

                            }
                        }
                    }
                    // This runs for Panel children as well. For a GroupBox it follows the heading
                    // lines written above.
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // pl_B05_1 goes one level deeper than the generic block when a child is a GroupBox.
            WriteLog(lrtxtLog, "===============pl_B05_1=======================", 1);
            foreach (Control Control in this.pl_B05_1.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);

                        // Within a GroupBox child, the children of each nested Panel or GroupBox
                        // are printed here first. The loop below then prints the group box's
                        // direct children, nested containers included. For a group box holding
                        // panel P with text box T, T is printed before P.
                        foreach (Control gbControl1 in gbControl.Controls)
                        {
                            if (gbControl1 is Panel || gbControl1 is GroupBox)
                            {
                                foreach (Control gbControl2 in gbControl1.Controls)
                                {
                                    CMDMethod.PrintFormControl(gbControl2);
                                }
                            }
                        }
                    }

                    // For a Panel child only this loop runs. For a GroupBox child it comes after
                    // the deeper pass above, so nested containers appear after their own contents.
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }


            // The pl_B05_2 section goes back to the one-level block.
            WriteLog(lrtxtLog, "===============pl_B05_2=======================", 1);
            foreach (Control Control in this.pl_B05_2.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }


            // The pl_B06_1 header covers two group boxes, gbCurrentTidSnVipInfoManage and then
            // gbGetDeviceTidSnVip, rather than a container of that name.
            WriteLog(lrtxtLog, "===============pl_B06_1=======================", 1);
            foreach (Control Control in this.gbCurrentTidSnVipInfoManage.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // This is the second part of the pl_B06_1 section and has no header of its own.
            foreach (Control Control in this.gbGetDeviceTidSnVip.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // The pl_B06_2 header likewise covers gbCurrentWG55VipInfoManage followed by
            // gbGetDeviceWG55Vip.
            WriteLog(lrtxtLog, "===============pl_B06_2=======================", 1);
            foreach (Control Control in this.gbCurrentWG55VipInfoManage.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // This is the second part of the pl_B06_2 section and has no header of its own.
            foreach (Control Control in this.gbGetDeviceWG55Vip.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // The pl_B07_0 section uses the unchanged one-level block.
            WriteLog(lrtxtLog, "===============pl_B07_0=======================", 1);
            foreach (Control Control in this.pl_B07_0.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // The pl_B08_0 section uses the unchanged one-level block.
            WriteLog(lrtxtLog, "===============pl_B08_0=======================", 1);
            foreach (Control Control in this.pl_B08_0.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }


            // The pl_B10_0 section uses the unchanged one-level block.
            WriteLog(lrtxtLog, "===============pl_B10_0=======================", 1);
            foreach (Control Control in this.pl_B10_0.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);
                    }
                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }


            // pl_B11_1 uses the same two-level pass as pl_B05_1 for GroupBox children.
            WriteLog(lrtxtLog, "===============pl_B11_1=======================", 1);
            foreach (Control Control in this.pl_B11_1.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);

                        // Control and gbControl refer to the same object here, so iterating
                        // Control.Controls lists the group box's children.
                        foreach (Control gbControl1 in Control.Controls)
                        {
                            if (gbControl1 is Panel || gbControl1 is GroupBox)
                            {
                                foreach (Control gbControl2 in gbControl1.Controls)
                                {
                                    CMDMethod.PrintFormControl(gbControl2);
                                }
                            }
                        }
                    }

                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // pl_B12_1 also uses the two-level pass, so nested containers again appear after their
            // contents.
            WriteLog(lrtxtLog, "===============pl_B12_1=======================", 1);
            foreach (Control Control in this.pl_B12_1.Controls)
            {
                if (Control is Panel || Control is GroupBox)
                {
                    GroupBox gbControl = Control as GroupBox;
                    if (gbControl != null)
                    {
                        CMDMethod.PrintMsg.PrintMessage(gbControl.Name + ":" + gbControl.Text, 0);

                        foreach (Control gbControl1 in Control.Controls)
                        {
                            if (gbControl1 is Panel || gbControl1 is GroupBox)
                            {
                                foreach (Control gbControl2 in gbControl1.Controls)
                                {
                                    CMDMethod.PrintFormControl(gbControl2);
                                }
                            }
                        }
                    }

                    foreach (Control Control1 in Control.Controls)
                    {
                        {
                            CMDMethod.PrintFormControl(Control1);
                        }
                    }
                }
                else
                {
                    CMDMethod.PrintFormControl(Control);
                }
            }

            // A closing marker shows the end of the listing in lrtxtLog after the last section.
            WriteLog(lrtxtLog, "=================END=====================", 1);

        }

        private void eEFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Menu_SystemLog.Checked)
            {

            }
        }

        /// <summary>
        /// Closes the selected tab when the left button goes down inside the small close mark drawn
        /// at the right of its header. Only the selected tab's rectangle is tested, so a click on
        /// another tab's header never closes anything here. With no tab left nothing is selected,
        /// and a click does nothing.
        /// </summary>
        private void tabCtrMain_MouseDown(object sender, MouseEventArgs e)
        {
            //判断按下的是否为鼠标左键
            if (e.Button == MouseButtons.Left && this.tabCtrMain.SelectedIndex >= 0)
            {
                // e.X and e.Y are in tabCtrMain's client coordinates, the same space GetTabRect
                // returns, so the two can be compared directly.
                int x = e.X;
                int y = e.Y;

                //计算关闭区域 
                Rectangle myTabRect = this.tabCtrMain.GetTabRect(this.tabCtrMain.SelectedIndex);

                // This moves the rectangle to 18 pixels left of the tab's right edge and 2 pixels
                // down. For a tab at X=100, Y=0 with Width 120, the mark's rectangle starts at
                // X=202, Y=2.
                myTabRect.Offset(myTabRect.Width - 18, 2);
                // Width and height are fixed at 15 regardless of the tab's own size. In the
                // example this gives X 202 to 217 and Y 2 to 17.
                myTabRect.Width = 15;
                myTabRect.Height = 15;

                //如果鼠标在区域内就关闭选项卡
                bool isClose = x > myTabRect.X && x < myTabRect.Right && y > myTabRect.Y && y < myTabRect.Bottom;
                // The comparisons above are strict and exclude the edge pixels. In the example
                // only X 203..216 and Y 3..16 close the tab.
                if (isClose == true)
                {
                    // Remove takes the page out of the collection, but the page stays referenced
                    // by its form field, so the menu handlers below can add the same instance
                    // back.
                    this.tabCtrMain.TabPages.Remove(this.tabCtrMain.SelectedTab);
                }
            }
        }

        /// <summary>
        /// Scans the pages in tab order for one whose Name equals tabName, using an ordinal,
        /// case-sensitive comparison. On the first match it selects that page and returns true.
        /// With no match, or no pages at all, it returns false and leaves the selection as it was.
        /// </summary>
        public bool tabControlCheckHave(TabControl tab, string tabName)
        {
            for (int i = 0; i < tab.TabCount; i++)
            {
                if (tab.TabPages[i].Name.ToString() == tabName)
                {
                    // Selecting here brings an already open page to the front when its menu item
                    // is clicked again, so callers can stop on true.
                    tab.SelectedIndex = i;
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Shows the user parameter page and adds it to tabCtrMain only when no page with the
        /// derived name is open. The cast requires a ToolStripMenuItem as sender. Any other sender
        /// throws InvalidCastException.
        /// </summary>
        private void Menu_DeviceUserParameter_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            // Drops the first five characters of the item's Name and prefixes "Pag": an item named
            // "Menu_DeviceUserParameter" gives "PagDeviceUserParameter". A Name shorter than five
            // characters makes Substring throw. An open page is found only if this string equals
            // that page's Name.
            string tabName = "Pag" + item.Name.Substring(5, item.Name.Length - 5);

            // When the page is present, tabControlCheckHave has already selected it, so nothing
            // else is needed.
            if (tabControlCheckHave(tabCtrMain, tabName))
            {
                return;
            }

            // The page comes from a form field, so reopening it after a close reuses the same
            // instance with its current contents.
            tabCtrMain.TabPages.Add(this.PagDeviceUserParameter);
            // Selecting explicitly brings the newly added page to the front.
            tabCtrMain.SelectTab(this.PagDeviceUserParameter);

        }

        /// <summary>
        /// This is the same sequence for PagDeviceRfAntParameter. The derived name must equal that
        /// page's Name, or the check below cannot detect that it is already open.
        /// </summary>
        private void Menu_DeviceRfAntParameter_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            string tabName = "Pag" + item.Name.Substring(5, item.Name.Length - 5);

            if (tabControlCheckHave(tabCtrMain, tabName))
            {
                return;
            }

            tabCtrMain.TabPages.Add(this.PagDeviceRfAntParameter);
            tabCtrMain.SelectTab(this.PagDeviceRfAntParameter);
        }

        /// <summary>
        /// Opens PagDeviceVipTagManage using the same derive, check, add and select sequence.
        /// </summary>
        private void Menu_DeviceVipTagManage_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            string tabName = "Pag" + item.Name.Substring(5, item.Name.Length - 5);

            if (tabControlCheckHave(tabCtrMain, tabName))
            {
                return;
            }

            tabCtrMain.TabPages.Add(this.PagDeviceVipTagManage);
            tabCtrMain.SelectTab(this.PagDeviceVipTagManage);
        }

        /// <summary>
        /// Opens PagDeviceVipTagManage4Byte, a different page object from PagDeviceVipTagManage, so
        /// both can be open as tabs at the same time.
        /// </summary>
        private void Menu_ActiveDeviceVipTagManage_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            // For "Menu_DeviceVipTagManage4Byte" this gives "PagDeviceVipTagManage4Byte", the
            // Name of the page added below.
            string tabName = "Pag" + item.Name.Substring(5, item.Name.Length - 5);

            if (tabControlCheckHave(tabCtrMain, tabName))
            {
                return;
            }

            tabCtrMain.TabPages.Add(this.PagDeviceVipTagManage4Byte);
            tabCtrMain.SelectTab(this.PagDeviceVipTagManage4Byte);
        }

        /// <summary>
        /// Opens PagDeviceBuffDataManage using the same derive, check, add and select sequence.
        /// </summary>
        private void Menu_DeviceBuffDataManage_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            string tabName = "Pag" + item.Name.Substring(5, item.Name.Length - 5);

            if (tabControlCheckHave(tabCtrMain, tabName))
            {
                return;
            }

            tabCtrMain.TabPages.Add(this.PagDeviceBuffDataManage);
            tabCtrMain.SelectTab(this.PagDeviceBuffDataManage);
        }

        /// <summary>
        /// Opens PagDeviceAutoReadTimeSlot using the same derive, check, add and select sequence.
        /// </summary>
        private void Menu_DeviceAutoReadTimeSlot_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            string tabName = "Pag" + item.Name.Substring(5, item.Name.Length - 5);

            if (tabControlCheckHave(tabCtrMain, tabName))
            {
                return;
            }

            tabCtrMain.TabPages.Add(this.PagDeviceAutoReadTimeSlot);
            tabCtrMain.SelectTab(this.PagDeviceAutoReadTimeSlot);
        }

        /// <summary>
        /// Opens PagDeviceGpioTest using the same derive, check, add and select sequence.
        /// </summary>
        private void Menu_DeviceGpioTest_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            string tabName = "Pag" + item.Name.Substring(5, item.Name.Length - 5);

            if (tabControlCheckHave(tabCtrMain, tabName))
            {
                return;
            }

            tabCtrMain.TabPages.Add(this.PagDeviceGpioTest);
            tabCtrMain.SelectTab(this.PagDeviceGpioTest);
        }

        /// <summary>
        /// Opens PagDeviceOtherParameter using the same derive, check, add and select sequence. As
        /// with the others, a page closed through the tab's close mark is re-added from its field.
        /// </summary>
        private void Menu_DeviceOtherParameter_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            string tabName = "Pag" + item.Name.Substring(5, item.Name.Length - 5);

            if (tabControlCheckHave(tabCtrMain, tabName))
            {
                return;
            }

            tabCtrMain.TabPages.Add(this.PagDeviceOtherParameter);
            tabCtrMain.SelectTab(this.PagDeviceOtherParameter);
        }
    }


}
