using System;
using System.Linq;
using System.Windows.Forms;
using SoldeMex;
using Xunit;

namespace SoldeMex.Tests
{
    public class ControlTests
    {
        /// <summary>Fills a list as MySpaceForm.SetFileList and UpDateFileList do.</summary>
        static DorderixListView FileList(Form form)
        {
            DorderixListView list = new DorderixListView();
            list.Size = new System.Drawing.Size(800, 400);
            form.Controls.Add(list);
            form.Show();
            Application.DoEvents();
            list.BeSort = true;
            list.m_nListMode = DorderixListView.LIST_MODE.LIST_FILE;
            list.InitList(new string[] { "Name", "MDate", "Type", "Size", "CTime", "IsDir" });
            string[] head = { "Name", "Modified", "Type", "Size" };
            list.InitHead(head);
            list.SetColumnCount(4);
            foreach (string cell in head)
            {
                list.m_listHead.AddHeadCell(cell);
            }
            list.SetDisplayMode(DISPLAY_MODE.MODE_LIST);
            foreach (string[] row in new[] {
                new[] { "file10.txt", "3", "TXT", "10", "1", "False" },
                new[] { "Photos", "1", "Folder", "0", "1", "True" },
                new[] { "file2.txt", "2", "TXT", "300", "1", "False" },
                new[] { "b.txt", "4", "TXT", "5", "1", "False" } })
            {
                list.AppendFile(row, false);
            }
            list.SortTable();
            return list;
        }

        static string Names(DorderixListView list)
        {
            return string.Join(",", Enumerable.Range(0, list.GetItemCount()).Select(i => list.GetItemValue(i, "Name")));
        }

        [Fact]
        public void AFileListSortsFoldersFirstAndKeepsTheSelectionThroughASort()
        {
            using (Form form = new Form())
            {
                DorderixListView list = FileList(form);
                Assert.Equal("Photos,b.txt,file2.txt,file10.txt", Names(list));
                list.SetSortType(DorderixListView.SORT_TYPE.NAME_SORT, true);
                Assert.Equal("file10.txt,file2.txt,b.txt,Photos", Names(list));
                list.SetSortType(DorderixListView.SORT_TYPE.SIZE_SORT, true);
                Assert.Equal("Photos,b.txt,file10.txt,file2.txt", Names(list));

                list.SetSelectFileByName("file10.txt");
                list.SetSortType(DorderixListView.SORT_TYPE.SIZE_SORT, true);
                int[] selected = list.GetSelectFileIndex();
                Assert.Single(selected);
                Assert.Equal("file10.txt", list.GetItemValue(selected[0], "Name"));
                Assert.Equal("file10.txt", list.GetSelectFileName());
            }
        }

        [Fact]
        public void TheSelectedRowsImageInTheStatusBarStillPaintsAfterTheListIsCleared()
        {
            using (Form form = new Form())
            {
                DorderixListView list = FileList(form);
                list.SetSelectFileByName("b.txt");
                // MySpaceForm.SetStatusBar → MainForm.OnSetStatusBarImage
                PictureBox statusBar = new PictureBox { Size = new System.Drawing.Size(16, 16) };
                form.Controls.Add(statusBar);
                statusBar.Image = list.GetItemMainImage(list.GetSelectFileIndex()[0]);
                Assert.NotNull(statusBar.Image);
                // MySpaceForm.ClearFileList on opening a folder, going back or Home
                list.ClearAllFile();
                using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(16, 16))
                {
                    statusBar.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, 16, 16));
                }
            }
        }

        [Fact]
        public void TheHeaderBoxOfTheSharedSpaceSelectsEveryRowAndThenNone()
        {
            ActiveDataSource source = DataInfoManager.GetCurrentDataSource();
            DataInfoManager.SetCurrentDataSource(ActiveDataSource.DATA_PUBLIC);
            try
            {
                using (Form form = new Form())
                {
                    DorderixListView list = FileList(form);
                    System.Drawing.Rectangle head = list.m_listHead.m_listHeadCells[0].m_rectHeadCell;
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, head.X + 12, head.Y + 9, 0);
                    System.Reflection.MethodInfo down = typeof(DorderixListView).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                        null, new[] { typeof(object), typeof(MouseEventArgs) }, null);
                    down.Invoke(list, new object[] { list, click });
                    Assert.Equal(4, list.GetSelectFileIndex().Length);
                    down.Invoke(list, new object[] { list, click });
                    Assert.Empty(list.GetSelectFileIndex());
                }
            }
            finally
            {
                DataInfoManager.SetCurrentDataSource(source);
            }
        }

        [Fact]
        public void ARowCopyStillPaintsItsIconAfterTheOtherCopyGetsANewOne()
        {
            Item row = new Item();
            row.AddCell("a.txt", new System.Drawing.Bitmap(10, 10), new System.Drawing.Rectangle(0, 0, 100, 20), CellStyle.IMAGELEFT_TXTRIGHT, TextAlignment.TXT_LEFT);
            Item copy = row.Clone();
            copy.SetCellImage(0, new System.Drawing.Bitmap(20, 20));
            using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(100, 20))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(shot))
            {
                g.DrawImage(row.m_listCell[0].GetImage(), 0, 0);
            }
        }

        [Fact]
        public void APasswordBoxMasksButGivesBackTheRealText()
        {
            DorderixPassWord box = new DorderixPassWord();
            box.EmptyTextTip = "password";
            Assert.Equal("", box.GetText());
            box.baseTxtBox.Text = "Ab\"c\\1";
            Assert.Equal("Ab\"c\\1", box.GetText());
            Assert.Equal("Ab\"c\\1", box.Text);
            Assert.NotEqual('\0', box.baseTxtBox.PasswordChar);
        }

        /// <summary>Shows the program's warning box and presses one of its buttons once it is open.</summary>
        static DorderixDialogResult Answer(DorderixMessageBoxButtons buttons, Action<DorderixMessageBox> press)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                DorderixMessageBox box = Application.OpenForms.OfType<DorderixMessageBox>().FirstOrDefault(f => f.Visible);
                if (box != null)
                {
                    timer.Stop();
                    press(box);
                }
            };
            timer.Start();
            try
            {
                return DorderixMessageBox.ShowWarningMessageBox("text", "caption", buttons);
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void AMessageBoxGivesBackTheButtonPressed()
        {
            Assert.Equal(DorderixDialogResult.OK, Answer(DorderixMessageBoxButtons.OKCancel, b => b.OnConfirmClick(null, EventArgs.Empty)));
            Assert.Equal(DorderixDialogResult.No, Answer(DorderixMessageBoxButtons.YesNo, b => b.OnCancerClick(null, EventArgs.Empty)));
            Assert.Equal(DorderixDialogResult.Skip, Answer(DorderixMessageBoxButtons.CoverRetainSkip, b => b.OnAbortClick(null, EventArgs.Empty)));
            Assert.Equal(DorderixDialogResult.Cancel, Answer(DorderixMessageBoxButtons.OKCancel, b => b.Close()));
        }
    }
}
