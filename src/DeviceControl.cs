/*
 * Sets up an address editor for one device family. The constructor hides six buttons and creates a
 * table that maps device-type codes to type prefixes. ControlInitialize fills the type combo and
 * that table for the current group. DoDataExchange, when loading, splits the stored address into a
 * prefix and a remainder, or falls back to the group's default address. ControlInitialize must run
 * before DoDataExchange, because an empty table makes DoDataExchange return uint.MaxValue.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.Drivers.TALVINIA_DMS
{
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl
	{
		//  設定ドライバコンポーネント
		private System.ComponentModel.IContainer components;

		public DeviceControl()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
			//  デバイス用
			ControlShow("BtnA", false);
			ControlShow("BtnB", false);
			ControlShow("BtnC", false);
			ControlShow("BtnD", false);
			ControlShow("BtnE", false);
			ControlShow("BtnF", false);

			// Keyed by int type code with the prefix string as value; ControlInitialize is what
			// fills it.
			m_Tbl = new Hashtable();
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
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// DeviceControl
			// 
			this.SuspendLayout();
			this.Enabled = true;
			this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Name = "DeviceControl";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Size = new System.Drawing.Size(182, 143);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		//////////////////////////////////////////////////////////////////
		//      コントロールを初期化
		public override void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
			ComboBox comboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
			// Only these three groups get the single "DM" entry under code 0; any other group
			// leaves the table empty.
			if (strGroup == "guidsystemdevice" || strGroup == "guibitdevice" || strGroup == "guiworddevice")
			{
				comboDeviceType.Items.Add("DM");
				m_Tbl[0x0000] = "DM";
			}
			if (strGroup == "guibitdevice")
			{
				// Bit addresses take a "." separator.
				SetSeparator(".");
			}
			comboDeviceType.Enabled = true;
		}

		//////////////////////////////////////////////////////////////////
		//      デバイスをダイアログに設定
		public override uint DoDataExchange(bool bSave)
		{
			//  デバイスが一つも表示できない場合
			if (m_Tbl.Count == 0)
			{
				// No type is available, so nothing is read or written.
				return uint.MaxValue;
			}
			//  設定
			if (bSave)
			{
				return base.DoDataExchange(bSave);
			}
			//  読みこみ
			ComboBox comboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
			TextBox textBoxAddress = (TextBox)ControlGet("EditAddress");
			string strAddress = (string)m_api["dev,address"];
			bool bAddressOnly = false;
			//  ビットアドレスの場合
			if (Group == "guibitdevice")
			{
				bAddressOnly = true;
			}
			//  文字列からデータに変換
			byte[] aADevice;
			ushort usModel = Convert.ToUInt16(m_api["dev,model"]);
			// Zero means the parse succeeded; converting back yields the normalised address text.
			if (m_api.StringToDeviceItem(usModel, strAddress, out aADevice, bAddressOnly) == 0)
			{
				m_api.DeviceItemToString(usModel, aADevice, ref strAddress, bAddressOnly);
				//  文字列の最初がアルファベットの場合
				if (Char.IsLetter(strAddress, 0))
				{
					// The type code is little-endian in bytes 2 and 3, so bytes 0x00 and 0x00 give
					// code 0, which maps to "DM".
					ushort usType = aADevice[2];
					usType |= (ushort)(aADevice[3] << 8);
					string strType = (string)m_Tbl[(int)usType];
					if (strType != null && strType != "")
					{
						comboDeviceType.Text = strType;
						// For "DM100" the combo shows "DM" and the box shows "100".
						textBoxAddress.Text = strAddress.Substring(strType.Length);
						return 0;
					}
				}
			}
			//  デフォルトのアドレスを求める
			byte ucType;
			// Reached when the parse fails, the text starts with a non-letter, or the code has no
			// prefix; the group picks default kind 0, 1 or 2.
			if (Group == "guidsystemdevice")
			{
				ucType = 0;
			}
			else if (Group == "guibitdevice")
			{
				ucType = 1;
			}
			else
			{
				ucType = 2;
			}
			m_api.GetDefaultAddress(usModel, ucType, ref aADevice);
			m_api.DeviceItemToString(usModel, aADevice, ref strAddress, bAddressOnly);
			// The default is written back to "dev,address" before the base exchange runs.
			m_api["dev,address"] = strAddress;
			return base.DoDataExchange(bSave);
		}
	}
}
