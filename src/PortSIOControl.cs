/*
 * Serial-port settings page that extends the base page with a protocol-format drop-down and a BCC
 * check box. The constructor hides the station, retry and timeout controls. It moves the
 * transmit-wait controls and the two new rows up into the freed rows and shrinks the page to end
 * at the check box. It also drops the retry title and adds titles for the new keys. DoDataExchange
 * runs the base exchange, then moves the two new settings between their controls and the
 * "[sio],Protocol" and "[sio],BCC" keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BradeVel.Drivers.TALVINIA_DMS
{
	public class PortSIOControl : BradeVel.BaseClasses.EditDriver.PortSIOControl
	{
		ushort m_usFileControladdr = 0;
		bool m_bUserOptionDisplay = false;
		private System.ComponentModel.IContainer components;

		[DllImport("kernel32", EntryPoint = "GetPrivateProfileInt")]
		private static extern uint GetPrivateProfileInt(string lpApplicationName, string lpKeyName, int nDefault, string lpFileName);

		const ushort TALVINIA_DMS_SPECIAL_CONTROL_BIT_DOUBLECODE = 0x0001;

		private System.Windows.Forms.Label lbBCC;
		private System.Windows.Forms.CheckBox ckBCC;
		private System.Windows.Forms.Label lbProtocolFormat;
		private System.Windows.Forms.ComboBox cbProtocolFormat;

		const string TALVINIA_DMS_PROTOCOL_FORMAT = "Protocol";
		const string TALVINIA_DMS_BCC = "BCC";

		public PortSIOControl()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			//  シリアルI/F初期化
			ControlInitialize();

			// Overwrites the constant caption set in InitializeComponent; the title added for the
			// protocol key later copies this text.
			lbProtocolFormat.Text = new ResourceManager(typeof(PortSIOControl)).GetString("lbProtocol.Text");

			ControlShow("lbStation", false);
			ControlShow("udStation", false);
			ControlShow("lbRetry", false);
			ControlShow("udRetry", false);
			ControlShow("lbTimeout", false);
			ControlShow("udTimeout", false);
			ControlShow("lbTimeout1", false);

			Label lbTxWait = (Label)ControlGet("lbTxWait");
			NumericUpDown udRetry = (NumericUpDown)ControlGet("udRetry");
			NumericUpDown udTimeout = (NumericUpDown)ControlGet("udTimeout");
			NumericUpDown udTxWait = (NumericUpDown)ControlGet("udTxWait");
			Label lbTxWait1 = (Label)ControlGet("lbTxWait1");
			// All three offsets are taken before any control moves. dy moves the transmit-wait row
			// to the hidden timeout row, dy1 moves the protocol row to the hidden retry row, and
			// dy2 moves the BCC row to where the transmit-wait row was.
			int dy = udTimeout.Location.Y - udTxWait.Location.Y;
			int dy1 = udRetry.Location.Y - cbProtocolFormat.Location.Y;
			int dy2 = udTxWait.Location.Y - lbBCC.Location.Y;
			void MoveControlVertically(Control control, int offset)
			{
				control.Location = new Point(control.Location.X, control.Location.Y + offset);
			}
			MoveControlVertically(udTxWait, dy);
			MoveControlVertically(lbTxWait, dy);
			MoveControlVertically(lbTxWait1, dy);
			MoveControlVertically(lbProtocolFormat, dy1);
			MoveControlVertically(cbProtocolFormat, dy1);
			MoveControlVertically(lbBCC, dy2);
			MoveControlVertically(ckBCC, dy2);

			Button bnDefault = (Button)ControlGet("bnDefault");
			// The page height ends at the bottom of the check box, and the default button is
			// pinned to that bottom edge.
			Size = new Size(Size.Width, ckBCC.Location.Y + ckBCC.Size.Height);
			bnDefault.Location = new Point(bnDefault.Location.X, Size.Height - bnDefault.Size.Height);

			// Retry is hidden, so its title is dropped.
			m_TitleTbl.Remove(string.Format("[sio],{0}", "retry"));
			m_TitleTbl[string.Format("[sio],{0}", TALVINIA_DMS_PROTOCOL_FORMAT)] = lbProtocolFormat.Text;
			m_TitleTbl[string.Format("[sio],{0}", TALVINIA_DMS_BCC)] = lbBCC.Text;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード 
		private void InitializeComponent()
		{
			// 
			// PortSIOControl
			// 
			this.lbBCC = new System.Windows.Forms.Label();
			this.ckBCC = new System.Windows.Forms.CheckBox();
			this.lbProtocolFormat = new System.Windows.Forms.Label();
			this.cbProtocolFormat = new System.Windows.Forms.ComboBox();


			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortSIOControl));
			this.SuspendLayout();
			//
			// lbBCC
			// 
			this.lbBCC.AutoSize = true;
			this.lbBCC.Location = new System.Drawing.Point(8, 275);
			this.lbBCC.Name = "lbBCC";
			this.lbBCC.Size = new System.Drawing.Size(35, 17);
			this.lbBCC.TabIndex = 1004;
			this.lbBCC.Text = TALVINIA_DMS_BCC;
			// 
			// ckBCC
			// 
			this.ckBCC.AutoSize = true;
			this.ckBCC.Location = new System.Drawing.Point(120, 276);
			this.ckBCC.Name = "ckBCC";
			this.ckBCC.Size = new System.Drawing.Size(18, 17);
			this.ckBCC.TabIndex = 56;
			// 
			// lbProtocolFormat
			// 
			this.lbProtocolFormat.AutoSize = true;
			this.lbProtocolFormat.Location = new System.Drawing.Point(8, 249);
			this.lbProtocolFormat.Name = "lbProtocolFormat";
			this.lbProtocolFormat.Size = new System.Drawing.Size(60, 17);
			this.lbProtocolFormat.TabIndex = 1006;
			this.lbProtocolFormat.Text = TALVINIA_DMS_PROTOCOL_FORMAT;
			// 
			// cbProtocolFormat
			// 
			this.cbProtocolFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbProtocolFormat.FormattingEnabled = true;
			this.cbProtocolFormat.Items.AddRange(new object[] {
					resources.GetString("cbProtocolFormat.Items"),
					resources.GetString("cbProtocolFormat.Items1"),
					resources.GetString("cbProtocolFormat.Items2")});
			this.cbProtocolFormat.Location = new System.Drawing.Point(119, 248-2);
			this.cbProtocolFormat.Name = "cbProtocolFormat";
			this.cbProtocolFormat.Size = new System.Drawing.Size(121, 25);
			this.cbProtocolFormat.TabIndex = 55;

			// 
			// PortSIOControl
			// 
			this.Controls.Add(this.cbProtocolFormat);
			this.Controls.Add(this.lbProtocolFormat);
			this.Controls.Add(this.ckBCC);
			this.Controls.Add(this.lbBCC);
			this.Name = "PortSIOControl";
			this.Size = new System.Drawing.Size(465, 298);
			this.Controls.SetChildIndex(this.lbBCC, 0);
			this.Controls.SetChildIndex(this.ckBCC, 0);
			this.Controls.SetChildIndex(this.lbProtocolFormat, 0);
			this.Controls.SetChildIndex(this.cbProtocolFormat, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		//////////////////////////////////////////////////////////////////
		//      設定を保存
		public override uint DoDataExchange(bool bSave)
		{
			//  基本設定
			base.DoDataExchange(bSave);


			// The three list items are paired with the stored values "0", "1" and "2".
			DDX_Combo(bSave, cbProtocolFormat, string.Format("[sio],{0}", TALVINIA_DMS_PROTOCOL_FORMAT), new string[] { "0", "1", "2" });
			this.ckBCC.Text = TALVINIA_DMS_BCC;
			// The caption is set only around the exchange and then blanked, so only lbBCC shows
			// text beside the box.
			this.DDX_Check(bSave, ckBCC, string.Format("[sio],{0}", TALVINIA_DMS_BCC)); this.ckBCC.Text = "";

			// Returns 0 whatever the base exchange returned.
			return 0;
		}

	}
}
