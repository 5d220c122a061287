/*
 * Shows one picture slot: clicking the add icon opens a file dialog, rejects a path already in the
 * shared list, an extension other than jpg, png or jpeg, or a file over 10 MB, then stretches the
 * decoded image inside the inner box and swaps the empty-state icon and labels for a frame and a
 * close button. Accepted paths go into DataInfoManager.picturepathlist and the last folder into
 * DataInfoManager.feedpicpath, so every instance shares that state. The close button takes the
 * path back out of the list and disposes the control. Load and every Paint recompute child sizes
 * and positions from the control's Width and Height.
 */
using SoldeMex.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SoldeMex
{
    public class DorderixPictureBox : UserControl
    {
        /// <summary>
        /// Full path of the accepted file. It stays null until a file is accepted, and it is the
        /// key removed from the shared list on close.
        /// </summary>
        public string Picturepath;

        public string thumbnailpath;

        private PictureBox pictureBox_Close;

        private PictureBox pictureBox_Add;

        private Label label_addpic;

        private Label label_direct;

        private PictureBox pictureBox_out;

        private PictureBox pictureBox_in;

        private ImageList imageList1;

        private ImageList imageList2;

        private bool checkimage = true;

        private bool m_bIn = false;

        private IContainer components = null;

        public delegate void AddPictureEventHandle(object sender, EventArgs e);

        public event EventHandler AddpicClick;

        /// <summary>
        /// Raised only after an image is decoded, recorded and the slot has switched to its filled
        /// state.
        /// </summary>
        public event AddPictureEventHandle Addchange;

        public DorderixPictureBox()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent because the labels have to exist; it replaces the
            // designer's default label texts.
            this.ApplyResource();
        }

        /// <summary>
        /// Reads both label texts from LanguageResx keys, so calling it again picks up the current
        /// language.
        /// </summary>
        public void ApplyResource()
        {
            this.label_addpic.Text = LanguageResx.GetLanResx("picture_tips2");
            this.label_direct.Text = LanguageResx.GetLanResx("picture_tips3");
        }

        private void DorderixPictureBox_Load(object sender, EventArgs e)
        {
            // The close button stays hidden until an image is accepted.
            this.pictureBox_Close.Visible = !true;
            this.label_direct.Font = new Font("Microsoft YaHei", 6.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label_addpic.Font = new Font("Microsoft YaHei", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.pictureBox_out.BackgroundImage = null;
            // The close button is a square one seventh of the height, right-aligned with the frame
            // and half above its top edge; at Height 112 with the designer frame at (7,6) and
            // width 107 it is 16x16 at (98,-2).
            this.pictureBox_Close.Size = new Size(this.Height / 7, this.Height / 7);
            this.pictureBox_Close.Location = new Point(this.pictureBox_out.Location.X + this.pictureBox_out.Size.Width - this.pictureBox_Close.Width, this.pictureBox_out.Location.Y - this.pictureBox_Close.Height / 2);
            // The add icon is a square of a quarter width minus 3, centered horizontally at 30%
            // height; at 120x112 it is 27x27 at (46,33).
            this.pictureBox_Add.Size = new Size(this.Width / 4 - 3, this.Width / 4 - 3);
            this.pictureBox_Add.Location = new Point((this.Width - this.pictureBox_Add.Width) / 2, (int)(this.Height * 0.3));
            // Both labels are centered on pictureBox_in using their current auto-sized widths and
            // stacked 2 px below the add icon and each other.
            this.label_addpic.Location = new Point(this.pictureBox_in.Location.X + (this.pictureBox_in.Width - this.label_addpic.Width) / 2, this.pictureBox_Add.Location.Y + this.pictureBox_Add.Height + 2);
            this.label_direct.Location = new Point(this.pictureBox_in.Location.X + (this.pictureBox_in.Width - this.label_direct.Width) / 2, this.label_addpic.Location.Y + this.label_addpic.Height + 2);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Any exception from the dialog, file I/O or decoding is swallowed; because recording
            // and state changes follow decoding, an undecodable file leaves the slot empty.
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // An empty feedpicpath means no folder has been picked yet, so the dialog starts
                // on the desktop.
                if (DataInfoManager.feedpicpath == "")
                {
                    openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                else
                {
                    openFileDialog.InitialDirectory = DataInfoManager.feedpicpath;
                }
                openFileDialog.Title = "请选择上传图片";
                openFileDialog.Filter = "图片文件(*.jpg;*.png;*.jpeg)|*.jpg;*.png;*.jpeg|所有文件|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string strFileName = openFileDialog.FileName.ToString();
                    // Exact full-path string comparison against all slots' paths; on a match the
                    // method warns and returns before feedpicpath changes.
                    if (DataInfoManager.picturepathlist.Contains(strFileName))
                    {
                        DorderixMessageBox.ShowWarningMessageBox(LanguageResx.GetLanResx("picture_tips6"), LanguageResx.GetLanResx("promptMsf"), DorderixMessageBoxButtons.OK);
                        return;
                    }
                    // The folder is remembered before validation, so even a rejected file sets the
                    // next start folder.
                    DataInfoManager.feedpicpath = DataInfoManager.GetDirectoryName(strFileName);
                    if (!string.IsNullOrEmpty(strFileName) && strFileName.Contains("."))
                    {
                        // The extension is the text after the last dot, lowercased, so "a.b.JPG"
                        // gives "jpg". The "all files" filter entry lets other types through,
                        // which makes this check necessary.
                        string[] strParts = strFileName.Split(new char[]
                        {
                            '.'
                        });
                        if (strParts.Length != 0)
                        {
                            string strExt = strParts[strParts.Length - 1].ToLower();
                            // Other extensions only open a non-modal tip form; the slot is
                            // unchanged.
                            if (!(strExt == "jpg") && !(strExt == "png") && !(strExt == "jpeg"))
                            {
                                PicfaildtipForm picfaildtipForm = new PicfaildtipForm
                                {
                                    StartPosition = FormStartPosition.CenterScreen
                                };
                                picfaildtipForm.Show();
                            }
                            else if (File.Exists(strFileName))
                            {
                                long length = new FileInfo(strFileName).Length;
                                // The limit is 10 × 1024 × 1024 bytes, and a file of exactly that
                                // size is accepted.
                                if (length <= 10485760L)
                                {
                                    // The file is read into memory first; the MemoryStream is left
                                    // open because an image from Image.FromStream needs its stream
                                    // for its whole lifetime.
                                    FileStream fileStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
                                    int nLen = (int)fileStream.Length;
                                    byte[] imageBytes = new byte[nLen];
                                    fileStream.Read(imageBytes, 0, nLen);
                                    fileStream.Close();
                                    this.pictureBox_in.BackgroundImageLayout = ImageLayout.Stretch;
                                    this.pictureBox_in.BackgroundImage = Image.FromStream(new MemoryStream(imageBytes));
                                    // The path joins the shared list only once the file has been
                                    // decoded.
                                    DataInfoManager.picturepathlist.Add(strFileName);
                                    // All state is updated before Addchange so subscribers see
                                    // Picturepath set and the path in the shared list.
                                    this.Picturepath = strFileName;
                                    this.setAddbtnVisible(false);
                                    this.SetOutSideBackGround(true);
                                    this.SetClosebtnvisible(true);
                                    this.setLabelVisible(false);
                                    if (this.Addchange != null)
                                    {
                                        this.Addchange(this, new EventArgs());
                                    }
                                }
                                else
                                {
                                    PicOversizetipForm picOversizetipForm = new PicOversizetipForm
                                    {
                                        StartPosition = FormStartPosition.CenterScreen
                                    };
                                    picOversizetipForm.Show();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns null while the slot is empty.
        /// </summary>
        public string getpath()
        {
            return this.Picturepath;
        }

        public void SetClosebtnvisible(bool status)
        {
            this.pictureBox_Close.Visible = status;
        }

        /// <summary>
        /// True shows the frame image from Resources; false clears it. Load clears the designer's
        /// frame so an empty slot shows none.
        /// </summary>
        public void SetOutSideBackGround(bool status)
        {
            if (status)
            {
                Image outsidepic = Resources.outsidepic;
                this.pictureBox_out.BackgroundImage = outsidepic;
                return;
            }
            this.pictureBox_out.BackgroundImage = null;
        }

        public void setAddbtnVisible(bool status)
        {
            this.pictureBox_Add.Visible = status;
        }

        /// <summary>
        /// Both hint labels are always toggled together.
        /// </summary>
        public void setLabelVisible(bool status)
        {
            this.label_addpic.Visible = status;
            this.label_direct.Visible = status;
        }

        /// <summary>
        /// Removing the path lets the same file be chosen again in any slot; disposing the control
        /// also removes it from its parent's controls.
        /// </summary>
        private void pictureBox_Close_Click(object sender, EventArgs e)
        {
            if (DataInfoManager.picturepathlist.Contains(this.Picturepath))
            {
                DataInfoManager.picturepathlist.Remove(this.Picturepath);
            }
            this.checkimage = false;
            base.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Lets outside code start the same dialog flow as clicking the add icon.
        /// </summary>
        public void AddClick(object sender, EventArgs e)
        {
            this.pictureBox1_Click(sender, e);
        }

        private void pictureBox_in_MouseEnter(object sender, EventArgs e)
        {
            this.m_bIn = true;
        }

        private void pictureBox_in_MouseLeave(object sender, EventArgs e)
        {
            this.m_bIn = false;
        }

        private void pictureBox_Close_MouseEnter(object sender, EventArgs e)
        {
            this.m_bIn = true;
        }

        private void pictureBox_Close_MouseLeave(object sender, EventArgs e)
        {
            this.m_bIn = false;
        }

        /// <summary>
        /// Repeats the Load layout on every paint so the children follow the control's current
        /// size.
        /// </summary>
        private void DorderixPictureBox_Paint(object sender, PaintEventArgs e)
        {
            this.label_direct.Font = new Font("Microsoft YaHei", 6.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label_addpic.Font = new Font("Microsoft YaHei", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.pictureBox_Close.Size = new Size(this.Height / 7, this.Height / 7);
            this.pictureBox_Close.Location = new Point(this.pictureBox_out.Location.X + this.pictureBox_out.Size.Width - this.pictureBox_Close.Width, this.pictureBox_out.Location.Y - this.pictureBox_Close.Height / 2);
            this.pictureBox_Add.Size = new Size(this.Width / 4 - 3, this.Width / 4 - 3);
            this.pictureBox_Add.Location = new Point((this.Width - this.pictureBox_Add.Width) / 2, (int)(this.Height * 0.3));
            this.label_addpic.Location = new Point(this.pictureBox_in.Location.X + (this.pictureBox_in.Width - this.label_addpic.Width) / 2, this.pictureBox_Add.Location.Y + this.pictureBox_Add.Height + 2);
            this.label_direct.Location = new Point(this.pictureBox_in.Location.X + (this.pictureBox_in.Width - this.label_direct.Width) / 2, this.label_addpic.Location.Y + this.label_addpic.Height + 2);
        }

        /// <summary>
        /// The components container owns the two ImageLists and the designer resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; Load and Paint overwrite most of these sizes and positions, and
        /// ApplyResource replaces the label texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DorderixPictureBox));
            this.label_addpic = new Label();
            this.label_direct = new Label();
            this.pictureBox_Add = new PictureBox();
            this.pictureBox_in = new PictureBox();
            this.pictureBox_Close = new PictureBox();
            this.pictureBox_out = new PictureBox();
            this.imageList1 = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            ((ISupportInitialize)this.pictureBox_Add).BeginInit();
            ((ISupportInitialize)this.pictureBox_in).BeginInit();
            ((ISupportInitialize)this.pictureBox_Close).BeginInit();
            ((ISupportInitialize)this.pictureBox_out).BeginInit();
            this.SuspendLayout();
            this.label_addpic.AutoSize = true;
            this.label_addpic.BackColor = SystemColors.Control;
            this.label_addpic.Location = new Point(16, 58);
            this.label_addpic.Margin = new Padding(4, 0, 4, 0);
            this.label_addpic.Name = "label_addpic";
            this.label_addpic.Size = new Size(97, 15);
            this.label_addpic.TabIndex = 4;
            this.label_addpic.Text = "点击添加图片";
            this.label_direct.AutoSize = true;
            this.label_direct.BackColor = SystemColors.Control;
            this.label_direct.ForeColor = Color.Gray;
            this.label_direct.Location = new Point(16, 78);
            this.label_direct.Margin = new Padding(4, 0, 4, 0);
            this.label_direct.Name = "label_direct";
            this.label_direct.Size = new Size(106, 15);
            this.label_direct.TabIndex = 4;
            this.label_direct.Text = "单张不超过10M";
            this.pictureBox_Add.BackColor = SystemColors.Control;
            this.pictureBox_Add.BackgroundImage = (Image)resources.GetObject("pictureBox_Add.BackgroundImage");
            this.pictureBox_Add.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox_Add.Location = new Point(52, 31);
            this.pictureBox_Add.Margin = new Padding(4, 4, 4, 4);
            this.pictureBox_Add.Name = "pictureBox_Add";
            this.pictureBox_Add.Size = new Size(23, 21);
            this.pictureBox_Add.TabIndex = 3;
            this.pictureBox_Add.TabStop = false;
            this.pictureBox_Add.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox_in.BackColor = SystemColors.Control;
            this.pictureBox_in.Location = new Point(16, 15);
            this.pictureBox_in.Margin = new Padding(4, 4, 4, 4);
            this.pictureBox_in.Name = "pictureBox_in";
            this.pictureBox_in.Size = new Size(87, 81);
            this.pictureBox_in.TabIndex = 2;
            this.pictureBox_in.TabStop = false;
            this.pictureBox_in.MouseEnter += new EventHandler(this.pictureBox_in_MouseEnter);
            this.pictureBox_in.MouseLeave += new EventHandler(this.pictureBox_in_MouseLeave);
            this.pictureBox_Close.BackgroundImage = (Image)resources.GetObject("pictureBox_Close.BackgroundImage");
            this.pictureBox_Close.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox_Close.Location = new Point(100, 0);
            this.pictureBox_Close.Margin = new Padding(4, 4, 4, 4);
            this.pictureBox_Close.Name = "pictureBox_Close";
            this.pictureBox_Close.Size = new Size(20, 19);
            this.pictureBox_Close.TabIndex = 1;
            this.pictureBox_Close.TabStop = false;
            this.pictureBox_Close.Click += new EventHandler(this.pictureBox_Close_Click);
            this.pictureBox_Close.MouseEnter += new EventHandler(this.pictureBox_Close_MouseEnter);
            this.pictureBox_Close.MouseLeave += new EventHandler(this.pictureBox_Close_MouseLeave);
            this.pictureBox_out.BackgroundImage = (Image)resources.GetObject("pictureBox_out.BackgroundImage");
            this.pictureBox_out.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox_out.Location = new Point(7, 6);
            this.pictureBox_out.Margin = new Padding(4, 4, 4, 4);
            this.pictureBox_out.Name = "pictureBox_out";
            this.pictureBox_out.Size = new Size(107, 100);
            this.pictureBox_out.TabIndex = 0;
            this.pictureBox_out.TabStop = false;
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "组 8.png");
            this.imageList1.Images.SetKeyName(1, "组 14.png");
            this.imageList2.ImageStream = (ImageListStreamer)resources.GetObject("imageList2.ImageStream");
            this.imageList2.TransparentColor = Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "矩形 5 拷贝.png");
            this.imageList2.Images.SetKeyName(1, "矩形 6 拷贝.png");
            this.AutoScaleDimensions = new SizeF(8f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.label_direct);
            this.Controls.Add(this.label_addpic);
            this.Controls.Add(this.pictureBox_Add);
            this.Controls.Add(this.pictureBox_in);
            this.Controls.Add(this.pictureBox_Close);
            this.Controls.Add(this.pictureBox_out);
            this.DoubleBuffered = true;
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "DorderixPictureBox";
            this.Size = new Size(120, 112);
            this.Load += new EventHandler(this.DorderixPictureBox_Load);
            this.Paint += new PaintEventHandler(this.DorderixPictureBox_Paint);
            ((ISupportInitialize)this.pictureBox_Add).EndInit();
            ((ISupportInitialize)this.pictureBox_in).EndInit();
            ((ISupportInitialize)this.pictureBox_Close).EndInit();
            ((ISupportInitialize)this.pictureBox_out).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    
}
