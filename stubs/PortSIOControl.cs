// Stand-in for the editor's driver base library (BradeVel.BaseClasses.EditDriver), which is not in
// this repository: the serial settings panel that a driver derives from.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	public class PortSIOControl : DriverControl
	{
		//  Settings key to caption; the host labels the settings with it
		public Hashtable m_TitleTbl = new Hashtable();
		static readonly string[] s_astrRow = { "Station", "Retry", "Timeout", "TxWait" };

		public PortSIOControl()
		{
			//  One row a setting, 27 apart, above the driver's own rows that start at y 246
			string[] astrCaption = { "Station", "Retry", "Timeout", "Tx wait" };
			for (int i = 0; i < s_astrRow.Length; i++)
			{
				int iY = 8 + i * 27;
				Label label = new Label();
				label.Name = "lb" + s_astrRow[i];
				label.Text = astrCaption[i];
				label.Location = new Point(8, iY + 3);
				NumericUpDown upDown = new NumericUpDown();
				upDown.Name = "ud" + s_astrRow[i];
				upDown.Maximum = 65535;
				upDown.Location = new Point(120, iY);
				Controls.Add(label);
				Controls.Add(upDown);
				if (i >= 2)
				{
					Label labelUnit = new Label();
					labelUnit.Name = label.Name + "1";
					labelUnit.Text = "ms";
					labelUnit.Location = new Point(250, iY + 3);
					Controls.Add(labelUnit);
				}
			}
			Button bnDefault = new Button();
			bnDefault.Name = "bnDefault";
			bnDefault.Text = "Default";
			bnDefault.Location = new Point(380, 8);
			Controls.Add(bnDefault);
		}

		//  The host hands in its settings
		public void SetApi(DriverApi api)
		{
			m_api = api;
		}

		public void ControlInitialize()
		{
			foreach (string strRow in s_astrRow)
			{
				m_TitleTbl["[sio]," + strRow.ToLower()] = ControlGet("lb" + strRow).Text;
			}
		}

		public virtual uint DoDataExchange(bool bSave)
		{
			foreach (string strRow in s_astrRow)
			{
				NumericUpDown upDown = (NumericUpDown)ControlGet("ud" + strRow);
				string strKey = "[sio]," + strRow.ToLower();
				if (bSave)
				{
					m_api[strKey] = upDown.Value.ToString();
				}
				else if (m_api[strKey] != null)
				{
					upDown.Value = Convert.ToDecimal(m_api[strKey]);
				}
			}
			return 0;
		}

		//  Stores the value of the selected item; loads the item whose value is stored, else the first
		protected void DDX_Combo(bool bSave, ComboBox comboBox, string strKey, string[] astrValue)
		{
			if (bSave)
			{
				m_api[strKey] = astrValue[comboBox.SelectedIndex];
			}
			else
			{
				comboBox.SelectedIndex = Math.Max(0, Array.IndexOf(astrValue, m_api[strKey]));
			}
		}

		protected void DDX_Check(bool bSave, CheckBox checkBox, string strKey)
		{
			if (bSave)
			{
				m_api[strKey] = checkBox.Checked ? "1" : "0";
			}
			else
			{
				checkBox.Checked = "1".Equals(m_api[strKey]);
			}
		}
	}
}
