// Stand-in for the editor's driver base library (BradeVel.BaseClasses.EditDriver), which is not in
// this repository: settings by key and device strings from the stand-in's own type table.
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DriverApi
	{
		//  Type names by type code
		static readonly string[] s_astrType = { "DM" };
		Hashtable m_Settings = new Hashtable();

		public object this[string strKey]
		{
			get { return m_Settings[strKey]; }
			set { m_Settings[strKey] = value; }
		}

		public ICollection Keys
		{
			get { return m_Settings.Keys; }
		}

		//////////////////////////////////////////////////////////////////
		//      "DM100" (or "DM100.5" with bAddressOnly) to bit, type and word address
		public uint StringToDeviceItem(ushort usModel, string strText, out byte[] aItem, bool bAddressOnly)
		{
			aItem = null;
			Match m = Regex.Match(strText ?? "", bAddressOnly ? @"^([A-Za-z]+)([0-9]+)\.([0-9]+)$" : @"^([A-Za-z]+)([0-9]+)$");
			int iType = Array.IndexOf(s_astrType, m.Groups[1].Value);
			uint uiAddress;
			ushort usBit = 0;
			if (iType < 0 || !uint.TryParse(m.Groups[2].Value, out uiAddress)
				|| (bAddressOnly && (!ushort.TryParse(m.Groups[3].Value, out usBit) || usBit > 15)))
			{
				return 1;
			}
			aItem = new byte[8];
			BitConverter.GetBytes(usBit).CopyTo(aItem, 0);
			BitConverter.GetBytes((ushort)iType).CopyTo(aItem, 2);
			BitConverter.GetBytes(uiAddress).CopyTo(aItem, 4);
			return 0;
		}

		public void DeviceItemToString(ushort usModel, byte[] aItem, ref string strText, bool bAddressOnly)
		{
			strText = s_astrType[BitConverter.ToUInt16(aItem, 2)] + BitConverter.ToUInt32(aItem, 4);
			if (bAddressOnly)
			{
				strText += "." + BitConverter.ToUInt16(aItem, 0);
			}
		}

		public void GetDefaultAddress(ushort usModel, byte ucType, ref byte[] aItem)
		{
			//  The table's first type serves every kind: type code 0, address 0, bit 0
			aItem = new byte[8];
		}
	}
}
