// Stand-in for the editor's driver base library (BradeVel.BaseClasses.EditDriver), which is not in
// this repository: the device selection panel that a driver derives from.
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DeviceControl : DriverControl
	{
		//  Type code to type name, filled by the driver
		protected Hashtable m_Tbl;
		string m_strSeparator;

		public string Group { get; private set; }

		public DeviceControl()
		{
			ComboBox comboDeviceType = new ComboBox();
			comboDeviceType.Name = "ComboDeviceType";
			comboDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboDeviceType.Enabled = false;
			comboDeviceType.Location = new Point(8, 8);
			TextBox textBoxAddress = new TextBox();
			textBoxAddress.Name = "EditAddress";
			textBoxAddress.Location = new Point(8, 38);
			Controls.Add(comboDeviceType);
			Controls.Add(textBoxAddress);
			for (char c = 'A'; c <= 'F'; c++)
			{
				Button button = new Button();
				button.Name = "Btn" + c;
				button.Text = c.ToString();
				button.Bounds = new Rectangle(8 + (c - 'A') * 28, 68, 26, 24);
				Controls.Add(button);
			}
		}

		//  The host hands in its settings and the group it opened the panel for
		public void SetApi(DriverApi api, string strGroup)
		{
			m_api = api;
			Group = strGroup;
		}

		public void SetSeparator(string strSeparator)
		{
			m_strSeparator = strSeparator;
		}

		public virtual void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
		}

		public virtual uint DoDataExchange(bool bSave)
		{
			ComboBox comboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
			TextBox textBoxAddress = (TextBox)ControlGet("EditAddress");
			if (bSave)
			{
				string strPattern = m_strSeparator == null ? "^[0-9]+$" : "^[0-9]+" + Regex.Escape(m_strSeparator) + "[0-9]+$";
				if (!Regex.IsMatch(textBoxAddress.Text, strPattern))
				{
					return 1;
				}
				m_api["dev,address"] = comboDeviceType.Text + textBoxAddress.Text;
				return 0;
			}
			//  Leading letters to the combo, the rest to the address box
			Match m = Regex.Match((string)m_api["dev,address"] ?? "", "^([A-Za-z]*)(.*)$");
			comboDeviceType.Text = m.Groups[1].Value;
			textBoxAddress.Text = m.Groups[2].Value;
			return 0;
		}
	}
}
