/*
 * A user control that lists file extensions and lets the user add the extension of a chosen file
 * or delete the selected one. The list is filled from PlayManager.Current.Extensions. Adds and
 * deletes go to SetupHandler.Current.Extensions, which is saved before the list is reloaded.
 * Delete maps the selected list position to a table row by index, so both collections must keep
 * the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using EvreNia.Plays;
using EvreNia.Plays.DataSet;

namespace RemoteManager
{
	public class FileType : UserControl
	{
		private IContainer components;
		private ImageList imageList1;
		private ListView lstView;
		private GroupBox groupBox1;
		private OpenFileDialog dlgFile;
		private Button btnAdd;
		private Button btnDelete;

		public FileType()
		{
			InitializeComponent();
			this.Load += new EventHandler(FileType_Load);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The three designer items stay on screen only until Read clears the list on load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FileType));
			ListViewItem listViewItem1 = new ListViewItem(Protection.RuntimeHelper.Decode("QwA="), 0);
			ListViewItem listViewItem2 = new ListViewItem(Protection.RuntimeHelper.Decode(""), 0);
			ListViewItem listViewItem3 = new ListViewItem(Protection.RuntimeHelper.Decode("+3moUmx42HY="), 1);
			this.imageList1 = new ImageList(this.components);
			this.lstView = new ListView();
			this.groupBox1 = new GroupBox();
			this.btnDelete = new Button();
			this.btnAdd = new Button();
			this.dlgFile = new OpenFileDialog();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject(Protection.RuntimeHelper.Decode(""))));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, Protection.RuntimeHelper.Decode(""));
			this.imageList1.Images.SetKeyName(1, Protection.RuntimeHelper.Decode(""));
			this.imageList1.Images.SetKeyName(2, Protection.RuntimeHelper.Decode(""));
			// 
			// lstView
			// 
			this.lstView.Dock = DockStyle.Top;
			this.lstView.Font = new Font(Protection.RuntimeHelper.Decode(""), 10F);
			this.lstView.Items.AddRange(new ListViewItem[] { listViewItem1, listViewItem2, listViewItem3 });
			this.lstView.LargeImageList = this.imageList1;
			this.lstView.Location = new Point(3, 17);
			this.lstView.Name = Protection.RuntimeHelper.Decode("bABpAHMAdABWAGkAZQB3AEYAaQBsAGUA");
			this.lstView.Size = new Size(575, 184);
			this.lstView.TabIndex = 15;
			this.lstView.UseCompatibleStateImageBehavior = false;
			this.lstView.SelectedIndexChanged += new EventHandler(lstView_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnDelete);
			this.groupBox1.Controls.Add(this.btnAdd);
			this.groupBox1.Controls.Add(this.lstView);
			this.groupBox1.Dock = DockStyle.Fill;
			this.groupBox1.Font = new Font(Protection.RuntimeHelper.Decode(""), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = Protection.RuntimeHelper.Decode("ZwByAG8AdQBwAEIAbwB4ADEA");
			this.groupBox1.Size = new Size(581, 240);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = Protection.RuntimeHelper.Decode("");
			this.groupBox1.Enter += new EventHandler(groupBox1_Enter);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnDelete.Location = new Point(500, 212);
			this.btnDelete.Name = Protection.RuntimeHelper.Decode("YgB1AHQAdABvAG4ARABlAGwAZQB0AGUA");
			this.btnDelete.Size = new Size(75, 23);
			this.btnDelete.TabIndex = 17;
			this.btnDelete.Text = Protection.RuntimeHelper.Decode("IFJklgmQLU4=");
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new EventHandler(btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnAdd.Location = new Point(401, 211);
			this.btnAdd.Name = Protection.RuntimeHelper.Decode("YgB1AHQAdABvAG4AQQBkAGQA");
			this.btnAdd.Size = new Size(75, 23);
			this.btnAdd.TabIndex = 16;
			this.btnAdd.Text = Protection.RuntimeHelper.Decode("+22gUg==");
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new EventHandler(btnAdd_Click);
			// 
			// dlgFile
			// 
			this.dlgFile.FileName = Protection.RuntimeHelper.Decode("");
			this.dlgFile.FileOk += new System.ComponentModel.CancelEventHandler(dlgFile_FileOk);
			// 
			// FileType
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = Protection.RuntimeHelper.Decode("");
			this.Size = new Size(581, 240);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void FileType_Load(object sender, EventArgs e)
		{
			// Without a current PlayManager, Read would dereference null, so the designer items
			// are left in place.
			if (PlayManager.Current != null)
			{
				Read();
			}
		}

		public void Read()
		{
			this.lstView.Items.Clear();
			// The extensions are reloaded first so that the list shows saved changes, and every
			// entry uses image index 2.
			PlayManager.Current.Extensions.Read();
			foreach (string item in PlayManager.Current.Extensions)
			{
				this.lstView.Items.Add(new ListViewItem(item, 2));
			}
		}

		public void Add()
		{
			if (this.dlgFile.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The extension includes its leading dot; for example, report.txt gives .txt.
					// An extension that is already present is skipped without a message.
					string ex = Path.GetExtension(this.dlgFile.FileName);
					t_ExtensionsRow row = SetupHandler.Current.Extensions.FindByExtension(ex);
					if (row == null)
					{
						SetupHandler.Current.Extensions.Addt_ExtensionsRow(ex, string.Empty);
						SetupHandler.Current.Save();
						Read();
					}

				}
				catch (Exception exp)
				{
					MessageBox.Show(exp.ToString(), string.Empty, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
				}
			}
		}

		public void Delete()
		{
			if (this.lstView.SelectedItems.Count == 0)
			{
				return;
			}

			try
			{
				// The list position is used directly as the row index, so the two collections must
				// line up one to one.
				int index = this.lstView.Items.IndexOf(this.lstView.SelectedItems[0]);
				t_ExtensionsRow row = SetupHandler.Current.Extensions[index];
				if (row != null)
				{
					row.Delete();
					SetupHandler.Current.Save();
					Read();
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.ToString(), string.Empty, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			Delete();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			Add();
		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{

		}

		private void dlgFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void lstView_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
	}
}
